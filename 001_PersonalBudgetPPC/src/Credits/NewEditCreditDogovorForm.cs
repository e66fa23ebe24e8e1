/*
 * Lets the user enter a new credit agreement or edit an existing one, and hands the result back
 * through string properties. The caller calls SetOpenMode and, for editing, fills the properties
 * before showing the dialog. Load copies them into the controls. The three "..." buttons open the
 * bank, currency and business forms in selection mode and store the chosen IDs. Every change
 * handler raises one shared changed flag. OK checks the input, copies the control values back into
 * the fields, adjusts the decimal separator and closes the dialog with DialogResult.OK, after
 * which the caller reads the properties.
 */
using System;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Credits
{
    public partial class NewEditCreditDogovorForm : Form
    {
        /// <summary>
        /// Only the value 1 selects edit behaviour in Load and OK; any other value is handled as a
        /// new record.
        /// </summary>
        private int m_iOpenMode;//0-новая запись, 1-редактирование записи

        /// <summary>
        /// In edit mode this must parse with Convert.ToDateTime in the current culture, or Load
        /// throws; on OK it is replaced by the picker's short-format text.
        /// </summary>
        private string m_strDogovorDate="";
        public string DogovorDate
        {
            set { m_strDogovorDate = value; }
            get { return m_strDogovorDate; }
        }

        private string m_strDogovorNumber="";
        public string DogovorNumber
        {
            set { m_strDogovorNumber = value; }
            get { return m_strDogovorNumber; }
        }

        /// <summary>
        /// Load never fills the ID fields, so in edit mode the caller must set BankID, CurrencyID
        /// and BusinessID itself; otherwise OK rejects the form as having no selection.
        /// </summary>
        private string m_strBankID="";
        public string BankID
        {
            set { m_strBankID = value; }
            get { return m_strBankID; }
        }

        /// <summary>
        /// Display text only, built by btnBank_Click as "name (placement)".
        /// </summary>
        private string m_strBank="";
        public string Bank
        {
            set { m_strBank = value; }
            get { return m_strBank; }
        }

        private string m_strCurrencyID="";
        public string CurrencyID
        {
            set { m_strCurrencyID = value; }
            get { return m_strCurrencyID; }
        }

        private string m_strCurrencyABR="";
        public string CurrencyABR
        {
            set { m_strCurrencyABR = value; }
            get { return m_strCurrencyABR; }
        }

        /// <summary>
        /// Holds the integer box's text; OK rejects the literal "0".
        /// </summary>
        private string m_strCreditPeriod="";
        public string CreditPeriod
        {
            set { m_strCreditPeriod = value; }
            get { return m_strCreditPeriod; }
        }

        /// <summary>
        /// Day of the monthly payment, "1" to "30"; Load selects index value minus one, so "15"
        /// selects index 14. An empty or out-of-range value throws in Load.
        /// </summary>
        private string m_strMonthDayPayment="";
        public string MonthDayPayment
        {
            set { m_strMonthDayPayment = value; }
            get { return m_strMonthDayPayment; }
        }

        /// <summary>
        /// On OK this holds the box's text, for example "1500,00", with the comma turned into a dot
        /// when the current culture's decimal separator is a dot.
        /// </summary>
        private string m_strCreditSum="";
        public string CreditSum
        {
            set { m_strCreditSum = value; }
            get { return m_strCreditSum; }
        }

        private string m_strCreditPercent="";
        public string CreditPercent
        {
            set { m_strCreditPercent = value; }
            get { return m_strCreditPercent; }
        }

        private string m_strCreditDescription="";
        public string CreditDescription
        {
            set { m_strCreditDescription = value; }
            get { return m_strCreditDescription; }
        }

        private string m_strBusinessID="";
        public string BusinessID
        {
            set { m_strBusinessID = value; }
            get { return m_strBusinessID; }
        }

        private string m_strBusinessName="";
        public string BusinessName
        {
            set { m_strBusinessName = value; }
            get { return m_strBusinessName; }
        }

        /// <summary>
        /// Set to true by every change handler. In edit mode Load resets it, because filling the
        /// controls raises those same handlers.
        /// </summary>
        private bool m_bIsDataChanged;
        public bool DataChanged
        {
            get { return m_bIsDataChanged; }
        }

        //===================
        public NewEditCreditDogovorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before ShowDialog, since the Load handler reads the mode.
        /// </summary>
        public void SetOpenMode(int iMode)
        {
            m_iOpenMode = iMode;
        }

        private void NewEditCreditDogovorForm_Load(object sender, EventArgs e)
        {
            //установить размер панели
            panelMain.Size = new System.Drawing.Size(Width, Height);

            //===заполняем списки
            //дни фиксированной выплаты
            for (int i = 1; i <= 30; i++) cbDaysInMonth.Items.Add(i.ToString());

            // Edit mode: show the values the caller supplied.
            if (m_iOpenMode == 1)//редактирование договора
            {
                datetimeDate.Value = Convert.ToDateTime(m_strDogovorDate);
                txtDogovorNumber.Text = m_strDogovorNumber;
                txtBank.Text = m_strBank;
                txtCurrencyABR.Text = m_strCurrencyABR;
                integerinputCreditPeriod.Text = m_strCreditPeriod;
                // The combo box is filled just above, so the index is valid for days 1 to 30.
                cbDaysInMonth.SelectedIndex = Convert.ToInt32(m_strMonthDayPayment) - 1;
                decimalinputCreditSum.Text = m_strCreditSum;
                labelCurrency.Text = m_strCurrencyABR;
                decimalCreditPercent.Text = m_strCreditPercent;
                txtCreditDescription.Text = m_strCreditDescription;
                txtBusinessName.Text = m_strBusinessName;

                this.Text = "Изменить договор";
                // Clears the flag that the assignments above have just set, so only user edits
                // count.
                m_bIsDataChanged = false;
            }
            else//новый договор
            {
                // The new-record defaults also raise change handlers, but the flag is only checked
                // in edit mode.
                cbDaysInMonth.SelectedIndex = 0;//дата 1
                labelCurrency.Text = "";//валюта
            }
        }

        /// <summary>
        /// When the soft keyboard appears, the panel shrinks by the keyboard's height and starts
        /// scrolling, so the lower fields can still be reached. For example, a 268-pixel panel with
        /// an 80-pixel keyboard becomes 188 pixels high with a 30-pixel bottom scroll margin. When
        /// the keyboard hides, the panel goes back to the form's size with no scrolling.
        /// </summary>
        private void inputpanelMain_EnabledChanged(object sender, EventArgs e)
        {
            if (inputpanelMain.Enabled)
            {
                panelMain.AutoScroll = true;
                panelMain.Size = new System.Drawing.Size(panelMain.Width,
                                                         panelMain.Height - inputpanelMain.Bounds.Height);
                panelMain.AutoScrollMargin = new System.Drawing.Size(0,
                                                         inputpanelMain.Bounds.Height - 50);
            }
            else
            {
                panelMain.AutoScroll = false;
                panelMain.AutoScrollMargin = new System.Drawing.Size(0, 0);
                panelMain.Size = new System.Drawing.Size(Width, Height);
            }
        }

        private void MenuItem_Cancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog; the caller should ignore the
            // properties on Cancel.
            DialogResult = DialogResult.Cancel;
        }

        private void btnBank_Click(object sender, EventArgs e)
        {
            PersonalBudgetPPC.Banks.BankForm BankForm = new PersonalBudgetPPC.Banks.BankForm();
            //выбор из существующих
            BankForm.SetOpenMode(1);
            // Any result other than Cancel is taken as a selection. Setting txtBank.Text then
            // raises txtBank_TextChanged, which marks the data as changed.
            if (BankForm.ShowDialog() != DialogResult.Cancel)
            {
                //получение информации о банке
                m_strBankID = BankForm.BankID;
                //формат вывода информации о банке (наименование (город))
                m_strBank = BankForm.BankName + " (" + BankForm.BankPlacement + ")";
                txtBank.Text = m_strBank;
            }
        }

        private void btnCurrency_Click(object sender, EventArgs e)
        {
            PersonalBudgetPPC.Currency.CurrencyForm CurrencyForm = new PersonalBudgetPPC.Currency.CurrencyForm();
            //выбор из существующих
            CurrencyForm.SetOpenMode(1);
            // The currency abbreviation goes into both the read-only box and the label beside the
            // credit sum.
            if (CurrencyForm.ShowDialog() != DialogResult.Cancel)
            {
                //получение информации о валюте
                m_strCurrencyID = CurrencyForm.CurrencyID;
                //формат вывода информации о валюте (аббревиатура)
                m_strCurrencyABR = CurrencyForm.CurrencyABR;
                txtCurrencyABR.Text = m_strCurrencyABR;
                labelCurrency.Text = m_strCurrencyABR;
            }
        }

        private void btnBusiness_Click(object sender, EventArgs e)
        {
            PersonalBudgetPPC.Business.BusinessForm BusinessForm = new PersonalBudgetPPC.Business.BusinessForm();
            //выбор из существующих
            BusinessForm.SetOpenMode(1);
            if (BusinessForm.ShowDialog() != DialogResult.Cancel)
            {
                //получение информации о виде деятельности
                m_strBusinessID = BusinessForm.BusinessID;
                m_strBusinessName = BusinessForm.BusinessName;
                txtBusinessName.Text = m_strBusinessName;
            }
        }

        /// <summary>
        /// All the handlers below do the same thing: they only raise the shared changed flag that
        /// MenuItem_OK_Click checks.
        /// </summary>
        private void datetimeDate_ValueChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        private void txtDogovorNumber_TextChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        private void txtBank_TextChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        private void txtCurrencyABR_TextChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        private void integerinputCreditPeriod_TextChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        private void cbDaysInMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        private void decimalinputCreditSum_TextChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        private void decimalCreditPercent_TextChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        private void txtCreditDescription_TextChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        private void txtBusinessName_TextChanged(object sender, EventArgs e)
        {
            m_bIsDataChanged = true;
        }

        private void MenuItem_OK_Click(object sender, EventArgs e)
        {
            //проверяем, изменялось ли что-либо в настройках
            if (m_iOpenMode == 1 && m_bIsDataChanged)
            {
                // Answering No clears the flag and leaves the dialog open; a second OK press then
                // goes on without asking unless something is changed again.
                if (MessageBox.Show("Изменение информации о кредите приведет " +
                                    "к изменению во всех связанных операциях. " +
                                    "Сохранить изменения?",
                        "Личный бюджет",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    m_bIsDataChanged = false;
                    return;
                }
            }


            // Each check below shows a message and returns, leaving the dialog open. Fields
            // assigned before a failing check already hold the new control values.
            m_strDogovorDate = datetimeDate.Text;
            m_strDogovorNumber = txtDogovorNumber.Text.Trim();
            if (m_strDogovorNumber == "")
            {
                MessageBox.Show("Не введен номер договора!",
                                "Личный бюджет",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                return;
            }

            if (m_strBankID == "")
            {
                MessageBox.Show("Не выбран банк!",
                                "Личный бюджет",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                return;
            }

            if (m_strCurrencyID == "")
            {
                MessageBox.Show("Не выбрана валюта договора!",
                                "Личный бюджет",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                return;
            }

            m_strCreditPeriod = integerinputCreditPeriod.Text;
            // Compares the text with the box's designer default "0", not with a parsed number.
            if (m_strCreditPeriod == "0")
            {
                MessageBox.Show("Не введен период кредитования!",
                                "Личный бюджет",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                return;
            }

            // Turns the zero-based index back into a day, for example index 0 gives "1".
            m_strMonthDayPayment = (cbDaysInMonth.SelectedIndex + 1).ToString();

            m_strCreditSum = decimalinputCreditSum.Text;
            // "0,00" is the designer's initial text for the sum box, so this detects a sum that
            // was never entered.
            if (m_strCreditSum == "0,00")
            {
                MessageBox.Show("Не введена сумма кредита!",
                                "Личный бюджет",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                return;
            }

            m_strCreditPercent = decimalCreditPercent.Text;
            if (m_strCreditPercent == "0,00")
            {
                MessageBox.Show("Не введен годовой процент!",
                                "Личный бюджет",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                return;
            }

            // The description is optional and stored trimmed; the business selection below is
            // required.
            m_strCreditDescription = txtCreditDescription.Text.Trim();
            if (m_strBusinessID == "")
            {
                MessageBox.Show("Не выбран вид деятельности!",
                                "Личный бюджет",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                return;
            }


            //<число> <десятич.разделитель> <число> <тысячи> <группировка> <отриц.знак> <процент>
            //"NumberDecimalSeparator(.or,)"
            if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                m_strCreditSum = m_strCreditSum.Replace(',', '.');


            // As with the sum above, the percent's comma is swapped for a dot only when the
            // culture uses a dot, so "12,50" becomes "12.50"; in comma cultures it stays as typed.
            if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                m_strCreditPercent = m_strCreditPercent.Replace(',', '.');

            // Closes the dialog with OK; the caller then reads the properties, which now hold the
            // validated values.
            DialogResult = DialogResult.OK;
        }
    }
}
