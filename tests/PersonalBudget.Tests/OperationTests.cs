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
            When<SelectProfitArticleForm>(sf =>
            {
                When<ProfitForm>(pf =>
                {
                    When<PeriodForm>(f => SetPeriod(f, Start2008, End2008));
                    Click(pf, "MenuItem_Period");
                    shown = Ctl<ListView>(pf, "listviewProfitItems").Items.Cast<ListViewItem>().Select(i => Money(i.SubItems[1].Text)).ToArray();
                    Click(pf, "MenuItem_Close");
                });
                SelectArticle(sf, 0, 1);    // Личные финансы / Основная зарплата
                Click(sf, "MenuItem_Close");
            });
            Menu("MenuItem_Profit");

            Assert.That(shown, Is.EqualTo(Items2008("ProfitItems", 2)));
            Assert.That(shown.Sum(), Is.GreaterThan(0));
            Assert.That(Main.PeriodRollsStore.EndProfitRollDate, Is.EqualTo(End2008.ToShortDateString()));
        }

        [Test]
        public void CostListShowsChosenPeriodAndRefusesReversedOne()
        {
            decimal[] shown = null;
            When<SelectCostArticleForm>(sf =>
            {
                When<CostForm>(cf =>
                {
                    When<PeriodForm>(f =>
                    {
                        AnswerMessage();
                        SetPeriod(f, End2008, Start2008);
                        SetPeriod(f, Start2008, End2008);
                    });
                    Click(cf, "MenuItem_Period");
                    shown = Ctl<ListView>(cf, "listviewCostItems").Items.Cast<ListViewItem>().Select(i => Money(i.SubItems[2].Text)).ToArray();
                    Click(cf, "MenuItem_Close");
                });
                SelectArticle(sf, 0, 0);    // Личные финансы / Продукты
                Click(sf, "MenuItem_Close");
            });
            Menu("MenuItem_Cost");

            Assert.That(Messages, Is.EqualTo(new[] { "Неверно выбран период!" }));
            Assert.That(shown, Is.EqualTo(Items2008("CostItems", 1)));
            Assert.That(shown, Is.Not.Empty);
        }
    }
}
