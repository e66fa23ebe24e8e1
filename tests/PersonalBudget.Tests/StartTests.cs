using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace PersonalBudget.Tests
{
    public class StartTests : UiTest
    {
        [Test]
        public void MainWindowStartsWithDemoDatabase()
        {
            Assert.That(Main.Visible, Is.True);
            Assert.That(Main.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text), Is.EqualTo(new[] { "Операции", "Меню" }));
            Assert.That(Main.UserDatabase.Tables.Count, Is.EqualTo(13));
            Assert.That(Db("Currency").Rows.Select(r => r["CurrencyABR"]), Is.EqualTo(new[] { "UAH", "USD" }));
            Assert.That(Db("Business").Rows.Select(r => r["BusinessName"]), Is.EqualTo(new[] { "Личные финансы", "Командировки" }));
        }
    }
}
