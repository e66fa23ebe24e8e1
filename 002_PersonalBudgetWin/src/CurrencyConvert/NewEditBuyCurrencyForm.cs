/*
 * A dialog for entering or editing one currency purchase. It records an incoming side (cash in
 * some currency, or a bank account), an outgoing side that pays for the conversion, the bought
 * amount, the rate, a date and a kind of business. The caller calls SetOpenMode and fills the
 * string properties, then shows the form; in mode 1, Load copies those values into the controls.
 * The pick buttons open picker dialogs and write the chosen IDs and names straight into the
 * backing fields, and the change handlers set the changed flag and recompute the equivalent sum.
 * OK validates the input, copies the date, amount and rate back into the fields, and the caller
 * reads them through the properties.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using PersonalBudgetWin.Currency;
using PersonalBudgetWin.BankAccounts;
using PersonalBudgetWin.Business;

namespace PersonalBudgetWin.CurrencyConvert {
    public partial class NewEditBuyCurrencyForm : Form {
        /// <summary>
        /// Load and btnOK_Click treat 1 as edit mode; Load treats any other value as a new entry.
        /// </summary>
        private int m_iOpenMode;
        /// <summary>
        /// Every TextChanged and ValueChanged handler sets this, including the ones triggered by
        /// Load's own assignments, which is why Load resets it at the end.
        /// </summary>
        private bool m_bIsDataChanged;

        /// <summary>
        /// In edit mode, Load parses this text with Convert.ToDateTime under the current culture;
        /// on OK it is overwritten with the picker's short-format text.
        /// </summary>
        private string m_strConvertDate = "";

        /// <summary>
        /// An empty ID marks the incoming side as cash; Load, the same-account check in OK and the
        /// cash radio handler all rely on that.
        /// </summary>
        private string m_strInBankAccountID = "";
        private string m_strInBankAccountName = "";

        /// <summary>
        /// Same rule as the incoming account: empty means the outgoing side is cash.
        /// </summary>
        private string m_strOutBankAccountID = "";
        private string m_strOutBankAccountName = "";

        /// <summary>
        /// Held in the input control's comma format until OK, which swaps the comma for a dot only
        /// when the culture uses a dot.
        /// </summary>
        private string m_strBuyCurrencySum = "";
        /// <summary>
        /// Set by either picker on the incoming side; a bank account pick takes the account's
        /// currency.
        /// </summary>
        private string m_strBuyCurrencyID = "";
        private string m_strBuyCurrencyABR = "";
        private string m_strBuyKurs = "";

        private string m_strConvertSum = "";
        /// <summary>
        /// Filled the same way as the buy currency, but by the outgoing-side pickers.
        /// </summary>
        private string m_strConvertCurrencyID = "";
        private string m_strConvertCurrencyABR = "";

        /// <summary>
        /// Must be non-empty for OK to accept; only btnBusiness_Click fills it inside the form.
        /// </summary>
        private string m_strBusinessID = "";
        private string m_strBusinessName = "";

        public NewEditBuyCurrencyForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the form is shown, since Load reads the mode only once.
        /// </summary>
        public void SetOpenMode(int iMode) {
            m_iOpenMode = iMode;
        }

        #region Fields

        /// <summary>
        /// Plain pass-throughs to the fields; for edit mode the caller fills them before showing
        /// the form and reads them back after OK.
        /// </summary>
        public string ConvertDate {
            get {
                return m_strConvertDate;
            }
            set {
                m_strConvertDate = value;
            }
        }

        public string InBankAccountID {
            get {
                return m_strInBankAccountID;
            }
            set {
                m_strInBankAccountID = value;
            }
        }

        public string InBankAccountName {
            get {
                return m_strInBankAccountName;
            }
            set {
                m_strInBankAccountName = value;
            }
        }

        public string OutBankAccountID {
            get {
                return m_strOutBankAccountID;
            }
            set {
                m_strOutBankAccountID = value;
            }
        }

        public string OutBankAccountName {
            get {
                return m_strOutBankAccountName;
            }
            set {
                m_strOutBankAccountName = value;
            }
        }

        public string BuyCurrencySum {
            get {
                return m_strBuyCurrencySum;
            }
            set {
                m_strBuyCurrencySum = value;
            }
        }

        public string BuyCurrencyID {
            get {
                return m_strBuyCurrencyID;
            }
            set {
                m_strBuyCurrencyID = value;
            }
        }

        public string BuyCurrencyABR {
            get {
                return m_strBuyCurrencyABR;
            }
            set {
                m_strBuyCurrencyABR = value;
            }
        }

        public string BuyKurs {
            get {
                return m_strBuyKurs;
            }
            set {
                m_strBuyKurs = value;
            }
        }

        public string ConvertSum {
            get {
                return m_strConvertSum;
            }
            set {
                m_strConvertSum = value;
            }
        }

        public string ConvertCurrencyID {
            get {
                return m_strConvertCurrencyID;
            }
            set {
                m_strConvertCurrencyID = value;
            }
        }

        public string ConvertCurrencyABR {
            get {
                return m_strConvertCurrencyABR;
            }
            set {
                m_strConvertCurrencyABR = value;
            }
        }

        public string BusinessID {
            get {
                return m_strBusinessID;
            }
            set {
                m_strBusinessID = value;
            }
        }

        public string BusinessName {
            get {
                return m_strBusinessName;
            }
            set {
                m_strBusinessName = value;
            }
        }

        /// <summary>
        /// Read-only; a caller can tell whether anything was edited, or whether the user declined
        /// to save in edit mode.
        /// </summary>
        public bool DataChanged {
            get {
                return m_bIsDataChanged;
            }
        }
        #endregion

        /// <summary>
        /// In edit mode it restores each side as either cash or account, from whether the stored
        /// account ID is empty. In new mode it leaves the designer defaults (cash checked) and only
        /// disables the account buttons and blanks the currency labels.
        /// </summary>
        private void NewEditBuyCurrencyForm_Load(object sender, EventArgs e) {

            if (m_iOpenMode == 1) {
                datetimeDate.Value = Convert.ToDateTime(m_strConvertDate);
                // Cash side: shows the currency and disables the account button, because the cash
                // radio is checked by default.
                if (m_strInBankAccountID == "") {
                    txtInCurrencyABR.Text = m_strBuyCurrencyABR;
                    btnInBankAccount.Enabled = false;
                } else {
                    // Account side: shows the account name, checks the account radio and swaps
                    // which pick button is enabled, since the radio's Click handler is not run
                    // here.
                    txtInBankAccountName.Text = m_strInBankAccountName;
                    btnInCurrency.Enabled = false;
                    radbtnInBankAccount.Checked = true;
                    btnInBankAccount.Enabled = true;
                }
                if (m_strOutBankAccountID == "") { 
                    txtOutCurrencyABR.Text = m_strConvertCurrencyABR;
                    btnOutBankAccount.Enabled = false;
                } else {
                    txtOutBankAccountName.Text = m_strOutBankAccountName;
                    btnOutCurrency.Enabled = false;
                    radbtnOutBankAccount.Checked = true;
                    btnOutBankAccount.Enabled = true;
                }

                // The amount is set before the rate, so the amount handler first multiplies by the
                // designer's zero rate; the rate assignment below then recomputes the equivalent
                // from both loaded values.
                decimalinputBuyCurrencySum.Text = m_strBuyCurrencySum;
                labelBuyCurrency.Text = m_strBuyCurrencyABR;

                decimalinputBuyKurs.Text = m_strBuyKurs;
                labelConvertCurrency.Text = m_strConvertCurrencyABR;

                txtBusinessName.Text = m_strBusinessName;

                this.Text = "Покупка валюты - (Изменение)";

                // The assignments above fired the change handlers, so the flag is cleared to count
                // only edits made by the user.
                m_bIsDataChanged = false;
                return;
            }
            // Both sides start as cash, so only the currency pick buttons stay usable.
            btnOutBankAccount.Enabled = false;
            btnInBankAccount.Enabled = false;

            labelBuyCurrency.Text = "";
            labelConvertCurrency.Text = "";
        }

        /// <summary>
        /// The button's DialogResult is OK, so the dialog closes unless a check below sets
        /// DialogResult to None, which keeps it open and moves focus to the field at fault.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            // Answering No returns with the flag cleared and without validating or copying the
            // date, amount or rate; the dialog still closes with OK.
            if (m_iOpenMode == 1 && m_bIsDataChanged) {
                if (MessageBox.Show("Информация о покупке валюты была изменена. Сохранить изменения?", 
                    "Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No) {
                        m_bIsDataChanged = false;
                        return;
                }
            }

            // Uses the picker's displayed text in its short format, not a DateTime.
            m_strConvertDate = datetimeDate.Text;

            // Each side is checked by the text box that belongs to its checked radio button.
            if (radbtnInCash.Checked && txtInCurrencyABR.Text == "") {
                MessageBox.Show("Не выбрана приходная наличная валюта!",
                    "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                DialogResult = System.Windows.Forms.DialogResult.None;
                btnInCurrency.Focus();
                return;
            }

            if (radbtnInBankAccount.Checked && txtInBankAccountName.Text == "") {
                MessageBox.Show("Не выбран приходный банковский счет!",
                    "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                DialogResult = System.Windows.Forms.DialogResult.None;
                btnInBankAccount.Focus();
                return;
            }
            
            if (radbtnOutCash.Checked && txtOutCurrencyABR.Text == "") {
                MessageBox.Show("Не выбрана расходная наличная валюта!",
                    "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                DialogResult = System.Windows.Forms.DialogResult.None;
                btnOutCurrency.Focus();
                return;
            }
            
            if (radbtnOutBankAccount.Checked && txtOutBankAccountName.Text == "") {
                MessageBox.Show("Не выбран расходный банковский счет!",
                    "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                DialogResult = System.Windows.Forms.DialogResult.None;
                btnOutBankAccount.Focus();
                return;
            }

            // Compares the stored IDs rather than the radio state; the cash paths clear the ID, so
            // a cash side never matches here.
            if (m_strOutBankAccountID != "" && m_strInBankAccountID != "" && m_strOutBankAccountID == m_strInBankAccountID) {
                MessageBox.Show("Расходный и приходный банковские счета не должны сопадать!",
                   "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            m_strBuyCurrencySum = decimalinputBuyCurrencySum.Text;
            // A plain string comparison with the control's zero text as set in the designer, so an
            // amount typed in any other zero form would not be caught here.
            if (m_strBuyCurrencySum == "0,00") {
                MessageBox.Show("Не введена сумма покупки!",
                   "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                DialogResult = System.Windows.Forms.DialogResult.None;
                decimalinputBuyCurrencySum.SelectAll();
                decimalinputBuyCurrencySum.Focus();
                return;
            }

            m_strBuyKurs = decimalinputBuyKurs.Text;
            if (m_strBuyKurs == "0,0000") {
                MessageBox.Show("Не введен курс!",
                   "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                DialogResult = System.Windows.Forms.DialogResult.None;
                decimalinputBuyKurs.SelectAll();
                decimalinputBuyKurs.Focus();
                return;
            }

            // Tested on the stored ID, not the text box, because only the picker sets the ID.
            if (m_strBusinessID == "") {
                MessageBox.Show("Не выбран вид деятельности!",
                   "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                DialogResult = System.Windows.Forms.DialogResult.None;
                btnBusiness.Focus();
                return;
            }

            // For example, "100,00" becomes "100.00" under a culture that uses a dot, while a
            // culture that uses a comma keeps the text unchanged.
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".") {
                m_strBuyCurrencySum = m_strBuyCurrencySum.Replace(',', '.');
            }

            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".") {
                m_strBuyKurs = m_strBuyKurs.Replace(',', '.');
            }
        }

        /// <summary>
        /// Switching to cash drops the chosen account, but the currency stored from an earlier pick
        /// stays in the fields until a new currency is picked.
        /// </summary>
        private void radbtnInCash_Click(object sender, EventArgs e) {
            btnInCurrency.Enabled = true;

            m_strInBankAccountID = "";
            m_strInBankAccountName = "";
            txtInBankAccountName.Text = "";
            btnInBankAccount.Enabled = false;
            labelBuyCurrency.Text = "";
        }

        /// <summary>
        /// Clears the shown cash currency; the stored buy currency ID is replaced only when an
        /// account is picked.
        /// </summary>
        private void radbtnInBankAccount_Click(object sender, EventArgs e) {
            btnInBankAccount.Enabled = true;

            txtInCurrencyABR.Text = "";
            btnInCurrency.Enabled = false;
            labelBuyCurrency.Text = "";
        }

        /// <summary>
        /// Opens the currency list in mode 1 and does nothing if it is cancelled; otherwise the
        /// chosen currency becomes the buy currency and any stored incoming account is cleared.
        /// </summary>
        private void btnInCurrency_Click(object sender, EventArgs e) {
            CurrencyForm f = new CurrencyForm();
            f.SetOpenMode(1);
            if (f.ShowDialog() == DialogResult.Cancel) {
                return;
            }
            m_strBuyCurrencyID = f.CurrencyID;
            m_strBuyCurrencyABR = f.CurrencyABR;

            txtInCurrencyABR.Text = m_strBuyCurrencyABR;
            labelBuyCurrency.Text = m_strBuyCurrencyABR;

            m_strInBankAccountID = "";
            m_strInBankAccountName = "";
            txtInBankAccountName.Text = "";
        }

        /// <summary>
        /// The bought currency is taken from the chosen account, and the cash currency box is
        /// cleared so that only the account is shown for this side.
        /// </summary>
        private void btnInBankAccount_Click(object sender, EventArgs e) {
            BankAccountForm f = new BankAccountForm();
            f.SetOpenMode(1);
            if (f.ShowDialog() == DialogResult.Cancel) {
                return;
            }
            m_strBuyCurrencyID = f.CurrencyID;
            m_strBuyCurrencyABR = f.CurrencyABR;

            txtInCurrencyABR.Text = "";
            labelBuyCurrency.Text = m_strBuyCurrencyABR;

            m_strInBankAccountID = f.AccountID;
            m_strInBankAccountName = f.AccountName;
            txtInBankAccountName.Text = m_strInBankAccountName;
        }

        /// <summary>
        /// Mirror of radbtnInCash_Click for the outgoing side and the conversion currency.
        /// </summary>
        private void radbtnOutCash_Click(object sender, EventArgs e) {
            btnOutCurrency.Enabled = true;

            m_strOutBankAccountID = "";
            m_strOutBankAccountName = "";
            txtOutBankAccountName.Text = "";
            btnOutBankAccount.Enabled = false;
            labelConvertCurrency.Text = "";
        }
        
        /// <summary>
        /// Mirror of radbtnInBankAccount_Click for the outgoing side.
        /// </summary>
        private void radbtnOutBankAccount_Click(object sender, EventArgs e) {
            btnOutBankAccount.Enabled = true;

            txtOutCurrencyABR.Text = "";
            btnOutCurrency.Enabled = false;
            labelConvertCurrency.Text = "";
        }

        /// <summary>
        /// Same flow as btnInCurrency_Click, but it fills the conversion currency and clears the
        /// outgoing account.
        /// </summary>
        private void btnOutCurrency_Click(object sender, EventArgs e) {
            CurrencyForm f = new CurrencyForm();
            f.SetOpenMode(1);
            if (f.ShowDialog() == DialogResult.Cancel) {
                return;
            }
            m_strConvertCurrencyID = f.CurrencyID;
            m_strConvertCurrencyABR = f.CurrencyABR;
            
            txtOutCurrencyABR.Text = m_strConvertCurrencyABR;
            labelConvertCurrency.Text = m_strConvertCurrencyABR;

            m_strOutBankAccountID = "";
            m_strOutBankAccountName = "";
            txtOutBankAccountName.Text = "";
        }

        /// <summary>
        /// Same flow as btnInBankAccount_Click for the outgoing side; the conversion currency comes
        /// from the chosen account.
        /// </summary>
        private void btnOutBankAccount_Click(object sender, EventArgs e) {
            BankAccountForm f = new BankAccountForm();
            f.SetOpenMode(1);
            if (f.ShowDialog() == DialogResult.Cancel) {
                return;
            }
            m_strConvertCurrencyID = f.CurrencyID;
            m_strConvertCurrencyABR = f.CurrencyABR;

            txtOutCurrencyABR.Text = "";
            labelConvertCurrency.Text = m_strConvertCurrencyABR;

            m_strOutBankAccountID = f.AccountID;
            m_strOutBankAccountName = f.AccountName;
            txtOutBankAccountName.Text = m_strOutBankAccountName;
        }

        /// <summary>
        /// A cancelled picker leaves the earlier business choice untouched.
        /// </summary>
        private void btnBusiness_Click(object sender, EventArgs e) {
            BusinessForm f = new BusinessForm();
            f.SetOpenMode(1);
            if (f.ShowDialog() == DialogResult.Cancel) {
                return;
            }
            m_strBusinessID = f.BusinessID;
            m_strBusinessName = f.BusinessName;

            txtBusinessName.Text = m_strBusinessName;
        }

        #region Dataset changed handlers
        private void datetimeDate_ValueChanged(object sender, EventArgs e) {
            m_bIsDataChanged = true;
        }

        private void txtInCurrencyABR_TextChanged(object sender, EventArgs e) {
            m_bIsDataChanged = true;
        }

        private void txtInBankAccountName_TextChanged(object sender, EventArgs e) {
            m_bIsDataChanged = true;
        }

        private void txtOutCurrencyABR_TextChanged(object sender, EventArgs e) {
            m_bIsDataChanged = true;
        }

        private void txtOutBankAccountName_TextChanged(object sender, EventArgs e) {
            m_bIsDataChanged = true;
        }

        /// <summary>
        /// Recomputes the equivalent sum as amount times rate, rounded to 2 places and shown with a
        /// comma. For example, "100,00" and "27,5000" become 100.00 and 27.5000 under a dot
        /// culture; their product 2750.000000 rounds to 2750.00 and is shown as "2750,00".
        /// </summary>
        private void decimalinputBuyCurrencySum_TextChanged(object sender, EventArgs e) {
            m_bIsDataChanged = true;

            decimal decResult;
            string strCurrencySum = decimalinputBuyCurrencySum.Text;
            string strKurs = decimalinputBuyKurs.Text;

            // Under a comma culture the text is parsed as it stands, and ToString already yields a
            // comma.
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".") {
                strCurrencySum = strCurrencySum.Replace(',', '.');
            }

            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".") {
                strKurs = strKurs.Replace(',', '.');
            }

            decResult = Convert.ToDecimal(strCurrencySum) * Convert.ToDecimal(strKurs);

            txtConvertSum.Text = Decimal.Round(decResult, 2).ToString().Replace(".", ",");
        }

        /// <summary>
        /// Same calculation as the amount handler, so the equivalent follows whichever of the two
        /// inputs changes.
        /// </summary>
        private void decimalinputBuyKurs_TextChanged(object sender, EventArgs e) {
            m_bIsDataChanged = true;

            decimal decResult;
            string strCurrencySum = decimalinputBuyCurrencySum.Text;
            string strKurs = decimalinputBuyKurs.Text;

            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".") {
                strCurrencySum = strCurrencySum.Replace(',', '.');
            }

            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".") {
                strKurs = strKurs.Replace(',', '.');
            }

            decResult = Convert.ToDecimal(strCurrencySum)*Convert.ToDecimal(strKurs);

            txtConvertSum.Text = Decimal.Round(decResult, 2).ToString().Replace(".",",");
        }

        private void txtBusinessName_TextChanged(object sender, EventArgs e) {
            m_bIsDataChanged = true;
        }
        #endregion
    }
}
