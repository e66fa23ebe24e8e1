/*
 * Collects a dated transfer of a sum between two bank accounts in the same currency and exposes
 * the result through string properties for the caller to read after an OK dialog result. The
 * source account must be chosen first: picking it through BankAccountForm sets the currency,
 * clears any destination and enables the destination button. The destination must differ from the
 * source and share its currency. OK checks that a sum and both accounts are present, then
 * normalises the decimal separator of the sum before closing the form.
 */
using System;
using System.Windows.Forms;
using PersonalBudgetPPC.BankAccounts;

namespace PersonalBudgetPPC.Money
{
	public class NewTransferMoneyForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.MenuItem MenuItem_OK;
		private System.Windows.Forms.TextBox txtInBankAccountName;
		private System.Windows.Forms.Label labelCurrency;
		private PersonalBudgetPPC.UserControls.DecimalInputTxtBox decimalinputSum;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnInBankAccount;
		private System.Windows.Forms.DateTimePicker datetimeDate;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOutBankAccount;
        private System.Windows.Forms.TextBox txtOutBankAccountName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Filled from the date picker's short-format text when OK is pressed, so its shape follows
        /// the current culture.
        /// </summary>
        public string TransferDate
        {
            get
            {
                return m_strTransferDate;
            }
            set
            {
                m_strTransferDate = value;
            }
        }

        /// <summary>
        /// Holds the sum as typed, with ',' turned into '.' only when the current culture uses '.'
        /// as its decimal separator.
        /// </summary>
        public string TransferSum
        {
            get
            {
                return m_strTransferSum;
            }
            set
            {
                m_strTransferSum = value;
            }
        }

        public string OutBankAccountID
        {
            get
            {
                return m_strOutBankAccountID;
            }
            set
            {
                m_strOutBankAccountID = value;
            }
        }

        public string OutBankAccountName
        {
            get
            {
                return m_strOutBankAccountName;
            }
            set
            {
                m_strOutBankAccountName = value;
            }
        }

        public string InBankAccountID
        {
            get
            {
                return m_strInBankAccountID;
            }
            set
            {
                m_strInBankAccountID = value;
            }
        }

        public string InBankAccountName
        {
            get
            {
                return m_strInBankAccountName;
            }
            set
            {
                m_strInBankAccountName = value;
            }
        }

        /// <summary>
        /// Set from the source account; the destination account is only accepted when it has this
        /// same currency ID.
        /// </summary>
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
        /// All values start empty and stay empty until the matching picker or OK fills them, so a
        /// cancelled dialog leaves them blank.
        /// </summary>
        private string m_strTransferDate = "";
        private string m_strTransferSum = "";
        private string m_strOutBankAccountID = "";
        private string m_strOutBankAccountName = "";
        private string m_strInBankAccountID = "";
        private string m_strInBankAccountName = "";
        private string m_strCurrencyID = "";
        private string m_strCurrencyABR = "";

