/*
 * A modal dialog for entering a starting balance: a date, a sum, and either cash in a chosen
 * currency or a bank account. The currency and account pickers and the two radio buttons keep
 * exactly one money store on screen. OK validates the visible fields and adjusts the sum's decimal
 * separator, and only then closes with OK. Callers read the public properties after the dialog
 * returns.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace PersonalBudgetPPC.Money
{
    public partial class NewStartSaldoMoneyForm : Form
    {
        /// <summary>
        /// Results are kept as strings. The currency fields are filled for both cash and a bank
        /// account, because picking an account takes the account's currency.
        /// </summary>
        private string m_strSaldoDate = "";
        private string m_strSaldoSum = "";
        private string m_strCurrencyID = "";
        private string m_strCurrencyABR = "";
        private string m_strBankAccountID = "";
        private string m_strBankAccountName = "";

        public NewStartSaldoMoneyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cash is checked by default, so the account picker starts disabled, and the label's
        /// design-time currency text is blanked.
        /// </summary>
        private void NewEditSaldoMoneyForm_Load(object sender, EventArgs e)
        {
            btnBankAccount.Enabled = false;
            labelCurrency.Text = "";
        }       

        private void MenuItem_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The checks run in order: the sum left at the literal "0,00", then a missing cash
        /// currency, then a missing account. Each failure shows a message and keeps the dialog
        /// open. Only the visible text boxes are checked, not the stored IDs.
        /// </summary>
        private void MenuItem_OK_Click(object sender, EventArgs e)
        {
            m_strSaldoDate = datetimeDate.Text;
            m_strSaldoSum = decimalinputSum.Text;

            if (m_strSaldoSum == "0,00")
            {
                MessageBox.Show("Не введена сумма начального остатка!",
                "Личный бюджет",
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);
                return;
            }
            else if (radbtnCash.Checked && txtCurrencyABR.Text == "")
            {
                MessageBox.Show("Не выбрана валюта наличных средств!",
                "Личный бюджет",
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);
                return;
            }
            else if (radbtnBankAccount.Checked && txtBankAccountName.Text == "")
            {
                MessageBox.Show("Не выбран банковский счет!",
                "Личный бюджет",
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);
                return;
            }

            // The sum text uses a comma, as in "0,00". Under a dot-separator culture, "125,50"
            // becomes "125.50".
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                m_strSaldoSum = m_strSaldoSum.Replace(',', '.');
            }

            this.DialogResult = DialogResult.OK;
        }       

        /// <summary>
        /// A cancelled pick changes nothing. A chosen currency clears any account selection.
        /// </summary>
        private void btnCurrency_Click(object sender, EventArgs e)
        {
            PersonalBudgetPPC.Currency.CurrencyForm f = new PersonalBudgetPPC.Currency.CurrencyForm();
            f.SetOpenMode(PersonalBudgetPPC.BaseEditForm.FormOpenMode.SelectMode);
            if (f.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            m_strCurrencyID = f.CurrencyID;
            m_strCurrencyABR = f.CurrencyABR;
            txtCurrencyABR.Text = m_strCurrencyABR;
            labelCurrency.Text = m_strCurrencyABR;
            m_strBankAccountID = "";
            m_strBankAccountName = "";
            txtBankAccountName.Text = "";
        }

        /// <summary>
        /// The account supplies the currency shown beside the sum. The cash currency box is cleared
        /// so the two choices never show together.
        /// </summary>
        private void btnBankAccount_Click(object sender, EventArgs e)
        {
            PersonalBudgetPPC.BankAccounts.BankAccountForm f =
                new PersonalBudgetPPC.BankAccounts.BankAccountForm();
            f.SetOpenMode(PersonalBudgetPPC.BaseEditForm.FormOpenMode.SelectMode);
            if (f.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            m_strCurrencyID = f.CurrencyID;
            m_strCurrencyABR = f.CurrencyABR;
            txtCurrencyABR.Text = "";
            labelCurrency.Text = m_strCurrencyABR;
            m_strBankAccountID = f.AccountID;
            m_strBankAccountName = f.AccountName;
            txtBankAccountName.Text = m_strBankAccountName;
        }

        /// <summary>
        /// The stored currency is kept, but OK demands a visible cash currency, and choosing one
        /// overwrites it.
        /// </summary>
        private void radbtnCash_Click(object sender, EventArgs e)
        {
            btnCurrency.Enabled = true;
            m_strBankAccountID = "";
            m_strBankAccountName = "";
            txtBankAccountName.Text = "";
            btnBankAccount.Enabled = false;
            labelCurrency.Text = "";
        }

        /// <summary>
        /// The stored IDs stay until an account is picked, which OK requires.
        /// </summary>
        private void radbtnBankAccount_Click(object sender, EventArgs e)
        {
            btnBankAccount.Enabled = true;
            txtCurrencyABR.Text = "";
            btnCurrency.Enabled = false;
            labelCurrency.Text = "";
        }

        /// <summary>
        /// The setters only store values and do not fill the controls. OK overwrites the date and
        /// sum from the controls.
        /// </summary>
        public string SaldoDate
        {
            set
            {
                m_strSaldoDate = value;
            }
            get
            {
                return m_strSaldoDate;
            }
        }

        public string SaldoSum
        {
            set
            {
                m_strSaldoSum = value;
            }
            get
            {
                return m_strSaldoSum;
            }
        }

        public string CurrencyID
        {
            set
            {
                m_strCurrencyID = value;
            }
            get
            {
                return m_strCurrencyID;
            }
        }

        public string CurrencyABR
        {
            set
            {
                m_strCurrencyABR = value;
            }
            get
            {
                return m_strCurrencyABR;
            }
        }

        public string BankAccountID
        {
            set
            {
                m_strBankAccountID = value;
            }
            get
            {
                return m_strBankAccountID;
            }
        }

        public string BankAccountName
        {
            set
            {
                m_strBankAccountName = value;
            }
            get
            {
                return m_strBankAccountName;
            }
        }
    }
}
