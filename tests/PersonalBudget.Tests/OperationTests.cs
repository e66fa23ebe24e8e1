using System;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using PersonalBudgetPPC;
using PersonalBudgetPPC.Costs;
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
    }
}
