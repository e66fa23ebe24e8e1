using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using PersonalBudgetPPC.Currency;

namespace PersonalBudget.Tests
{
    public class ReferenceBookTests : UiTest
    {
        private void FillCurrency(string name, string abr)
        {
            When<NewEditCurrencyForm>(f =>
            {
                Ctl<TextBox>(f, "txtCurrencyName").Text = name;
                Ctl<TextBox>(f, "txtCurrencyABR").Text = abr;
                Click(f, "MenuItem_OK");
                if (f.DialogResult == DialogResult.None)
                    Click(f, "MenuItem_Cancel");
            });
        }

        [Test]
        public void CurrencyIsAddedAndEdited()
        {
            string[] listed = null;
            When<CurrencyForm>(cf =>
            {
                FillCurrency("Евро", "EUR");
                Click(cf, "btnNewCurrency");
                ListView lv = Ctl<ListView>(cf, "listviewCurrency");
                lv.SelectedItems.Clear();
                lv.Items[2].Selected = true;
                FillCurrency("Евро (ЕС)", "EUR");
                Click(cf, "btnEditCurrency");
                listed = lv.Items.Cast<ListViewItem>().Select(i => i.Text + "/" + i.SubItems[1].Text).ToArray();
                Click(cf, "MenuItem_Close");
            });
            Menu("MenuItem_Currency");

            Assert.That(listed, Is.EqualTo(new[] { "Украинская гривня/UAH", "Американский доллар/USD", "Евро (ЕС)/EUR" }));
            Assert.That(Db("Currency").Rows.Select(r => r["CurrencyName"] + "/" + r["CurrencyABR"]), Is.EqualTo(listed));
        }

        [Test]
        public void CurrencyWithoutAbbreviationOrTwiceIsRefused()
        {
            When<CurrencyForm>(cf =>
            {
                AnswerMessage();
                FillCurrency("Евро", "");
                Click(cf, "btnNewCurrency");
                AnswerMessage();
                FillCurrency("Доллар", "USD");
                Click(cf, "btnNewCurrency");
                Click(cf, "MenuItem_Close");
            });
            Menu("MenuItem_Currency");

            Assert.That(Messages, Is.EqualTo(new[] { "Не введено сокращение валюты!", "Ошибка! Такая валюта уже существует!" }));
            Assert.That(Db("Currency").Table.Rows.Count, Is.EqualTo(2));
        }
    }
}
