/*
 * A Windows Forms dialog for entering a new expense or editing an existing one. It holds a date, a
 * name, a sum, and either cash in a chosen currency or a bank account, which brings its own
 * currency. The caller calls SetOpenMode and, when editing, fills the string properties before
 * showing the form. Load copies those values into the controls, or in new mode preselects the main
 * currency from the user database. Choosing a currency clears the bank account, and choosing an
 * account replaces the currency. OK validates the input, writes it back into the fields and closes
 * with DialogResult.OK so the caller can read the properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PersonalBudgetPPC.Currency;

namespace PersonalBudgetPPC.Costs
{
	/// <summary>
	/// Summary description for NewEditCostItemForm.
	/// </summary>
	public class NewEditCostItemForm : System.Windows.Forms.Form
	{
		#region Parametres

		/// <summary>
		/// Compared only against MainForm.AddEditDelete.EDIT_MODE; any other value is handled as a
		/// new expense.
		/// </summary>
		private int m_iOpenMode;

		private string m_strCostDate = "";
		private string m_strCostName = "";
		private string m_strCostSum = "";
		private string m_strCurrencyID = "";
		private string m_strCurrencyABR = "";
		/// <summary>
		/// An empty value means the expense is paid in cash; Load and the radio handlers rely on
		/// this to choose which controls are active.
		/// </summary>
		private string m_strBankAccountID = "";
		private string m_strBankAccountName = "";

		/// <summary>
		/// Set by every change handler below. Load clears it after filling the controls in edit
		/// mode, because filling them fires those same handlers.
		/// </summary>
		private bool m_bIsDataChanged;

		#endregion

		#region Properties
		
		public string CostDate
		{
			get
			{
				return m_strCostDate;
			}
			set
			{
				m_strCostDate = value;
			}
		}

		public string CostName
		{
			get
			{
				return m_strCostName;
			}
			set
			{
				m_strCostName = value;
			}
		}

		public string CostSum
		{
			get
			{
				return m_strCostSum;
			}
			set
			{
				m_strCostSum = value;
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

		public string BankAccountID
		{
			get
			{
				return m_strBankAccountID;
			}
			set
			{
				m_strBankAccountID = value;
			}
		}

		public string BankAccountName
		{
			get
			{
				return m_strBankAccountName;
			}
			set
			{
				m_strBankAccountName = value;
			}
		}

		/// <summary>
		/// Read-only to callers; it reflects edits made after Load, including ones the user
		/// declined to save.
		/// </summary>
		public bool DataChanged
		{
			get
			{
				return m_bIsDataChanged;
			}
		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.MenuItem MenuItem_OK;
		private System.Windows.Forms.Button btnMoneyState;
		private System.Windows.Forms.Label labelCurrency;
		private System.Windows.Forms.Button btnCurrency;
		private System.Windows.Forms.TextBox txtCurrencyABR;
		private PersonalBudgetPPC.UserControls.DecimalInputTxtBox decimalinputSum;
		private System.Windows.Forms.TextBox txtCostName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnBankAccount;
		private System.Windows.Forms.TextBox txtBankAccountName;
		private System.Windows.Forms.RadioButton radbtnBankAccount;
		private System.Windows.Forms.RadioButton radbtnCash;
		private System.Windows.Forms.DateTimePicker datetimeDate;
		private System.Windows.Forms.Label label1;

		public NewEditCostItemForm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Must be called before the form is shown, because Load reads the mode once.
		/// </summary>
		public void SetOpenMode(int iMode)
		{
			this.m_iOpenMode = iMode;
		}

		#region EventHandlers

		private void NewEditCostItemForm_Load(object sender, System.EventArgs e)
		{
			if(m_iOpenMode == (int)MainForm.AddEditDelete.EDIT_MODE)
			{
				// Convert.ToDateTime parses in the current culture and throws FormatException when
				// the stored text cannot be parsed, for example when CostDate was left empty.
				this.datetimeDate.Value = Convert.ToDateTime(m_strCostDate);
				
				// Setting Checked in code does not raise the radio buttons' Click handlers, so
				// this branch sets the enabled state of the two picker buttons itself.
				if(m_strBankAccountID == "")
				{
					this.txtCurrencyABR.Text = this.m_strCurrencyABR;
					this.btnBankAccount.Enabled = false;
				}
				else
				{
					this.txtBankAccountName.Text = this.m_strBankAccountName;
					this.btnCurrency.Enabled = false;
					this.radbtnBankAccount.Checked = true;
					this.btnBankAccount.Enabled = true;
				}

				this.txtCostName.Text = this.m_strCostName;
				this.decimalinputSum.Text  = this.m_strCostSum;

				// The label shows the currency in both the cash and the account case, while
				// txtCurrencyABR is filled only for cash.
				this.labelCurrency.Text = this.m_strCurrencyABR;

				this.Text = "Изменить расход";
				m_bIsDataChanged = false;
			}
			else	//NEW_MODE
			{
				//------------------------------------------------------
				this.btnBankAccount.Enabled = false;

				//------------------------------------------------------
				this.labelCurrency.Text = "";	//валюта при открытии формы
				// With no main currency row, both currency boxes stay empty, so OK will refuse a
				// cash expense until a currency is picked.
				if(MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.DataTablesID.MAIN_CURRENCY].Rows.Count == 0)	//нет валют
					return;
				// Column 0 of the first row is taken as the main currency ID.
				m_strCurrencyID = MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.DataTablesID.MAIN_CURRENCY].Rows[0][0].ToString();
				// Linear search of the currency list for the row whose column 0 equals the main
				// currency ID; column 2 of that row supplies the abbreviation. If no row matches,
				// the abbreviation stays empty.
				for(int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.DataTablesID.CURRENCY_LIST].Rows.Count; i++)
					if((int)MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.DataTablesID.MAIN_CURRENCY].
						Rows[0][0] == (int)MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.DataTablesID.CURRENCY_LIST].Rows[i][0])
					{
						m_strCurrencyABR = MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.DataTablesID.CURRENCY_LIST].Rows[i][2].ToString();
						this.txtCurrencyABR.Text = m_strCurrencyABR;
						this.labelCurrency.Text = m_strCurrencyABR;
						break;
					}
				//------------------------------------------------------
			}
		}

		private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void MenuItem_OK_Click(object sender, System.EventArgs e)
		{
			if(m_iOpenMode == (int)MainForm.AddEditDelete.EDIT_MODE)
			{
				// If the user answers No, the flag is cleared and the dialog stays open, so a
				// second press of OK skips this question and saves.
				if(m_bIsDataChanged)
				{
					if(MessageBox.Show("Информация о расходе была изменена. Сохранить изменения?","Личный бюджет",
						MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1) == DialogResult.No)
					{
						this.m_bIsDataChanged = false;
						return;
					}
				}
			}

			// Stores the picker's displayed short-format text rather than its Value; Load converts
			// this text back with Convert.ToDateTime.
			m_strCostDate = this.datetimeDate.Text;

			
			// Checks run in a fixed order: name, sum, currency, account. The first one that fails
			// shows a message and returns, leaving the dialog open.
			m_strCostName = txtCostName.Text.Trim();
			if(m_strCostName == "")
			{
				MessageBox.Show("Не введено наименование расхода!","Личный бюджет",
					MessageBoxButtons.OK,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1);
				return;
			}

			m_strCostSum = this.decimalinputSum.Text;
			// "0,00" is the sum control's initial text, so a sum the user never touched is
			// rejected.
			if(m_strCostSum == "0,00")
			{
				MessageBox.Show("Не введена сумма расхода!","Личный бюджет",
					MessageBoxButtons.OK,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1);
				return;
			}

			if(radbtnCash.Checked && txtCurrencyABR.Text == "")
			{
				MessageBox.Show("Не выбрана валюта наличных средств!","Личный бюджет",
					MessageBoxButtons.OK,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1);
				return;
			}

			if(radbtnBankAccount.Checked && txtBankAccountName.Text == "")
			{
				MessageBox.Show("Не выбран банковский счет!","Личный бюджет",
					MessageBoxButtons.OK,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1);
				return;
			}


			// The sum is entered with a comma. Under a culture that uses a dot, "12,50" becomes
			// "12.50", so the returned text uses that culture's separator.
			if(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
			{
				m_strCostSum = m_strCostSum.Replace(',','.');
			}

			// Setting DialogResult on a modal form closes it and returns this value from
			// ShowDialog.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// On cancel nothing changes. After a choice, the bank account fields are cleared, because
		/// a currency choice makes the expense a cash expense.
		/// </summary>
		private void btnCurrency_Click(object sender, System.EventArgs e)
		{
			Currency.CurrencyForm currencyForm = new Currency.CurrencyForm();
			currencyForm.SetOpenMode((int)MainForm.ViewOrSelect.SELECT_MODE);
			if(currencyForm.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			this.m_strCurrencyID = currencyForm.CurrencyID;
			this.m_strCurrencyABR = currencyForm.CurrencyABR;
			this.txtCurrencyABR.Text = this.m_strCurrencyABR;
			this.labelCurrency.Text = m_strCurrencyABR;

			this.m_strBankAccountID = "";
			this.m_strBankAccountName = "";
			this.txtBankAccountName.Text = "";
		}

		/// <summary>
		/// The chosen account decides the currency. txtCurrencyABR is emptied because only the cash
		/// option shows a currency there.
		/// </summary>
		private void btnBankAccount_Click(object sender, System.EventArgs e)
		{
			BankAccounts.BankAccountForm bankAccountForm = new BankAccounts.BankAccountForm();
			bankAccountForm.SetOpenMode((int)MainForm.ViewOrSelect.SELECT_MODE);
			if(bankAccountForm.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			this.m_strCurrencyID = bankAccountForm.CurrencyID;
			this.m_strCurrencyABR = bankAccountForm.CurrencyABR;

			this.txtCurrencyABR.Text = "";
			this.labelCurrency.Text = m_strCurrencyABR;

			this.m_strBankAccountID = bankAccountForm.AccountID;
			this.m_strBankAccountName = bankAccountForm.AccountName;
			this.txtBankAccountName.Text = this.m_strBankAccountName;

		}

		/// <summary>
		/// The currency fields are not reset here. After an account was used, txtCurrencyABR is
		/// empty, so OK demands a currency choice again.
		/// </summary>
		private void radbtnCash_Click(object sender, System.EventArgs e)
		{
			this.btnCurrency.Enabled = true;
			
			this.m_strBankAccountID = "";
			this.m_strBankAccountName = "";
			this.txtBankAccountName.Text = "";
			this.btnBankAccount.Enabled = false;

			this.labelCurrency.Text = "";
		}

		/// <summary>
		/// The currency fields keep their values until an account is chosen. OK fails while no
		/// account name is shown.
		/// </summary>
		private void radbtnBankAccount_Click(object sender, System.EventArgs e)
		{
			this.btnBankAccount.Enabled = true;

			this.txtCurrencyABR.Text = "";
			this.btnCurrency.Enabled = false;

			this.labelCurrency.Text = "";
		}
		#endregion

		/// <summary>
		/// This handler and the four below it mark the form as edited; OK uses the flag only in
		/// edit mode.
		/// </summary>
		private void datetimeDate_ValueChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		private void txtCostName_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		private void decimalinputSum_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		private void txtCurrencyABR_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		private void txtBankAccountName_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}
		
		/// <summary>
		/// Opens the money balance form as a modal window and ignores its result; no data from it
		/// reaches this form.
		/// </summary>
		private void btnMoneyState_Click(object sender, System.EventArgs e)
		{
			Money.SaldoMoneyForm moneyForm = new PersonalBudgetPPC.Money.SaldoMoneyForm();
			moneyForm.ShowDialog();
		}

		/// <summary>
		/// Disposes the designer's component container, if it was created, before the base form
		/// releases its resources.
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
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
			this.MenuItem_OK = new System.Windows.Forms.MenuItem();
			this.btnMoneyState = new System.Windows.Forms.Button();
			this.labelCurrency = new System.Windows.Forms.Label();
			this.btnCurrency = new System.Windows.Forms.Button();
			this.txtCurrencyABR = new System.Windows.Forms.TextBox();
			this.decimalinputSum = new PersonalBudgetPPC.UserControls.DecimalInputTxtBox();
			this.txtCostName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnBankAccount = new System.Windows.Forms.Button();
			this.txtBankAccountName = new System.Windows.Forms.TextBox();
			this.radbtnBankAccount = new System.Windows.Forms.RadioButton();
			this.radbtnCash = new System.Windows.Forms.RadioButton();
			this.datetimeDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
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
			// btnMoneyState
			// 
			this.btnMoneyState.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.btnMoneyState.Location = new System.Drawing.Point(5, 199);
			this.btnMoneyState.Name = "btnMoneyState";
			this.btnMoneyState.Size = new System.Drawing.Size(134, 21);
			this.btnMoneyState.TabIndex = 8;
			this.btnMoneyState.Text = "Денежные средства";
			this.btnMoneyState.Click += new System.EventHandler(this.btnMoneyState_Click);
			// 
			// labelCurrency
			// 
			this.labelCurrency.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCurrency.Location = new System.Drawing.Point(162, 104);
			this.labelCurrency.Name = "labelCurrency";
			this.labelCurrency.Size = new System.Drawing.Size(66, 20);
			this.labelCurrency.Text = "UAH";
			// 
			// btnCurrency
			// 
			this.btnCurrency.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnCurrency.Location = new System.Drawing.Point(216, 133);
			this.btnCurrency.Name = "btnCurrency";
			this.btnCurrency.Size = new System.Drawing.Size(21, 21);
			this.btnCurrency.TabIndex = 5;
			this.btnCurrency.Text = "...";
			this.btnCurrency.Click += new System.EventHandler(this.btnCurrency_Click);
			// 
			// txtCurrencyABR
			// 
			this.txtCurrencyABR.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtCurrencyABR.Location = new System.Drawing.Point(145, 133);
			this.txtCurrencyABR.Name = "txtCurrencyABR";
			this.txtCurrencyABR.ReadOnly = true;
			this.txtCurrencyABR.Size = new System.Drawing.Size(67, 21);
			this.txtCurrencyABR.TabIndex = 0;
			this.txtCurrencyABR.TabStop = false;
			this.txtCurrencyABR.TextChanged += new System.EventHandler(this.txtCurrencyABR_TextChanged);
			// 
			// decimalinputSum
			// 
			this.decimalinputSum.DecimalCount = 2;
			this.decimalinputSum.IntegerCount = 10;
			this.decimalinputSum.Location = new System.Drawing.Point(57, 101);
			this.decimalinputSum.Name = "decimalinputSum";
			this.decimalinputSum.Size = new System.Drawing.Size(100, 21);
			this.decimalinputSum.TabIndex = 3;
			this.decimalinputSum.Text = "0,00";
			this.decimalinputSum.TextChanged += new System.EventHandler(this.decimalinputSum_TextChanged);
			// 
			// txtCostName
			// 
			this.txtCostName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtCostName.Location = new System.Drawing.Point(5, 70);
			this.txtCostName.MaxLength = 100;
			this.txtCostName.Name = "txtCostName";
			this.txtCostName.Size = new System.Drawing.Size(223, 21);
			this.txtCostName.TabIndex = 2;
			this.txtCostName.TextChanged += new System.EventHandler(this.txtCostName_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 47);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(115, 20);
			this.label3.Text = "Наименование:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(5, 103);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(46, 20);
			this.label2.Text = "Сумма:";
			// 
			// btnBankAccount
			// 
			this.btnBankAccount.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnBankAccount.Location = new System.Drawing.Point(216, 161);
			this.btnBankAccount.Name = "btnBankAccount";
			this.btnBankAccount.Size = new System.Drawing.Size(21, 21);
			this.btnBankAccount.TabIndex = 7;
			this.btnBankAccount.Text = "...";
			this.btnBankAccount.Click += new System.EventHandler(this.btnBankAccount_Click);
			// 
			// txtBankAccountName
			// 
			this.txtBankAccountName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtBankAccountName.Location = new System.Drawing.Point(65, 161);
			this.txtBankAccountName.Name = "txtBankAccountName";
			this.txtBankAccountName.ReadOnly = true;
			this.txtBankAccountName.Size = new System.Drawing.Size(147, 21);
			this.txtBankAccountName.TabIndex = 0;
			this.txtBankAccountName.TabStop = false;
			this.txtBankAccountName.TextChanged += new System.EventHandler(this.txtBankAccountName_TextChanged);
			// 
			// radbtnBankAccount
			// 
			this.radbtnBankAccount.Location = new System.Drawing.Point(3, 161);
			this.radbtnBankAccount.Name = "radbtnBankAccount";
			this.radbtnBankAccount.Size = new System.Drawing.Size(57, 20);
			this.radbtnBankAccount.TabIndex = 6;
			this.radbtnBankAccount.TabStop = false;
			this.radbtnBankAccount.Text = "Счет";
			this.radbtnBankAccount.Click += new System.EventHandler(this.radbtnBankAccount_Click);
			// 
			// radbtnCash
			// 
			this.radbtnCash.Checked = true;
			this.radbtnCash.Location = new System.Drawing.Point(3, 133);
			this.radbtnCash.Name = "radbtnCash";
			this.radbtnCash.Size = new System.Drawing.Size(136, 20);
			this.radbtnCash.TabIndex = 4;
			this.radbtnCash.TabStop = false;
			this.radbtnCash.Text = "Наличные (валюта)";
			this.radbtnCash.Click += new System.EventHandler(this.radbtnCash_Click);
			// 
			// datetimeDate
			// 
			this.datetimeDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeDate.Location = new System.Drawing.Point(57, 15);
			this.datetimeDate.Name = "datetimeDate";
			this.datetimeDate.Size = new System.Drawing.Size(93, 22);
			this.datetimeDate.TabIndex = 1;
			this.datetimeDate.ValueChanged += new System.EventHandler(this.datetimeDate_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(46, 20);
			this.label1.Text = "Дата:";
			// 
			// NewEditCostItemForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.btnMoneyState);
			this.Controls.Add(this.labelCurrency);
			this.Controls.Add(this.btnCurrency);
			this.Controls.Add(this.txtCurrencyABR);
			this.Controls.Add(this.decimalinputSum);
			this.Controls.Add(this.txtCostName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnBankAccount);
			this.Controls.Add(this.txtBankAccountName);
			this.Controls.Add(this.radbtnBankAccount);
			this.Controls.Add(this.radbtnCash);
			this.Controls.Add(this.datetimeDate);
			this.Controls.Add(this.label1);
			this.Menu = this.menuMain;
			this.Name = "NewEditCostItemForm";
			this.Text = "Новый расход";
			this.Load += new System.EventHandler(this.NewEditCostItemForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
