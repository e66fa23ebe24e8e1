using System;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using PersonalBudgetPPC;
using PersonalBudgetPPC.BankAccounts;
using PersonalBudgetPPC.Costs;
using PersonalBudgetPPC.Currency;
using PersonalBudgetPPC.ProgramSettings;
using PersonalBudgetPPC.UserControls;
using PersonalBudgetPPC.Profits;

namespace PersonalBudget.Tests
{
    public class OperationTests : UiTest
    {
        private decimal[] Items2008(string table, int article)
        {
            return Db(table).Rows.Where(r => (int)r["ArticleID"] == article && ((DateTime)r["ItemDate"]).Year == 2008)
                .OrderBy(r => (DateTime)r["ItemDate"]).Select(r => (decimal)r["ItemSum"]).ToArray();
        }

        [Test]
        public void ProfitListShowsChosenPeriod()
        {
            decimal[] shown = null;
            InProfitForm(pf =>
            {
                When<PeriodForm>(f => SetPeriod(f, Start2008, End2008));
                Click(pf, "MenuItem_Period");
                shown = Ctl<ListView>(pf, "listviewProfitItems").Items.Cast<ListViewItem>().Select(i => Money(i.SubItems[1].Text)).ToArray();
            });

            Assert.That(shown, Is.EqualTo(Items2008("ProfitItems", 2)));
            Assert.That(shown.Sum(), Is.GreaterThan(0));
            Assert.That(Main.PeriodRollsStore.EndProfitRollDate, Is.EqualTo(End2008.ToShortDateString()));
        }

        [Test]
        public void CostListShowsChosenPeriodAndRefusesReversedOne()
        {
            decimal[] shown = null;
            InCostForm(cf =>
            {
                When<PeriodForm>(f =>
                {
                    AnswerMessage();
                    SetPeriod(f, End2008, Start2008);
                    SetPeriod(f, Start2008, End2008);
                });
                Click(cf, "MenuItem_Period");
                shown = Ctl<ListView>(cf, "listviewCostItems").Items.Cast<ListViewItem>().Select(i => Money(i.SubItems[2].Text)).ToArray();
            });

            Assert.That(Messages, Is.EqualTo(new[] { "Неверно выбран период!" }));
            Assert.That(shown, Is.EqualTo(Items2008("CostItems", 1)));
            Assert.That(shown, Is.Not.Empty);
        }
    
        /// <summary>
        /// Строки операций статьи за текущий месяц (период списков по умолчанию): сумма/валюта/счет
        /// </summary>
        private string[] Today(string table, int article)
        {
            return Db(table).Rows.Where(r => (int)r["ArticleID"] == article && ((DateTime)r["ItemDate"]).Date == DateTime.Today)
                .Select(r => ((decimal)r["ItemSum"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "/" + r["CurrencyID"] + "/" + r["AccountID"]).ToArray();
        }

        /// <summary>
        /// Ввод операции: сумма, наличные или банковский счет index; OK, а при отказе - отмена
        /// </summary>
        private void EnterItem<T>(string sum, int account, string ok, string cancel, string name = null) where T : Form
        {
            When<T>(f =>
            {
                if (sum != null)
                    Ctl<DecimalInputTxtBox>(f, "decimalinputSum").Text = sum;
                if (name != null)
                    Ctl<TextBox>(f, "txtCostName").Text = name;
                if (account >= 0)
                {
                    Click(f, "radbtnBankAccount");
                    Pick<BankAccountForm>("listviewBankAccount", account);
                    Click(f, "btnBankAccount");
                }
                Click(f, ok);
                if (f.DialogResult == DialogResult.None)
                    Click(f, cancel);
            });
        }

        [Test]
        public void ProfitsAreAddedEditedDeletedAndNeedASum()
        {
            string[] listed = null;
            InProfitForm(pf =>
            {
                ListView lv = Ctl<ListView>(pf, "listviewProfitItems");
                EnterItem<NewEditProfitItemForm>("150,50", -1, "btnOK", "btnCancel");
                Click(pf, "MenuItem_NewProfit");
                EnterItem<NewEditProfitItemForm>("200,00", 0, "btnOK", "btnCancel");
                Click(pf, "MenuItem_NewProfit");
                AnswerMessage();
                EnterItem<NewEditProfitItemForm>(null, -1, "btnOK", "btnCancel");
                Click(pf, "MenuItem_NewProfit");
                AnswerMessage(DialogResult.Yes);
                EnterItem<NewEditProfitItemForm>("250,00", -1, "btnOK", "btnCancel");
                Click(pf, "MenuItem_EditProfit");       // выбран последний добавленный
                lv.Items[0].Selected = true;
                AnswerMessage(DialogResult.Yes);
                Click(pf, "MenuItem_DelProfit");
                listed = lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
            });

            Assert.That(Messages, Does.Contain("Не введена сумма дохода!"));
            Assert.That(Today("ProfitItems", 2), Is.EqualTo(new[] { "250.00/1/1" }));
            Assert.That(listed, Is.EqualTo(new[] { "250,00 UAH" }));
        }

        [Test]
        public void CostsAreAddedEditedDeletedAndStartInDefaultCurrency()
        {
            string startCurrency = null;
            When<SettingForm>(f =>
            {
                Pick<CurrencyForm>("listviewCurrency", 1);
                Click(f, "btnCurrency");
                Click(f, "MenuItem_Close");
            });
            Menu("MenuItem_Settings");
            InCostForm(cf =>
            {
                ListView lv = Ctl<ListView>(cf, "listviewCostItems");
                When<NewEditCostItemForm>(f =>
                {
                    startCurrency = Ctl<TextBox>(f, "txtCurrencyABR").Text;
                    Ctl<DecimalInputTxtBox>(f, "decimalinputSum").Text = "20,00";
                    Ctl<TextBox>(f, "txtCostName").Text = "Хлеб";
                    Click(f, "MenuItem_OK");
                });
                Click(cf, "MenuItem_NewCost");
                EnterItem<NewEditCostItemForm>("300,00", 1, "MenuItem_OK", "MenuItem_Cancel", "Мясо");
                Click(cf, "MenuItem_NewCost");
                AnswerMessage();
                EnterItem<NewEditCostItemForm>(null, -1, "MenuItem_OK", "MenuItem_Cancel", "Сыр");
                Click(cf, "MenuItem_NewCost");
                AnswerMessage(DialogResult.Yes);
                EnterItem<NewEditCostItemForm>("350,00", -1, "MenuItem_OK", "MenuItem_Cancel");
                Click(cf, "MenuItem_EditCost");
                lv.Items[0].Selected = true;
                AnswerMessage(DialogResult.Yes);
                Click(cf, "MenuItem_DelCost");
            });

            Assert.That(startCurrency, Is.EqualTo("USD"));
            Assert.That(Messages, Does.Contain("Не введена сумма расхода!"));
            Assert.That(Today("CostItems", 1), Is.EqualTo(new[] { "350.00/2/2" }));
        }
    }
}
