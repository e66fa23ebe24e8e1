/*
 * Modal dialog for entering or editing one credit payment: its date, payment type, sum, note, and
 * whether it is paid in cash or from a bank account. The caller calls SetOpenMode and fills the
 * properties before ShowDialog, because the Load handler reads them to populate the controls in
 * edit mode. Each control's change handler raises a dirty flag. The OK handler validates the
 * inputs, copies them back into the fields, and keeps the dialog open on any failure by resetting
 * DialogResult to None. After an OK result the caller reads the payment back through the same
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

using PersonalBudgetWin.BankAccounts;
using PersonalBudgetWin.Money;

namespace PersonalBudgetWin.Credits
{
    public class NewEditCreditPaymentForm : Form
    {
        private IContainer components;
        private TextBox txtDescription;
        private Label label4;
        private Label label3;
        private TextBox txtBankAccountName;
        private RadioButton radbtnBankAccount;
        private RadioButton radbtnCash;
        private ComboBox cbPaymentType;
        private Label label2;
        private DateTimePicker datetimeDate;
        private Label label1;
        private PersonalBudgetWin.UserControls.DecimalInputTxtBox decimalinputSum;
        private Button btnBankAccount;
        private Button btnMoneyState;
        private Button btnCancel;
        private Button btnOK;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(NewEditCreditPaymentForm));
            this.txtDescription = new TextBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.txtBankAccountName = new TextBox();
            this.radbtnBankAccount = new RadioButton();
            this.radbtnCash = new RadioButton();
            this.cbPaymentType = new ComboBox();
            this.label2 = new Label();
            this.datetimeDate = new DateTimePicker();
            this.label1 = new Label();
            this.decimalinputSum = new PersonalBudgetWin.UserControls.DecimalInputTxtBox();
            this.btnBankAccount = new Button();
            this.btnMoneyState = new Button();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            base.SuspendLayout();
            this.txtDescription.Location = new Point(13, 136);
            this.txtDescription.MaxLength = 100;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(223, 20);
            this.txtDescription.TabIndex = 4;
            this.txtDescription.TextChanged += new EventHandler(this.txtDescription_TextChanged);
            this.label4.Location = new Point(12, 113);
            this.label4.Name = "label4";
            this.label4.Size = new Size(115, 20);
            this.label4.TabIndex = 0;
            this.label4.Text = "Примечание:";
            this.label3.Location = new Point(12, 86);
            this.label3.Name = "label3";
            this.label3.Size = new Size(46, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "Сумма:";
            this.txtBankAccountName.Location = new Point(73, 197);
            this.txtBankAccountName.Name = "txtBankAccountName";
            this.txtBankAccountName.ReadOnly = true;
            this.txtBankAccountName.Size = new Size(147, 20);
            this.txtBankAccountName.TabIndex = 0;
            this.txtBankAccountName.TabStop = false;
            this.txtBankAccountName.TextChanged += new EventHandler(this.txtBankAccountName_TextChanged);
            this.radbtnBankAccount.Location = new Point(12, 197);
            this.radbtnBankAccount.Name = "radbtnBankAccount";
            this.radbtnBankAccount.Size = new Size(57, 20);
            this.radbtnBankAccount.TabIndex = 6;
            this.radbtnBankAccount.Text = "Счет";
            this.radbtnBankAccount.Click += new EventHandler(this.radbtnBankAccount_Click);
            this.radbtnCash.Checked = true;
            this.radbtnCash.Location = new Point(12, 169);
            this.radbtnCash.Name = "radbtnCash";
            this.radbtnCash.Size = new Size(89, 20);
            this.radbtnCash.TabIndex = 5;
            this.radbtnCash.Text = "Наличные";
            this.radbtnCash.Click += new EventHandler(this.radbtnCash_Click);
            this.cbPaymentType.Items.AddRange(new object[]
            {
                "Выдача кредита",
                "Погашение (тело кредита)",
                "Погашение (проценты)" 
            });
            this.cbPaymentType.Location = new Point(95, 52);
            this.cbPaymentType.Name = "cbPaymentType";
            this.cbPaymentType.Size = new Size(141, 21);
            this.cbPaymentType.TabIndex = 2;
            this.cbPaymentType.SelectedIndexChanged += new EventHandler(this.cbPaymentType_SelectedIndexChanged);
            this.label2.Location = new Point(12, 55);
            this.label2.Name = "label2";
            this.label2.Size = new Size(77, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Тип платежа:";
            this.datetimeDate.CalendarFont = new Font("Tahoma", 9f);
            this.datetimeDate.Format = DateTimePickerFormat.Short;
            this.datetimeDate.Location = new Point(56, 20);
            this.datetimeDate.Name = "datetimeDate";
            this.datetimeDate.Size = new Size(84, 20);
            this.datetimeDate.TabIndex = 1;
            this.datetimeDate.ValueChanged += new EventHandler(this.datetimeDate_ValueChanged);
            this.label1.Location = new Point(12, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(37, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Дата:";
            this.decimalinputSum.BackColor = SystemColors.Window;
            this.decimalinputSum.DecimalCount = 2;
            this.decimalinputSum.IntegerCount = 10;
            this.decimalinputSum.Location = new Point(64, 83);
            this.decimalinputSum.Name = "decimalinputSum";
            this.decimalinputSum.Size = new Size(100, 20);
            this.decimalinputSum.TabIndex = 3;
            this.decimalinputSum.Text = "0,00";
            this.decimalinputSum.TextAlign = HorizontalAlignment.Right;
            this.decimalinputSum.TextChanged += new EventHandler(this.decimalinputSum_TextChanged);
            this.btnBankAccount.Image = (Image)componentResourceManager.GetObject("btnBankAccount.Image");
            this.btnBankAccount.Location = new Point(225, 197);
            this.btnBankAccount.Name = "btnBankAccount";
            this.btnBankAccount.Size = new Size(19, 20);
            this.btnBankAccount.TabIndex = 7;
            this.btnBankAccount.UseVisualStyleBackColor = true;
            this.btnBankAccount.Click += new EventHandler(this.btnBankAccount_Click);
            this.btnMoneyState.Location = new Point(13, 239);
            this.btnMoneyState.Name = "btnMoneyState";
            this.btnMoneyState.Size = new Size(122, 23);
            this.btnMoneyState.TabIndex = 8;
            this.btnMoneyState.Text = "Денежные средства";
            this.btnMoneyState.UseVisualStyleBackColor = true;
            this.btnMoneyState.Click += new EventHandler(this.btnMoneyState_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(270, 39);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(270, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            base.AcceptButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(358, 287);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnMoneyState);
            base.Controls.Add(this.btnBankAccount);
            base.Controls.Add(this.decimalinputSum);
            base.Controls.Add(this.txtDescription);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.txtBankAccountName);
            base.Controls.Add(this.radbtnBankAccount);
            base.Controls.Add(this.radbtnCash);
            base.Controls.Add(this.cbPaymentType);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.datetimeDate);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "NewEditCreditPaymentForm";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Кредитные платежи - (Новый)";
            base.Load += new EventHandler(this.NewEditCreditPaymentForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Write-only contract date. The OK handler parses it with Convert.ToDateTime and rejects a
        /// payment dated earlier, so it must hold a date string readable in the current culture.
        /// </summary>
        public string DogovorDate
        {
            set
            {
                this.m_strDogovorDate = value;
            }
        }

        public string PaymentDate
        {
            get
            {
                return this.m_strPaymentDate;
            }
            set
            {
                this.m_strPaymentDate = value;
            }
        }

        /// <summary>
        /// Zero-based index into the three payment-type combo items, in order: issuing the credit,
        /// repaying principal, repaying interest.
        /// </summary>
        public int PaymentType
        {
            get
            {
                return this.m_iPaymentType;
            }
            set
            {
                this.m_iPaymentType = value;
            }
        }

        /// <summary>
        /// After a successful OK this holds the text from the sum input box, with the comma turned
        /// into a dot when the current culture's decimal separator is a dot.
        /// </summary>
        public string PaymentSum
        {
            get
            {
                return this.m_strPaymentSum;
            }
            set
            {
                this.m_strPaymentSum = value;
            }
        }

        public string PaymentDescription
        {
            get
            {
                return this.m_strPaymentDescription;
            }
            set
            {
                this.m_strPaymentDescription = value;
            }
        }

        /// <summary>
        /// An empty ID means the payment is in cash. Load uses that test to choose between the cash
        /// and account radio buttons.
        /// </summary>
        public string BankAccountID
        {
            get
            {
                return this.m_strBankAccountID;
            }
            set
            {
                this.m_strBankAccountID = value;
            }
        }

        public string BankAccountName
        {
            get
            {
                return this.m_strBankAccountName;
            }
            set
            {
                this.m_strBankAccountName = value;
            }
        }

        /// <summary>
        /// Currency of the contract. A bank account picked in the dialog is rejected unless its
        /// CurrencyID equals this value.
        /// </summary>
        public string CurrencyID
        {
            set
            {
                this.m_strCurrencyID = value;
            }
        }

        /// <summary>
        /// True once any tracked control has changed since Load. In edit mode, an OK after the user
        /// declines to save leaves it false.
        /// </summary>
        public bool DataChanged
        {
            get
            {
                return this.m_bIsDataChanged;
            }
        }
        private string m_strDogovorDate = "";
        private string m_strPaymentDate = "";
        private string m_strPaymentSum = "";
        private string m_strPaymentDescription = "";
        private string m_strBankAccountID = "";
        private string m_strBankAccountName = "";
        private string m_strCurrencyID = "";
        /// <summary>
        /// A value of 1 opens the form in edit mode; any other value, including the default 0, is
        /// treated as a new payment.
        /// </summary>
        private int m_iOpenMode;
        private int m_iPaymentType;
        private bool m_bIsDataChanged;

        public NewEditCreditPaymentForm()
        {
            this.InitializeComponent();
        }

        public void SetOpenMode(int iMode)
        {
            this.m_iOpenMode = iMode;
        }

        private void NewEditCreditPaymentForm_Load(object sender, EventArgs e)
        {
            // Edit mode loads the stored values into the controls. When no account ID was
            // supplied, cash stays selected from the designer default.
            if (this.m_iOpenMode == 1)
            {
                this.datetimeDate.Value = Convert.ToDateTime(this.m_strPaymentDate);
                this.cbPaymentType.SelectedIndex = this.m_iPaymentType;
                this.decimalinputSum.Text = this.m_strPaymentSum;
                this.txtDescription.Text = this.m_strPaymentDescription;
                if (this.m_strBankAccountID == "")
                {
                    this.btnBankAccount.Enabled = false;
                }
                else
                {
                    this.txtBankAccountName.Text = this.m_strBankAccountName;
                    this.radbtnBankAccount.Checked = true;
                    this.btnBankAccount.Enabled = true;
                }
                this.Text = "Кредитные платежи - (Изменение)";
                // The assignments above raise the controls' change handlers, so the flag is
                // cleared afterwards to count only the user's own edits.
                this.m_bIsDataChanged = false;
                return;
            }
            // New payment: starts with the first payment type, and the account picker stays
            // disabled until the account radio button is chosen.
            this.cbPaymentType.SelectedIndex = 0;
            this.btnBankAccount.Enabled = false;
        }

        /// <summary>
        /// btnOK carries DialogResult.OK, so the form closes after this handler unless a check sets
        /// DialogResult to None. The checks run in order: date against contract date, non-zero sum,
        /// then an account chosen when paying from an account.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Declining to save returns before anything is copied. The dialog still closes with
            // OK, but the properties keep the values the caller supplied and DataChanged reads
            // false.
            if (this.m_iOpenMode == 1 && this.m_bIsDataChanged && MessageBox.Show("Информация о платеже была изменена. Сохранить изменения?", "Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                this.m_bIsDataChanged = false;
                return;
            }
            this.m_strPaymentDate = this.datetimeDate.Text;
            // Both dates are parsed from strings. A payment dated the same day as the contract
            // passes; only a strictly earlier date is refused.
            if (Convert.ToDateTime(this.m_strDogovorDate) > Convert.ToDateTime(this.m_strPaymentDate))
            {
                MessageBox.Show("Ошибка! Дата платежа раньше даты договора.", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                base.DialogResult = DialogResult.None;
                this.datetimeDate.Focus();
                return;
            }
            this.m_iPaymentType = this.cbPaymentType.SelectedIndex;
            this.m_strPaymentSum = this.decimalinputSum.Text;
            // Zero is detected by comparing the text with the literal "0,00", the same text the
            // input box starts with.
            if (this.m_strPaymentSum == "0,00")
            {
                MessageBox.Show("Не введена сумма платежа!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                base.DialogResult = DialogResult.None;
                this.decimalinputSum.SelectAll();
                this.decimalinputSum.Focus();
                return;
            }
            if (this.radbtnBankAccount.Checked && this.txtBankAccountName.Text == "")
            {
                MessageBox.Show("Не выбран банковский счет!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                base.DialogResult = DialogResult.None;
                this.btnBankAccount.Focus();
                return;
            }
            // Example: with a dot separator, "1500,75" becomes "1500.75"; under a comma culture
            // the text is left as typed.
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                this.m_strPaymentSum = this.m_strPaymentSum.Replace(',', '.');
            }
            this.m_strPaymentDescription = this.txtDescription.Text.Trim();
        }

        /// <summary>
        /// Switching to cash drops any chosen account from both the fields and the display, and
        /// disables the picker.
        /// </summary>
        private void radbtnCash_Click(object sender, EventArgs e)
        {
            this.m_bIsDataChanged = true;
            this.m_strBankAccountID = "";
            this.m_strBankAccountName = "";
            this.txtBankAccountName.Text = "";
            this.btnBankAccount.Enabled = false;
        }

        private void radbtnBankAccount_Click(object sender, EventArgs e)
        {
            this.m_bIsDataChanged = true;
            this.btnBankAccount.Enabled = true;
        }

        /// <summary>
        /// Opens the account list in mode 1 and takes the chosen account only when its currency
        /// equals the contract currency. On Cancel or a currency mismatch, the previously chosen
        /// account stays.
        /// </summary>
        private void btnBankAccount_Click(object sender, EventArgs e)
        {
            BankAccountForm bankAccountForm = new BankAccountForm();
            bankAccountForm.SetOpenMode(1);
            if (bankAccountForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            if (this.m_strCurrencyID != bankAccountForm.CurrencyID)
            {
                MessageBox.Show("Валюта договора не совпадает с валютой банковского счета!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            this.m_strBankAccountID = bankAccountForm.AccountID;
            this.m_strBankAccountName = bankAccountForm.AccountName;
            this.txtBankAccountName.Text = this.m_strBankAccountName;
        }

        /// <summary>
        /// Shows the money-balance form modally; nothing from it is read back.
        /// </summary>
        private void btnMoneyState_Click(object sender, EventArgs e)
        {
            SaldoMoneyForm saldoMoneyForm = new SaldoMoneyForm();
            saldoMoneyForm.ShowDialog();
        }

        /// <summary>
        /// This and the handlers below only mark the payment as changed; the flag drives the save
        /// prompt in the OK handler.
        /// </summary>
        private void datetimeDate_ValueChanged(object sender, EventArgs e)
        {
            this.m_bIsDataChanged = true;
        }

        private void cbPaymentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_bIsDataChanged = true;
        }

        private void decimalinputSum_TextChanged(object sender, EventArgs e)
        {
            this.m_bIsDataChanged = true;
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            this.m_bIsDataChanged = true;
        }

        private void txtBankAccountName_TextChanged(object sender, EventArgs e)
        {
            this.m_bIsDataChanged = true;
        }
    }
}
