namespace PersonalBudgetWin.CurrencyConvert {
    partial class NewEditBuyCurrencyForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewEditBuyCurrencyForm));
            this.btnInBankAccount = new System.Windows.Forms.Button();
            this.btnInCurrency = new System.Windows.Forms.Button();
            this.txtInCurrencyABR = new System.Windows.Forms.TextBox();
            this.txtInBankAccountName = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.labelConvertCurrency = new System.Windows.Forms.Label();
            this.btnBusiness = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtConvertSum = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelBuyCurrency = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBusinessName = new System.Windows.Forms.TextBox();
            this.btnOutBankAccount = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOutCurrency = new System.Windows.Forms.Button();
            this.txtOutCurrencyABR = new System.Windows.Forms.TextBox();
            this.txtOutBankAccountName = new System.Windows.Forms.TextBox();
            this.radbtnOutBankAccount = new System.Windows.Forms.RadioButton();
            this.radbtnOutCash = new System.Windows.Forms.RadioButton();
            this.datetimeDate = new System.Windows.Forms.DateTimePicker();
            this.radbtnInBankAccount = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radbtnInCash = new System.Windows.Forms.RadioButton();
            this.decimalinputBuyKurs = new PersonalBudgetWin.UserControls.DecimalInputTxtBox();
            this.decimalinputBuyCurrencySum = new PersonalBudgetWin.UserControls.DecimalInputTxtBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnInBankAccount
            // 
            this.btnInBankAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnInBankAccount.Image")));
            this.btnInBankAccount.Location = new System.Drawing.Point(270, 55);
            this.btnInBankAccount.Name = "btnInBankAccount";
            this.btnInBankAccount.Size = new System.Drawing.Size(19, 21);
            this.btnInBankAccount.TabIndex = 4;
            this.btnInBankAccount.UseVisualStyleBackColor = true;
            this.btnInBankAccount.Click += new System.EventHandler(this.btnInBankAccount_Click);
            // 
            // btnInCurrency
            // 
            this.btnInCurrency.Image = ((System.Drawing.Image)(resources.GetObject("btnInCurrency.Image")));
            this.btnInCurrency.Location = new System.Drawing.Point(270, 28);
            this.btnInCurrency.Name = "btnInCurrency";
            this.btnInCurrency.Size = new System.Drawing.Size(19, 22);
            this.btnInCurrency.TabIndex = 2;
            this.btnInCurrency.UseVisualStyleBackColor = true;
            this.btnInCurrency.Click += new System.EventHandler(this.btnInCurrency_Click);
            // 
            // txtInCurrencyABR
            // 
            this.txtInCurrencyABR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInCurrencyABR.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtInCurrencyABR.Location = new System.Drawing.Point(147, 29);
            this.txtInCurrencyABR.Name = "txtInCurrencyABR";
            this.txtInCurrencyABR.ReadOnly = true;
            this.txtInCurrencyABR.Size = new System.Drawing.Size(118, 21);
            this.txtInCurrencyABR.TabIndex = 0;
            this.txtInCurrencyABR.TabStop = false;
            this.txtInCurrencyABR.TextChanged += new System.EventHandler(this.txtInCurrencyABR_TextChanged);
            // 
            // txtInBankAccountName
            // 
            this.txtInBankAccountName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInBankAccountName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtInBankAccountName.Location = new System.Drawing.Point(76, 55);
            this.txtInBankAccountName.Name = "txtInBankAccountName";
            this.txtInBankAccountName.ReadOnly = true;
            this.txtInBankAccountName.Size = new System.Drawing.Size(189, 21);
            this.txtInBankAccountName.TabIndex = 0;
            this.txtInBankAccountName.TabStop = false;
            this.txtInBankAccountName.TextChanged += new System.EventHandler(this.txtInBankAccountName_TextChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(355, 37);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(355, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // labelConvertCurrency
            // 
            this.labelConvertCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelConvertCurrency.Location = new System.Drawing.Point(218, 325);
            this.labelConvertCurrency.Name = "labelConvertCurrency";
            this.labelConvertCurrency.Size = new System.Drawing.Size(84, 16);
            this.labelConvertCurrency.TabIndex = 0;
            this.labelConvertCurrency.Text = "UAH";
            // 
            // btnBusiness
            // 
            this.btnBusiness.Image = ((System.Drawing.Image)(resources.GetObject("btnBusiness.Image")));
            this.btnBusiness.Location = new System.Drawing.Point(283, 348);
            this.btnBusiness.Name = "btnBusiness";
            this.btnBusiness.Size = new System.Drawing.Size(19, 21);
            this.btnBusiness.TabIndex = 6;
            this.btnBusiness.UseVisualStyleBackColor = true;
            this.btnBusiness.Click += new System.EventHandler(this.btnBusiness_Click);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label9.Location = new System.Drawing.Point(12, 352);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(94, 16);
            this.label9.TabIndex = 0;
            this.label9.Text = "Деятельность:";
            // 
            // txtConvertSum
            // 
            this.txtConvertSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtConvertSum.Location = new System.Drawing.Point(112, 322);
            this.txtConvertSum.Name = "txtConvertSum";
            this.txtConvertSum.ReadOnly = true;
            this.txtConvertSum.Size = new System.Drawing.Size(100, 20);
            this.txtConvertSum.TabIndex = 0;
            this.txtConvertSum.TabStop = false;
            this.txtConvertSum.Text = "0,00";
            this.txtConvertSum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label7.Location = new System.Drawing.Point(12, 325);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "Эквивалент:";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label6.Location = new System.Drawing.Point(12, 300);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Курс продажи:";
            // 
            // labelBuyCurrency
            // 
            this.labelBuyCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelBuyCurrency.Location = new System.Drawing.Point(218, 273);
            this.labelBuyCurrency.Name = "labelBuyCurrency";
            this.labelBuyCurrency.Size = new System.Drawing.Size(84, 16);
            this.labelBuyCurrency.TabIndex = 0;
            this.labelBuyCurrency.Text = "UAH";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label4.Location = new System.Drawing.Point(12, 273);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "Сумма покупки:";
            // 
            // txtBusinessName
            // 
            this.txtBusinessName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtBusinessName.Location = new System.Drawing.Point(112, 349);
            this.txtBusinessName.Name = "txtBusinessName";
            this.txtBusinessName.ReadOnly = true;
            this.txtBusinessName.Size = new System.Drawing.Size(166, 20);
            this.txtBusinessName.TabIndex = 0;
            this.txtBusinessName.TabStop = false;
            this.txtBusinessName.TextChanged += new System.EventHandler(this.txtBusinessName_TextChanged);
            // 
            // btnOutBankAccount
            // 
            this.btnOutBankAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnOutBankAccount.Image")));
            this.btnOutBankAccount.Location = new System.Drawing.Point(270, 57);
            this.btnOutBankAccount.Name = "btnOutBankAccount";
            this.btnOutBankAccount.Size = new System.Drawing.Size(19, 21);
            this.btnOutBankAccount.TabIndex = 4;
            this.btnOutBankAccount.UseVisualStyleBackColor = true;
            this.btnOutBankAccount.Click += new System.EventHandler(this.btnOutBankAccount_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnOutBankAccount);
            this.groupBox1.Controls.Add(this.btnOutCurrency);
            this.groupBox1.Controls.Add(this.txtOutCurrencyABR);
            this.groupBox1.Controls.Add(this.txtOutBankAccountName);
            this.groupBox1.Controls.Add(this.radbtnOutBankAccount);
            this.groupBox1.Controls.Add(this.radbtnOutCash);
            this.groupBox1.Location = new System.Drawing.Point(13, 159);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(319, 98);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Расход (для конвертации):";
            // 
            // btnOutCurrency
            // 
            this.btnOutCurrency.Image = ((System.Drawing.Image)(resources.GetObject("btnOutCurrency.Image")));
            this.btnOutCurrency.Location = new System.Drawing.Point(270, 29);
            this.btnOutCurrency.Name = "btnOutCurrency";
            this.btnOutCurrency.Size = new System.Drawing.Size(19, 21);
            this.btnOutCurrency.TabIndex = 2;
            this.btnOutCurrency.UseVisualStyleBackColor = true;
            this.btnOutCurrency.Click += new System.EventHandler(this.btnOutCurrency_Click);
            // 
            // txtOutCurrencyABR
            // 
            this.txtOutCurrencyABR.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtOutCurrencyABR.Location = new System.Drawing.Point(147, 29);
            this.txtOutCurrencyABR.Name = "txtOutCurrencyABR";
            this.txtOutCurrencyABR.ReadOnly = true;
            this.txtOutCurrencyABR.Size = new System.Drawing.Size(118, 21);
            this.txtOutCurrencyABR.TabIndex = 0;
            this.txtOutCurrencyABR.TabStop = false;
            this.txtOutCurrencyABR.TextChanged += new System.EventHandler(this.txtOutCurrencyABR_TextChanged);
            // 
            // txtOutBankAccountName
            // 
            this.txtOutBankAccountName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtOutBankAccountName.Location = new System.Drawing.Point(76, 57);
            this.txtOutBankAccountName.Name = "txtOutBankAccountName";
            this.txtOutBankAccountName.ReadOnly = true;
            this.txtOutBankAccountName.Size = new System.Drawing.Size(189, 21);
            this.txtOutBankAccountName.TabIndex = 0;
            this.txtOutBankAccountName.TabStop = false;
            this.txtOutBankAccountName.TextChanged += new System.EventHandler(this.txtOutBankAccountName_TextChanged);
            // 
            // radbtnOutBankAccount
            // 
            this.radbtnOutBankAccount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radbtnOutBankAccount.Location = new System.Drawing.Point(15, 57);
            this.radbtnOutBankAccount.Name = "radbtnOutBankAccount";
            this.radbtnOutBankAccount.Size = new System.Drawing.Size(57, 20);
            this.radbtnOutBankAccount.TabIndex = 3;
            this.radbtnOutBankAccount.Text = "Счет";
            this.radbtnOutBankAccount.Click += new System.EventHandler(this.radbtnOutBankAccount_Click);
            // 
            // radbtnOutCash
            // 
            this.radbtnOutCash.Checked = true;
            this.radbtnOutCash.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radbtnOutCash.Location = new System.Drawing.Point(15, 29);
            this.radbtnOutCash.Name = "radbtnOutCash";
            this.radbtnOutCash.Size = new System.Drawing.Size(126, 20);
            this.radbtnOutCash.TabIndex = 1;
            this.radbtnOutCash.TabStop = true;
            this.radbtnOutCash.Text = "Наличные (валюта)";
            this.radbtnOutCash.Click += new System.EventHandler(this.radbtnOutCash_Click);
            // 
            // datetimeDate
            // 
            this.datetimeDate.CalendarFont = new System.Drawing.Font("Tahoma", 9F);
            this.datetimeDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.datetimeDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datetimeDate.Location = new System.Drawing.Point(51, 12);
            this.datetimeDate.Name = "datetimeDate";
            this.datetimeDate.Size = new System.Drawing.Size(84, 21);
            this.datetimeDate.TabIndex = 1;
            this.datetimeDate.ValueChanged += new System.EventHandler(this.datetimeDate_ValueChanged);
            // 
            // radbtnInBankAccount
            // 
            this.radbtnInBankAccount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radbtnInBankAccount.Location = new System.Drawing.Point(15, 55);
            this.radbtnInBankAccount.Name = "radbtnInBankAccount";
            this.radbtnInBankAccount.Size = new System.Drawing.Size(57, 20);
            this.radbtnInBankAccount.TabIndex = 3;
            this.radbtnInBankAccount.Text = "Счет";
            this.radbtnInBankAccount.Click += new System.EventHandler(this.radbtnInBankAccount_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Дата:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnInBankAccount);
            this.groupBox2.Controls.Add(this.btnInCurrency);
            this.groupBox2.Controls.Add(this.txtInCurrencyABR);
            this.groupBox2.Controls.Add(this.txtInBankAccountName);
            this.groupBox2.Controls.Add(this.radbtnInBankAccount);
            this.groupBox2.Controls.Add(this.radbtnInCash);
            this.groupBox2.Location = new System.Drawing.Point(13, 46);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(319, 100);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Приход (покупка):";
            // 
            // radbtnInCash
            // 
            this.radbtnInCash.Checked = true;
            this.radbtnInCash.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radbtnInCash.Location = new System.Drawing.Point(15, 29);
            this.radbtnInCash.Name = "radbtnInCash";
            this.radbtnInCash.Size = new System.Drawing.Size(126, 20);
            this.radbtnInCash.TabIndex = 1;
            this.radbtnInCash.TabStop = true;
            this.radbtnInCash.Text = "Наличные (валюта)";
            this.radbtnInCash.Click += new System.EventHandler(this.radbtnInCash_Click);
            // 
            // decimalinputBuyKurs
            // 
            this.decimalinputBuyKurs.BackColor = System.Drawing.SystemColors.Window;
            this.decimalinputBuyKurs.DecimalCount = ((uint)(4u));
            this.decimalinputBuyKurs.IntegerCount = ((uint)(12u));
            this.decimalinputBuyKurs.Location = new System.Drawing.Point(112, 296);
            this.decimalinputBuyKurs.Name = "decimalinputBuyKurs";
            this.decimalinputBuyKurs.Size = new System.Drawing.Size(100, 20);
            this.decimalinputBuyKurs.TabIndex = 5;
            this.decimalinputBuyKurs.Text = "0,0000";
            this.decimalinputBuyKurs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.decimalinputBuyKurs.TextChanged += new System.EventHandler(this.decimalinputBuyKurs_TextChanged);
            // 
            // decimalinputBuyCurrencySum
            // 
            this.decimalinputBuyCurrencySum.BackColor = System.Drawing.SystemColors.Window;
            this.decimalinputBuyCurrencySum.DecimalCount = ((uint)(2u));
            this.decimalinputBuyCurrencySum.IntegerCount = ((uint)(10u));
            this.decimalinputBuyCurrencySum.Location = new System.Drawing.Point(112, 270);
            this.decimalinputBuyCurrencySum.Name = "decimalinputBuyCurrencySum";
            this.decimalinputBuyCurrencySum.Size = new System.Drawing.Size(100, 20);
            this.decimalinputBuyCurrencySum.TabIndex = 4;
            this.decimalinputBuyCurrencySum.Text = "0,00";
            this.decimalinputBuyCurrencySum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.decimalinputBuyCurrencySum.TextChanged += new System.EventHandler(this.decimalinputBuyCurrencySum_TextChanged);
            // 
            // NewEditBuyCurrencyForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(441, 392);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelConvertCurrency);
            this.Controls.Add(this.btnBusiness);
            this.Controls.Add(this.decimalinputBuyKurs);
            this.Controls.Add(this.decimalinputBuyCurrencySum);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtConvertSum);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.labelBuyCurrency);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtBusinessName);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.datetimeDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewEditBuyCurrencyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Покупка валюты - (Новая)";
            this.Load += new System.EventHandler(this.NewEditBuyCurrencyForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private UserControls.DecimalInputTxtBox decimalinputBuyKurs;
        private UserControls.DecimalInputTxtBox decimalinputBuyCurrencySum;
        private System.Windows.Forms.Button btnInBankAccount;
        private System.Windows.Forms.Button btnInCurrency;
        private System.Windows.Forms.TextBox txtInCurrencyABR;
        private System.Windows.Forms.TextBox txtInBankAccountName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label labelConvertCurrency;
        private System.Windows.Forms.Button btnBusiness;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtConvertSum;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelBuyCurrency;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtBusinessName;
        private System.Windows.Forms.Button btnOutBankAccount;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOutCurrency;
        private System.Windows.Forms.TextBox txtOutCurrencyABR;
        private System.Windows.Forms.TextBox txtOutBankAccountName;
        private System.Windows.Forms.RadioButton radbtnOutBankAccount;
        private System.Windows.Forms.RadioButton radbtnOutCash;
        private System.Windows.Forms.DateTimePicker datetimeDate;
        private System.Windows.Forms.RadioButton radbtnInBankAccount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radbtnInCash;
    }
}
