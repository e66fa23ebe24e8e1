/*
 * Exercises the reference-book windows opened from the main menu: currencies, businesses, income
 * and cost articles, banks, bank accounts and the default-currency setting. Each test registers
 * handlers for the list window, its edit dialogs and the message boxes it expects, then opens the
 * window with Menu. Inside the handlers it records list contents or table rows and closes the
 * window. The assertions compare those snapshots with Main.UserDatabase and with the demo data the
 * program starts with. Refused inputs are checked through the texts collected in Messages.
 */
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using PersonalBudgetPPC.Articles;
using PersonalBudgetPPC.BankAccounts;
using PersonalBudgetPPC.Banks;
using PersonalBudgetPPC.Business;
using PersonalBudgetPPC.Currency;
using PersonalBudgetPPC.ProgramSettings;
using PersonalBudgetPPC.Profits;

namespace PersonalBudget.Tests
{
    public class ReferenceBookTests : UiTest
    {
        /// <summary>
        /// Fills the currency dialog and presses OK. If the dialog stays open (DialogResult None,
        /// meaning the input was refused), it is cancelled so the currency window can go on.
        /// </summary>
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
                // The dialog handler is armed before the button that opens the dialog.
                FillCurrency("Евро", "EUR");
                Click(cf, "btnNewCurrency");
                ListView lv = Ctl<ListView>(cf, "listviewCurrency");
                // Row 2 is the new currency, because the demo data holds two currencies before it.
                lv.Items[2].Selected = true;
                FillCurrency("Евро (ЕС)", "EUR");
                Click(cf, "btnEditCurrency");
                // Each row is recorded as name/abbreviation, taken from the first two columns.
                listed = lv.Items.Cast<ListViewItem>().Select(i => i.Text + "/" + i.SubItems[1].Text).ToArray();
                Click(cf, "MenuItem_Close");
            });
            Menu("MenuItem_Currency");

            Assert.That(listed, Is.EqualTo(new[] { "Украинская гривня/UAH", "Американский доллар/USD", "Евро (ЕС)/EUR" }));
            // The database rows must match the window rows in the same order.
            Assert.That(Db("Currency").Rows.Select(r => r["CurrencyName"] + "/" + r["CurrencyABR"]), Is.EqualTo(listed));
        }

        [Test]
        public void CurrencyWithoutAbbreviationOrTwiceIsRefused()
        {
            When<CurrencyForm>(cf =>
            {
                // Each refused attempt shows one message box, so a handler is armed before each
                // attempt. The dialog left open by the refusal is cancelled by FillCurrency.
                AnswerMessage();
                FillCurrency("Евро", "");
                Click(cf, "btnNewCurrency");
                AnswerMessage();
                // The second attempt reuses an abbreviation that already exists.
                FillCurrency("Доллар", "USD");
                Click(cf, "btnNewCurrency");
                Click(cf, "MenuItem_Close");
            });
            Menu("MenuItem_Currency");

            Assert.That(Messages, Is.EqualTo(new[] { "Не введено сокращение валюты!", "Ошибка! Такая валюта уже существует!" }));
            // Neither attempt may add a row to the two demo currencies.
            Assert.That(Db("Currency").Table.Rows.Count, Is.EqualTo(2));
        }
    
        [Test]
        public void BusinessIsAddedRenamedAndDeleted()
        {
            string[] added = null, renamed = null, shown = null;
            int[] below = null;
            When<BusinessForm>(bf =>
            {
                // For each button this takes Bottom minus the client height. For example, a bottom
                // of 270 in a client area 268 high gives 2 and fails; zero or less means the
                // button ends inside the client area.
                below = new[] { "btnNewBusiness", "btnEditBusiness", "btnDelBusiness" }
                    .Select(b => Ctl<Button>(bf, b).Bottom - bf.ClientSize.Height).ToArray();
                TreeView tv = Ctl<TreeView>(bf, "treeviewBusiness");
                Enter<NewEditBusinessForm>("txtBusinessName", "Дача");
                Click(bf, "btnNewBusiness");
                added = Names("Business", "BusinessName");
                // The next message box is answered Yes, and its text goes to Messages.
                AnswerMessage(DialogResult.Yes);
                Enter<NewEditBusinessForm>("txtBusinessName", "Дача у моря");
                Click(bf, "btnEditBusiness");
                renamed = Names("Business", "BusinessName");
                // After Yes, the delete runs. The snapshots taken before and after show the added
                // row renamed and then removed.
                AnswerMessage(DialogResult.Yes);
                Click(bf, "btnDelBusiness");
                // A name of one space must be refused with a message, which is answered OK. The
                // tree is read afterwards to show that nothing was added.
                AnswerMessage();
                Enter<NewEditBusinessForm>("txtBusinessName", " ");
                Click(bf, "btnNewBusiness");
                // The child texts of the first root node are the businesses shown in the tree.
                shown = tv.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                Click(bf, "MenuItem_Close");
            });
            Menu("MenuItem_Business");

            Assert.That(below, Is.All.LessThanOrEqualTo(0), "кнопки ниже клиентской области");
            string[] demo = { "Личные финансы", "Командировки" };
            Assert.That(added, Is.EqualTo(demo.Concat(new[] { "Дача" })));
            Assert.That(renamed, Is.EqualTo(demo.Concat(new[] { "Дача у моря" })));
            Assert.That(Names("Business", "BusinessName"), Is.EqualTo(demo));
            Assert.That(shown, Is.EqualTo(demo));
            // The last message must be the refusal of the blank name.
            Assert.That(Messages.Last(), Is.EqualTo("Не введено название деятельности!"));
        }

        [Test]
        public void ArticlesAreAddedRenamedDeletedAndNotDoubled()
        {
            string[] profit = null, cost = null;
            bool editable = true;
            When<ArticleForm>(af =>
            {
                // Adds an income article and answers Yes, renames it, then tries to add a name the
                // demo data already has. The message handler armed before that attempt records the
                // duplicate refusal, and Enter cancels the dialog.
                Enter<NewEditArticleForm>("txtArticleName", "Проценты по вкладу");
                Click(af, "MenuItem_NewArticle");
                AnswerMessage(DialogResult.Yes);
                Enter<NewEditArticleForm>("txtArticleName", "Проценты");
                Click(af, "MenuItem_EditArticle");
                // Armed after the rename, this handler answers the duplicate add below.
                AnswerMessage();
                Enter<NewEditArticleForm>("txtArticleName", "Основная зарплата");
                Click(af, "MenuItem_NewArticle");
                profit = Ctl<ListView>(af, "listviewProfitArticles").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

                // Index 1 switches to the cost articles tab, where the same menu items act on the
                // cost list.
                Ctl<TabControl>(af, "tabctrlArticles").SelectedIndex = 1;
                Enter<NewEditArticleForm>("txtArticleName", "Связь");
                Click(af, "MenuItem_NewArticle");
                AnswerMessage(DialogResult.Yes);
                // The new cost article is deleted after answering Yes, leaving the demo list.
                Click(af, "MenuItem_DelArticle");
                cost = Ctl<ListView>(af, "listviewCostArticles").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                // выделение снято щелчком мимо строк: после смены закладок "Изменить..." недоступна
                Ctl<ListView>(af, "listviewCostArticles").SelectedItems.Clear();
                // Switching tabs away and back must leave Edit disabled when nothing is selected.
                Ctl<TabControl>(af, "tabctrlArticles").SelectedIndex = 0;
                Ctl<TabControl>(af, "tabctrlArticles").SelectedIndex = 1;
                editable = Ctl<MenuItem>(af, "MenuItem_EditArticle").Enabled;
                Click(af, "MenuItem_Close");
            });
            // These snapshots run before Menu, while the handlers above have not fired yet, so
            // they hold the demo articles. The later equality holds only if the demo data has
            // exactly four income articles.
            string[] demoProfit = Names("ProfitArticles", "ArticleName").Take(4).ToArray();
            string[] demoCost = Names("CostArticles", "ArticleName");
            Menu("MenuItem_Articles");

            Assert.That(Names("ProfitArticles", "ArticleName"), Is.EqualTo(demoProfit.Concat(new[] { "Проценты" })));
            Assert.That(profit, Is.EqualTo(Names("ProfitArticles", "ArticleName")));
            Assert.That(Messages.Contains("Ошибка! Такая статья доходов уже существует!"), Is.True);
            Assert.That(Names("CostArticles", "ArticleName"), Is.EqualTo(demoCost));
            Assert.That(cost, Is.EqualTo(demoCost));
            Assert.That(editable, Is.False);
        }
    
        [Test]
        public void BanksAreAddedEditedAndDeletedUnlessUsed()
        {
            string[] edited = null;
            When<BankForm>(bf =>
            {
                ListView lv = Ctl<ListView>(bf, "listviewBank");
                // Adds a bank with a name and a placement; it becomes row 1 of the list.
                Enter<NewEditBankForm>("txtBankName", "ПриватБанк", "txtBankPlacement", "Украина, г. Днепр");
                Click(bf, "btnNewBank");
                lv.Items[1].Selected = true;
                // With row 1 selected, its placement is changed after answering Yes. The edited
                // rows are read from the table before the delete.
                AnswerMessage(DialogResult.Yes);
                Enter<NewEditBankForm>("txtBankPlacement", "Украина, г. Киев");
                Click(bf, "btnEditBank");
                edited = Db("Bank").Rows.Select(r => r["BankName"] + " (" + r["BankPlacement"] + ")").ToArray();
                AnswerMessage(DialogResult.Yes);
                // The selected new bank is deleted after answering Yes.
                Click(bf, "btnDelBank");
                lv.Items[0].Selected = true;
                // Deleting row 0 raises two boxes in turn: Yes answers the first, and OK answers
                // the refusal whose text is checked below.
                AnswerMessage(DialogResult.Yes, DialogResult.OK);
                Click(bf, "btnDelBank");
                Click(bf, "MenuItem_Close");
            });
            Menu("MenuItem_Bank");

            Assert.That(edited, Is.EqualTo(new[] { "УкрБанк (Украина, г. Киев)", "ПриватБанк (Украина, г. Киев)" }));
            // Only the bank used by the bank accounts remains.
            Assert.That(Names("Bank", "BankName"), Is.EqualTo(new[] { "УкрБанк" }));
            Assert.That(Messages.Last(), Is.EqualTo("Ошибка при удалении банка! Банк используется в справочнике банковских счетов."));
        }

        [Test]
        public void BankAccountIsAddedWithPickedCurrencyEditedAndDeleted()
        {
            string[] added = null, edited = null, listed = null;
            When<BankAccountForm>(af =>
            {
                // The account dialog handler picks currency row 1 and bank row 0 through their
                // selection windows, each handler armed before its button.
                When<NewEditBankAccountForm>(f =>
                {
                    Ctl<TextBox>(f, "txtAccountName").Text = "Депозит";
                    Ctl<TextBox>(f, "txtAccountNumber").Text = "777";
                    Pick<CurrencyForm>("listviewCurrency", 1);
                    Click(f, "btnCurrency");
                    Pick<BankForm>("listviewBank", 0);
                    Click(f, "btnBank");
                    Click(f, "MenuItem_OK");
                });
                Click(af, "btnNewAccount");
                added = Db("BankAccount").Rows.Select(r => r["AccountName"] + "/" + r["AccountNumber"] + "/" + r["CurrencyID"] + "/" + r["BankID"]).ToArray();
                AnswerMessage(DialogResult.Yes);
                Enter<NewEditBankAccountForm>("txtAccountName", "Депозит (USD)");
                Click(af, "btnEditAccount");
                edited = Names("BankAccount", "AccountName");
                listed = Ctl<ListView>(af, "listviewBankAccount").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                AnswerMessage(DialogResult.Yes);
                Click(af, "btnDelAccount");
                Click(af, "MenuItem_Close");
            });
            Menu("MenuItem_BankAccount");

            // For list rows 1 and 0, the new row stores CurrencyID 2 and BankID 1.
            Assert.That(added.Last(), Is.EqualTo("Депозит/777/2/1"));
            // Expected: the two demo accounts plus the renamed new one. The window list must show
            // the same names in the same order.
            Assert.That(edited, Is.EqualTo(new[] { "Текущий (UAH)", "Текущий (USD)", "Депозит (USD)" }));
            Assert.That(listed, Is.EqualTo(edited));
            // After Yes, the delete leaves only the demo accounts.
            Assert.That(Names("BankAccount", "AccountName"), Is.EqualTo(new[] { "Текущий (UAH)", "Текущий (USD)" }));
        }
    
        /// <summary>
        /// Валюта, с которой открывается новый доход
        /// </summary>
        private string NewProfitCurrency()
        {
            // Stays null if the new-income dialog never opens.
            string abr = null;
            InProfitForm(pf =>
            {
                When<NewEditProfitItemForm>(f =>
                {
                    // The abbreviation is read as the dialog opens, then the dialog is cancelled
                    // so nothing is saved.
                    abr = Ctl<TextBox>(f, "txtCurrencyABR").Text;
                    Click(f, "btnCancel");
                });
                Click(pf, "MenuItem_NewProfit");
            });
            return abr;
        }

        [Test]
        public void DefaultCurrencyIsSetAndCleared()
        {
            string shown = null;
            When<SettingForm>(f =>
            {
                // Currency row 1 is picked as the default.
                Pick<CurrencyForm>("listviewCurrency", 1);
                Click(f, "btnCurrency");
                shown = Ctl<TextBox>(f, "txtCurrency").Text;
                Click(f, "MenuItem_Close");
            });
            Menu("MenuItem_Settings");

            Assert.That(shown, Is.EqualTo("USD (Американский доллар)"));
            // The setting is kept as a single MainCurrency row with CurrencyID 2.
            Assert.That(Db("MainCurrency").Rows.Single()["CurrencyID"], Is.EqualTo(2));
            Assert.That(NewProfitCurrency(), Is.EqualTo("USD"));

            When<SettingForm>(f =>
            {
                // Clearing removes the MainCurrency row, and a new income then starts with an
                // empty abbreviation.
                Click(f, "btnClearDefaultCurrency");
                Click(f, "MenuItem_Close");
            });
            Menu("MenuItem_Settings");

            Assert.That(Db("MainCurrency").Rows, Is.Empty);
            Assert.That(NewProfitCurrency(), Is.Empty);
        }
    }
}
