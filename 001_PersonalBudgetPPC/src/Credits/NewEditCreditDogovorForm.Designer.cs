namespace PersonalBudgetPPC.Credits
{
    partial class NewEditCreditDogovorForm
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new System.Windows.Forms.Panel();
            this.integerinputCreditPeriod = new PersonalBudgetPPC.UserControls.IntegerInputTxtBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cbDaysInMonth = new System.Windows.Forms.ComboBox();
            this.btnBusiness = new System.Windows.Forms.Button();
            this.txtBusinessName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCreditDescription = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.decimalCreditPercent = new PersonalBudgetPPC.UserControls.DecimalInputTxtBox();
            this.label7 = new System.Windows.Forms.Label();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.decimalinputCreditSum = new PersonalBudgetPPC.UserControls.DecimalInputTxtBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnBank = new System.Windows.Forms.Button();
            this.txtBank = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDogovorNumber = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.datetimeDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCurrency = new System.Windows.Forms.Button();
            this.txtCurrencyABR = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
            this.MenuItem_OK = new System.Windows.Forms.MenuItem();
            this.inputpanelMain = new Microsoft.WindowsCE.Forms.InputPanel();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Gainsboro;
            this.panelMain.Controls.Add(this.integerinputCreditPeriod);
            this.panelMain.Controls.Add(this.label10);
            this.panelMain.Controls.Add(this.cbDaysInMonth);
            this.panelMain.Controls.Add(this.btnBusiness);
            this.panelMain.Controls.Add(this.txtBusinessName);
            this.panelMain.Controls.Add(this.label9);
            this.panelMain.Controls.Add(this.txtCreditDescription);
            this.panelMain.Controls.Add(this.label8);
            this.panelMain.Controls.Add(this.decimalCreditPercent);
            this.panelMain.Controls.Add(this.label7);
            this.panelMain.Controls.Add(this.labelCurrency);
            this.panelMain.Controls.Add(this.decimalinputCreditSum);
            this.panelMain.Controls.Add(this.label6);
            this.panelMain.Controls.Add(this.label4);
            this.panelMain.Controls.Add(this.btnBank);
            this.panelMain.Controls.Add(this.txtBank);
            this.panelMain.Controls.Add(this.label5);
            this.panelMain.Controls.Add(this.txtDogovorNumber);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.datetimeDate);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.btnCurrency);
            this.panelMain.Controls.Add(this.txtCurrencyABR);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(240, 268);
            // 
            // integerinputCreditPeriod
            // 
            this.integerinputCreditPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.integerinputCreditPeriod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.integerinputCreditPeriod.IntegerCount = 9;
            this.integerinputCreditPeriod.Location = new System.Drawing.Point(180, 102);
            this.integerinputCreditPeriod.Name = "integerinputCreditPeriod";
            this.integerinputCreditPeriod.Size = new System.Drawing.Size(46, 19);
            this.integerinputCreditPeriod.TabIndex = 5;
            this.integerinputCreditPeriod.Text = "0";
            this.integerinputCreditPeriod.TextChanged += new System.EventHandler(this.integerinputCreditPeriod_TextChanged);
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label10.Location = new System.Drawing.Point(3, 105);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(172, 16);
            this.label10.Text = "Период кредитования (месяцы):";
            // 
            // cbDaysInMonth
            // 
            this.cbDaysInMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDaysInMonth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDaysInMonth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cbDaysInMonth.Location = new System.Drawing.Point(180, 126);
            this.cbDaysInMonth.Name = "cbDaysInMonth";
            this.cbDaysInMonth.Size = new System.Drawing.Size(46, 20);
            this.cbDaysInMonth.TabIndex = 6;
            this.cbDaysInMonth.SelectedIndexChanged += new System.EventHandler(this.cbDaysInMonth_SelectedIndexChanged);
            // 
            // btnBusiness
            // 
            this.btnBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBusiness.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnBusiness.Location = new System.Drawing.Point(205, 244);
            this.btnBusiness.Name = "btnBusiness";
            this.btnBusiness.Size = new System.Drawing.Size(21, 19);
            this.btnBusiness.TabIndex = 10;
            this.btnBusiness.Text = "...";
            this.btnBusiness.Click += new System.EventHandler(this.btnBusiness_Click);
            // 
            // txtBusinessName
            // 
            this.txtBusinessName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBusinessName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtBusinessName.Location = new System.Drawing.Point(92, 244);
            this.txtBusinessName.Name = "txtBusinessName";
            this.txtBusinessName.ReadOnly = true;
            this.txtBusinessName.Size = new System.Drawing.Size(110, 19);
            this.txtBusinessName.TabIndex = 0;
            this.txtBusinessName.TabStop = false;
            this.txtBusinessName.TextChanged += new System.EventHandler(this.txtBusinessName_TextChanged);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label9.Location = new System.Drawing.Point(3, 246);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 16);
            this.label9.Text = "Деятельность:";
            // 
            // txtCreditDescription
            // 
            this.txtCreditDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCreditDescription.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtCreditDescription.Location = new System.Drawing.Point(3, 219);
            this.txtCreditDescription.MaxLength = 100;
            this.txtCreditDescription.Name = "txtCreditDescription";
            this.txtCreditDescription.Size = new System.Drawing.Size(223, 19);
            this.txtCreditDescription.TabIndex = 9;
            this.txtCreditDescription.TextChanged += new System.EventHandler(this.txtCreditDescription_TextChanged);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label8.Location = new System.Drawing.Point(3, 200);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 16);
            this.label8.Text = "Описание:";
            // 
            // decimalCreditPercent
            // 
            this.decimalCreditPercent.DecimalCount = 2;
            this.decimalCreditPercent.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.decimalCreditPercent.IntegerCount = 10;
            this.decimalCreditPercent.Location = new System.Drawing.Point(104, 176);
            this.decimalCreditPercent.Name = "decimalCreditPercent";
            this.decimalCreditPercent.Size = new System.Drawing.Size(74, 19);
            this.decimalCreditPercent.TabIndex = 8;
            this.decimalCreditPercent.Text = "0,00";
            this.decimalCreditPercent.TextChanged += new System.EventHandler(this.decimalCreditPercent_TextChanged);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(3, 178);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 16);
            this.label7.Text = "Годовой процент:";
            // 
            // labelCurrency
            // 
            this.labelCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelCurrency.Location = new System.Drawing.Point(180, 155);
            this.labelCurrency.Name = "labelCurrency";
            this.labelCurrency.Size = new System.Drawing.Size(57, 14);
            this.labelCurrency.Text = "UAH";
            // 
            // decimalinputCreditSum
            // 
            this.decimalinputCreditSum.DecimalCount = 2;
            this.decimalinputCreditSum.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.decimalinputCreditSum.IntegerCount = 10;
            this.decimalinputCreditSum.Location = new System.Drawing.Point(94, 152);
            this.decimalinputCreditSum.Name = "decimalinputCreditSum";
            this.decimalinputCreditSum.Size = new System.Drawing.Size(84, 19);
            this.decimalinputCreditSum.TabIndex = 7;
            this.decimalinputCreditSum.Text = "0,00";
            this.decimalinputCreditSum.TextChanged += new System.EventHandler(this.decimalinputCreditSum_TextChanged);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(3, 154);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 16);
            this.label6.Text = "Сумма кредита:";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(3, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(175, 16);
            this.label4.Text = "Число ежемесячного погашения:";
            // 
            // btnBank
            // 
            this.btnBank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBank.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnBank.Location = new System.Drawing.Point(205, 54);
            this.btnBank.Name = "btnBank";
            this.btnBank.Size = new System.Drawing.Size(21, 19);
            this.btnBank.TabIndex = 3;
            this.btnBank.Text = "...";
            this.btnBank.Click += new System.EventHandler(this.btnBank_Click);
            // 
            // txtBank
            // 
            this.txtBank.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBank.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtBank.Location = new System.Drawing.Point(44, 54);
            this.txtBank.Name = "txtBank";
            this.txtBank.ReadOnly = true;
            this.txtBank.Size = new System.Drawing.Size(158, 19);
            this.txtBank.TabIndex = 0;
            this.txtBank.TabStop = false;
            this.txtBank.TextChanged += new System.EventHandler(this.txtBank_TextChanged);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(3, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 16);
            this.label5.Text = "Банк:";
            // 
            // txtDogovorNumber
            // 
            this.txtDogovorNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDogovorNumber.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtDogovorNumber.Location = new System.Drawing.Point(106, 30);
            this.txtDogovorNumber.MaxLength = 100;
            this.txtDogovorNumber.Name = "txtDogovorNumber";
            this.txtDogovorNumber.Size = new System.Drawing.Size(96, 19);
            this.txtDogovorNumber.TabIndex = 2;
            this.txtDogovorNumber.TextChanged += new System.EventHandler(this.txtDogovorNumber_TextChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(3, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 16);
            this.label2.Text = "Номер договора:";
            // 
            // datetimeDate
            // 
            this.datetimeDate.CalendarFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.datetimeDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.datetimeDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datetimeDate.Location = new System.Drawing.Point(44, 6);
            this.datetimeDate.Name = "datetimeDate";
            this.datetimeDate.Size = new System.Drawing.Size(84, 20);
            this.datetimeDate.TabIndex = 1;
            this.datetimeDate.ValueChanged += new System.EventHandler(this.datetimeDate_ValueChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 16);
            this.label1.Text = "Дата:";
            // 
            // btnCurrency
            // 
            this.btnCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnCurrency.Location = new System.Drawing.Point(205, 78);
            this.btnCurrency.Name = "btnCurrency";
            this.btnCurrency.Size = new System.Drawing.Size(21, 19);
            this.btnCurrency.TabIndex = 4;
            this.btnCurrency.Text = "...";
            this.btnCurrency.Click += new System.EventHandler(this.btnCurrency_Click);
            // 
            // txtCurrencyABR
            // 
            this.txtCurrencyABR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCurrencyABR.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtCurrencyABR.Location = new System.Drawing.Point(113, 78);
            this.txtCurrencyABR.Name = "txtCurrencyABR";
            this.txtCurrencyABR.ReadOnly = true;
            this.txtCurrencyABR.Size = new System.Drawing.Size(89, 19);
            this.txtCurrencyABR.TabIndex = 0;
            this.txtCurrencyABR.TabStop = false;
            this.txtCurrencyABR.TextChanged += new System.EventHandler(this.txtCurrencyABR_TextChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(3, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 16);
            this.label3.Text = "Валюта договора:";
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
            // inputpanelMain
            // 
            this.inputpanelMain.EnabledChanged += new System.EventHandler(this.inputpanelMain_EnabledChanged);
            // 
            // NewEditCreditDogovorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Text = "Новый договор";
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.panelMain);
            this.Menu = this.menuMain;
            this.Name = "NewEditCreditDogovorForm";
            this.Load += new System.EventHandler(this.NewEditCreditDogovorForm_Load);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu menuMain;
        private System.Windows.Forms.MenuItem MenuItem_Cancel;
        private System.Windows.Forms.MenuItem MenuItem_OK;
        private System.Windows.Forms.Panel panelMain;
        private Microsoft.WindowsCE.Forms.InputPanel inputpanelMain;
        private PersonalBudgetPPC.UserControls.DecimalInputTxtBox decimalCreditPercent;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelCurrency;
        private PersonalBudgetPPC.UserControls.DecimalInputTxtBox decimalinputCreditSum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnBank;
        private System.Windows.Forms.TextBox txtBank;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDogovorNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker datetimeDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCurrency;
        private System.Windows.Forms.TextBox txtCurrencyABR;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCreditDescription;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtBusinessName;
        private System.Windows.Forms.Button btnBusiness;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbDaysInMonth;
        private PersonalBudgetPPC.UserControls.IntegerInputTxtBox integerinputCreditPeriod;
    }
}
