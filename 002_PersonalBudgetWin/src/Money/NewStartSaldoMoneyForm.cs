/*
 * Collects a starting balance as a modal dialog: a date, a sum, and either a cash currency or a
 * bank account, each chosen in its own selector dialog. The picker and radio handlers keep the
 * private fields and the read-only boxes in step. The OK handler validates the input and copies
 * the date and sum into the fields, and the caller reads the results through the string properties
 * after ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using PersonalBudgetWin.UserControls;
using PersonalBudgetWin.Currency;
using PersonalBudgetWin.BankAccounts;

namespace PersonalBudgetWin.Money {
    public class NewStartSaldoMoneyForm : Form {
        /// Обязательная переменная конструктора.
        private System.ComponentModel.IContainer components;

        private TextBox txtCurrencyABR;
        private Label label2;
        private TextBox txtBankAccountName;
        private RadioButton radbtnBankAccount;
        private RadioButton radbtnCash;
        private DateTimePicker datetimeDate;
        private Label label1;
        private Button btnCurrency;
        private Button btnBankAccount;
        private DecimalInputTxtBox decimalinputSum;
        private Label labelCurrency;
        private Button btnCancel;
        private Button btnOK;
        
        protected override void Dispose( bool disposing ){
            if( disposing && components != null ){
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonalBudgetWin.Money.NewStartSaldoMoneyForm));
			this.txtCurrencyABR = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtBankAccountName = new System.Windows.Forms.TextBox();
			this.radbtnBankAccount = new System.Windows.Forms.RadioButton();
			this.radbtnCash = new System.Windows.Forms.RadioButton();
			this.datetimeDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.btnCurrency = new System.Windows.Forms.Button();
			this.btnBankAccount = new System.Windows.Forms.Button();
			this.decimalinputSum = new PersonalBudgetWin.UserControls.DecimalInputTxtBox();
			this.labelCurrency = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtCurrencyABR
			// 
			this.txtCurrencyABR.Location = new System.Drawing.Point(155, 81);
			this.txtCurrencyABR.Name = "txtCurrencyABR";
			this.txtCurrencyABR.ReadOnly = true;
			this.txtCurrencyABR.Size = new System.Drawing.Size(67, 20);
			this.txtCurrencyABR.TabIndex = 0;
			this.txtCurrencyABR.TabStop = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(15, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(46, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "Сумма:";
			// 
			// txtBankAccountName
			// 
			this.txtBankAccountName.Location = new System.Drawing.Point(75, 109);
			this.txtBankAccountName.Name = "txtBankAccountName";
			this.txtBankAccountName.ReadOnly = true;
			this.txtBankAccountName.Size = new System.Drawing.Size(147, 20);
			this.txtBankAccountName.TabIndex = 0;
			this.txtBankAccountName.TabStop = false;
			// 
			// radbtnBankAccount
			// 
			this.radbtnBankAccount.Location = new System.Drawing.Point(13, 109);
			this.radbtnBankAccount.Name = "radbtnBankAccount";
			this.radbtnBankAccount.Size = new System.Drawing.Size(57, 20);
			this.radbtnBankAccount.TabIndex = 5;
			this.radbtnBankAccount.Text = "Счет";
			this.radbtnBankAccount.Click += new System.EventHandler(this.radbtnBankAccount_Click);
			// 
			// radbtnCash
			// 
			this.radbtnCash.Checked = true;
			this.radbtnCash.Location = new System.Drawing.Point(13, 81);
			this.radbtnCash.Name = "radbtnCash";
			this.radbtnCash.Size = new System.Drawing.Size(136, 20);
			this.radbtnCash.TabIndex = 3;
			this.radbtnCash.Text = "Наличные (валюта)";
			this.radbtnCash.Click += new System.EventHandler(this.radbtnCash_Click);
			// 
			// datetimeDate
			// 
			this.datetimeDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeDate.Location = new System.Drawing.Point(67, 12);
			this.datetimeDate.Name = "datetimeDate";
			this.datetimeDate.Size = new System.Drawing.Size(93, 20);
			this.datetimeDate.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(15, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(46, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Дата:";
			// 
			// btnCurrency
			// 
			this.btnCurrency.Image = ((System.Drawing.Image)(resources.GetObject("btnCurrency.Image")));
			this.btnCurrency.Location = new System.Drawing.Point(227, 81);
			this.btnCurrency.Name = "btnCurrency";
			this.btnCurrency.Size = new System.Drawing.Size(19, 20);
			this.btnCurrency.TabIndex = 4;
			this.btnCurrency.UseVisualStyleBackColor = true;
			this.btnCurrency.Click += new System.EventHandler(this.btnCurrency_Click);
			// 
			// btnBankAccount
			// 
			this.btnBankAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnBankAccount.Image")));
			this.btnBankAccount.Location = new System.Drawing.Point(227, 109);
			this.btnBankAccount.Name = "btnBankAccount";
			this.btnBankAccount.Size = new System.Drawing.Size(19, 20);
			this.btnBankAccount.TabIndex = 6;
			this.btnBankAccount.UseVisualStyleBackColor = true;
			this.btnBankAccount.Click += new System.EventHandler(this.btnBankAccount_Click);
			// 
			// decimalinputSum
			// 
			this.decimalinputSum.BackColor = System.Drawing.SystemColors.Window;
			this.decimalinputSum.DecimalCount = 2;
			this.decimalinputSum.IntegerCount = 10;
			this.decimalinputSum.Location = new System.Drawing.Point(67, 46);
			this.decimalinputSum.Name = "decimalinputSum";
			this.decimalinputSum.Size = new System.Drawing.Size(100, 20);
			this.decimalinputSum.TabIndex = 2;
			this.decimalinputSum.Text = "0,00";
			this.decimalinputSum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// labelCurrency
			// 
			this.labelCurrency.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCurrency.Location = new System.Drawing.Point(173, 48);
			this.labelCurrency.Name = "labelCurrency";
			this.labelCurrency.Size = new System.Drawing.Size(66, 18);
			this.labelCurrency.TabIndex = 0;
			this.labelCurrency.Text = "UAH";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(273, 38);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Отмена";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(273, 9);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// NewStartSaldoMoneyForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(359, 167);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.labelCurrency);
			this.Controls.Add(this.decimalinputSum);
			this.Controls.Add(this.btnBankAccount);
			this.Controls.Add(this.btnCurrency);
			this.Controls.Add(this.txtCurrencyABR);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtBankAccountName);
			this.Controls.Add(this.radbtnBankAccount);
			this.Controls.Add(this.radbtnCash);
			this.Controls.Add(this.datetimeDate);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewStartSaldoMoneyForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Начальный остаток";
			this.Load += new System.EventHandler(this.NewStartSaldoMoneyForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		/// <summary>
		/// These hold the dialog's results as strings and start empty. The bank-account pair stays
		/// empty on the cash path, while either picker fills the currency pair.
		/// </summary>
		private string m_strSaldoDate="";
		private string m_strSaldoSum="";
		private string m_strCurrencyID="";
		private string m_strCurrencyABR="";
		private string m_strBankAccountID="";
		private string m_strBankAccountName="";

		public string SaldoDate{
			get{return m_strSaldoDate;}
			set{m_strSaldoDate = value;}
		}
		
		public string SaldoSum{
			get{return m_strSaldoSum;}
			set{m_strSaldoSum = value;}
		}

		public string CurrencyID{
			get{return m_strCurrencyID;}
			set{m_strCurrencyID = value;}
		}

		public string CurrencyABR{
			get{return m_strCurrencyABR;}
			set{m_strCurrencyABR = value;}
		}

		public string BankAccountID{
			get{return m_strBankAccountID;}
			set{m_strBankAccountID = value;}
		}
		
		public string BankAccountName{
			get{return m_strBankAccountName;}
			set{m_strBankAccountName = value;}
		}

		public NewStartSaldoMoneyForm() {
            InitializeComponent();
        }
                
        /// <summary>
        /// Cash is checked in the designer, so only the currency picker starts enabled. The label
        /// by the sum stays blank until a currency or an account is picked.
        /// </summary>
        private void NewStartSaldoMoneyForm_Load(object sender, EventArgs e) {
            btnBankAccount.Enabled = false;
            labelCurrency.Text = "";
        }

		/// <summary>
		/// The OK button carries DialogResult.OK, so each failed check resets DialogResult to None
		/// to keep the dialog open and moves focus to the control that needs input.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e) {
			m_strSaldoDate = datetimeDate.Text;

			m_strSaldoSum = decimalinputSum.Text;
			
			// A sum still equal to the designer's initial text is treated as no amount entered.
			if(m_strSaldoSum == "0,00"){
				MessageBox.Show("Не введена сумма начального остатка!","Личный бюджет",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				this.DialogResult = DialogResult.None;
				decimalinputSum.SelectAll();
				decimalinputSum.Focus();
				return;
			}
			
			// The checks read the text boxes, not the fields. The account picker empties
			// txtCurrencyABR, so cash needs a currency picked after the last account choice.
			if(radbtnCash.Checked && txtCurrencyABR.Text == ""){
				MessageBox.Show("Не выбрана валюта наличных средств!","Личный бюджет",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				this.DialogResult = DialogResult.None;
				btnCurrency.Focus();
				return;
			}

			if(radbtnBankAccount.Checked && txtBankAccountName.Text == ""){
				MessageBox.Show("Не выбран банковский счет!","Личный бюджет",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				this.DialogResult = DialogResult.None;
				btnBankAccount.Focus();
				return;
			}
			
			// When the culture separator is a dot, every comma is replaced, so "1500,00" becomes
			// "1500.00".
			if(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "."){
	            m_strSaldoSum = m_strSaldoSum.Replace(',','.');
			}
		}

		/// <summary>
		/// Cancelling leaves everything unchanged. Otherwise the chosen currency means cash, so any
		/// earlier account is cleared and the abbreviation is shown in both places.
		/// </summary>
		private void btnCurrency_Click(object sender, EventArgs e) {
            CurrencyForm fmCurrencyForm = new CurrencyForm();
			fmCurrencyForm.SetOpenMode(1);
			if(fmCurrencyForm.ShowDialog() == DialogResult.Cancel)
				return;

			m_strCurrencyID = fmCurrencyForm.CurrencyID;
			m_strCurrencyABR = fmCurrencyForm.CurrencyABR;

            txtCurrencyABR.Text = m_strCurrencyABR;
            labelCurrency.Text = m_strCurrencyABR;

			m_strBankAccountID = "";
			m_strBankAccountName = "";
            txtBankAccountName.Text = "";
        }

		/// <summary>
		/// The account brings its own currency into the fields and the sum label. The cash box is
		/// emptied because it belongs to the cash choice.
		/// </summary>
		private void btnBankAccount_Click(object sender, EventArgs e) {
            BankAccountForm fmBankAccountForm = new BankAccountForm();
			fmBankAccountForm.SetOpenMode(1);
			if(fmBankAccountForm.ShowDialog() == DialogResult.Cancel)
				return;

			m_strCurrencyID = fmBankAccountForm.CurrencyID;
			m_strCurrencyABR = fmBankAccountForm.CurrencyABR;

            txtCurrencyABR.Text = "";
            labelCurrency.Text = m_strCurrencyABR;

			m_strBankAccountID = fmBankAccountForm.AccountID;
			m_strBankAccountName = fmBankAccountForm.AccountName;
			txtBankAccountName.Text = m_strBankAccountName;
        }

        /// <summary>
        /// This drops the selected account but leaves the currency fields, which the currency
        /// picker overwrites.
        /// </summary>
        private void radbtnCash_Click(object sender, EventArgs e) {
            btnCurrency.Enabled=true;
            m_strBankAccountID = "";
            m_strBankAccountName = "";
            txtBankAccountName.Text = "";
            btnBankAccount.Enabled = false;
            labelCurrency.Text = "";
        }

        private void radbtnBankAccount_Click(object sender, EventArgs e) {
            btnBankAccount.Enabled = true;
            txtCurrencyABR.Text = "";
            btnCurrency.Enabled = false;
            labelCurrency.Text = "";
        }
    }
}
