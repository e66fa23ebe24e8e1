/*
 * Runs a modal dialog that creates or edits a credit agreement: its date, number, bank, currency,
 * period in months, monthly payment day, sum, annual percent, description and business type. The
 * caller fills the string properties and calls SetOpenMode(1) before showing the dialog to edit an
 * existing agreement, and Load copies those values into the controls. Bank, currency and business
 * are chosen through separate picker dialogs opened in mode 1, each returning an ID plus display
 * text. On OK, btnOK_Click checks the inputs in a fixed order and writes the control values back
 * into the same properties for the caller to read. Every input's change handler sets the flag
 * exposed by DataChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetWin.Credits
{
    public class NewEditCreditDogovorForm : Form
    {
        private IContainer components = null;
        private Label label10;
        private ComboBox cbDaysInMonth;
        private TextBox txtBusinessName;
        private Label label9;
        private TextBox txtCreditDescription;
        private Label label8;
        private Label label7;
        private Label labelCurrency;
        private Label label6;
        private Label label4;
        private TextBox txtBank;
        private Label label5;
        private TextBox txtDogovorNumber;
        private Label label2;
        private DateTimePicker datetimeDate;
        private Label label1;
        private TextBox txtCurrencyABR;
        private Label label3;
        private Button btnBank;
        private Button btnCurrency;
        private Button btnBusiness;
        private PersonalBudgetWin.UserControls.IntegerInputTxtBox integerinputCreditPeriod;
        private PersonalBudgetWin.UserControls.DecimalInputTxtBox decimalinputCreditSum;
        private PersonalBudgetWin.UserControls.DecimalInputTxtBox decimalCreditPercent;
        private Button btnCancel;
        private Button btnOK;

        /// <summary>
        /// Open mode, 1 meaning edit; any other value, including the default 0, is treated as
        /// adding a new agreement.
        /// </summary>
        private int m_iOpenMode;
        /// <summary>
        /// Set by every change handler; Load clears it in edit mode, and btnOK_Click clears it when
        /// the user declines to save.
        /// </summary>
        private bool m_bIsDataChanged;

        /// <summary>
        /// Backing fields for the public properties, used both ways: the caller supplies them for
        /// edit mode and btnOK_Click overwrites them from the controls. An empty ID field means
        /// nothing was picked, and OK rejects it.
        /// </summary>
        private string m_strDogovorDate = "";
        private string m_strDogovorNumber = "";
        private string m_strBankID = "";
        private string m_strBank = "";
        private string m_strCurrencyID = "";
        private string m_strCurrencyABR = "";
        private string m_strCreditPeriod = "";
        private string m_strMonthDayPayment = "";
        private string m_strCreditSum = "";
        private string m_strCreditPercent = "";
        private string m_strCreditDescription = "";
        private string m_strBusinessID = "";
        private string m_strBusinessName = "";

        /// <summary>
        /// In edit mode this is parsed by Convert.ToDateTime in the current culture; on OK it
        /// becomes datetimeDate.Text, the culture's short date text.
        /// </summary>
        public string DogovorDate
        {
            get
            {
                return m_strDogovorDate;
            }
            set
            {
                m_strDogovorDate = value;
            }
        }

        public string DogovorNumber
        {
            get
            {
                return m_strDogovorNumber;
            }
            set
            {
                m_strDogovorNumber = value;
            }
        }

        /// <summary>
        /// Must be non-empty for OK to pass; it is set by the caller or by btnBank_Click.
        /// </summary>
        public string BankID
        {
            get
            {
                return m_strBankID;
            }
            set
            {
                m_strBankID = value;
            }
        }

        /// <summary>
        /// Display text only; when picked here it has the form "name (placement)".
        /// </summary>
        public string Bank
        {
            get
            {
                return m_strBank;
            }
            set
            {
                m_strBank = value;
            }
        }

        public string CurrencyID
        {
            get
            {
                return m_strCurrencyID;
            }
            set
            {
                m_strCurrencyID = value;
            }
        }

        public string CurrencyABR
        {
            get
            {
                return m_strCurrencyABR;
            }
            set
            {
                m_strCurrencyABR = value;
            }
        }

        /// <summary>
        /// Text of the integer input; the exact text "0", which is the control's initial value, is
        /// rejected on OK.
        /// </summary>
        public string CreditPeriod
        {
            get
            {
                return m_strCreditPeriod;
            }
            set
            {
                m_strCreditPeriod = value;
            }
        }

        /// <summary>
        /// Day 1 to 30 as text, because Load turns it into a combo index of day minus one and the
        /// combo holds 30 items.
        /// </summary>
        public string MonthDayPayment
        {
            get
            {
                return m_strMonthDayPayment;
            }
            set
            {
                m_strMonthDayPayment = value;
            }
        }

        /// <summary>
        /// Read with the control's comma separator and compared to "0,00"; on OK it is switched to
        /// a dot when the current culture uses one.
        /// </summary>
        public string CreditSum
        {
            get
            {
                return m_strCreditSum;
            }
            set
            {
                m_strCreditSum = value;
            }
        }

        public string CreditPercent
        {
            get
            {
                return m_strCreditPercent;
            }
            set
            {
                m_strCreditPercent = value;
            }
        }

        public string CreditDescription
        {
            get
            {
                return m_strCreditDescription;
            }
            set
            {
                m_strCreditDescription = value;
            }
        }

        public string BusinessID
        {
            get
            {
                return m_strBusinessID;
            }
            set
            {
                m_strBusinessID = value;
            }
        }

        public string BusinessName
        {
            get
            {
                return m_strBusinessName;
            }
            set
            {
                m_strBusinessName = value;
            }
        }

        /// <summary>
        /// Read-only; only this form's handlers change the flag.
        /// </summary>
        public bool DataChanged
        {
            get
            {
                return m_bIsDataChanged;
            }
        }


        public NewEditCreditDogovorForm()
        {
            InitializeComponent();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires each input's change event to a handler that
        /// sets the changed flag. OK and Cancel carry DialogResult values, so either closes the
        /// dialog unless a handler resets DialogResult. AcceptButton and CancelButton map Enter and
        /// Esc to them. labelCurrency starts as "UAH", but Load overwrites it in both modes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewEditCreditDogovorForm));
            this.label10 = new Label();
            this.cbDaysInMonth = new ComboBox();
            this.txtBusinessName = new TextBox();
            this.label9 = new Label();
            this.txtCreditDescription = new TextBox();
            this.label8 = new Label();
            this.label7 = new Label();
            this.labelCurrency = new Label();
            this.label6 = new Label();
            this.label4 = new Label();
            this.txtBank = new TextBox();
            this.label5 = new Label();
            this.txtDogovorNumber = new TextBox();
            this.label2 = new Label();
            this.datetimeDate = new DateTimePicker();
            this.label1 = new Label();
            this.txtCurrencyABR = new TextBox();
            this.label3 = new Label();
            this.btnBank = new Button();
            this.btnCurrency = new Button();
            this.btnBusiness = new Button();
            this.integerinputCreditPeriod = new PersonalBudgetWin.UserControls.IntegerInputTxtBox();
            this.decimalinputCreditSum = new PersonalBudgetWin.UserControls.DecimalInputTxtBox();
            this.decimalCreditPercent = new PersonalBudgetWin.UserControls.DecimalInputTxtBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.SuspendLayout();
            //
            // label10
            //
            this.label10.Font = new Font("Tahoma", 8F);
            this.label10.Location = new Point(14, 123);
            this.label10.Name = "label10";
            this.label10.Size = new Size(175, 16);
            this.label10.TabIndex = 0;
            this.label10.Text = "Период кредитования (месяцы):";
            //
            // cbDaysInMonth
            //
            this.cbDaysInMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDaysInMonth.Font = new Font("Tahoma", 8F);
            this.cbDaysInMonth.Location = new Point(191, 147);
            this.cbDaysInMonth.Name = "cbDaysInMonth";
            this.cbDaysInMonth.Size = new Size(57, 21);
            this.cbDaysInMonth.TabIndex = 6;
            this.cbDaysInMonth.SelectedIndexChanged += new EventHandler(this.cbDaysInMonth_SelectedIndexChanged);
            //
            // txtBusinessName
            //
            this.txtBusinessName.Font = new Font("Tahoma", 8F);
            this.txtBusinessName.Location = new Point(14, 298);
            this.txtBusinessName.Name = "txtBusinessName";
            this.txtBusinessName.ReadOnly = true;
            this.txtBusinessName.Size = new Size(234, 20);
            this.txtBusinessName.TabIndex = 0;
            this.txtBusinessName.TabStop = false;
            this.txtBusinessName.TextChanged += new EventHandler(this.txtBusinessName_TextChanged);
            //
            // label9
            //
            this.label9.Font = new Font("Tahoma", 8F);
            this.label9.Location = new Point(14, 279);
            this.label9.Name = "label9";
            this.label9.Size = new Size(95, 16);
            this.label9.TabIndex = 0;
            this.label9.Text = "Деятельность:";
            //
            // txtCreditDescription
            //
            this.txtCreditDescription.Font = new Font("Tahoma", 8F);
            this.txtCreditDescription.Location = new Point(14, 249);
            this.txtCreditDescription.MaxLength = 100;
            this.txtCreditDescription.Name = "txtCreditDescription";
            this.txtCreditDescription.Size = new Size(259, 20);
            this.txtCreditDescription.TabIndex = 9;
            this.txtCreditDescription.TextChanged += new EventHandler(this.txtCreditDescription_TextChanged);
            //
            // label8
            //
            this.label8.Font = new Font("Tahoma", 8F);
            this.label8.Location = new Point(14, 230);
            this.label8.Name = "label8";
            this.label8.Size = new Size(69, 16);
            this.label8.TabIndex = 0;
            this.label8.Text = "Описание:";
            //
            // label7
            //
            this.label7.Font = new Font("Tahoma", 8F);
            this.label7.Location = new Point(14, 205);
            this.label7.Name = "label7";
            this.label7.Size = new Size(104, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "Годовой процент:";
            //
            // labelCurrency
            //
            this.labelCurrency.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.labelCurrency.Location = new Point(232, 179);
            this.labelCurrency.Name = "labelCurrency";
            this.labelCurrency.Size = new Size(57, 14);
            this.labelCurrency.TabIndex = 0;
            this.labelCurrency.Text = "UAH";
            //
            // label6
            //
            this.label6.Font = new Font("Tahoma", 8F);
            this.label6.Location = new Point(14, 178);
            this.label6.Name = "label6";
            this.label6.Size = new Size(91, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Сумма кредита:";
            //
            // label4
            //
            this.label4.Font = new Font("Tahoma", 8F);
            this.label4.Location = new Point(14, 150);
            this.label4.Name = "label4";
            this.label4.Size = new Size(175, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "Число ежемесячного погашения:";
            //
            // txtBank
            //
            this.txtBank.Font = new Font("Tahoma", 8F);
            this.txtBank.Location = new Point(55, 66);
            this.txtBank.Name = "txtBank";
            this.txtBank.ReadOnly = true;
            this.txtBank.Size = new Size(193, 20);
            this.txtBank.TabIndex = 0;
            this.txtBank.TabStop = false;
            this.txtBank.TextChanged += new EventHandler(this.txtBank_TextChanged);
            //
            // label5
            //
            this.label5.Font = new Font("Tahoma", 8F);
            this.label5.Location = new Point(14, 68);
            this.label5.Name = "label5";
            this.label5.Size = new Size(35, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "Банк:";
            //
            // txtDogovorNumber
            //
            this.txtDogovorNumber.Font = new Font("Tahoma", 8F);
            this.txtDogovorNumber.Location = new Point(117, 39);
            this.txtDogovorNumber.MaxLength = 100;
            this.txtDogovorNumber.Name = "txtDogovorNumber";
            this.txtDogovorNumber.Size = new Size(156, 20);
            this.txtDogovorNumber.TabIndex = 2;
            this.txtDogovorNumber.TextChanged += new EventHandler(this.txtDogovorNumber_TextChanged);
            //
            // label2
            //
            this.label2.Font = new Font("Tahoma", 8F);
            this.label2.Location = new Point(14, 41);
            this.label2.Name = "label2";
            this.label2.Size = new Size(95, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Номер договора:";
            //
            // datetimeDate
            //
            this.datetimeDate.CalendarFont = new Font("Tahoma", 8F);
            this.datetimeDate.Font = new Font("Tahoma", 8F);
            this.datetimeDate.Format = DateTimePickerFormat.Short;
            this.datetimeDate.Location = new Point(62, 10);
            this.datetimeDate.Name = "datetimeDate";
            this.datetimeDate.Size = new Size(84, 20);
            this.datetimeDate.TabIndex = 1;
            this.datetimeDate.ValueChanged += new EventHandler(this.datetimeDate_ValueChanged);
            //
            // label1
            //
            this.label1.Font = new Font("Tahoma", 8F);
            this.label1.Location = new Point(14, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Дата:";
            //
            // txtCurrencyABR
            //
            this.txtCurrencyABR.Font = new Font("Tahoma", 8F);
            this.txtCurrencyABR.Location = new Point(124, 93);
            this.txtCurrencyABR.Name = "txtCurrencyABR";
            this.txtCurrencyABR.ReadOnly = true;
            this.txtCurrencyABR.Size = new Size(124, 20);
            this.txtCurrencyABR.TabIndex = 0;
            this.txtCurrencyABR.TabStop = false;
            this.txtCurrencyABR.TextChanged += new EventHandler(this.txtCurrencyABR_TextChanged);
            //
            // label3
            //
            this.label3.Font = new Font("Tahoma", 8F);
            this.label3.Location = new Point(14, 95);
            this.label3.Name = "label3";
            this.label3.Size = new Size(104, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Валюта договора:";
            //
            // btnBank
            //
            this.btnBank.Image = (Image)resources.GetObject("btnBank.Image");
            this.btnBank.Location = new Point(254, 66);
            this.btnBank.Name = "btnBank";
            this.btnBank.Size = new Size(19, 20);
            this.btnBank.TabIndex = 3;
            this.btnBank.UseVisualStyleBackColor = true;
            this.btnBank.Click += new EventHandler(this.btnBank_Click);
            //
            // btnCurrency
            //
            this.btnCurrency.Image = (Image)resources.GetObject("btnCurrency.Image");
            this.btnCurrency.Location = new Point(254, 93);
            this.btnCurrency.Name = "btnCurrency";
            this.btnCurrency.Size = new Size(19, 20);
            this.btnCurrency.TabIndex = 4;
            this.btnCurrency.UseVisualStyleBackColor = true;
            this.btnCurrency.Click += new EventHandler(this.btnCurrency_Click);
            //
            // btnBusiness
            //
            this.btnBusiness.Image = (Image)resources.GetObject("btnBusiness.Image");
            this.btnBusiness.Location = new Point(254, 298);
            this.btnBusiness.Name = "btnBusiness";
            this.btnBusiness.Size = new Size(19, 20);
            this.btnBusiness.TabIndex = 10;
            this.btnBusiness.UseVisualStyleBackColor = true;
            this.btnBusiness.Click += new EventHandler(this.btnBusiness_Click);
            //
            // integerinputCreditPeriod
            //
            this.integerinputCreditPeriod.BackColor = SystemColors.Window;
            this.integerinputCreditPeriod.IntegerCount = 9;
            this.integerinputCreditPeriod.Location = new Point(191, 120);
            this.integerinputCreditPeriod.Name = "integerinputCreditPeriod";
            this.integerinputCreditPeriod.Size = new Size(82, 20);
            this.integerinputCreditPeriod.TabIndex = 5;
            this.integerinputCreditPeriod.Text = "0";
            this.integerinputCreditPeriod.TextAlign = HorizontalAlignment.Right;
            this.integerinputCreditPeriod.TextChanged += new EventHandler(this.integerinputCreditPeriod_TextChanged);
            //
            // decimalinputCreditSum
            //
            this.decimalinputCreditSum.BackColor = SystemColors.Window;
            this.decimalinputCreditSum.DecimalCount = 2;
            this.decimalinputCreditSum.IntegerCount = 10;
            this.decimalinputCreditSum.Location = new Point(109, 176);
            this.decimalinputCreditSum.Name = "decimalinputCreditSum";
            this.decimalinputCreditSum.Size = new Size(118, 20);
            this.decimalinputCreditSum.TabIndex = 7;
            this.decimalinputCreditSum.Text = "0,00";
            this.decimalinputCreditSum.TextAlign = HorizontalAlignment.Right;
            this.decimalinputCreditSum.TextChanged += new EventHandler(this.decimalinputCreditSum_TextChanged);
            //
            // decimalCreditPercent
            //
            this.decimalCreditPercent.BackColor = SystemColors.Window;
            this.decimalCreditPercent.DecimalCount = 2;
            this.decimalCreditPercent.IntegerCount = 10;
            this.decimalCreditPercent.Location = new Point(119, 203);
            this.decimalCreditPercent.Name = "decimalCreditPercent";
            this.decimalCreditPercent.Size = new Size(108, 20);
            this.decimalCreditPercent.TabIndex = 8;
            this.decimalCreditPercent.Text = "0,00";
            this.decimalCreditPercent.TextAlign = HorizontalAlignment.Right;
            this.decimalCreditPercent.TextChanged += new EventHandler(this.decimalCreditPercent_TextChanged);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(297, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(297, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // NewEditCreditDogovorForm
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 341);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.decimalCreditPercent);
            this.Controls.Add(this.decimalinputCreditSum);
            this.Controls.Add(this.integerinputCreditPeriod);
            this.Controls.Add(this.btnBusiness);
            this.Controls.Add(this.btnCurrency);
            this.Controls.Add(this.btnBank);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cbDaysInMonth);
            this.Controls.Add(this.txtBusinessName);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtCreditDescription);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.labelCurrency);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtBank);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtDogovorNumber);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.datetimeDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCurrencyABR);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewEditCreditDogovorForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Кредитные договора - (Новый)";
            this.Load += new EventHandler(this.NewEditCreditDogovorForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // 1 - Change mode
        public void SetOpenMode(int iMode)
        {
            // Must be called before ShowDialog, because Load reads the mode when the form opens.
            m_iOpenMode = iMode;
        }

        //
        // Form load
        //
        private void NewEditCreditDogovorForm_Load(object sender, EventArgs e)
        {
            // Add month days
            for (int iDay = 1; iDay <= 30; iDay++)
                cbDaysInMonth.Items.Add(iDay.ToString());

            // Change dogovor
            if (m_iOpenMode == 1)
            {
                // Initialize date
                datetimeDate.Value = Convert.ToDateTime(m_strDogovorDate);
                // Edit mode: copy each caller-supplied value into its control.
                txtDogovorNumber.Text = m_strDogovorNumber;
                txtBank.Text = m_strBank;
                txtCurrencyABR.Text = m_strCurrencyABR;
                integerinputCreditPeriod.Text = m_strCreditPeriod;
                // Maps the payment day to a zero-based index; for example "15" selects index 14.
                cbDaysInMonth.SelectedIndex = Convert.ToInt32(m_strMonthDayPayment) - 1;
                decimalinputCreditSum.Text = m_strCreditSum;
                // The label beside the sum shows the chosen currency abbreviation.
                labelCurrency.Text = m_strCurrencyABR;
                decimalCreditPercent.Text = m_strCreditPercent;
                txtCreditDescription.Text = m_strCreditDescription;
                txtBusinessName.Text = m_strBusinessName;

                this.Text = "Кредитные договора - (Изменение)";
                // Filling the controls above raises their change handlers, so the flag is cleared
                // only after all assignments; clearing it earlier would leave it true before the
                // user touched anything.
                m_bIsDataChanged = false;
            }
            // Add credit dogovor
            else
            {
                // Add mode defaults to day 1. Moving from no selection to index 0 fires
                // SelectedIndexChanged, so DataChanged is already true in this mode.
                cbDaysInMonth.SelectedIndex = 0;
                // Clears the label until a currency is picked.
                labelCurrency.Text = "";
            }

        }

        //
        // Choose bank
        //
        private void btnBank_Click(object sender, EventArgs e)
        {
            // Opens the bank list as a picker; on Cancel the current bank stays unchanged.
            Banks.BankForm BankForm = new Banks.BankForm();

            BankForm.SetOpenMode(1);

            if (BankForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            m_strBankID = BankForm.BankID;
            // Stores the ID used by the OK check and builds the display text from the picked
            // bank's name and placement.
            m_strBank = BankForm.BankName + " (" + BankForm.BankPlacement + ")";
            // The box is read-only, so this assignment is the only way it changes, and it raises
            // txtBank_TextChanged, which marks the data as changed.
            txtBank.Text = m_strBank;
        }

        //
        // Choose currency
        //
        private void btnCurrency_Click(object sender, EventArgs e)
        {
            // Currency picker, used the same way as the bank picker.
            Currency.CurrencyForm CurrencyForm = new Currency.CurrencyForm();

            CurrencyForm.SetOpenMode(1);

            if (CurrencyForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            m_strCurrencyID = CurrencyForm.CurrencyID;
            m_strCurrencyABR = CurrencyForm.CurrencyABR;
            txtCurrencyABR.Text = m_strCurrencyABR;
            // Mirrors the abbreviation next to the credit sum.
            labelCurrency.Text = m_strCurrencyABR;
        }

        //
        // Choose business
        //
        private void btnBusiness_Click(object sender, EventArgs e)
        {
            // Business picker; its ID is required by the last OK check.
            Business.BusinessForm BusinessForm = new Business.BusinessForm();

            BusinessForm.SetOpenMode(1);

            if (BusinessForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            m_strBusinessID = BusinessForm.BusinessID;
            m_strBusinessName = BusinessForm.BusinessName;
            txtBusinessName.Text = m_strBusinessName;
        }

        //
        // Change data changed flag
        //
        private void datetimeDate_ValueChanged(object sender, EventArgs e)
        {
            // Each of these handlers does only one thing: it marks the form as changed whenever
            // its control's value changes.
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

        //
        // OK - click
        //
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Check changed flag
            if (m_iOpenMode == 1 && m_bIsDataChanged == true)
            {
                // Edit mode with changes asks for confirmation first, because the warning says
                // edits spread to all linked operations.
                if (MessageBox.Show("Изменение информации о кредите приведет к изменению во всех связанных " +
                "операциях. Сохранить изменения?", "Личный бюджет",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    // Declining clears the flag and returns before any control is read, so the
                    // properties keep their earlier values. DialogResult is not reset on this
                    // path, unlike the checks below.
                    m_bIsDataChanged = false;
                    return;
                }
            }

            // Get dogovor date
            m_strDogovorDate = datetimeDate.Text;

            // Get dogovor number
            m_strDogovorNumber = txtDogovorNumber.Text.Trim();
            // Check it
            if (m_strDogovorNumber == "")
            {
                // The checks run in order and stop at the first failure. Values read before that
                // point, such as the date and number, are already stored in the fields.
                MessageBox.Show("Не введен номер договора!", "Личный бюджет",
                MessageBoxButtons.OK, MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);

                // Overrides btnOK's DialogResult.OK so the dialog stays open for correction.
                DialogResult = DialogResult.None;
                txtDogovorNumber.SelectAll();
                txtDogovorNumber.Focus();
                return;
            }

            // Check bank
            if (m_strBankID == "")
            {
                // Only the ID is checked, and it is set by the picker or the caller.
                MessageBox.Show("Не выбран банк!", "Личный бюджет",
                MessageBoxButtons.OK, MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);

                DialogResult = DialogResult.None;
                btnBank.Focus();
                return;
            }

            // Check currency
            if (m_strCurrencyID == "")
            {
                MessageBox.Show("Не выбрана валюта договора!", "Личный бюджет",
                MessageBoxButtons.OK, MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);

                DialogResult = DialogResult.None;
                btnCurrency.Focus();
                return;
            }

            // Credit period
            m_strCreditPeriod = integerinputCreditPeriod.Text;
            // Check credit period
            if (m_strCreditPeriod == "0")
            {
                // Compares the exact text "0", which is the integer control's initial value.
                MessageBox.Show("Не введен период кредитования!", "Личный бюджет",
                MessageBoxButtons.OK, MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);

                DialogResult = DialogResult.None;
                integerinputCreditPeriod.SelectAll();
                integerinputCreditPeriod.Focus();
                return;
            }

            // Reverses the Load mapping; for example index 14 becomes "15".
            int iDayIndex = cbDaysInMonth.SelectedIndex + 1;
            m_strMonthDayPayment = iDayIndex.ToString();

            m_strCreditSum = decimalinputCreditSum.Text;
            // Check credit sum
            if (m_strCreditSum == "0,00")
            {
                // "0,00" is the decimal control's initial text, so an untouched sum is rejected.
                MessageBox.Show("Не введена сумма кредита!", "Личный бюджет",
                MessageBoxButtons.OK, MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);

                DialogResult = DialogResult.None;
                decimalinputCreditSum.SelectAll();
                decimalinputCreditSum.Focus();
                return;
            }

            m_strCreditPercent = decimalCreditPercent.Text;
            // Check credit percent
            if (m_strCreditPercent == "0,00")
            {
                // The percent is checked the same way as the sum, against the initial "0,00".
                MessageBox.Show("Не введен годовой процент!", "Личный бюджет",
                MessageBoxButtons.OK, MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);

                DialogResult = DialogResult.None;
                decimalCreditPercent.SelectAll();
                decimalCreditPercent.Focus();
                return;
            }

            // Get dogovor description
            m_strCreditDescription = txtCreditDescription.Text.Trim();

            // Check business
            if (m_strBusinessID == "")
            {
                // The business check comes after the description is read, so the description is
                // stored even when this check fails.
                MessageBox.Show("Не выбран вид деятельности!", "Личный бюджет",
                MessageBoxButtons.OK, MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);

                DialogResult = DialogResult.None;
                btnBusiness.Focus();
                return;
            }

            // Change decimal separators
            if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                // Runs only after every check has passed. In a dot culture, "1500,50" becomes
                // "1500.50"; in a comma culture the text is left as it is.
                m_strCreditSum = m_strCreditSum.Replace(',', '.');
            }

            if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                // The annual percent gets the same separator change as the sum.
                m_strCreditPercent = m_strCreditPercent.Replace(',', '.');
            }
        }

    }
}
