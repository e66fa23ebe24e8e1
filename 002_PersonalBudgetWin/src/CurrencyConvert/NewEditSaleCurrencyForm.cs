/*
 * A modal dialog for entering or editing one currency sale. The money leaves from either a cash
 * currency or a bank account, and arrives as either a cash currency or a bank account, with an
 * amount, a rate, a computed equivalent and a business entry. The caller fills the public string
 * properties and calls SetOpenMode before showing the form, and Load copies those values into the
 * controls in edit mode. The picker buttons open other dialogs and write IDs, abbreviations and
 * names into the shared m_str fields. Every edit sets the dirty flag, and changes to amount or
 * rate recompute the equivalent. btnOK_Click validates the input and writes the date, amount and
 * rate back into the fields, keeping the dialog open on any failure.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PersonalBudgetWin.Currency;
using PersonalBudgetWin.BankAccounts;
using PersonalBudgetWin.Business;
using System.Globalization;

namespace PersonalBudgetWin.CurrencyConvert
{
	/// <summary>
	/// All exchanged values are held as strings in the m_str fields, which serve as both input
	/// before showing and output after closing.
	/// </summary>
	public class NewEditSaleCurrencyForm : Form
	{

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.DateTimePicker datetimeDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtOutCurrencyABR;
		private System.Windows.Forms.TextBox txtOutBankAccountName;
		private System.Windows.Forms.RadioButton radbtnOutBankAccount;
		private System.Windows.Forms.RadioButton radbtnOutCash;
		private System.Windows.Forms.Button btnOutBankAccount;
		private System.Windows.Forms.Button btnOutCurrency;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtInCurrencyABR;
		private System.Windows.Forms.TextBox txtInBankAccountName;
		private System.Windows.Forms.RadioButton radbtnInBankAccount;
		private System.Windows.Forms.RadioButton radbtnInCash;
		private System.Windows.Forms.Button btnInBankAccount;
		private System.Windows.Forms.Button btnInCurrency;
		private System.Windows.Forms.TextBox txtBusinessName;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// Read-only display of amount times rate, rewritten only by the two decimal-input
		/// TextChanged handlers.
		/// </summary>
		private System.Windows.Forms.TextBox txtConvertSum;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelSaleCurrency;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Configured for 10 integer and 2 decimal digits, with "0,00" as its empty text, which
		/// btnOK_Click treats as no amount.
		/// </summary>
		private PersonalBudgetWin.UserControls.DecimalInputTxtBox decimalinputSaleCurrencySum;
		/// <summary>
		/// Configured for 12 integer and 4 decimal digits, with "0,0000" as its empty text, which
		/// btnOK_Click treats as no rate.
		/// </summary>
		private PersonalBudgetWin.UserControls.DecimalInputTxtBox decimalinputSaleKurs;
		private System.Windows.Forms.Button btnBusiness;
		private System.Windows.Forms.Label labelConvertCurrency;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;

		/// <summary>
		/// Holds 1 for edit and anything else for new; only the value 1 is tested, so any other
		/// number behaves as new.
		/// </summary>
		private int m_iOpenMode;
		// public parameters
		//-------------------------------
		private string m_strConvertDate = "";
		/// <summary>
		/// An empty ID means the outgoing side is cash; Load, the radio handlers and the
		/// same-account check all rely on that.
		/// </summary>
		private string m_strOutBankAccountID = "";
		private string m_strOutBankAccountName = "";
		private string m_strInBankAccountID = "";
		private string m_strInBankAccountName = "";
		/// <summary>
		/// Filled from the input box on OK; when the current culture's decimal separator is ".",
		/// the commas are replaced so the caller gets culture-parsable text.
		/// </summary>
		private string m_strSaleCurrencySum = "";
		/// <summary>
		/// Set by either the cash currency picker or the bank account picker, which supplies the
		/// account's currency.
		/// </summary>
		private string m_strSaleCurrencyID = "";
		private string m_strSaleCurrencyABR = "";
		private string m_strSaleKurs = "";
		private string m_strConvertSum = "";
		/// <summary>
		/// Mirrors the sale currency: set from the incoming currency picker or the incoming
		/// account's currency.
		/// </summary>
		private string m_strConvertCurrencyID = "";
		private string m_strConvertCurrencyABR = "";
		/// <summary>
		/// Stays empty until a business is picked, and an empty value blocks OK.
		/// </summary>
		private string m_strBusinessID = "";
		private string m_strBusinessName = "";
		/// <summary>
		/// Set by every TextChanged and ValueChanged handler, including those fired when Load fills
		/// the controls, which is why Load clears it afterwards in edit mode.
		/// </summary>
		private bool m_bIsDataChanged;
		//================================
		#region public properties
		public string ConvertDate
		{
			// In edit mode Load parses this with Convert.ToDateTime; on OK it is overwritten with
			// the picker's short-format Text, so parsing and writing both use the current culture.
			get { return m_strConvertDate; }
			set { m_strConvertDate = value; }
		}
	
		//--------------------------------
		public string OutBankAccountID
		{
			get { return m_strOutBankAccountID;}
			set { m_strOutBankAccountID = value; }
		}

		//--------------------------------
		public string OutBankAccountName
		{
			get { return m_strOutBankAccountName;}
			set { m_strOutBankAccountName = value; }
		}

		//--------------------------------
		public string InBankAccountID
		{
			get { return m_strInBankAccountID;}
			set { m_strInBankAccountID = value; }
		}

		//--------------------------------
		public string InBankAccountName
		{
			get { return m_strInBankAccountName;}
			set { m_strInBankAccountName = value; }
		}

		//--------------------------------
		public string SaleCurrencySum
		{
			get { return m_strSaleCurrencySum;}
			set { m_strSaleCurrencySum = value; }
		}

		//--------------------------------
		public string SaleCurrencyID
		{
			get { return m_strSaleCurrencyID;}
			set { m_strSaleCurrencyID = value; }
		}

		//--------------------------------
		public string SaleCurrencyABR
		{
			get { return m_strSaleCurrencyABR;}
			set { m_strSaleCurrencyABR = value; }
		}

		//--------------------------------
		public string SaleKurs
		{
			get { return m_strSaleKurs;}
			set { m_strSaleKurs = value; }
		}

		//--------------------------------
		public string ConvertSum
		{
			get { return m_strConvertSum;}
			set { m_strConvertSum = value; }
		}

		//--------------------------------
		public string ConvertCurrencyID
		{
			get { return m_strConvertCurrencyID;}
			set { m_strConvertCurrencyID = value; }
		}

		//--------------------------------
		public string ConvertCurrencyABR
		{
			get { return m_strConvertCurrencyABR;}
			set { m_strConvertCurrencyABR = value; }
		}

		//--------------------------------
		public string BusinessID
		{
			get { return m_strBusinessID;}
			set { m_strBusinessID = value; }
		}

		//--------------------------------
		public string BusinessName
		{
			get { return m_strBusinessName;}
			set { m_strBusinessName = value; }
		}

		//--------------------------------
		public bool DataChanged
		{
			// Read-only. It is false right after an edit-mode Load, and is reset to false when the
			// user declines to save.
			get { return m_bIsDataChanged;}
		}
		#endregion

		//--------------------------------
		public NewEditSaleCurrencyForm()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		//--------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewEditSaleCurrencyForm));
			this.datetimeDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnOutBankAccount = new System.Windows.Forms.Button();
			this.btnOutCurrency = new System.Windows.Forms.Button();
			this.txtOutCurrencyABR = new System.Windows.Forms.TextBox();
			this.txtOutBankAccountName = new System.Windows.Forms.TextBox();
			this.radbtnOutBankAccount = new System.Windows.Forms.RadioButton();
			this.radbtnOutCash = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnInBankAccount = new System.Windows.Forms.Button();
			this.btnInCurrency = new System.Windows.Forms.Button();
			this.txtInCurrencyABR = new System.Windows.Forms.TextBox();
			this.txtInBankAccountName = new System.Windows.Forms.TextBox();
			this.radbtnInBankAccount = new System.Windows.Forms.RadioButton();
			this.radbtnInCash = new System.Windows.Forms.RadioButton();
			this.txtBusinessName = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtConvertSum = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.labelSaleCurrency = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.decimalinputSaleCurrencySum = new PersonalBudgetWin.UserControls.DecimalInputTxtBox();
			this.decimalinputSaleKurs = new PersonalBudgetWin.UserControls.DecimalInputTxtBox();
			this.btnBusiness = new System.Windows.Forms.Button();
			this.labelConvertCurrency = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// datetimeDate
			// 
			this.datetimeDate.CalendarFont = new System.Drawing.Font("Tahoma", 9F);
			this.datetimeDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.datetimeDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeDate.Location = new System.Drawing.Point(51, 12);
			this.datetimeDate.Name = "datetimeDate";
			this.datetimeDate.Size = new System.Drawing.Size(84, 21);
			this.datetimeDate.TabIndex = 1;
			this.datetimeDate.ValueChanged += new System.EventHandler(this.datetimeDate_ValueChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label1.Location = new System.Drawing.Point(10, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Дата:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnOutBankAccount);
			this.groupBox1.Controls.Add(this.btnOutCurrency);
			this.groupBox1.Controls.Add(this.txtOutCurrencyABR);
			this.groupBox1.Controls.Add(this.txtOutBankAccountName);
			this.groupBox1.Controls.Add(this.radbtnOutBankAccount);
			this.groupBox1.Controls.Add(this.radbtnOutCash);
			this.groupBox1.Location = new System.Drawing.Point(13, 46);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(319, 98);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Расход (продажа):";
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
			this.txtOutCurrencyABR.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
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
			this.txtOutBankAccountName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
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
			this.radbtnOutBankAccount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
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
			this.radbtnOutCash.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.radbtnOutCash.Location = new System.Drawing.Point(15, 29);
			this.radbtnOutCash.Name = "radbtnOutCash";
			this.radbtnOutCash.Size = new System.Drawing.Size(126, 20);
			this.radbtnOutCash.TabIndex = 1;
			this.radbtnOutCash.TabStop = true;
			this.radbtnOutCash.Text = "Наличные (валюта)";
			this.radbtnOutCash.Click += new System.EventHandler(this.radbtnOutCash_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnInBankAccount);
			this.groupBox2.Controls.Add(this.btnInCurrency);
			this.groupBox2.Controls.Add(this.txtInCurrencyABR);
			this.groupBox2.Controls.Add(this.txtInBankAccountName);
			this.groupBox2.Controls.Add(this.radbtnInBankAccount);
			this.groupBox2.Controls.Add(this.radbtnInCash);
			this.groupBox2.Location = new System.Drawing.Point(13, 159);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(319, 100);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Приход (поступление после конвертации):";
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
			this.txtInCurrencyABR.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right);
			this.txtInCurrencyABR.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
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
			this.txtInBankAccountName.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right);
			this.txtInBankAccountName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtInBankAccountName.Location = new System.Drawing.Point(76, 55);
			this.txtInBankAccountName.Name = "txtInBankAccountName";
			this.txtInBankAccountName.ReadOnly = true;
			this.txtInBankAccountName.Size = new System.Drawing.Size(189, 21);
			this.txtInBankAccountName.TabIndex = 0;
			this.txtInBankAccountName.TabStop = false;
			this.txtInBankAccountName.TextChanged += new System.EventHandler(this.txtInBankAccountName_TextChanged);
			// 
			// radbtnInBankAccount
			// 
			this.radbtnInBankAccount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.radbtnInBankAccount.Location = new System.Drawing.Point(15, 55);
			this.radbtnInBankAccount.Name = "radbtnInBankAccount";
			this.radbtnInBankAccount.Size = new System.Drawing.Size(57, 20);
			this.radbtnInBankAccount.TabIndex = 3;
			this.radbtnInBankAccount.Text = "Счет";
			this.radbtnInBankAccount.Click += new System.EventHandler(this.radbtnInBankAccount_Click);
			// 
			// radbtnInCash
			// 
			this.radbtnInCash.Checked = true;
			this.radbtnInCash.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.radbtnInCash.Location = new System.Drawing.Point(15, 29);
			this.radbtnInCash.Name = "radbtnInCash";
			this.radbtnInCash.Size = new System.Drawing.Size(126, 20);
			this.radbtnInCash.TabIndex = 1;
			this.radbtnInCash.TabStop = true;
			this.radbtnInCash.Text = "Наличные (валюта)";
			this.radbtnInCash.Click += new System.EventHandler(this.radbtnInCash_Click);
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
			this.txtConvertSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtConvertSum.Location = new System.Drawing.Point(112, 322);
			this.txtConvertSum.Name = "txtConvertSum";
			this.txtConvertSum.ReadOnly = true;
			this.txtConvertSum.Size = new System.Drawing.Size(100, 20);
			this.txtConvertSum.TabIndex = 0;
			this.txtConvertSum.TabStop = false;
			this.txtConvertSum.Text = "0,00";
			this.txtConvertSum.TextAlign = HorizontalAlignment.Right;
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
			// labelSaleCurrency
			// 
			this.labelSaleCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelSaleCurrency.Location = new System.Drawing.Point(218, 273);
			this.labelSaleCurrency.Name = "labelSaleCurrency";
			this.labelSaleCurrency.Size = new System.Drawing.Size(84, 16);
			this.labelSaleCurrency.TabIndex = 0;
			this.labelSaleCurrency.Text = "UAH";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F);
			this.label4.Location = new System.Drawing.Point(12, 273);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(95, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "Сумма продажи:";
			// 
			// decimalinputSaleCurrencySum
			// 
			this.decimalinputSaleCurrencySum.BackColor = System.Drawing.SystemColors.Window;
			this.decimalinputSaleCurrencySum.DecimalCount = 2;
			this.decimalinputSaleCurrencySum.IntegerCount = 10;
			this.decimalinputSaleCurrencySum.Location = new System.Drawing.Point(112, 270);
			this.decimalinputSaleCurrencySum.Name = "decimalinputSaleCurrencySum";
			this.decimalinputSaleCurrencySum.Size = new System.Drawing.Size(100, 20);
			this.decimalinputSaleCurrencySum.TabIndex = 4;
			this.decimalinputSaleCurrencySum.Text = "0,00";
			this.decimalinputSaleCurrencySum.TextAlign = HorizontalAlignment.Right;
			this.decimalinputSaleCurrencySum.TextChanged += new System.EventHandler(this.decimalinputSaleCurrencySum_TextChanged);
			// 
			// decimalinputSaleKurs
			// 
			this.decimalinputSaleKurs.BackColor = System.Drawing.SystemColors.Window;
			this.decimalinputSaleKurs.DecimalCount = 4;
			this.decimalinputSaleKurs.IntegerCount = 12;
			this.decimalinputSaleKurs.Location = new System.Drawing.Point(112, 296);
			this.decimalinputSaleKurs.Name = "decimalinputSaleKurs";
			this.decimalinputSaleKurs.Size = new System.Drawing.Size(100, 20);
			this.decimalinputSaleKurs.TabIndex = 5;
			this.decimalinputSaleKurs.Text = "0,0000";
			this.decimalinputSaleKurs.TextAlign = HorizontalAlignment.Right;
			this.decimalinputSaleKurs.TextChanged += new System.EventHandler(this.decimalinputSaleKurs_TextChanged);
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
			// labelConvertCurrency
			// 
			this.labelConvertCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelConvertCurrency.Location = new System.Drawing.Point(218, 325);
			this.labelConvertCurrency.Name = "labelConvertCurrency";
			this.labelConvertCurrency.Size = new System.Drawing.Size(84, 16);
			this.labelConvertCurrency.TabIndex = 0;
			this.labelConvertCurrency.Text = "UAH";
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
			// NewEditSaleCurrencyForm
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
			this.Controls.Add(this.decimalinputSaleKurs);
			this.Controls.Add(this.decimalinputSaleCurrencySum);
			this.Controls.Add(this.txtBusinessName);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.txtConvertSum);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.labelSaleCurrency);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.datetimeDate);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewEditSaleCurrencyForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Продажа валюты - (Новая)";
			this.Load += new System.EventHandler(this.NewEditSaleCurrencyForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		//--------------------------------
		public void SetOpenMode( int iMode )
		{
			// iMode = 0 - new
			// iMode = 1 - edit

			m_iOpenMode = iMode;
		}
		
		//--------------------------------
		private void NewEditSaleCurrencyForm_Load(object sender, System.EventArgs e)
		{
            // Edit mode: each side is restored as either cash or an account, depending on whether
            // its account ID is empty.
            if (m_iOpenMode == 1)
            {
                // Setting the picker fires ValueChanged and marks data changed; the flag is
                // cleared at the end of this block.
                datetimeDate.Value = Convert.ToDateTime(m_strConvertDate);
                if (m_strOutBankAccountID == "")
                {
                    // Cash side: the designer has already checked the cash radio button, so only
                    // the abbreviation and the disabled account button are needed.
                    txtOutCurrencyABR.Text = m_strSaleCurrencyABR;
                    btnOutBankAccount.Enabled = false;
                }
                else
                {
                    txtOutBankAccountName.Text = m_strOutBankAccountName;
                    btnOutCurrency.Enabled = false;
                    // Setting Checked in code does not raise Click, so radbtnOutBankAccount_Click
                    // does not run and clear the abbreviation here.
                    radbtnOutBankAccount.Checked = true;
                    btnOutBankAccount.Enabled = true;
                }
                if (m_strInBankAccountID == "")
                {
                    txtInCurrencyABR.Text = m_strConvertCurrencyABR;
                    btnInBankAccount.Enabled = false;
                }
                else
                {
                    txtInBankAccountName.Text = m_strInBankAccountName;
                    btnInCurrency.Enabled = false;
                    radbtnInBankAccount.Checked = true;
                    btnInBankAccount.Enabled = true;
                }
                // These assignments fire the TextChanged handlers that recompute txtConvertSum.
                // The sum is set first and multiplied by the still-default rate 0; then the rate
                // assignment gives the final value, e.g. 100,00 × 27,5000 = 2750,00.
                decimalinputSaleCurrencySum.Text = m_strSaleCurrencySum;
                labelSaleCurrency.Text = m_strSaleCurrencyABR;
                decimalinputSaleKurs.Text = m_strSaleKurs;
                labelConvertCurrency.Text = m_strConvertCurrencyABR;
                txtBusinessName.Text = m_strBusinessName;
                this.Text = "Продажа валюты - (Изменение)";
                // Cleared last because every assignment above set the flag through the change
                // handlers.
                m_bIsDataChanged = false;
            }
            else
            {
                // New mode starts with both sides on cash, so the account pickers stay disabled
                // and the designer's placeholder currency labels are blanked.
                btnOutBankAccount.Enabled = false;
                btnInBankAccount.Enabled = false;
                labelSaleCurrency.Text = "";
                labelConvertCurrency.Text = "";
            }
		}
		
		//------------------------------------
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Button OK has already set the form's DialogResult to OK before this handler runs.
			// Answering No therefore still closes the dialog with OK, with DataChanged false and
			// the date, amount and rate fields not rewritten.
			if( m_iOpenMode == 1 && m_bIsDataChanged )
			{
				if( MessageBox.Show("Информация о продаже валюты была изменена. Сохранить изменения?",
					"Личный бюджет", MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1) == DialogResult.No )
				{
					m_bIsDataChanged = false;
					return;
				}
			}
			//------------------------
			m_strConvertDate = datetimeDate.Text;
			// Each failed check sets DialogResult to None, which cancels the OK result the button
			// applied and keeps the dialog open, then moves focus to the control to fix.
			if( radbtnOutCash.Checked && txtOutCurrencyABR.Text == "" )
			{
				MessageBox.Show("Не выбрана расходная наличная валюта!","Личный бюджет",
					MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				DialogResult = DialogResult.None;
				btnOutCurrency.Focus();
				return;
			}
			//------------------------
			if( radbtnOutBankAccount.Checked && txtOutBankAccountName.Text == "" )
			{
				MessageBox.Show("Не выбран расходный банковский счет!","Личный бюджет",
					MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				DialogResult = DialogResult.None;
				btnOutBankAccount.Focus();
				return;
			}
			//------------------------
			if( radbtnInCash.Checked && txtInCurrencyABR.Text == "" )
			{
				MessageBox.Show("Не выбрана приходная наличная валюта!","Личный бюджет",
					MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				DialogResult = DialogResult.None;
				btnInCurrency.Focus();
				return;
			}
			//------------------------
			if( radbtnInBankAccount.Checked && txtInBankAccountName.Text == "" )
			{
				MessageBox.Show("Не выбран приходный банковский счет!","Личный бюджет",
					MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				DialogResult = DialogResult.None;
				btnInBankAccount.Focus();
				return;
			}
			//------------------------
			if( m_strOutBankAccountID != "" && m_strInBankAccountID != "" &&
				m_strOutBankAccountID == m_strInBankAccountID )
			{
				// Checked only when both sides are accounts; a cash side has an empty ID and never
				// matches.
				MessageBox.Show("Расходный и приходный банковские счета не должны сопадать!","Личный бюджет",
					MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				DialogResult = DialogResult.None;
				return;
			}
			//------------------------
			m_strSaleCurrencySum = decimalinputSaleCurrencySum.Text;
			// Zero is detected by comparing the exact text "0,00", the control's default display,
			// not by a numeric test.
			if( m_strSaleCurrencySum == "0,00" )
			{
				MessageBox.Show("Не введена сумма продажи!","Личный бюджет",
					MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				DialogResult = DialogResult.None;
				decimalinputSaleCurrencySum.SelectAll();
				decimalinputSaleCurrencySum.Focus();
				return;
			}
			//------------------------
			m_strSaleKurs = decimalinputSaleKurs.Text;
			// The rate is compared against "0,0000" the same way, matching the four-decimal format
			// of this control.
			if( m_strSaleKurs == "0,0000" )
			{
				MessageBox.Show("Не введен курс!","Личный бюджет",
					MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				DialogResult = DialogResult.None;
				decimalinputSaleKurs.SelectAll();
				decimalinputSaleKurs.Focus();
				return;
			}
			//------------------------
			if( m_strBusinessID == "")
			{
				// This is the last check. Only after it passes are the amount and rate strings
				// given "." separators when the current culture uses them.
				MessageBox.Show("Не выбран вид деятельности!","Личный бюджет",
					MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				DialogResult = DialogResult.None;
				btnBusiness.Focus();
				return;
			}
			//------------------------------- 
			if ( CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "." )
			{
				//...........Replace("," to ".") sale currency sum..........
				m_strSaleCurrencySum = m_strSaleCurrencySum.Replace(",", ".");
			}
			//------------------------------- 
			if ( CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "." )
			{
				//...........Replace("," to ".") sale kurs..........
				m_strSaleKurs = m_strSaleKurs.Replace(",", ".");
			}
			//-------------------------------
			return;

		}

		//------------------------------
		private void radbtnOutCash_Click(object sender, System.EventArgs e)
		{
			// Clearing the account ID here is what makes Load and the same-account check treat the
			// outgoing side as cash again.
			btnOutCurrency.Enabled = true;
			m_strOutBankAccountID = "";
			m_strOutBankAccountName = "";
			txtOutBankAccountName.Text ="";
			btnOutBankAccount.Enabled = false;
			labelSaleCurrency.Text = "";
		}

		//------------------------------
		private void radbtnOutBankAccount_Click(object sender, System.EventArgs e)
		{
			// Clearing the cash abbreviation makes the account-name check apply on OK until an
			// account is picked.
			btnOutBankAccount.Enabled = true;
			txtOutCurrencyABR.Text = "";
			btnOutCurrency.Enabled = false;
			labelSaleCurrency.Text = "";
		}

		//--------------------
		private void btnOutCurrency_Click(object sender, System.EventArgs e)
		{
			// Mode 1 opens the currency list as a picker; Cancel returns early and leaves every
			// field unchanged.
			Currency.CurrencyForm form = new PersonalBudgetWin.Currency.CurrencyForm();
			form.SetOpenMode( 1 );
			if( form.ShowDialog() == DialogResult.Cancel )
			{
				return;
			}
			m_strSaleCurrencyID = form.CurrencyID;
			m_strSaleCurrencyABR = form.CurrencyABR;
			txtOutCurrencyABR.Text = m_strSaleCurrencyABR;
			labelSaleCurrency.Text = m_strSaleCurrencyABR;
			// Picking a cash currency also drops any previously chosen outgoing account.
			m_strOutBankAccountID = "";
			m_strOutBankAccountName = "";
			txtOutBankAccountName.Text ="";
			
		}

		//--------------------
		private void btnOutBankAccount_Click(object sender, System.EventArgs e)
		{
			BankAccounts.BankAccountForm form = new PersonalBudgetWin.BankAccounts.BankAccountForm();
			form.SetOpenMode( 1 );
			if( form.ShowDialog() == DialogResult.Cancel )
			{
				return;
			}
			// The account's own currency becomes the sale currency, so the amount label follows
			// the account.
			m_strSaleCurrencyID = form.CurrencyID;
			m_strSaleCurrencyABR = form.CurrencyABR;
			// Cleared so the outgoing cash-currency check on OK does not apply to an account
			// selection.
			txtOutCurrencyABR.Text = "";
			labelSaleCurrency.Text = m_strSaleCurrencyABR;
			m_strOutBankAccountID = form.AccountID;
			m_strOutBankAccountName = form.AccountName;
			txtOutBankAccountName.Text = m_strOutBankAccountName;
			
		}

		//------------------------------
		private void radbtnInCash_Click(object sender, System.EventArgs e)
		{
			// Incoming-side counterpart of radbtnOutCash_Click; an empty incoming account ID marks
			// this side as cash.
			btnInCurrency.Enabled = true;
			m_strInBankAccountID = "";
			m_strInBankAccountName = "";
			txtInBankAccountName.Text ="";
			btnInBankAccount.Enabled = false;
			labelConvertCurrency.Text = "";
		}

		//------------------------------
		private void radbtnInBankAccount_Click(object sender, System.EventArgs e)
		{
			// Incoming-side counterpart of radbtnOutBankAccount_Click; OK then requires an
			// incoming account name.
			btnInBankAccount.Enabled = true;
			txtInCurrencyABR.Text = "";
			btnInCurrency.Enabled = false;
			labelConvertCurrency.Text = "";
		}

		//--------------------
		private void btnInCurrency_Click(object sender, System.EventArgs e)
		{
			// Picks the currency received as cash; Cancel returns early and leaves the
			// convert-currency fields untouched.
			Currency.CurrencyForm form = new PersonalBudgetWin.Currency.CurrencyForm();
			form.SetOpenMode( 1 );
			if( form.ShowDialog() == DialogResult.Cancel )
			{
				return;
			}
			m_strConvertCurrencyID = form.CurrencyID;
			m_strConvertCurrencyABR = form.CurrencyABR;
			txtInCurrencyABR.Text = m_strConvertCurrencyABR;
			labelConvertCurrency.Text = m_strConvertCurrencyABR;
			// Picking a cash currency discards any incoming account, so the same-account check
			// ignores this side.
			m_strInBankAccountID = "";
			m_strInBankAccountName = "";
			txtInBankAccountName.Text ="";
		}

		//--------------------
		private void btnInBankAccount_Click(object sender, System.EventArgs e)
		{
			BankAccounts.BankAccountForm form = new PersonalBudgetWin.BankAccounts.BankAccountForm();
			form.SetOpenMode( 1 );
			if( form.ShowDialog() == DialogResult.Cancel )
			{
				return;
			}
			// The incoming account's currency becomes the convert currency shown beside the
			// equivalent.
			m_strConvertCurrencyID = form.CurrencyID;
			m_strConvertCurrencyABR = form.CurrencyABR;
			txtInCurrencyABR.Text = "";
			labelConvertCurrency.Text = m_strConvertCurrencyABR;
			m_strInBankAccountID = form.AccountID;
			m_strInBankAccountName = form.AccountName;
			txtInBankAccountName.Text = m_strInBankAccountName;
			
		}

		//------------------------------
		private void btnBusiness_Click(object sender, System.EventArgs e)
		{
			// Mode 1 opens the business list as a picker; the chosen ID is what lets OK pass its
			// last check.
			Business.BusinessForm form = new PersonalBudgetWin.Business.BusinessForm();
			form.SetOpenMode( 1 );
			if( form.ShowDialog() == DialogResult.Cancel )
			{
				return;
			}
			m_strBusinessID = form.BusinessID;
			m_strBusinessName = form.BusinessName;
			txtBusinessName.Text = m_strBusinessName;
		}

		//-------------------------------------
		private void datetimeDate_ValueChanged(object sender, System.EventArgs e)
		{
			// Any edit sets this flag, which btnOK_Click reads only in edit mode.
			m_bIsDataChanged = true;
		}

		//-------------------------------------
		private void txtOutCurrencyABR_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		//-------------------------------------
		private void txtOutBankAccountName_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		//-------------------------------------
		private void txtInCurrencyABR_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		//-------------------------------------
		private void txtInBankAccountName_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		//--------------------------------------
		private void decimalinputSaleCurrencySum_TextChanged(object sender, System.EventArgs e)
		{
			//----------
			m_bIsDataChanged = true;
			
			//----------
			decimal dEqv = 0;  
			// Runs on every change of the amount, reading both boxes so the equivalent always
			// reflects the current pair.
			string strSum = decimalinputSaleCurrencySum.Text;
			string strKurs = decimalinputSaleKurs.Text;
			//-------------------------------
			//...........Replace("," to ".")...........
			if ( CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "." )
			{
				// The input boxes display "," as their separator; when the culture uses ".", the
				// text is rewritten so Convert.ToDecimal, which parses with the current culture,
				// accepts it.
				strSum = strSum.Replace(",", ".");
			}
			if ( CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "." )
			{
				strKurs = strKurs.Replace(",", ".");
			}
			//-------------------------------
			dEqv = Convert.ToDecimal(strSum)*Convert.ToDecimal(strKurs);
			// Rounded to 2 places with Decimal.Round's default to-even rule, then shown with ",".
			// Example: 12,50 × 3,1234 = 39.0425, which rounds to 39.04 and is shown as "39,04".
			txtConvertSum.Text = Decimal.Round(dEqv,2).ToString().Replace(".", ",");
		}

		//--------------------------------------
		private void decimalinputSaleKurs_TextChanged(object sender, System.EventArgs e)
		{
			//----------
			m_bIsDataChanged = true;
			
			//----------
			decimal dEqv = 0;  
			// Same computation as the amount handler, triggered by changes to the rate.
			string strSum = decimalinputSaleCurrencySum.Text;
			string strKurs = decimalinputSaleKurs.Text;
			//-------------------------------
			//...........Replace("," to ".")...........
			if ( CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "." )
			{
				strSum = strSum.Replace(",", ".");
			}
			if ( CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "." )
			{
				strKurs = strKurs.Replace(",", ".");
			}
			//-------------------------------
			dEqv = Convert.ToDecimal(strSum)*Convert.ToDecimal(strKurs);
			// Same rounding and "," display as the amount handler, so both triggers produce
			// identical text for the same inputs.
			txtConvertSum.Text = Decimal.Round(dEqv,2).ToString().Replace(".", ",");
		}

		//--------------------------------------
		private void txtBusinessName_TextChanged(object sender, System.EventArgs e)
		{
			// Picking a business changes this read-only box, so the flag is set through its
			// TextChanged rather than in btnBusiness_Click.
			m_bIsDataChanged = true;
		}

	}
}
