/*
 * Drives each printable window of the program through the shared print-preview check in UiTest. A
 * test first registers handlers for the parameter or period dialogs and for the target form, then
 * opens that form from the main menu. Check runs the preview assertions, counts the run and closes
 * the form. Each test then asserts a count of 1, which fails when the target form never opened and
 * its handler never ran.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using PersonalBudgetPPC;
using PersonalBudgetPPC.Budget;
using PersonalBudgetPPC.Credits;
using PersonalBudgetPPC.CurrencyConvert;
using PersonalBudgetPPC.Reports.DynamicReports;
using PersonalBudgetPPC.Reports.TotalReports;
using PersonalBudgetPPC.Rolls;

namespace PersonalBudget.Tests
{
    public class PrintTests : UiTest
    {
        /// <summary>
        /// Counts completed Check calls in the current test.
        /// </summary>
        private int m_iChecked;

        /// <summary>
        /// NUnit runs the base class SetUp (StartProgram) first, so the count is zeroed after the
        /// program starts.
        /// </summary>
        [SetUp]
        public void ResetChecked() { m_iChecked = 0; }

        /// <summary>
        /// The count is raised only after every preview assertion has passed, so a failed check
        /// leaves it short of 1.
        /// </summary>
        private void Check(Form f, string strList)
        {
            CheckPrintPreview(f, strList);
            m_iChecked++;
            f.Close();
        }

        [Test]
        public void ProfitRollPrintPreview()
        {
            When<RollParamForm>(f => SetPeriod(f, Start2008, End2008));
            When<RollForm>(f => Check(f, "listviewReportViewer"));
            Menu("MenuItem_ProfitRoll");
            Assert.That(m_iChecked, Is.EqualTo(1));
        }

        [Test]
        public void BudgetPrintPreview()
        {
            When<BudgetParamForm>(f => SetPeriod(f, Start2008, End2008));
            When<BudgetForm>(f => Check(f, "listviewReportViewer"));
            Menu("MenuItem_Budget");
            Assert.That(m_iChecked, Is.EqualTo(1));
        }

        [Test]
        public void CreditPaymentPrintPreview()
        {
            // The handlers for the contract and period dialogs are registered inside this handler,
            // each before the button click that opens it.
            When<CreditPaymentForm>(f =>
            {
                When<CreditDogovorForm>(d => Click(d, "MenuItem_Select"));
                Click(f, "btnDogovor");
                When<PeriodForm>(p => SetPeriod(p, Start2008, End2008));
                Click(f, "btnPeriod");
                Check(f, "listviewPayments");
            });
            Menu("MenuItem_CreditPayment");
            Assert.That(m_iChecked, Is.EqualTo(1));
        }

        [Test]
        public void CurrencyConvertPrintPreview()
        {
            When<CurrencyConvertForm>(f =>
            {
                When<PeriodForm>(p => SetPeriod(p, Start2008, End2008));
                Click(f, "btnSaleCurrencyPeriod");
                Check(f, "listviewSaleCurrency");
            });
            Menu("MenuItem_CurrencyConvert");
            Assert.That(m_iChecked, Is.EqualTo(1));
        }

        [Test]
        public void TotalReportPrintPreview()
        {
            // Report type 3 is chosen from the report list, TotalReportFor2008 fills the
            // parameters, and the check runs on the view form.
            Report<TotalReportParamForm, TotalReportViewForm>(3, TotalReportFor2008, f => Check(f, "listviewReportViewer"));
            Assert.That(m_iChecked, Is.EqualTo(1));
        }

        [Test]
        public void DynamicReportPrintPreview()
        {
            Report<DynReportParamForm, DynReportViewForm>(1, SalaryBy2008Quarters, f => Check(f, "listviewReportViewer"));
            Assert.That(m_iChecked, Is.EqualTo(1));
        }
    }
}
