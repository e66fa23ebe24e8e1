/*
 * Smoke tests of the main window started by UiTest: the demo database it opens with, the About
 * window and the Exit command.
 */
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using PersonalBudgetPPC;

namespace PersonalBudget.Tests
{
    public class StartTests : UiTest
    {
        [Test]
        public void MainWindowStartsWithDemoDatabase()
        {
            Assert.That(Main.Visible, Is.True);
            // The main menu must hold exactly two top-level items, in this order.
            Assert.That(Main.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text), Is.EqualTo(new[] { "Операции", "Меню" }));
            Assert.That(Main.UserDatabase.Tables.Count, Is.EqualTo(13));
            Assert.That(Db("Currency").Rows.Select(r => r["CurrencyABR"]), Is.EqualTo(new[] { "UAH", "USD" }));
            Assert.That(Db("Business").Rows.Select(r => r["BusinessName"]), Is.EqualTo(new[] { "Личные финансы", "Командировки" }));
        }
    
        [Test]
        public void AboutShowsNameAndVersionAndCloses()
        {
            string[] texts = null;
            When<AboutForm>(f =>
            {
                // Only the direct child controls of the About form are read.
                texts = f.Controls.Cast<Control>().Select(c => c.Text).ToArray();
                Click(f, "MenuItem_Close");
            });
            Menu("MenuItem_About");

            Assert.That(texts, Does.Contain("Личный бюджет"));
            // The version text must come from the MainForm assembly.
            Assert.That(texts, Does.Contain("Версия " + typeof(MainForm).Assembly.GetName().Version));
            Assert.That(Application.OpenForms.OfType<AboutForm>(), Is.Empty);
        }

        [Test]
        public void ExitClosesMainWindow()
        {
            Menu("MenuItem_Exit");
            // DoEvents processes the close before the test checks that no form remains open.
            Application.DoEvents();

            Assert.That(Main.IsDisposed || !Main.Visible, Is.True);
            Assert.That(Application.OpenForms.Count, Is.EqualTo(0));
        }
    }
}
