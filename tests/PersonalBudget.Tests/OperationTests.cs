/*
 * Drives the budget program's forms through UI tests and checks what they show against values
 * rebuilt from the data tables. Each test registers handlers for the dialogs it expects with
 * When<T> and then clicks the menu item or button that opens them, so a handler must be in place
 * before its click. Nested When calls cover dialogs opened from inside another dialog. Message
 * boxes are answered in advance with AnswerMessage, and their texts are checked through Messages.
 * Helpers rebuild expected values independently: Items2008 and Today filter operations by article
 * and date, Expected2008 groups a year by currency, and Balance rebuilds a cash or account balance
 * from every kind of money movement.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using PersonalBudgetPPC;
using PersonalBudgetPPC.BankAccounts;
using PersonalBudgetPPC.Budget;
using PersonalBudgetPPC.Banks;
using PersonalBudgetPPC.Business;
using PersonalBudgetPPC.Costs;
using PersonalBudgetPPC.Credits;
using PersonalBudgetPPC.Currency;
using PersonalBudgetPPC.CurrencyConvert;
using PersonalBudgetPPC.Money;
using PersonalBudgetPPC.Rolls;
using PersonalBudgetPPC.ProgramSettings;
using PersonalBudgetPPC.UserControls;
using PersonalBudgetPPC.Profits;

namespace PersonalBudget.Tests
{
    public class OperationTests : UiTest
    {
        /// <summary>
        /// Returns the amounts of one article's 2008 operations ordered by date, so they can be
        /// compared element by element with the list view rows, which must follow the same order.
        /// </summary>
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
                // The handler sets the whole of 2008 in the period dialog that MenuItem_Period
                // opens, so the list reloads with that range.
                When<PeriodForm>(f => SetPeriod(f, Start2008, End2008));
                Click(pf, "MenuItem_Period");
                // Column 1 of the profit list holds the amount text, which Money converts to a
                // decimal for comparison.
                shown = Ctl<ListView>(pf, "listviewProfitItems").Items.Cast<ListViewItem>().Select(i => Money(i.SubItems[1].Text)).ToArray();
            });

            Assert.That(shown, Is.EqualTo(Items2008("ProfitItems", 2)));
            // Guards against two equal empty arrays passing: the 2008 data must contain profit for
            // article 2.
            Assert.That(shown.Sum(), Is.GreaterThan(0));
            // The chosen end date must also be kept in the shared period store, in the short date
            // format that PeriodForm writes.
            Assert.That(Main.PeriodRollsStore.EndProfitRollDate, Is.EqualTo(End2008.ToShortDateString()));
        }

        [Test]
        public void CostListShowsChosenPeriodAndRefusesReversedOne()
        {
            decimal[] shown = null;
            InCostForm(cf =>
            {
                // The first SetPeriod uses a reversed range, which PeriodForm refuses with one
                // error box answered by AnswerMessage. The second, valid range then closes the
                // dialog.
                When<PeriodForm>(f =>
                {
                    AnswerMessage();
                    SetPeriod(f, End2008, Start2008);
                    SetPeriod(f, Start2008, End2008);
                });
                Click(cf, "MenuItem_Period");
                // In the cost list the amount is in column 2, not column 1 as in the profit list.
                shown = Ctl<ListView>(cf, "listviewCostItems").Items.Cast<ListViewItem>().Select(i => Money(i.SubItems[2].Text)).ToArray();
            });

            // Exactly one message is expected: the reversed range was refused once and the valid
            // range was accepted without a message.
            Assert.That(Messages, Is.EqualTo(new[] { "Неверно выбран период!" }));
            Assert.That(shown, Is.EqualTo(Items2008("CostItems", 1)));
            Assert.That(shown, Is.Not.Empty);
        }
    
        /// <summary>
        /// Строки операций статьи за текущий месяц (период списков по умолчанию): сумма/валюта/счет
        /// </summary>
        private string[] Today(string table, int article)
        {
            // Formats each matching row as sum/currency/account, for example 250.00/1/1, so a
            // whole operation is compared as one string. Only rows dated today count.
            return Db(table).Rows.Where(r => (int)r["ArticleID"] == article && ((DateTime)r["ItemDate"]).Date == DateTime.Today)
                .Select(r => Fixed((decimal)r["ItemSum"]) + "/" + r["CurrencyID"] + "/" + r["AccountID"]).ToArray();
        }

        /// <summary>
        /// Ввод операции: сумма, наличные или банковский счет index; OK, а при отказе - отмена
        /// </summary>
        private void EnterItem<T>(string sum, int account, string ok, string cancel, string name = null) where T : Form
        {
            // Account index -1 keeps the form's default cash choice. Any other index switches to a
            // bank account and picks that row in the account chooser before confirming.
            When<T>(f =>
            {
                // A null sum or name leaves that field as the form filled it; this is how the
                // missing-sum refusal is provoked.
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
                // If OK was refused, DialogResult stays None and the dialog would stay open, so
                // cancel is clicked to close it and let the test go on.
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
                // First entry is 150,50 in cash, which becomes the first of the two rows counted
                // below.
                EnterItem<NewEditProfitItemForm>("150,50", -1, "btnOK", "btnCancel");
                Click(pf, "MenuItem_NewProfit");
                AnswerMessage();
                // The second dialog is first confirmed with no sum, which is refused with the
                // missing-sum message answered just above. The nested EnterItem then supplies
                // 200,00 on bank account index 0.
                When<NewEditProfitItemForm>(f =>
                {
                    Click(f, "btnOK");          // без суммы: отказ, диалог остается открытым
                    EnterItem<NewEditProfitItemForm>("200,00", 0, "btnOK", "btnCancel");
                });
                Click(pf, "MenuItem_NewProfit");
                Assert.That(lv.Items.Count, Is.EqualTo(2));
                // A Yes answer is queued for a prompt raised during the edit, which changes the
                // sum to 250,00.
                AnswerMessage(DialogResult.Yes);
                EnterItem<NewEditProfitItemForm>("250,00", -1, "btnOK", "btnCancel");
                Click(pf, "MenuItem_EditProfit");       // выбран последний добавленный
                // The first row (the cash 150,50) is selected before deleting; Yes confirms the
                // delete.
                lv.Items[0].Selected = true;
                AnswerMessage(DialogResult.Yes);
                Click(pf, "MenuItem_DelProfit");
                listed = lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
            });

            Assert.That(Messages, Does.Contain("Не введена сумма дохода!"));
            // Only the edited row remains today. It keeps the bank account of the 200,00 entry it
            // replaced, which is account 1 and not cash.
            Assert.That(Today("ProfitItems", 2), Is.EqualTo(new[] { "250.00/1/1" }));
            Assert.That(listed, Is.EqualTo(new[] { "250,00 UAH" }));
        }

        [Test]
        public void CostsAreAddedEditedDeletedAndStartInDefaultCurrency()
        {
            string startCurrency = null;
            // Picks the currency at index 1 as the default in settings. The new cost dialog opened
            // next must start with it, USD, before anything else is chosen.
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
                    // Read before any input, so it shows the currency the form takes from
                    // settings.
                    startCurrency = Ctl<TextBox>(f, "txtCurrencyABR").Text;
                    Ctl<DecimalInputTxtBox>(f, "decimalinputSum").Text = "20,00";
                    Ctl<TextBox>(f, "txtCostName").Text = "Хлеб";
                    Click(f, "MenuItem_OK");
                });
                Click(cf, "MenuItem_NewCost");
                // Second cost is 300,00 on bank account index 1.
                EnterItem<NewEditCostItemForm>("300,00", 1, "MenuItem_OK", "MenuItem_Cancel", "Мясо");
                Click(cf, "MenuItem_NewCost");
                // The third cost has a name but no sum. The refusal is answered, EnterItem cancels
                // the still-open dialog, and no row is added.
                AnswerMessage();
                EnterItem<NewEditCostItemForm>(null, -1, "MenuItem_OK", "MenuItem_Cancel", "Сыр");
                Click(cf, "MenuItem_NewCost");
                // Yes confirms the edit of the selected row, the last one added, which changes its
                // sum to 350,00 and keeps its account.
                AnswerMessage(DialogResult.Yes);
                EnterItem<NewEditCostItemForm>("350,00", -1, "MenuItem_OK", "MenuItem_Cancel");
                Click(cf, "MenuItem_EditCost");
                // Row 0, the first cost of 20,00 in cash, is selected and then deleted after the
                // Yes answer.
                lv.Items[0].Selected = true;
                AnswerMessage(DialogResult.Yes);
                Click(cf, "MenuItem_DelCost");
            });

            Assert.That(startCurrency, Is.EqualTo("USD"));
            Assert.That(Messages, Does.Contain("Не введена сумма расхода!"));
            // Only the edited cost remains today: 350,00 in currency 2 on account 2, the account
            // picked at index 1 for the 300,00 entry.
            Assert.That(Today("CostItems", 1), Is.EqualTo(new[] { "350.00/2/2" }));
        }
    
        /// <summary>
        /// Журнал за 2008 год: по закладке-валюте "ABR: строк=..., итого=..."
        /// </summary>
        private string[] Roll(string menu, int column)
        {
            // Each tab yields three values after its currency code: the row count, the sum of the
            // amount column, and the total read from the label. The column argument gives where
            // the amount sits: 1 for profits, 2 for costs.
            string[] tabs = null;
            When<RollParamForm>(f => SetPeriod(f, Start2008, End2008));
            When<RollForm>(f =>
            {
                tabs = Ctl<TabControl>(f, "tabctrlRoll").TabPages.Cast<TabPage>().Select(t =>
                {
                    RollsUserCtrl roll = (RollsUserCtrl)t.Controls[0];
                    decimal rows = roll.RollDetail.Items.Cast<ListViewItem>().Sum(i => Money(i.SubItems[column].Text));
                    // The fixed "Итого: " prefix is cut off the label before conversion, so the
                    // label total can be compared with the sum of the rows.
                    return t.Text + ": " + roll.RollDetail.Items.Count + " " + Fixed(rows) + " " + Fixed(Money(roll.TotalSum.Text.Substring("Итого: ".Length)));
                }).ToArray();
                // Closing the form inside the handler returns control to the main form, so Menu
                // can return.
                f.Close();
            });
            // Both handlers are registered before this menu item opens the parameter dialog and
            // then the roll form.
            Menu(menu);
            return tabs;
        }

        /// <summary>
        /// Builds the expected strings from the tables. It uses articles of business 1 only, makes
        /// one entry for every currency in table order, and repeats the row sum as the expected
        /// total. A currency with no 2008 rows therefore still needs its own tab, with a count of
        /// zero.
        /// </summary>
        private string[] Expected2008(string items, string articles)
        {
            var ids = Db(articles).Rows.Where(a => (int)a["BusinessID"] == 1).Select(a => (int)a["ArticleID"]).ToList();
            return Db("Currency").Rows.Select(c =>
            {
                var rows = Db(items).Rows.Where(r => ids.Contains((int)r["ArticleID"]) && r["CurrencyID"].Equals(c["CurrencyID"])
                    && ((DateTime)r["ItemDate"]).Year == 2008).ToList();
                decimal sum = rows.Sum(r => (decimal)r["ItemSum"]);
                return c["CurrencyABR"] + ": " + rows.Count + " " + Fixed(sum) + " " + Fixed(sum);
            }).ToArray();
        }

        [Test]
        public void RollsShowItemsOfPeriodPerCurrency()
        {
            Assert.That(Roll("MenuItem_ProfitRoll", 1), Is.EqualTo(Expected2008("ProfitItems", "ProfitArticles")));
            Assert.That(Roll("MenuItem_CostRoll", 2), Is.EqualTo(Expected2008("CostItems", "CostArticles")));
        }

        /// <summary>
        /// Остаток денег на дату по таблицам базы: счет -1 - наличные в валюте currency
        /// </summary>
        private decimal Balance(int account, int currency, DateTime date)
        {
            // Matches a row to the requested balance. A bank account matches by ID alone, while
            // cash (-1) must also match the currency, because every cash row shares account -1.
            Func<object, object, bool> mine = (acc, cur) => (int)acc == account && (account != -1 || (int)cur == currency);
            // Rows dated up to and including the given day count, compared by date part only.
            Func<System.Data.DataRow, string, bool> upto = (r, col) => ((DateTime)r[col]).Date <= date;
            decimal s = Db("ProfitItems").Rows.Where(r => upto(r, "ItemDate") && mine(r["AccountID"], r["CurrencyID"])).Sum(r => (decimal)r["ItemSum"])
                - Db("CostItems").Rows.Where(r => upto(r, "ItemDate") && mine(r["AccountID"], r["CurrencyID"])).Sum(r => (decimal)r["ItemSum"]);
            foreach (var r in Db("CurrencyConvert").Rows.Where(r => upto(r, "ConvertDate")))
            {
                // For a conversion, CurrencySum is the currency amount and paid is its
                // counter-value at Kurs; for example 100 at 5,2 gives 520.
                decimal sum = (decimal)r["CurrencySum"], paid = sum * (decimal)r["Kurs"];
                // Type 1 is a purchase: the receiving side gains the bought sum and the paying
                // side loses paid. Any other type swaps the two amounts between the sides.
                bool buy = (int)r["OperationType"] == 1;
                if (mine(r["InAccountID"], r["InCurrencyID"])) s += buy ? sum : paid;
                if (mine(r["OutAccountID"], r["OutCurrencyID"])) s -= buy ? paid : sum;
            }
            foreach (var r in Db("PaymentMoneyStores").Rows.Where(r => upto(r, "PaymentDate")))
            {
                // A row whose source and destination are the same is a starting balance. It only
                // adds money; without this check it would add and subtract the same amount.
                bool start = r["OutAccountID"].Equals(r["InAccountID"]) && r["OutCurrencyID"].Equals(r["InCurrencyID"]);
                if (mine(r["InAccountID"], r["InCurrencyID"])) s += (decimal)r["PaymentSum"];
                if (mine(r["OutAccountID"], r["OutCurrencyID"]) && !start) s -= (decimal)r["PaymentSum"];
            }
            // Credit payments carry no currency, so the contract's currency is used to match cash.
            // Type 0 adds to the balance and every other type subtracts.
            foreach (var d in Db("CreditDogovors").Rows)
                foreach (var p in Db("CreditPayments").Rows.Where(p => p["DogovorID"].Equals(d["DogovorID"]) && upto(p, "PaymentDate") && mine(p["AccountID"], d["CurrencyID"])))
                    s += (int)p["PaymentType"] == 0 ? (decimal)p["PaymentSum"] : -(decimal)p["PaymentSum"];
            return s;
        }

        /// <summary>
        /// Денежные средства на дату: строки "название=остаток" и ожидаемые по таблицам
        /// </summary>
        private void Saldo(DateTime date, out string[] shown, out string[] expected)
        {
            // The handler sets the date on the money form and reads each row as name=amount.
            string[] rows = null;
            When<SaldoMoneyForm>(f =>
            {
                // Setting the picker's Value is expected to refresh the list before the rows are
                // read.
                Ctl<DateTimePicker>(f, "datetimeDate").Value = date;
                rows = Ctl<ListView>(f, "listviewMoneyStore").Items.Cast<ListViewItem>().Select(i => i.Text + "=" + Money(i.SubItems[1].Text)).ToArray();
                Click(f, "MenuItem_Close");
            });
            Menu("MenuItem_SaldoMoney");
            shown = rows;
            // The expected rows follow the form's order: one cash row per currency, then one row
            // per bank account, each rebuilt by Balance.
            expected = Db("Currency").Rows.Select(c => "Наличные=" + Fixed(Balance(-1, (int)c["CurrencyID"], date)))
                .Concat(Db("BankAccount").Rows.Select(a => "Счет <" + a["AccountName"] + ">=" + Fixed(Balance((int)a["AccountID"], (int)a["CurrencyID"], date)))).ToArray();
        }


        [Test]
        public void SaldoMoneyShowsBalancesAtDate()
        {
            // A past date checks the date cut-off, and today checks current balances.
            Saldo(new DateTime(2008, 6, 30), out string[] shown, out string[] expected);
            Assert.That(shown, Is.EqualTo(expected));
            Saldo(DateTime.Today, out shown, out expected);
            Assert.That(shown, Is.EqualTo(expected));
        }
    
        [Test]
        public void StartBalanceAndTransferChangeBothAccounts()
        {
            // Adds a third UAH account (currency 1) that receives a start balance and then sends
            // part of it to account 1.
            Db("BankAccount").Table.Rows.Add(null, "Карта (UAH)", "999", 1, 1);
            // Balance of account 1 before the transfer, used as the baseline for the +305 check.
            decimal current = Balance(1, 1, DateTime.Today);
            When<TransferMoneyForm>(tf =>
            {
                When<NewStartSaldoMoneyForm>(f =>
                {
                    Ctl<DecimalInputTxtBox>(f, "decimalinputSum").Text = "1000,00";
                    Click(f, "radbtnBankAccount");
                    // Index 2 in the chooser is the account just added.
                    Pick<BankAccountForm>("listviewBankAccount", 2);
                    Click(f, "btnBankAccount");
                    Click(f, "MenuItem_OK");
                });
                Click(tf, "btnNewSaldo");
                Ctl<TabControl>(tf, "tabctrlTransferMoney").SelectedIndex = 1;
                When<NewTransferMoneyForm>(f =>
                {
                    // 1030,00: Backspace после первой цифры, затем 5 в конце целой части - 305,00
                    DecimalInputTxtBox sum = Ctl<DecimalInputTxtBox>(f, "decimalinputSum");
                    sum.Text = "1030,00";
                    sum.SelectionStart = 1;
                    // OnKeyUp and OnKeyPress are non-public, so reflection calls them to drive the
                    // control's key handling at the chosen caret position.
                    typeof(DecimalInputTxtBox).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sum, new object[] { new KeyEventArgs(Keys.Back) });
                    sum.SelectionStart = sum.Text.IndexOf(',');
                    typeof(DecimalInputTxtBox).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sum, new object[] { new KeyPressEventArgs('5') });
                    Pick<BankAccountForm>("listviewBankAccount", 2);
                    Click(f, "btnOutBankAccount");
                    // The first queued answer is for the currency mismatch raised when the USD
                    // account is chosen as the receiver.
                    AnswerMessage();
                    Pick<BankAccountForm>("listviewBankAccount", 1);      // USD
                    Click(f, "btnInBankAccount");
                    Pick<BankAccountForm>("listviewBankAccount", 0);
                    Click(f, "btnInBankAccount");
                    // Choosing the receiver as the source as well leaves no receiver. The next OK
                    // is then refused with the missing-receiver message, answered by the second
                    // AnswerMessage, and both accounts are picked again.
                    Pick<BankAccountForm>("listviewBankAccount", 0);      // счет перевода - бывший счет получения
                    Click(f, "btnOutBankAccount");
                    AnswerMessage();
                    Click(f, "MenuItem_OK");
                    Pick<BankAccountForm>("listviewBankAccount", 2);
                    Click(f, "btnOutBankAccount");
                    Pick<BankAccountForm>("listviewBankAccount", 0);
                    Click(f, "btnInBankAccount");
                    Click(f, "MenuItem_OK");
                });
                Click(tf, "btnNewTransfer");
                Click(tf, "MenuItem_Close");
            });
            Menu("MenuItem_TransferMoney");

            // Messages are checked in the order they were raised. The card keeps 1000,00 - 305,00
            // = 695,00, and account 1 gains 305,00.
            Assert.That(Messages, Is.EqualTo(new[] { "Счет получения имеет другую валюту!", "Не выбран банковский счет получения!" }));
            Saldo(DateTime.Today, out string[] shown, out string[] expected);
            Assert.That(shown, Is.EqualTo(expected));
            Assert.That(shown, Does.Contain("Счет <Карта (UAH)>=695.00"));
            Assert.That(shown, Does.Contain("Счет <Текущий (UAH)>=" + Fixed(current + 305)));
        }
    
        [Test]
        public void CreditContractIsAddedEditedDeletedUnlessPaid()
        {
            string[] added = null, edited = null;
            When<CreditDogovorForm>(df =>
            {
                ListView lv = Ctl<ListView>(df, "listviewDogovors");
                When<NewEditCreditDogovorForm>(f =>
                {
                    Ctl<TextBox>(f, "txtDogovorNumber").Text = "456";
                    Pick<BankForm>("listviewBank", 0);
                    Click(f, "btnBank");
                    Pick<CurrencyForm>("listviewCurrency", 1);
                    Click(f, "btnCurrency");
                    Ctl<IntegerInputTxtBox>(f, "integerinputCreditPeriod").Text = "24";
                    Ctl<DecimalInputTxtBox>(f, "decimalinputCreditSum").Text = "5000,00";
                    Ctl<DecimalInputTxtBox>(f, "decimalCreditPercent").Text = "12,00";
                    When<BusinessForm>(b =>
                    {
                        TreeView tv = Ctl<TreeView>(b, "treeviewBusiness");
                        // Selects the second child of the first business node, which must be
                        // stored as business 2.
                        tv.SelectedNode = tv.Nodes[0].Nodes[1];
                        Click(b, "MenuItem_Select");
                    });
                    Click(f, "btnBusiness");
                    Click(f, "MenuItem_OK");
                });
                Click(df, "btnNewDogovor");
                // Snapshot of all contracts just after adding. The last row must match every field
                // entered, with currency index 1 stored as 2 and bank index 0 stored as 1.
                added = Db("CreditDogovors").Rows.Select(r => r["DogovorNumber"] + "/" + r["BankID"] + "/" + r["CurrencyID"] + "/" + r["CreditPeriod"]
                    + "/" + Fixed((decimal)r["CreditSum"]) + "/" + Fixed((decimal)r["CreditPercent"]) + "/" + r["BusinessID"]).ToArray();
                // Yes is queued for a prompt raised by the edit, which changes the number to
                // 456-A.
                AnswerMessage(DialogResult.Yes);
                Enter<NewEditCreditDogovorForm>("txtDogovorNumber", "456-A");
                Click(df, "btnEditDogovor");
                edited = Names("CreditDogovors", "DogovorNumber");
                // The first delete removes the new contract. Contract 123, which has payments, is
                // then selected, and its delete is refused: Yes confirms it, and OK dismisses the
                // error whose text is checked last.
                AnswerMessage(DialogResult.Yes);
                Click(df, "btnDelDogovor");
                lv.Items[0].Selected = true;
                AnswerMessage(DialogResult.Yes, DialogResult.OK);
                Click(df, "btnDelDogovor");
                Click(df, "MenuItem_Close");
            });
            Menu("MenuItem_CreditDogovor");

            Assert.That(added.Last(), Is.EqualTo("456/1/2/24/5000.00/12.00/2"));
            Assert.That(edited, Is.EqualTo(new[] { "123", "456-A" }));
            Assert.That(Names("CreditDogovors", "DogovorNumber"), Is.EqualTo(new[] { "123" }));
            Assert.That(Messages.Last(), Is.EqualTo("Ошибка при удалении кредитного договора! По договору существуют платежи."));
        }
    
        [Test]
        public void CreditPaymentIsAddedCalculatedAndDeleted()
        {
            int listed = 0, afterAdd = 0, afterDel = 0;
            string[] calc = null;
            When<CreditPaymentForm>(f =>
            {
                ListView lv = Ctl<ListView>(f, "listviewPayments");
                // Select on the contract dialog is expected to pick contract 1, whose 2008
                // payments are counted below.
                When<CreditDogovorForm>(d => Click(d, "MenuItem_Select"));
                Click(f, "btnDogovor");
                When<PeriodForm>(p => SetPeriod(p, Start2008, End2008));
                Click(f, "btnPeriod");
                listed = lv.Items.Count;
                When<NewEditCreditPaymentForm>(p =>
                {
                    // A payment dated 1 December 2007 is refused with the first message, because
                    // it is earlier than the contract. The date is then moved to the period end so
                    // the new payment stays in the listed range.
                    AnswerMessage();
                    Ctl<DateTimePicker>(p, "datetimeDate").Value = new DateTime(2007, 12, 1);
                    Click(p, "MenuItem_OK");
                    Ctl<DateTimePicker>(p, "datetimeDate").Value = End2008;
                    // Type index 1 makes the 500,00 a body payment, so it is added to sum(1) in
                    // the calculation check.
                    Ctl<ComboBox>(p, "cbPaymentType").SelectedIndex = 1;
                    Ctl<DecimalInputTxtBox>(p, "decimalinputSum").Text = "500,00";
                    Click(p, "MenuItem_OK");
                });
                Click(f, "btnNewPayment");
                afterAdd = lv.Items.Count;
                When<CreditCalculationForm>(c =>
                {
                    // Captures, in order, start saldo, credit sum, body paid, interest paid and
                    // end saldo, each normalised through Money and Fixed.
                    calc = new[] { "txtStartSaldoSum", "txtCreditSum", "txtPaymentBodySum", "txtPaymentPercentSum", "txtEndSaldoSum" }
                        .Select(n => Fixed(Money(Ctl<TextBox>(c, n).Text))).ToArray();
                    Click(c, "MenuItem_Close");
                });
                Click(f, "btnCreditCalculation");
                // The delete, confirmed with Yes, is expected to remove the added payment and
                // bring the count back to listed.
                AnswerMessage(DialogResult.Yes);
                Click(f, "btnDelPayment");
                afterDel = lv.Items.Count;
                Click(f, "btnClose");
            });
            Menu("MenuItem_CreditPayment");

            Assert.That(Messages.First(), Is.EqualTo("Ошибка! Дата платежа раньше даты договора."));
            var pays = Db("CreditPayments").Rows.Where(p => (int)p["DogovorID"] == 1 && ((DateTime)p["PaymentDate"]).Year == 2008).ToList();
            Assert.That(listed, Is.EqualTo(pays.Count));
            Assert.That(afterAdd, Is.EqualTo(listed + 1));
            Assert.That(afterDel, Is.EqualTo(listed));
            Func<int, decimal> sum = type => pays.Where(p => (int)p["PaymentType"] == type).Sum(p => (decimal)p["PaymentSum"]);
            decimal body = sum(1) + 500;
            // Expected values for 2008: start 0, credit as the type 0 total, body as the type 1
            // total plus 500, interest as the type 2 total, and end as credit minus body. For
            // example, credit 5000 and body 1500 give an end of 3500.
            Assert.That(calc, Is.EqualTo(new[] { Fixed(0), Fixed(sum(0)), Fixed(body), Fixed(sum(2)), Fixed(sum(0) - body) }));
        }
    
        /// <summary>
        /// Ввод конвертации: расход - наличные валюты outCurrency, приход - счет inAccount; сумма, курс, деятельность
        /// </summary>
        private void EnterConvert<T>(string strKind, int outCurrency, int inAccount, string sum, string kurs) where T : Form
        {
            // strKind ("Sale" or "Buy") completes the sum and rate field names, so one helper
            // fills both dialogs. The paying side is cash in the picked currency, the receiving
            // side is a bank account, and the business is the first child node.
            When<T>(f =>
            {
                Pick<CurrencyForm>("listviewCurrency", outCurrency);
                Click(f, "btnOutCurrency");
                Click(f, "radbtnInBankAccount");
                Pick<BankAccountForm>("listviewBankAccount", inAccount);
                Click(f, "btnInBankAccount");
                Ctl<DecimalInputTxtBox>(f, "decimalinput" + strKind + "CurrencySum").Text = sum;
                Ctl<DecimalInputTxtBox>(f, "decimalinput" + strKind + "Kurs").Text = kurs;
                When<BusinessForm>(b =>
                {
                    TreeView tv = Ctl<TreeView>(b, "treeviewBusiness");
                    tv.SelectedNode = tv.Nodes[0].Nodes[0];
                    Click(b, "MenuItem_Select");
                });
                Click(f, "btnBusiness");
                Click(f, "MenuItem_OK");
            });
        }

        [Test]
        public void SaleAndPurchaseOfCurrencyChangeBalances()
        {
            // Baselines for the two cash balances and two accounts; the final assertion expects
            // fixed changes from them.
            decimal cashUah = Balance(-1, 1, DateTime.Today), cashUsd = Balance(-1, 2, DateTime.Today);
            decimal accUah = Balance(1, 1, DateTime.Today), accUsd = Balance(2, 2, DateTime.Today);
            bool editable = true;
            When<CurrencyConvertForm>(f =>
            {
                // Sale of 100 USD cash at 5,2 credits 520 to the UAH account at index 0.
                EnterConvert<NewEditSaleCurrencyForm>("Sale", 1, 0, "100,00", "5,2000");       // продажа 100 USD на счет UAH
                Click(f, "btnNewSaleCurrency");
                Ctl<TabControl>(f, "tabctrlCurrencyConvert").SelectedIndex = 1;
                // Purchase of 50 USD into the account at index 1, at 5,1, costs 255 UAH in cash.
                EnterConvert<NewEditBuyCurrencyForm>("Buy", 0, 1, "50,00", "5,1000");          // покупка 50 USD на счет USD за наличные UAH
                Click(f, "btnNewBuyCurrency");
                // выделение снято щелчком мимо строк: после смены закладок "Изменить..." недоступна
                TabControl tc = Ctl<TabControl>(f, "tabctrlCurrencyConvert");
                // Clears the selection on each tab and switches tabs, so both edit buttons are
                // read after a tab change with nothing selected. If either is enabled, editable
                // becomes true.
                Ctl<ListView>(f, "listviewBuyCurrency").SelectedItems.Clear();
                tc.SelectedIndex = 0;
                Ctl<ListView>(f, "listviewSaleCurrency").SelectedItems.Clear();
                tc.SelectedIndex = 1;
                editable = Ctl<Button>(f, "btnEditBuyCurrency").Enabled;
                tc.SelectedIndex = 0;
                editable |= Ctl<Button>(f, "btnEditSaleCurrency").Enabled;
                Click(f, "btnClose");
            });
            Menu("MenuItem_CurrencyConvert");

            Saldo(DateTime.Today, out string[] shown, out string[] expected);
            Assert.That(shown, Is.EqualTo(expected));
            // Expected changes: UAH cash -255, USD cash -100, UAH account +520, USD account +50.
            Assert.That(shown, Is.EqualTo(new[] { "Наличные=" + Fixed(cashUah - 255), "Наличные=" + Fixed(cashUsd - 100),
                "Счет <Текущий (UAH)>=" + Fixed(accUah + 520), "Счет <Текущий (USD)>=" + Fixed(accUsd + 50) }));
            Assert.That(editable, Is.False);
        }
    
        [Test]
        public void BudgetOfPeriodAgreesWithItems()
        {
            // второй договор в UAH с кредитом наличными и второй счет в UAH с доходом
            Db("CreditDogovors").Table.Rows.Add(null, new DateTime(2008, 7, 1), "789", 1, 1, 6, 1, 1000m, 10m, "", 1);
            // A type 0 payment on account -1 is a cash credit of 1000 for the new UAH contract, so
            // it counts in credits below.
            Db("CreditPayments").Table.Rows.Add(null, new DateTime(2008, 7, 1), 1000m, 0, "", -1, 2);
            Db("BankAccount").Table.Rows.Add(null, "Карта (UAH)", "999", 1, 1);
            // A profit on the added card, so the non-cash figures must sum over more than one UAH
            // account.
            Db("ProfitItems").Table.Rows.Add(null, new DateTime(2008, 8, 1), 400m, "", 2, 1, 3);
            string[][] tabs = null;
            When<BudgetParamForm>(f => SetPeriod(f, Start2008, End2008));
            When<BudgetForm>(f =>
            {
                tabs = Ctl<TabControl>(f, "tabctrlBudget").TabPages.Cast<TabPage>().Select(t =>
                    ((BudgetUserCtrl)t.Controls[0]).BudgetDetail.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text == "" ? "" : Fixed(Money(i.SubItems[1].Text))).ToArray()).ToArray();
                f.Close();
            });
            Menu("MenuItem_Budget");

            DateTime before = Start2008.AddDays(-1);
            foreach (var c in Db("Currency").Rows)
            {
                int cur = (int)c["CurrencyID"];
                // Tabs follow currency IDs from 1 upward, so tab cur-1 belongs to currency cur.
                string[] tab = tabs[cur - 1];
                var accounts = Db("BankAccount").Rows.Where(a => (int)a["CurrencyID"] == cur).Select(a => (int)a["AccountID"]).ToList();
                // Cash is the -1 balance in this currency, and non-cash is the sum over every
                // account in this currency, both taken on a given day.
                Func<DateTime, decimal> cash = d => Balance(-1, cur, d), noncash = d => accounts.Sum(a => Balance(a, cur, d));
                decimal credits = Db("CreditPayments").Rows.Where(p => (int)p["PaymentType"] == 0 && (int)p["AccountID"] == -1 && ((DateTime)p["PaymentDate"]).Year == 2008
                    && Db("CreditDogovors").Rows.Any(d => d["DogovorID"].Equals(p["DogovorID"]) && (int)d["CurrencyID"] == cur)).Sum(p => (decimal)p["PaymentSum"]);
                // Budget rows 7 and 18 must equal cash on the day before the period and at its
                // end, row 12 the cash credits, and rows 21 and 32 the non-cash balances at the
                // same two dates.
                Assert.That(new[] { tab[7], tab[12], tab[18], tab[21], tab[32] },
                    Is.EqualTo(new[] { cash(before), credits, cash(End2008), noncash(before), noncash(End2008) }.Select(Fixed)), c["CurrencyABR"].ToString());
                // Opening cash plus row 8 minus row 13 must give closing cash; the next line
                // checks the same identity for rows 1 to 4.
                Assert.That(Money(tab[7]) + Money(tab[8]) - Money(tab[13]), Is.EqualTo(Money(tab[18])));
                Assert.That(Money(tab[1]) + Money(tab[2]) - Money(tab[3]), Is.EqualTo(Money(tab[4])));
            }
        }
    }
}
