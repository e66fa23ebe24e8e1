/*
 * Collects one currency purchase: a date, an incoming side and an outgoing side (each either cash
 * in a chosen currency or a bank account), the bought amount, the rate and a business type. For
 * editing, the caller fills the string properties and calls SetOpenMode(1) before showing the
 * form, and Load copies those strings into the controls. The picker buttons open CurrencyForm,
 * BankAccountForm or BusinessForm as modal choosers and store the returned IDs and abbreviations
 * in the fields. Edits to the amount or rate recompute the equivalent as amount times rate, and
 * every change sets a dirty flag. OK validates the input, writes the date, amount and rate back
 * into the fields and sets DialogResult.OK, after which the caller reads the properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using PersonalBudgetPPC.UserControls;
using PersonalBudgetPPC.Currency;
using PersonalBudgetPPC.BankAccounts;
using PersonalBudgetPPC.Business;

namespace PersonalBudgetPPC.CurrencyConvert
{
    public partial class NewEditBuyCurrencyForm : Form
    {
        public NewEditBuyCurrencyForm()
        {
            InitializeComponent();
        }

        # region Переменные
        /// <summary>
        /// All record values are kept as strings, and an empty string means nothing has been
        /// chosen. An empty incoming or outgoing account ID is what Load uses to decide that the
        /// side is cash.
        /// </summary>
        string m_strConvertDate = "";
        string m_strInBankAccountID = "";
        string m_strInBankAccountName = "";
        string m_strOutBankAccountID = "";
        string m_strOutBankAccountName = "";
        string m_strBuyCurrencySum = "";
        string m_strBuyCurrencyID = "";
        string m_strBuyCurrencyABR = "";
        string m_strBuyKurs = "";
        string m_strConvertSum = "";
        string m_strConvertCurrencyID = "";
        string m_strConvertCurrencyABR = "";
        string m_strBusinessID = "";
        string m_strBusinessName = "";
        # endregion

        # region Свойства
        public string ConvertDate
        {
            set { m_strConvertDate = value; }
            get { return m_strConvertDate; }
        }
        public string InBankAccountID
        {
            set { m_strInBankAccountID = value; }
            get { return m_strInBankAccountID; }
        }
        public string InBankAccountName
        {
            set { m_strInBankAccountName = value; }
            get { return m_strInBankAccountName; }
        }
        public string OutBankAccountID
        {
            set { m_strOutBankAccountID = value; }
            get { return m_strOutBankAccountID; }
        }
        public string OutBankAccountName
        {
            set { m_strOutBankAccountName = value; }
            get { return m_strOutBankAccountName; }
        }

        public string BuyCurrencySum
        {
            set { m_strBuyCurrencySum = value; }
            get { return m_strBuyCurrencySum; }
        }
        public string BuyCurrencyID
        {
            set { m_strBuyCurrencyID = value; }
            get { return m_strBuyCurrencyID; }
        }
        public string BuyCurrencyABR
        {
            set { m_strBuyCurrencyABR = value; }
            get { return m_strBuyCurrencyABR; }
        }
        public string BuyKurs
        {
            set { m_strBuyKurs = value; }
            get { return m_strBuyKurs; }
        }
        public string ConvertSum
        {
            set { m_strConvertSum = value; }
            get { return m_strConvertSum; }
        }
        public string ConvertCurrencyID
        {
            set { m_strConvertCurrencyID = value; }
            get { return m_strConvertCurrencyID; }
        }
        public string ConvertCurrencyABR
        {
            set { m_strConvertCurrencyABR = value; }
            get { return m_strConvertCurrencyABR; }
        }
        public string BusinessID
        {
            set { m_strBusinessID = value; }
            get { return m_strBusinessID; }
        }
        public string BusinessName
        {
            set { m_strBusinessName = value; }
            get { return m_strBusinessName; }
        }

        #endregion

        /// <summary>
        /// Only the value 1 is checked anywhere; any other value, including the default 0, is
        /// handled as a new entry.
        /// </summary>
        private int m_iOpenMode; // 1-изменить запись
        public void SetOpenMode(int iMode)
        {
            m_iOpenMode = iMode;
        }

        /// <summary>
        /// Set by every TextChanged or ValueChanged handler, and read in OK to decide whether to
        /// ask before saving an edited record.
        /// </summary>
        private bool m_bIsDataChanged = false; // имеются ли в записи изменения
        public bool DataChanged
        {
            get { return m_bIsDataChanged; }
        }


        // при формировании формы
        private void NewEditBuyCurrencyForm_Load(object sender, EventArgs e)
        {
            // Stretches the main panel to the form's current size, which is also the size the
            // input panel handler restores.
            panelMain.Size = new Size(this.Width, this.Height); // заполняем главную панель

            if (m_iOpenMode == 1) // переход на форму для инициализации
            {
                // ConvertDate must hold a date string that parses in the current culture; OK
                // stores it from the picker's own text, so the value round-trips within one
                // culture.
                datetimeDate.Value = Convert.ToDateTime(m_strConvertDate);  // дата конвертации
                // поступление на приход
                if (m_strInBankAccountID == "") // работаем с наличными средствами (с ис. конвертации)
                {
                    txtInCurrencyABR.Text = m_strBuyCurrencyABR; // устанавливаем валюту
                    btnInBankAccount.Enabled = false; // не можем указывать счет
                }
                else // работаем с банковским счетом
                {
                    txtInBankAccountName.Text = m_strInBankAccountName; // устанавливаем счет
                    btnInCurrency.Enabled = false; // не можем указывать наличную валюту 
                    // The radio button is set in code here rather than through its Click handler,
                    // so the account ID and name loaded from the properties are kept.
                    radbtnInBankAccount.Checked = true;
                    btnInBankAccount.Enabled = true;
                }

                // выплаты
                if (m_strOutBankAccountID == "") // работаем с наличными средствами 
                {
                    txtOutCurrencyABR.Text = m_strConvertCurrencyABR; // устанавливаем валюту
                    btnOutBankAccount.Enabled = false; // не можем указывать счет
                }
                else // работаем с банковским счетом
                {
                    txtOutBankAccountName.Text = m_strOutBankAccountName; // устанавливаем счет
                    btnOutCurrency.Enabled = false; // не можем указывать наличную валюту 
                    radbtnOutBankAccount.Checked = true;
                    btnOutBankAccount.Enabled = true;
                }

                // Each Text assignment raises TextChanged, which recomputes the equivalent. While
                // only the amount is set the rate is still 0,0000, so the equivalent is 0; once
                // the rate is set it becomes correct, for example 100,00 × 27,5000 = 2750,00.
                decimalinputBuyCurrencySum.Text = m_strBuyCurrencySum; // сумма покупаемой валюты
                labelBuyCurrency.Text = m_strBuyCurrencyABR;
                decimalinputBuyKurs.Text = m_strBuyKurs;

                labelConvertCurrency.Text = m_strConvertCurrencyABR; // выдаваемая валюта
                txtBusinessName.Text = m_strBusinessName;
                this.Text = "Изменить покупку";
                // Filling the controls above raised the change handlers, so the flag is cleared
                // here to leave an unedited record marked as unchanged.
                m_bIsDataChanged = false;
            }
            else // переход на форму для новой операции
            {
                // For a new entry both sides start as cash, so the account pickers are disabled
                // and the designer's placeholder currency labels are cleared.
                btnOutBankAccount.Enabled = false;
                btnInBankAccount.Enabled = false;
                labelBuyCurrency.Text = "";
                labelConvertCurrency.Text = "";
            }
        }

        // при отображении или сокрытии панели ввода с экрана
        private void inputpanelMain_EnabledChanged(object sender, EventArgs e)
        {
            // When the on-screen keyboard appears, the panel shrinks by the keyboard's height and
            // becomes scrollable, so the lower fields can still be reached. With a 268-pixel form
            // and an 80-pixel keyboard, the panel becomes 188 pixels high and gets 30 pixels of
            // extra scroll margin.
            if (inputpanelMain.Enabled == true)
            {
                panelMain.AutoScroll = true; // делаем панель прокручиваемой

                panelMain.Size = new Size(panelMain.Width, panelMain.Height - inputpanelMain.Bounds.Height);
                panelMain.AutoScrollMargin = new Size(0, inputpanelMain.Bounds.Height - 50);
            }
            else
            {
                // When the keyboard hides, scrolling and the margin are removed and the panel
                // returns to the full form size, as in Load.
                panelMain.AutoScroll = false; // отменяем прокручивание главной панели
                panelMain.AutoScrollMargin = new Size(0, 0);
                panelMain.Size = new Size(this.Width, this.Height);
            }
        }


        # region Нажатие на элементы управления

        // кнопка - Отменить
        private void MenuItem_Cancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and the caller sees Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        // кнопка - OK
        private void MenuItem_OK_Click(object sender, EventArgs e)
        {
            // проверяем данные на корректность
            if ((m_iOpenMode == 1) && (m_bIsDataChanged == true))
            {
                // Only an edited record with changes asks this question. Answering No clears the
                // flag and returns without closing, so a second OK skips the question and goes
                // straight to validation. Yes falls through to the checks.
                DialogResult r;
                r = MessageBox.Show("Информация о покупке валюты была изменена. Сохранить изменения?", "Личный бюджет", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (r == DialogResult.No)
                {
                    m_bIsDataChanged = false;
                    return;
                }
            }

            // Дата покупки
            m_strConvertDate = datetimeDate.Text;


            // поступление (покупка)
            if (radbtnInCash.Checked == true) // если работаем с наличными средствами
            {
                // если не указана валюта
                if (txtInCurrencyABR.Text == "") { MessageBox.Show("Не выбрана приходная наличная валюта!", "Личный бюджет",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1); return; }
            }
            // The account-side checks are separate if statements, so only the side whose radio
            // button is checked is validated.
            if (radbtnInBankAccount.Checked == true) // если работаем с банковскими средствами
            {
                // если не указан счет
                if (txtInBankAccountName.Text == "") { MessageBox.Show("Не выбран приходный банковский счет!", "Личный бюджет",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1); return; }
            }
            // выплаты (продажа)
            if (radbtnOutCash.Checked == true) // если работаем с наличными средствами
            {
                // если не указана валюта
                if (txtOutCurrencyABR.Text == "") { MessageBox.Show("Не выбрана расходная наличная валюта!", "Личный бюджет",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1); return; }
            }
            if (radbtnOutBankAccount.Checked == true) // если работаем с банковскими средствами
            {
                // если не указан счет
                if (txtOutBankAccountName.Text == "") { MessageBox.Show("Не выбран расходный банковский счет!", "Личный бюджет",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1); return; }
            }

            // проверка на то это один счет или нет
            if (m_strOutBankAccountID != "" && m_strInBankAccountID != "" && m_strOutBankAccountID == m_strInBankAccountID)
            {
                MessageBox.Show("Расходный и приходный банковские счета не должны сопадать!", "Личный бюджет",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1); 
                return;
            }

            // Сумма покупаемой валюты
            m_strBuyCurrencySum = decimalinputBuyCurrencySum.Text;
            // A zero amount is detected by comparing the text with the zero value of a
            // two-decimal, comma-separated field. The rate check below compares against the
            // four-decimal form 0,0000.
            if (m_strBuyCurrencySum == "0,00") { MessageBox.Show("Не введена сумма покупки!", "Личный бюджет",
                MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1); return; }

            // курс
            m_strBuyKurs = decimalinputBuyKurs.Text;
            if (m_strBuyKurs == "0,0000") { MessageBox.Show("Не введен курс!", "Личный бюджет",
                MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1); return; }

            // проверим, указан ли вид деятельности
            if (m_strBusinessID == "") { MessageBox.Show("Не выбран вид деятельности!", "Личный бюджет",
                MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1); return; }


            // взависимости от настроек в системе преобразуем . в , и обратно
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".") { m_strBuyCurrencySum = m_strBuyCurrencySum.Replace(',', '.'); }
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".") { m_strBuyKurs = m_strBuyKurs.Replace(',', '.'); }

            this.DialogResult = DialogResult.OK;
        }

        // кнопка - Наличные (Поступление)
        private void radbtnInCash_Click(object sender, EventArgs e)
        {
            // Switching the incoming side to cash forgets any chosen account and re-enables the
            // currency picker. Clearing the account text raises its change handler, which marks
            // the record as changed. The buy currency ID field keeps its last value; only the
            // label is cleared.
            btnInCurrency.Enabled = true;
            m_strInBankAccountID = "";
            m_strInBankAccountName = "";
            txtInBankAccountName.Text = "";
            btnInBankAccount.Enabled = false;
            labelBuyCurrency.Text = "";
        }

        // кнопка - Счет (Поступление)
        private void radbtnInBankAccount_Click(object sender, EventArgs e)
        {
            // Switching to account clears the cash currency text, but the stored account ID stays
            // until the account picker or the cash handlers overwrite it.
            btnInBankAccount.Enabled = true;
            txtInCurrencyABR.Text = "";
            btnInCurrency.Enabled = false;
            labelBuyCurrency.Text = "";
        }

        // кнопка - Валюта (Поступление)
        private void btnInCurrency_Click(object sender, EventArgs e)
        {
            // In mode 1 CurrencyForm acts as a chooser. Cancel leaves every field unchanged. On OK
            // the chosen cash currency becomes the buy currency, and the account fields are
            // cleared, because one side is either cash or an account.
            CurrencyForm f = new CurrencyForm();
            f.SetOpenMode(1); // выбор наличной валюты
            if (f.ShowDialog() == DialogResult.Cancel) { return; }

            m_strBuyCurrencyID = f.CurrencyID;
            m_strBuyCurrencyABR = f.CurrencyABR;
            txtInCurrencyABR.Text = m_strBuyCurrencyABR;
            labelBuyCurrency.Text = m_strBuyCurrencyABR;

            // выбранные через банковский счет установим в 0 
            m_strInBankAccountID = "";
            m_strInBankAccountName = "";
            txtInBankAccountName.Text = "";
        }

        // кнопка - Банковский счет (Поступление)
        private void btnInBankAccount_Click(object sender, EventArgs e)
        {
            // The chosen bank account also supplies the buy currency, so the label shows the
            // account's currency while the cash currency box stays empty.
            BankAccountForm f = new BankAccountForm();
            f.SetOpenMode(1); // выбор банковского счета
            if (f.ShowDialog() == DialogResult.Cancel) { return; }

            m_strBuyCurrencyID = f.CurrencyID;
            m_strBuyCurrencyABR = f.CurrencyABR;
            txtInCurrencyABR.Text = "";
            labelBuyCurrency.Text = m_strBuyCurrencyABR;

            // устанавливаем выбранный банковский счет
            m_strInBankAccountID = f.AccountID;
            m_strInBankAccountName = f.AccountName;
            txtInBankAccountName.Text = m_strInBankAccountName;
        }

        // кнопка - Наличные (Выплаты)
        private void radbtnOutCash_Click(object sender, EventArgs e)
        {
            // Same as the incoming cash handler, applied to the outgoing side and its convert
            // currency label.
            btnOutCurrency.Enabled = true;
            m_strOutBankAccountID = "";
            m_strOutBankAccountName = "";
            txtOutBankAccountName.Text = "";
            btnOutBankAccount.Enabled = false;
            labelConvertCurrency.Text = "";
        }

        // кнопка - Счет (Выплаты)
        private void radbtnOutBankAccount_Click(object sender, EventArgs e)
        {
            // Same as the incoming account handler, applied to the outgoing side.
            btnOutBankAccount.Enabled = true;
            txtOutCurrencyABR.Text = "";
            btnOutCurrency.Enabled = false;
            labelConvertCurrency.Text = "";
        }

        // кнопка - Валюта (Выплаты)
        private void btnOutCurrency_Click(object sender, EventArgs e)
        {
            // The chosen cash currency becomes the convert currency shown next to the equivalent,
            // and any outgoing account selection is dropped.
            CurrencyForm f = new CurrencyForm();
            f.SetOpenMode(1); // выбор наличной валюты
            if (f.ShowDialog() == DialogResult.Cancel) { return; }

            m_strConvertCurrencyID = f.CurrencyID;
            m_strConvertCurrencyABR = f.CurrencyABR;
            txtOutCurrencyABR.Text = m_strConvertCurrencyABR;
            labelConvertCurrency.Text = m_strConvertCurrencyABR;

            // выбранные через банковский счет установим в 0 
            m_strOutBankAccountID = "";
            m_strOutBankAccountName = "";
            txtOutBankAccountName.Text = "";
        }

        // кнопка - Банковский счет (Выплаты)
        private void btnOutBankAccount_Click(object sender, EventArgs e)
        {
            // The outgoing account supplies the convert currency, so the equivalent is labelled
            // with that account's currency.
            BankAccountForm f = new BankAccountForm();
            f.SetOpenMode(1); // выбор банковского счета
            if (f.ShowDialog() == DialogResult.Cancel) { return; }

            m_strConvertCurrencyID = f.CurrencyID;
            m_strConvertCurrencyABR = f.CurrencyABR;
            txtOutCurrencyABR.Text = "";
            labelConvertCurrency.Text = m_strConvertCurrencyABR;

            // устанавливаем выбранный банковский счет
            m_strOutBankAccountID = f.AccountID;
            m_strOutBankAccountName = f.AccountName;
            txtOutBankAccountName.Text = m_strOutBankAccountName;
        }
        
        // кнопка - Выбрать вид деятельности
        private void btnBusiness_Click(object sender, EventArgs e)
        {
            // The business picker is the only place the business ID is set, and the OK validation
            // requires it.
            BusinessForm f = new BusinessForm();
            f.SetOpenMode(1); // выбор вида деятельности
            if (f.ShowDialog() == DialogResult.Cancel) { return; }

            m_strBusinessID = f.BusinessID;
            m_strBusinessName = f.BusinessName;
            txtBusinessName.Text = m_strBusinessName;
        }

        #endregion 


        # region Изменение значений в элементах управления
        // дата конвертации
        private void datetimeDate_ValueChanged(object sender, EventArgs e)
        {
            // The change handlers from here down only mark the record as changed; the amount and
            // rate handlers also recompute the equivalent.
            m_bIsDataChanged = true;
        }

        // поступившая валюта (покупка - кошелек)
        private void txtInCurrencyABR_TextChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        // поступивший банковский счет (покупка на счет)
        private void txtInBankAccountName_TextChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        // выдаваемая валюта (продажа - кошелек)
        private void txtOutCurrencyABR_TextChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }
        // выдаваемый банковский счет (продажа со счета)
        private void txtOutBankAccountName_TextChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        // сумма покупаемой валюты
        private void decimalinputBuyCurrencySum_TextChanged(object sender, EventArgs e)
        {
            // Both inputs are read on every change, so editing either the amount or the rate
            // refreshes the equivalent.
            m_bIsDataChanged = true;

            // пересчитаем эквивалент
            decimal iEqualSum;
            string sum1 = decimalinputBuyCurrencySum.Text;
            string sum2 = decimalinputBuyKurs.Text;

            // The controls show commas, so in point-decimal cultures the commas are turned into
            // points before Convert.ToDecimal parses with the current culture.
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".") { sum1 = sum1.Replace(',', '.'); }
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".") { sum2 = sum2.Replace(',', '.'); }

            // For example, 150,00 × 27,3456 = 4101,84. decimal.Round uses banker's rounding by
            // default, so a product of 0,125 shows as 0,12.
            iEqualSum = Convert.ToDecimal(sum1) * Convert.ToDecimal(sum2);
            // The result is formatted back with a comma to match the other fields; it is only
            // shown and never copied into a field.
            txtConvertSum.Text = decimal.Round(iEqualSum, 2).ToString().Replace(".", ",");
        }

        // курс покупки валюты
        private void decimalinputBuyKurs_TextChanged(object sender, EventArgs e)
        {
            // Same calculation as in the amount handler; the two handlers must be kept in step.
            m_bIsDataChanged = true;

            // пересчитаем эквивалент
            decimal iEqualSum;
            string sum1 = decimalinputBuyCurrencySum.Text;
            string sum2 = decimalinputBuyKurs.Text;

            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".") { sum1 = sum1.Replace(',', '.'); }
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".") { sum2 = sum2.Replace(',', '.'); }

            iEqualSum = Convert.ToDecimal(sum1) * Convert.ToDecimal(sum2);
            txtConvertSum.Text = decimal.Round(iEqualSum, 2).ToString().Replace(".", ",");
        }

        // вид деятельности
        private void txtBusinessName_TextChanged(object sender, EventArgs e)
        {
            // Fires when the business picker writes the chosen name into the read-only box.
            m_bIsDataChanged = true;
        }

        #endregion 
    }
}
