/*
 * A modal dialog for entering or editing one credit payment: its date, type, sum and note, and
 * whether it is paid in cash or from a bank account. The caller passes the contract date and
 * currency, plus the existing payment values in edit mode, through properties, then calls
 * SetOpenMode; Load copies these into the controls. The account button opens a BankAccountForm and
 * accepts only an account whose currency matches the contract's. OK checks the date against the
 * contract date, then checks the sum and the account choice. It then writes the results back to
 * the properties and closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Credits
{
	/// <summary>
	/// Summary description for NewCreditPaymentForm.
	/// </summary>
	public class NewEditCreditPaymentForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.MenuItem MenuItem_OK;
		private System.Windows.Forms.DateTimePicker datetimeDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbPaymentType;
		private System.Windows.Forms.Button btnBankAccount;
		private System.Windows.Forms.TextBox txtBankAccountName;
		private System.Windows.Forms.RadioButton radbtnBankAccount;
		private System.Windows.Forms.RadioButton radbtnCash;
		private System.Windows.Forms.Button btnMoneyState;
		private PersonalBudgetPPC.UserControls.DecimalInputTxtBox decimalinputSum;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label label4;

		/// <summary>
		/// Contract date as text, parsed with Convert.ToDateTime on OK, so it must hold a date
		/// parsable in the current culture before OK is pressed.
		/// </summary>
		private string			m_strDogovorDate = "";
		private string			m_strPaymentDate = "";
		/// <summary>
		/// Index into the three cbPaymentType items: 0 is credit issue, 1 is principal repayment
		/// and 2 is interest repayment.
		/// </summary>
		private int				m_iPaymentType;
		private string			m_strPaymentSum = "";
		private string			m_strPaymentDescription = "";
		/// <summary>
		/// Empty means the payment is in cash; Load uses this to choose between the cash and
		/// account radio buttons.
		/// </summary>
		private string			m_strBankAccountID = "";
		private string			m_strBankAccountName = "";
		private string			m_strCurrencyID = "";

		private int				m_iOpenMode;

		private bool			m_bIsDataChanged;

		public NewEditCreditPaymentForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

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
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
			this.MenuItem_OK = new System.Windows.Forms.MenuItem();
			this.datetimeDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cbPaymentType = new System.Windows.Forms.ComboBox();
			this.btnBankAccount = new System.Windows.Forms.Button();
			this.txtBankAccountName = new System.Windows.Forms.TextBox();
			this.radbtnBankAccount = new System.Windows.Forms.RadioButton();
			this.radbtnCash = new System.Windows.Forms.RadioButton();
			this.btnMoneyState = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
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
			// datetimeDate
			// 
			this.datetimeDate.CalendarFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.datetimeDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeDate.Location = new System.Drawing.Point(49, 8);
			this.datetimeDate.Name = "datetimeDate";
			this.datetimeDate.Size = new System.Drawing.Size(84, 22);
			this.datetimeDate.TabIndex = 1;
			this.datetimeDate.ValueChanged += new System.EventHandler(this.datetimeDate_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 16);
			this.label1.Text = "Дата:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(5, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 16);
			this.label2.Text = "Тип платежа:";
			// 
			// cbPaymentType
			// 
			this.cbPaymentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPaymentType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbPaymentType.Items.Add("Выдача кредита");
			this.cbPaymentType.Items.Add("Погашение (тело кредита)");
			this.cbPaymentType.Items.Add("Погашение (проценты)");
			this.cbPaymentType.Location = new System.Drawing.Point(97, 39);
			this.cbPaymentType.Name = "cbPaymentType";
			this.cbPaymentType.Size = new System.Drawing.Size(139, 22);
			this.cbPaymentType.TabIndex = 2;
			this.cbPaymentType.SelectedIndexChanged += new System.EventHandler(this.cbPaymentType_SelectedIndexChanged);
			// 
			// btnBankAccount
			// 
			this.btnBankAccount.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnBankAccount.Location = new System.Drawing.Point(215, 185);
			this.btnBankAccount.Name = "btnBankAccount";
			this.btnBankAccount.Size = new System.Drawing.Size(21, 21);
			this.btnBankAccount.TabIndex = 7;
			this.btnBankAccount.Text = "...";
			this.btnBankAccount.Click += new System.EventHandler(this.btnBankAccount_Click);
			// 
			// txtBankAccountName
			// 
			this.txtBankAccountName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtBankAccountName.Location = new System.Drawing.Point(64, 185);
			this.txtBankAccountName.Name = "txtBankAccountName";
			this.txtBankAccountName.ReadOnly = true;
			this.txtBankAccountName.Size = new System.Drawing.Size(147, 21);
			this.txtBankAccountName.TabIndex = 0;
			this.txtBankAccountName.TabStop = false;
			// 
			// radbtnBankAccount
			// 
			this.radbtnBankAccount.Location = new System.Drawing.Point(3, 185);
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
			this.radbtnCash.Location = new System.Drawing.Point(3, 157);
			this.radbtnCash.Name = "radbtnCash";
			this.radbtnCash.Size = new System.Drawing.Size(89, 20);
			this.radbtnCash.TabIndex = 5;
			this.radbtnCash.TabStop = false;
			this.radbtnCash.Text = "Наличные";
			this.radbtnCash.Click += new System.EventHandler(this.radbtnCash_Click);
			// 
			// btnMoneyState
			// 
			this.btnMoneyState.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.btnMoneyState.Location = new System.Drawing.Point(5, 222);
			this.btnMoneyState.Name = "btnMoneyState";
			this.btnMoneyState.Size = new System.Drawing.Size(134, 21);
			this.btnMoneyState.TabIndex = 8;
			this.btnMoneyState.Text = "Денежные средства";
			this.btnMoneyState.Click += new System.EventHandler(this.btnMoneyState_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(46, 20);
			this.label3.Text = "Сумма:";
			// 
			// txtDescription
			// 
			this.txtDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtDescription.Location = new System.Drawing.Point(5, 124);
			this.txtDescription.MaxLength = 100;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(223, 21);
			this.txtDescription.TabIndex = 4;
			this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(5, 101);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(115, 20);
			this.label4.Text = "Примечание:";
			// 
			// decimalinputSum
			// 
			this.decimalinputSum.DecimalCount = 2;
			this.decimalinputSum.IntegerCount = 10;
			this.decimalinputSum.Location = new System.Drawing.Point(56, 71);
			this.decimalinputSum.Name = "decimalinputSum";
			this.decimalinputSum.Size = new System.Drawing.Size(100, 21);
			this.decimalinputSum.TabIndex = 3;
			this.decimalinputSum.Text = "0,00";
			this.decimalinputSum.TextChanged += new System.EventHandler(this.decimalinputSum_TextChanged);
			// 
			// NewEditCreditPaymentForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.decimalinputSum);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnMoneyState);
			this.Controls.Add(this.btnBankAccount);
			this.Controls.Add(this.txtBankAccountName);
			this.Controls.Add(this.radbtnBankAccount);
			this.Controls.Add(this.radbtnCash);
			this.Controls.Add(this.cbPaymentType);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.datetimeDate);
			this.Controls.Add(this.label1);
			this.Menu = this.menuMain;
			this.Name = "NewEditCreditPaymentForm";
			this.Text = "Новый платеж";
			this.Load += new System.EventHandler(this.NewEditCreditPaymentForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		public string DogovorDate
		{
			set
			{
				m_strDogovorDate	= value;
			}
		}

		public string PaymentDate
		{
			get
			{
				return m_strPaymentDate;
			}
			set
			{
				m_strPaymentDate	= value;
			}
		}

		public int PaymentType
		{
			get
			{
				return m_iPaymentType;
			}
			set
			{
				m_iPaymentType		= value;
			}
		}

		public string PaymentSum
		{
			get
			{
				return m_strPaymentSum;
			}
			set
			{
				m_strPaymentSum		= value;
			}
		}

		public string PaymentDescription
		{
			get
			{
				return m_strPaymentDescription;
			}
			set
			{
				m_strPaymentDescription = value;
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
				m_strBankAccountID	= value;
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

		public string CurrencyID
		{
			set
			{
				m_strCurrencyID = value;
			}
		}

		public bool DataChanged
		{
			get
			{
				return m_bIsDataChanged;
			}
		}

		public void SetOpenMode(int iMode)
		{
			m_iOpenMode = iMode;
		}

		private void NewEditCreditPaymentForm_Load(object sender, System.EventArgs e)
		{
			// ? режим формы
			if (m_iOpenMode == 1)		// изменение записи
			{
				// PaymentDate must be a string Convert.ToDateTime can parse in the current
				// culture, or Load throws.
				datetimeDate.Value		= Convert.ToDateTime(m_strPaymentDate);
				cbPaymentType.SelectedIndex = m_iPaymentType;
				decimalinputSum.Text	= m_strPaymentSum;
				txtDescription.Text		= m_strPaymentDescription;
				// ? выбрали банковский какунт
				if (m_strBankAccountID == "")
					btnBankAccount.Enabled = false;
				else
				{
					// A non-empty account ID switches to the account radio button, shows the
					// stored name and enables the picker.
					txtBankAccountName.Text	= m_strBankAccountName;
					radbtnBankAccount.Checked = true;
					btnBankAccount.Enabled = true;
				}
				this.Text = "Изменить платеж";
				// Filling the controls above raised their change events, so the flag is cleared to
				// track only user edits.
				m_bIsDataChanged = false;
			}
			else						// добавление записи
			{
				// New payments default to the first type. The designer checks the cash button, so
				// the account picker starts disabled.
				cbPaymentType.SelectedIndex = 0;
				btnBankAccount.Enabled	= false;
			}
		}

		private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void MenuItem_OK_Click(object sender, System.EventArgs e)
		{
			// ? открыто в режиме изменения и надо сохранять изменения
			if (m_iOpenMode == 1 && m_bIsDataChanged == true && MessageBox.Show("Информация о платеже была изменена. Сохранить изменения?", "Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
			{
				// Declining keeps the form open and clears the flag, so a repeated OK skips this
				// prompt and validates normally.
				m_bIsDataChanged = false;
				return;
			}
			// ? введена дата платежа
			m_strPaymentDate = datetimeDate.Text;
			// ? дата платежа раньше даты договора
			if (Convert.ToDateTime(m_strDogovorDate) > Convert.ToDateTime(m_strPaymentDate))
			{
				// Only a strictly earlier payment date is rejected, so a payment on the contract
				// day itself passes.
				MessageBox.Show("Ошибка! Дата платежа раньше даты договора.", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			// ? указан тип платежа
			m_iPaymentType			= cbPaymentType.SelectedIndex;
			// ? введена сумма платежа
			m_strPaymentSum			= decimalinputSum.Text;
			// Only the exact text "0,00", which is the sum box's initial value, counts as no sum
			// entered.
			if (m_strPaymentSum == "0,00")
			{
				MessageBox.Show("Не введена сумма платежа!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			// ? оплата со счета и не указан банковский счет
			if (radbtnBankAccount.Checked == true && txtBankAccountName.Text == "")
			{
				// The displayed name is tested instead of the ID; the picker sets both together
				// and the cash button clears both together.
				MessageBox.Show("Не выбран банковский счет!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			// тип дробного разделителя- точка: заменить запятую точкой
			if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
				m_strPaymentSum = m_strPaymentSum.Replace(',', '.');
			// ?введено примечание
			m_strPaymentDescription = txtDescription.Text.Trim();
			// By this point PaymentSum uses a dot separator if the current culture does, e.g.
			// "1500,50" becomes "1500.50". An empty note is allowed.
			DialogResult			= DialogResult.OK;
		}

		private void radbtnCash_Click(object sender, System.EventArgs e)
		{
			m_bIsDataChanged		= true;
			// Switching to cash drops the chosen account from both the fields and the display, so
			// a cash payment returns an empty BankAccountID.
			m_strBankAccountID = "";
			m_strBankAccountName = "";
			txtBankAccountName.Text = "";
			btnBankAccount.Enabled	= false;
		}

		private void radbtnBankAccount_Click(object sender, System.EventArgs e)
		{
			m_bIsDataChanged		= true;
			// Only enables the picker; the account stays unset until one is chosen, and OK checks
			// for that.
			btnBankAccount.Enabled	= true;
		}

		private void btnBankAccount_Click(object sender, System.EventArgs e)
		{
			PersonalBudgetPPC.BankAccounts.BankAccountForm frm = new PersonalBudgetPPC.BankAccounts.BankAccountForm();
			frm.SetOpenMode(1);
			if (frm.ShowDialog() == DialogResult.Cancel)
				return;
			// ? валюта договора совпадает с валютой банк.счета
			if (m_strCurrencyID != frm.CurrencyID)
			{
				// On a currency mismatch, any account chosen earlier stays as it was.
				MessageBox.Show("Валюта договора не совпадает с валютой банковского счета!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}

			// The ID and name are taken together from the picker, so the check in OK on the name
			// also covers the ID.
			m_strBankAccountID		= frm.AccountID;
			m_strBankAccountName	= frm.AccountName;
			txtBankAccountName.Text	= m_strBankAccountName;
		}

		private void datetimeDate_ValueChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		private void cbPaymentType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		private void decimalinputSum_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		private void txtDescription_TextChanged(object sender, System.EventArgs e)
		{
            m_bIsDataChanged = true;
		}

		private void btnMoneyState_Click(object sender, System.EventArgs e)
		{
			// Shown for viewing only: its result is ignored and nothing on this form changes.
			PersonalBudgetPPC.Money.SaldoMoneyForm f = new PersonalBudgetPPC.Money.SaldoMoneyForm();
			f.ShowDialog();
		}
	}
}
