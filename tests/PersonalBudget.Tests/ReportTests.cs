/*
 * Checks the two report kinds against sums recomputed from the database. Each test chooses a
 * report type through Report and fills the parameter form with a shared helper. It then reads the
 * first currency tab of the view form and closes it. The expected values are built from
 * ProfitItems with the same filters and compared as invariant two-decimal text.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using PersonalBudgetPPC.Reports;
using PersonalBudgetPPC.Reports.DynamicReports;
using PersonalBudgetPPC.Reports.TotalReports;

namespace PersonalBudget.Tests
{
    public class ReportTests : UiTest
    {

        [Test]
        public void TotalProfitReportSumsArticlesOfPeriod()
        {
            string[] rows = null;
            string total = null;
            Report<TotalReportParamForm, TotalReportViewForm>(3, pf =>
            {
                TotalReportFor2008(pf);
            }, vf =>
            {
                // Tab page 0 holds the first currency's report control; the expected rows use
                // CurrencyID 1.
                TotalReportUserCtrl uah = (TotalReportUserCtrl)Ctl<TabControl>(vf, "tabctrlReport").TabPages[0].Controls[0];
                // Each row becomes name=sum percent, with the trailing % stripped before parsing.
                rows = uah.ReportDetail.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + Money(i.SubItems[1].Text) + " " + Money(i.SubItems[2].Text.TrimEnd('%'))).ToArray();
                total = uah.TotalSum.Text;
                Click(vf, "btnClose");
            });

            var articles = Db("ProfitArticles").Rows.Where(a => (int)a["BusinessID"] == 1).Select(a => new
            {
                Name = (string)a["ArticleName"],
                Sum = Db("ProfitItems").Rows.Where(r => r["ArticleID"].Equals(a["ArticleID"]) && (int)r["CurrencyID"] == 1
                    && ((DateTime)r["ItemDate"]).Year == 2008).Sum(r => (decimal)r["ItemSum"])
            }).ToList();
            decimal all = articles.Sum(a => a.Sum);
            // Expected shares are sum/all*100 rounded to two places; for example, 300 out of 400
            // gives 75.00. EquivalentTo ignores row order.
            Assert.That(rows, Is.EquivalentTo(articles.Select(a => a.Name + "=" + Fixed(a.Sum) + " " + Fixed(decimal.Round(a.Sum / all * 100, 2)))));
            // The total label starts with the prefix "Итого: ", followed by the sum.
            Assert.That(Money(total.Substring("Итого: ".Length)), Is.EqualTo(all));
        }
    
        [Test]
        public void DynamicProfitReportByQuartersAndDiagram()
        {
            string[] rows = null;
            bool painted = false, axis = false;
            Report<DynReportParamForm, DynReportViewForm>(1, pf =>
            {
                SalaryBy2008Quarters(pf);
            }, vf =>
            {
                DynReportUserCtrl uah = (DynReportUserCtrl)Ctl<TabControl>(vf, "tabctrlReport").TabPages[0].Controls[0];
                rows = uah.ReportDetail.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + Money(i.SubItems[1].Text)).ToArray();
                When<DynDiagramReportForm>(f =>
                {
                    // Refresh paints synchronously, so the Paint hook proves that the diagram
                    // draws; the bitmap copy then checks one pixel.
                    f.Paint += (s, e) => painted = true;
                    f.Refresh();
                    using (var bmp = new Bitmap(f.ClientSize.Width, f.ClientSize.Height))
                    {
                        f.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                        // The pixel is sampled at half the width and 20 px above the bottom edge.
                        axis = bmp.GetPixel(bmp.Width / 2, bmp.Height - 20).ToArgb() == Color.Black.ToArgb();   // ось X
                    }
                    Click(f, "MenuItem_Cancel");
                });
                Click(vf, "btnDiagram");
                Click(vf, "btnClose");
            });

            // The quarter index is (month-1)/3; for example, May gives (5-1)/3 = 1, which is the
            // row for the second quarter.
            var quarters = Enumerable.Range(0, 4).Select(q => (q + 1) + " квартал=" + Fixed(Db("ProfitItems").Rows
                .Where(r => (int)r["ArticleID"] == 2 && (int)r["CurrencyID"] == 1 && ((DateTime)r["ItemDate"]).Year == 2008
                    && (((DateTime)r["ItemDate"]).Month - 1) / 3 == q)
                .Sum(r => (decimal)r["ItemSum"])));
            Assert.That(rows, Is.EqualTo(quarters));
            Assert.That(painted, Is.True);
            Assert.That(axis, Is.True, "ось X вне клиентской области");
        }

        [Test]
        public void DynamicReportArticlesFollowChosenBusiness()
        {
            Report<DynReportParamForm, DynReportViewForm>(1, pf =>
            {
                Ctl<ComboBox>(pf, "cbBusiness").SelectedIndex = 1;     // Командировки: статей доходов нет
                Assert.That(Ctl<ComboBox>(pf, "cbArticles").Items, Is.Empty);
                Click(pf, "MenuItem_Cancel");
            }, vf => Assert.Fail("report built without an article"));
        }
    }
}