		public NewTransferMoneyForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The destination picker stays disabled until a source account sets the currency that it
		/// is checked against.
		/// </summary>
		private void NewTransferMoneyForm_Load(object sender, System.EventArgs e)
		{
            btnInBankAccount.Enabled = false;
			labelCurrency.Text = "";
		}
		private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
		/// <summary>
		/// Each failed check shows a message and returns without setting DialogResult, so the form
		/// stays open for correction.
		/// </summary>
		private void MenuItem_OK_Click(object sender, System.EventArgs e)
		{
            m_strTransferDate = datetimeDate.Text;
            m_strTransferSum = decimalinputSum.Text;
            // The sum box starts as "0,00" with two decimals, so this text means the user never
            // entered an amount.
            if (m_strTransferSum == "0,00")
            {
                MessageBox.Show("Не введена сумма перевода!",
                                    "Личный бюджет",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand,
                                    MessageBoxDefaultButton.Button1);                
                return;
            }
            if (txtOutBankAccountName.Text == "")
            {
                MessageBox.Show("Не выбран банковский счет перевода!",
                                    "Личный бюджет",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand,
                                    MessageBoxDefaultButton.Button1);
                return;
            }
            if (txtInBankAccountName.Text == "")
            {
                MessageBox.Show("Не выбран банковский счет получения!",
                                    "Личный бюджет",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand,
                                    MessageBoxDefaultButton.Button1);
                return;
            }
            // The input control writes a comma. For a culture whose separator is '.', the comma is
            // swapped, for example "125,50" becomes "125.50".
            if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                m_strTransferSum = m_strTransferSum.Replace(',', '.');
            }
			DialogResult = DialogResult.OK;
		}

        private void btnOutBankAccount_Click(object sender, System.EventArgs e)
        {
            BankAccountForm f = new BankAccountForm();
            // Opens the account list in selection mode 1. A cancel keeps every earlier choice
            // unchanged.
            f.SetOpenMode(1);
            if (f.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            m_strCurrencyID = f.CurrencyID;
            m_strCurrencyABR = f.CurrencyABR;
            labelCurrency.Text = m_strCurrencyABR;
            m_strOutBankAccountID = f.AccountID;
            m_strOutBankAccountName = f.AccountName;
            txtOutBankAccountName.Text = m_strOutBankAccountName;
            // The old destination is cleared because it may not match the new source's currency or
            // may be the new source itself.
            m_strInBankAccountID = "";
            m_strInBankAccountName = "";
            txtInBankAccountName.Text = "";
            btnInBankAccount.Enabled = true;
        }

        private void btnInBankAccount_Click(object sender, System.EventArgs e)
        {
            BankAccountForm f = new BankAccountForm();
            f.SetOpenMode(1);
            if (f.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            // IDs are compared as strings; choosing the source account again is refused and the
            // previous destination is kept.
            if (f.AccountID == m_strOutBankAccountID)
            {
                MessageBox.Show("Счет перевода и счет получения совпадают!", 
                                "Личный бюджет",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Hand,
                                 MessageBoxDefaultButton.Button1);
                return;
            }
            // A destination in another currency is refused. For example, if the source is in UAH,
            // only UAH accounts are accepted.
            if (f.CurrencyID != m_strCurrencyID)
            {
                MessageBox.Show("Счет получения имеет другую валюту!", 
                                    "Личный бюджет",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand,
                                     MessageBoxDefaultButton.Button1);
                return;
            }
            m_strInBankAccountID = f.AccountID;
            m_strInBankAccountName = f.AccountName;
            txtInBankAccountName.Text = m_strInBankAccountName; 
        }
        
		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
            this.MenuItem_OK = new System.Windows.Forms.MenuItem();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnInBankAccount = new System.Windows.Forms.Button();
            this.txtInBankAccountName = new System.Windows.Forms.TextBox();
            this.datetimeDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOutBankAccount = new System.Windows.Forms.Button();
            this.txtOutBankAccountName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.decimalinputSum = new PersonalBudgetPPC.UserControls.DecimalInputTxtBox();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.MenuItems.Add(this.MenuItem_Cancel);
            this.menuMain.MenuItems.Add(this.MenuItem_OK);
            // 
            // MenuItem_Cancel
            // 
            this.MenuItem_Cancel.Text = "Отмена";
            this.MenuItem_Cancel.Click += new System.EventHandler(this.MenuItem_Cancel_Click);
            // 
            // MenuItem_OK
            // 
            this.MenuItem_OK.Text = "OK";
            this.MenuItem_OK.Click += new System.EventHandler(this.MenuItem_OK_Click);
            // 
            // labelCurrency
            // 
            this.labelCurrency.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCurrency.Location = new System.Drawing.Point(160, 44);
            this.labelCurrency.Name = "labelCurrency";
            this.labelCurrency.Size = new System.Drawing.Size(66, 20);
            this.labelCurrency.Text = "UAH";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 20);
            this.label2.Text = "Сумма:";
            // 
            // btnInBankAccount
            // 
            this.btnInBankAccount.Location = new System.Drawing.Point(156, 147);
            this.btnInBankAccount.Name = "btnInBankAccount";
            this.btnInBankAccount.Size = new System.Drawing.Size(21, 21);
            this.btnInBankAccount.TabIndex = 4;
            this.btnInBankAccount.Text = "...";
            this.btnInBankAccount.Click += new System.EventHandler(this.btnInBankAccount_Click);
            // 
            // txtInBankAccountName
            // 
            this.txtInBankAccountName.Location = new System.Drawing.Point(5, 147);
            this.txtInBankAccountName.Name = "txtInBankAccountName";
            this.txtInBankAccountName.ReadOnly = true;
            this.txtInBankAccountName.Size = new System.Drawing.Size(147, 21);
            this.txtInBankAccountName.TabIndex = 0;
            this.txtInBankAccountName.TabStop = false;
            // 
            // datetimeDate
            // 
            this.datetimeDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datetimeDate.Location = new System.Drawing.Point(57, 9);
            this.datetimeDate.Name = "datetimeDate";
            this.datetimeDate.Size = new System.Drawing.Size(93, 22);
            this.datetimeDate.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 20);
            this.label1.Text = "Дата:";
            // 
            // btnOutBankAccount
            // 
            this.btnOutBankAccount.Location = new System.Drawing.Point(156, 94);
            this.btnOutBankAccount.Name = "btnOutBankAccount";
            this.btnOutBankAccount.Size = new System.Drawing.Size(21, 21);
            this.btnOutBankAccount.TabIndex = 3;
            this.btnOutBankAccount.Text = "...";
            this.btnOutBankAccount.Click += new System.EventHandler(this.btnOutBankAccount_Click);
            // 
            // txtOutBankAccountName
            // 
            this.txtOutBankAccountName.Location = new System.Drawing.Point(5, 94);
            this.txtOutBankAccountName.Name = "txtOutBankAccountName";
            this.txtOutBankAccountName.ReadOnly = true;
            this.txtOutBankAccountName.Size = new System.Drawing.Size(147, 21);
            this.txtOutBankAccountName.TabIndex = 0;
            this.txtOutBankAccountName.TabStop = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 16);
            this.label3.Text = "Перевод со счета:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(5, 127);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(121, 16);
            this.label4.Text = "Получение на счет:";
            // 
            // decimalinputSum
            // 
            this.decimalinputSum.DecimalCount = 2;
            this.decimalinputSum.IntegerCount = 10;
            this.decimalinputSum.Location = new System.Drawing.Point(57, 41);
            this.decimalinputSum.Name = "decimalinputSum";
            this.decimalinputSum.Size = new System.Drawing.Size(100, 21);
            this.decimalinputSum.TabIndex = 2;
            this.decimalinputSum.Text = "0,00";
            // 
            // NewTransferMoneyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnOutBankAccount);
            this.Controls.Add(this.txtOutBankAccountName);
            this.Controls.Add(this.labelCurrency);
            this.Controls.Add(this.decimalinputSum);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnInBankAccount);
            this.Controls.Add(this.txtInBankAccountName);
            this.Controls.Add(this.datetimeDate);
            this.Controls.Add(this.label1);
            this.Menu = this.menuMain;
            this.Name = "NewTransferMoneyForm";
            this.Text = "Новый перевод";
            this.Load += new System.EventHandler(this.NewTransferMoneyForm_Load);
            this.ResumeLayout(false);

		}
		#endregion        		
    }
}
