namespace PersonalBudgetPPC.Money
{
    partial class NewStartSaldoMoneyForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu menuMain;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
            this.MenuItem_OK = new System.Windows.Forms.MenuItem();
            this.btnCurrency = new System.Windows.Forms.Button();
            this.txtCurrencyABR = new System.Windows.Forms.TextBox();
            this.decimalinputSum = new PersonalBudgetPPC.UserControls.DecimalInputTxtBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBankAccount = new System.Windows.Forms.Button();
            this.txtBankAccountName = new System.Windows.Forms.TextBox();
            this.radbtnBankAccount = new System.Windows.Forms.RadioButton();
            this.radbtnCash = new System.Windows.Forms.RadioButton();
            this.datetimeDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.labelCurrency = new System.Windows.Forms.Label();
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
            // btnCurrency
            // 
            this.btnCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCurrency.Location = new System.Drawing.Point(216, 76);
            this.btnCurrency.Name = "btnCurrency";
            this.btnCurrency.Size = new System.Drawing.Size(21, 21);
            this.btnCurrency.TabIndex = 4;
            this.btnCurrency.Text = "...";
            this.btnCurrency.Click += new System.EventHandler(this.btnCurrency_Click);
            // 
            // txtCurrencyABR
            // 
            this.txtCurrencyABR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCurrencyABR.Location = new System.Drawing.Point(145, 76);
            this.txtCurrencyABR.Name = "txtCurrencyABR";
            this.txtCurrencyABR.ReadOnly = true;
            this.txtCurrencyABR.Size = new System.Drawing.Size(67, 21);
            this.txtCurrencyABR.TabIndex = 0;
            this.txtCurrencyABR.TabStop = false;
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
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 20);
            this.label2.Text = "Сумма:";
            // 
            // btnBankAccount
            // 
            this.btnBankAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBankAccount.Location = new System.Drawing.Point(216, 104);
            this.btnBankAccount.Name = "btnBankAccount";
            this.btnBankAccount.Size = new System.Drawing.Size(21, 21);
            this.btnBankAccount.TabIndex = 6;
            this.btnBankAccount.Text = "...";
            this.btnBankAccount.Click += new System.EventHandler(this.btnBankAccount_Click);
            // 
            // txtBankAccountName
            // 
            this.txtBankAccountName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBankAccountName.Location = new System.Drawing.Point(65, 104);
            this.txtBankAccountName.Name = "txtBankAccountName";
            this.txtBankAccountName.ReadOnly = true;
            this.txtBankAccountName.Size = new System.Drawing.Size(147, 21);
            this.txtBankAccountName.TabIndex = 0;
            this.txtBankAccountName.TabStop = false;
            // 
            // radbtnBankAccount
            // 
            this.radbtnBankAccount.Location = new System.Drawing.Point(3, 104);
            this.radbtnBankAccount.Name = "radbtnBankAccount";
            this.radbtnBankAccount.Size = new System.Drawing.Size(57, 20);
            this.radbtnBankAccount.TabIndex = 5;
            this.radbtnBankAccount.TabStop = false;
            this.radbtnBankAccount.Text = "Счет";
            this.radbtnBankAccount.Click += new System.EventHandler(this.radbtnBankAccount_Click);
            // 
            // radbtnCash
            // 
            this.radbtnCash.Checked = true;
            this.radbtnCash.Location = new System.Drawing.Point(3, 76);
            this.radbtnCash.Name = "radbtnCash";
            this.radbtnCash.Size = new System.Drawing.Size(136, 20);
            this.radbtnCash.TabIndex = 3;
            this.radbtnCash.TabStop = false;
            this.radbtnCash.Text = "Наличные (валюта)";
            this.radbtnCash.Click += new System.EventHandler(this.radbtnCash_Click);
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
            // labelCurrency
            // 
            this.labelCurrency.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCurrency.Location = new System.Drawing.Point(160, 44);
            this.labelCurrency.Name = "labelCurrency";
            this.labelCurrency.Size = new System.Drawing.Size(66, 20);
            this.labelCurrency.Text = "UAH";
            // 
            // NewStartSaldoMoneyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.labelCurrency);
            this.Controls.Add(this.btnCurrency);
            this.Controls.Add(this.txtCurrencyABR);
            this.Controls.Add(this.decimalinputSum);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnBankAccount);
            this.Controls.Add(this.txtBankAccountName);
            this.Controls.Add(this.radbtnBankAccount);
            this.Controls.Add(this.radbtnCash);
            this.Controls.Add(this.datetimeDate);
            this.Controls.Add(this.label1);
            this.Menu = this.menuMain;
            this.Name = "NewStartSaldoMoneyForm";
            this.Text = "Начальный остаток";
            this.Load += new System.EventHandler(this.NewEditSaldoMoneyForm_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.MenuItem MenuItem_Cancel;
        private System.Windows.Forms.MenuItem MenuItem_OK;
        private System.Windows.Forms.Button btnCurrency;
        private System.Windows.Forms.TextBox txtCurrencyABR;
        private PersonalBudgetPPC.UserControls.DecimalInputTxtBox decimalinputSum;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnBankAccount;
        private System.Windows.Forms.TextBox txtBankAccountName;
        private System.Windows.Forms.RadioButton radbtnBankAccount;
        private System.Windows.Forms.RadioButton radbtnCash;
        private System.Windows.Forms.DateTimePicker datetimeDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelCurrency;
    }
}
