/*
 * Collects one currency sale for a budget: the outgoing side as a cash currency or a bank account,
 * the incoming side the same way, the sale sum, the rate and a business entry. The caller fills
 * the public properties and calls SetOpenMode before showing the form; in mode 1 the Load handler
 * copies those values into the controls and retitles the form for editing. The picker buttons open
 * selection dialogs and copy the chosen IDs and names into the backing fields, while the change
 * handlers set the dirty flag and recompute the equivalent as sum times rate. OK validates, writes
 * the date, sum and rate back and closes the form with DialogResult.OK, so the caller reads the
 * results from the same properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC.CurrencyConvert
{
	public class NewEditSaleCurrencyForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Parsed with Convert.ToDateTime in edit mode and, on OK, overwritten with the picker's
		/// displayed text, so it uses the current culture's short date format.
		/// </summary>
		private string m_strConvertDate = "";
		public string ConvertDate
		{
			set { m_strConvertDate = value; }
			get { return m_strConvertDate; }
		}

		/// <summary>
		/// An empty ID marks the outgoing side as cash: Load picks the radio button from it, and OK
		/// compares it with the incoming ID.
		/// </summary>
		private string m_strOutBankAccountID = "";
		public string OutBankAccountID
		{
			set { m_strOutBankAccountID = value; }
			get { return m_strOutBankAccountID; }
		}

		private string m_strOutBankAccountName = "";
		public string OutBankAccountName
		{
			set { m_strOutBankAccountName = value; }
			get { return m_strOutBankAccountName; }
		}

		private string m_strInBankAccountID = "";
		public string InBankAccountID
		{
			set { m_strInBankAccountID = value; }
			get { return m_strInBankAccountID; }
		}

		private string m_strInBankAccountName = "";
		public string InBankAccountName
		{
			set { m_strInBankAccountName = value; }
			get { return m_strInBankAccountName; }
		}

		/// <summary>
		/// Holds the text of the sum input, with a comma as separator; on OK it becomes a dot when
		/// the current culture uses a dot.
		/// </summary>
		private string m_strSaleCurrencySum = "";
		public string SaleCurrencySum
		{
			set { m_strSaleCurrencySum = value; }
			get { return m_strSaleCurrencySum; }
		}

		/// <summary>
		/// Set either by the cash currency picker or from the currency of the chosen outgoing bank
		/// account.
		/// </summary>
		private string m_strSaleCurrencyID = "";
		public string SaleCurrencyID
		{
			set { m_strSaleCurrencyID = value; }
			get { return m_strSaleCurrencyID; }
		}

		private string m_strSaleCurrencyABR = "";
		public string SaleCurrencyABR
		{
			set { m_strSaleCurrencyABR = value; }
			get { return m_strSaleCurrencyABR; }
		}

		private string m_strSaleKurs = "";
		public string SaleKurs
		{
			set { m_strSaleKurs = value; }
			get { return m_strSaleKurs; }
		}

		private string m_strConvertSum = "";
		public string ConvertSum
		{
			set { m_strConvertSum = value; }
			get { return m_strConvertSum; }
		}
		// приход 
		private string m_strConvertCurrencyID = "";
		/// <summary>
		/// Set either by the incoming currency picker or from the currency of the chosen incoming
		/// bank account.
		/// </summary>
		public string ConvertCurrencyID
		{
			set { m_strConvertCurrencyID = value; }
			get { return m_strConvertCurrencyID; }
		}
		// приход
		private string m_strConvertCurrencyABR = "";
		public string ConvertCurrencyABR
		{
			set { m_strConvertCurrencyABR = value; }
			get { return m_strConvertCurrencyABR; }
		}

		/// <summary>
		/// OK refuses to close while this is empty, so a business must be picked in both modes.
		/// </summary>
		private string m_strBusinessID = "";
		public string BusinessID
		{
			set { m_strBusinessID = value; }
			get { return m_strBusinessID; }
		}

		private string m_strBusinessName = "";
		public string BusinessName
		{
			set { m_strBusinessName = value; }
			get { return m_strBusinessName; }
		}

		/// <summary>
		/// Mode 1 means editing existing data; any other value, including the default 0, is treated
		/// as a new sale.
		/// </summary>
		private int m_iOpenMode;

		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.MenuItem MenuItem_OK;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Button btnBusiness;
		private System.Windows.Forms.TextBox txtBusinessName;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtConvertSum;
		private System.Windows.Forms.Label labelConvertCurrency;
		private System.Windows.Forms.Label label7;
		private PersonalBudgetPPC.UserControls.DecimalInputTxtBox decimalinputSaleKurs;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelSaleCurrency;
		private PersonalBudgetPPC.UserControls.DecimalInputTxtBox decimalinputSaleCurrencySum;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnInCurrency;
		private System.Windows.Forms.TextBox txtInCurrencyABR;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnInBankAccount;
		private System.Windows.Forms.TextBox txtInBankAccountName;
		private System.Windows.Forms.RadioButton radbtnInBankAccount;
		private System.Windows.Forms.RadioButton radbtnInCash;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnOutCurrency;
		private System.Windows.Forms.TextBox txtOutCurrencyABR;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnOutBankAccount;
		private System.Windows.Forms.TextBox txtOutBankAccountName;
		private System.Windows.Forms.RadioButton radbtnOutBankAccount;
		private System.Windows.Forms.RadioButton radbtnOutCash;
		private System.Windows.Forms.DateTimePicker datetimeDate;
		private System.Windows.Forms.Label label1;
		private Microsoft.WindowsCE.Forms.InputPanel inputpanelMain;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public NewEditSaleCurrencyForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Must be called before ShowDialog, because the Load handler and the OK handler both
		/// branch on this value.
		/// </summary>
		public void SetOpenMode(int iMode)
		{
			m_iOpenMode = iMode;
		}

		private void NewEditSaleCurrencyForm_Load(object sender, System.EventArgs e)
		{
			// The panel fills the form, giving the input panel handler a full-size baseline to
			// shrink from and restore to.
			panelMain.Size = new Size(this.Width, this.Height);
			if (m_iOpenMode == 1)
			{
				// Convert.ToDateTime parses with the current culture, so an empty or differently
				// formatted ConvertDate throws here during Load.
				datetimeDate.Value = Convert.ToDateTime(m_strConvertDate);
				// With no account ID the side stays cash (radbtnOutCash is checked by default), so
				// only the currency abbreviation is shown and the account picker is disabled.
				if (m_strOutBankAccountID == "")
				{
					txtOutCurrencyABR.Text = m_strSaleCurrencyABR;
					btnOutBankAccount.Enabled = false;
				}
				else
				{
					// With an account ID, the account radio button is selected and only the
					// account picker stays enabled.
					txtOutBankAccountName.Text = m_strOutBankAccountName;
					btnOutCurrency.Enabled = false;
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

				// Each of these assignments fires a TextChanged handler, which marks the data as
				// changed and recomputes the equivalent sum from the loaded sum and rate.
				decimalinputSaleCurrencySum.Text = m_strSaleCurrencySum;
				labelSaleCurrency.Text = m_strSaleCurrencyABR;
				decimalinputSaleKurs.Text = m_strSaleKurs;
				labelConvertCurrency.Text = m_strConvertCurrencyABR;
				txtBusinessName.Text = m_strBusinessName;
				this.Text = "Изменить продажу";
				// Cleared last, because the assignments above (and the date assignment) set the
				// flag through their handlers; without this reset, every edit would prompt on OK.
				m_bIsDataChanged = false;
			}
			else
			{
				// For a new sale, both cash radio buttons are checked by default, so the account
				// pickers start disabled and the currency labels lose their default text.
				btnOutBankAccount.Enabled = false;
				btnInBankAccount.Enabled = false;
				labelSaleCurrency.Text = "";
				labelConvertCurrency.Text = "";
			}
		}

		/// <summary>
		/// When the soft keyboard shows, the panel shrinks by its height and scrolls, with a margin
		/// of that height minus 50; e.g. a height of 80 turns a 268-pixel panel into 188 with a
		/// margin of 30. Hiding it restores the full size.
		/// </summary>
		private void inputpanelMain_EnabledChanged(object sender, System.EventArgs e)
		{
			if (inputpanelMain.Enabled == true)
			{
				panelMain.AutoScroll = true;
				panelMain.Size = new Size(panelMain.Width, panelMain.Height - inputpanelMain.Bounds.Height);
				panelMain.AutoScrollMargin = new Size(0, inputpanelMain.Bounds.Height - 50);
			}
			else
			{
				panelMain.AutoScroll = false;
				panelMain.AutoScrollMargin = new Size(0, 0);
				panelMain.Size = new Size(this.Width, this.Height);
			}
		}

		private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal form; picker choices already copied into the
			// backing fields are not undone here.
			this.DialogResult = DialogResult.Cancel;
		}

		private void MenuItem_OK_Click(object sender, System.EventArgs e)
		{
			if (m_iOpenMode == 1)
			{
				// In edit mode with changes, answering No clears the flag and returns without a
				// DialogResult, so the form stays open and the next OK goes straight to
				// validation.
				if ((m_bIsDataChanged) && (MessageBox.Show("Информация о продаже валюты была изменена. Сохранить изменения?", "Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No))
				{
					m_bIsDataChanged = false;
					return;
				}
			}

			// Captured before validation, so the date field is updated even when a later check
			// keeps the form open.
			m_strConvertDate = datetimeDate.Text;
			// The cash and account checks test the visible text boxes for the selected radio
			// button, not the ID fields.
			if ((radbtnOutCash.Checked) && (txtOutCurrencyABR.Text == ""))
			{
				MessageBox.Show("Не выбрана расходная наличная валюта!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				return;
			}
			if ((radbtnOutBankAccount.Checked) && (txtOutBankAccountName.Text == ""))
			{
				MessageBox.Show("Не выбран расходный банковский счет!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				return;
			}
			if ((radbtnInCash.Checked) && (txtInCurrencyABR.Text == ""))
			{
				MessageBox.Show("Не выбрана приходная наличная валюта!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				return;
			}
			if ((radbtnInBankAccount.Checked) && (txtInBankAccountName.Text == ""))
			{
				MessageBox.Show("Не выбран приходный банковский счет!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				return;
			}
			// Only two non-empty, equal IDs are rejected; cash on both sides has empty IDs and
			// passes.
			if ((m_strOutBankAccountID != "") && (m_strInBankAccountID != "") && (m_strOutBankAccountID == m_strInBankAccountID))
			{
				MessageBox.Show("Расходный и приходный банковские счета не должны сопадать!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				return;
			}

			m_strSaleCurrencySum = decimalinputSaleCurrencySum.Text;
			// "0,00" is the zero text of the sum input (DecimalCount 2), and "0,0000" below
			// matches the rate input (DecimalCount 4); changing either DecimalCount needs the
			// literal changed too.
			if (m_strSaleCurrencySum == "0,00")
			{
				MessageBox.Show("Не введена сумма продажи!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				return;
			}
			m_strSaleKurs = decimalinputSaleKurs.Text;
			if (m_strSaleKurs == "0,0000")
			{
				MessageBox.Show("Не введен курс!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				return;
			}
			if (m_strBusinessID == "")
			{
				MessageBox.Show("Не выбран вид деятельности!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				return;
			}

			// Runs only after all checks pass, so a caller in a dot culture receives, e.g.,
			// "12,50" as "12.50"; in a comma culture the text is returned as entered.
			if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
			{
				m_strSaleCurrencySum = m_strSaleCurrencySum.Replace(',', '.');
			}
			if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
			{
				m_strSaleKurs = m_strSaleKurs.Replace(',', '.');
			}

			this.DialogResult = DialogResult.OK;
		}


		/// <summary>
		/// Switching to cash clears the outgoing account so its ID again means cash; the sale
		/// currency label stays empty until a currency is picked.
		/// </summary>
		private void radbtnOutCash_Click(object sender, System.EventArgs e)
		{
			btnOutCurrency.Enabled = true;

			m_strOutBankAccountID = "";
			m_strOutBankAccountName = "";
			txtOutBankAccountName.Text = "";
			btnOutBankAccount.Enabled = false;

			labelSaleCurrency.Text = "";
		}

		/// <summary>
		/// Enables the account picker and clears the cash currency text; the account ID fields keep
		/// their value until an account is chosen.
		/// </summary>
		private void radbtnOutBankAccount_Click(object sender, System.EventArgs e)
		{
			btnOutBankAccount.Enabled = true;

			txtOutCurrencyABR.Text = "";
			btnOutCurrency.Enabled = false;

			labelSaleCurrency.Text = "";
		}

		/// <summary>
		/// Opens the currency list in mode 1; on Cancel nothing changes, otherwise the currency is
		/// stored and any outgoing account is cleared so the side counts as cash.
		/// </summary>
		private void btnOutCurrency_Click(object sender, System.EventArgs e)
		{
			PersonalBudgetPPC.Currency.CurrencyForm f = new PersonalBudgetPPC.Currency.CurrencyForm();
			f.SetOpenMode(1);
			if(f.ShowDialog()== DialogResult.Cancel)
				return;

			m_strSaleCurrencyID = f.CurrencyID;
			m_strSaleCurrencyABR = f.CurrencyABR;

			txtOutCurrencyABR.Text = m_strSaleCurrencyABR;
			labelSaleCurrency.Text = m_strSaleCurrencyABR;

			m_strOutBankAccountID = "";
			m_strOutBankAccountName = "";
			txtOutBankAccountName.Text = "";
		}

		/// <summary>
		/// The sale currency follows the chosen account's currency, so the label shows it while the
		/// cash currency text is cleared.
		/// </summary>
		private void btnOutBankAccount_Click(object sender, System.EventArgs e)
		{
			PersonalBudgetPPC.BankAccounts.BankAccountForm f = new PersonalBudgetPPC.BankAccounts.BankAccountForm();
			f.SetOpenMode(1);
			if(f.ShowDialog()== DialogResult.Cancel)
				return;

			m_strSaleCurrencyID = f.CurrencyID;
			m_strSaleCurrencyABR = f.CurrencyABR;
			
			txtOutCurrencyABR.Text = "";
			labelSaleCurrency.Text = m_strSaleCurrencyABR;

			m_strOutBankAccountID = f.AccountID;
			m_strOutBankAccountName = f.AccountName;
			txtOutBankAccountName.Text = m_strOutBankAccountName;
		}
		
		/// <summary>
		/// Mirror of the outgoing cash switch for the incoming side: the account is cleared and the
		/// currency picker enabled.
		/// </summary>
		private void radbtnInCash_Click(object sender, System.EventArgs e)
		{
			btnInCurrency.Enabled = true;

			m_strInBankAccountID = "";
			m_strInBankAccountName = "";
			txtInBankAccountName.Text = "";
			btnInBankAccount.Enabled = false;

			labelConvertCurrency.Text = "";
		}

		/// <summary>
		/// Enables the incoming account picker and clears the incoming cash currency text.
		/// </summary>
		private void radbtnInBankAccount_Click(object sender, System.EventArgs e)
		{
			btnInBankAccount.Enabled = true;

			txtInCurrencyABR.Text = "";
			btnInCurrency.Enabled = false;

			labelConvertCurrency.Text = "";
		}

		/// <summary>
		/// Stores the incoming cash currency and clears any incoming account, so an empty account
		/// ID again marks cash.
		/// </summary>
		private void btnInCurrency_Click(object sender, System.EventArgs e)
		{
			PersonalBudgetPPC.Currency.CurrencyForm f = new PersonalBudgetPPC.Currency.CurrencyForm();
			f.SetOpenMode(1);
			if(f.ShowDialog()== DialogResult.Cancel)
				return;

			m_strConvertCurrencyID = f.CurrencyID;
			m_strConvertCurrencyABR = f.CurrencyABR;

			txtInCurrencyABR.Text = m_strConvertCurrencyABR;
			labelConvertCurrency.Text = m_strConvertCurrencyABR;

			m_strInBankAccountID = "";
			m_strInBankAccountName = "";
			txtInBankAccountName.Text = "";
		}

		/// <summary>
		/// The incoming currency is taken from the chosen account, replacing any cash currency
		/// picked earlier.
		/// </summary>
		private void btnInBankAccount_Click(object sender, System.EventArgs e)
		{
			PersonalBudgetPPC.BankAccounts.BankAccountForm f = new PersonalBudgetPPC.BankAccounts.BankAccountForm();
			f.SetOpenMode(1);
			if(f.ShowDialog()== DialogResult.Cancel)
				return;

			m_strConvertCurrencyID = f.CurrencyID;
			m_strConvertCurrencyABR = f.CurrencyABR;

			txtInCurrencyABR.Text = "";
			labelConvertCurrency.Text = m_strConvertCurrencyABR;

			m_strInBankAccountID = f.AccountID;
			m_strInBankAccountName = f.AccountName;
			txtInBankAccountName.Text = m_strInBankAccountName;
		}

		/// <summary>
		/// Cancel leaves the previous business in place; a chosen one fills the ID that OK
		/// requires.
		/// </summary>
		private void btnBusiness_Click(object sender, System.EventArgs e)
		{
			PersonalBudgetPPC.Business.BusinessForm f = new PersonalBudgetPPC.Business.BusinessForm();
			f.SetOpenMode(1);
			if(f.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			m_strBusinessID = f.BusinessID;
			m_strBusinessName = f.BusinessName;

			txtBusinessName.Text = m_strBusinessName;
		}

		/// <summary>
		/// Set by every change handler below and read by OK in edit mode; DataChanged exposes it to
		/// the caller.
		/// </summary>
		private bool m_bIsDataChanged;
		public bool DataChanged
		{
			get { return m_bIsDataChanged; }
		}

		/// <summary>
		/// Each handler in this group only marks the data as changed; the read-only text boxes
		/// change through the pickers and radio buttons.
		/// </summary>
		private void datetimeDate_ValueChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		private void txtOutCurrencyABR_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		private void txtOutBankAccountName_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		private void txtInCurrencyABR_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		private void txtInBankAccountName_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}

		/// <summary>
		/// Both inputs are read, commas become dots in a dot culture, and the product is rounded to
		/// two places with banker's rounding; e.g. 100,00 × 27,5000 gives "2750,00" and 1,25 ×
		/// 0,1000 = 0,125 gives "0,12".
		/// </summary>
		private void decimalinputSaleCurrencySum_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;

			decimal decMult; // factor x factor
			string strFirst = decimalinputSaleCurrencySum.Text, strSecond = decimalinputSaleKurs.Text;
			if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
			{
				strFirst = strFirst.Replace(',', '.');
			}
			if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
			{
				strSecond = strSecond.Replace(',', '.');
			}
			decMult = Convert.ToDecimal(strFirst) * Convert.ToDecimal(strSecond);
			txtConvertSum.Text = Decimal.Round(decMult, 2).ToString().Replace(".", ",");
		}

		/// <summary>
		/// Same computation as for the sum input, so a change to either field refreshes the
		/// equivalent; dots in the result are turned back into commas for display.
		/// </summary>
		private void decimalinputSaleKurs_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;

			decimal decMult; // factor x factor
			string strFirst = decimalinputSaleCurrencySum.Text, strSecond = decimalinputSaleKurs.Text;
			if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
			{
				strFirst = strFirst.Replace(',', '.');
			}
			if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
			{
				strSecond = strSecond.Replace(',', '.');
			}
			decMult = Convert.ToDecimal(strFirst) * Convert.ToDecimal(strSecond);
			txtConvertSum.Text = Decimal.Round(decMult, 2).ToString().Replace(".", ",");
		}

		/// <summary>
		/// Marks the data as changed when the business picker fills the name.
		/// </summary>
		private void txtBusinessName_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged = true;
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container only when called from Dispose, then lets
			// the base form release its controls.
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
			this.panelMain = new System.Windows.Forms.Panel();
			this.btnBusiness = new System.Windows.Forms.Button();
			this.txtBusinessName = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtConvertSum = new System.Windows.Forms.TextBox();
			this.labelConvertCurrency = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.decimalinputSaleKurs = new PersonalBudgetPPC.UserControls.DecimalInputTxtBox();
			this.label6 = new System.Windows.Forms.Label();
			this.labelSaleCurrency = new System.Windows.Forms.Label();
			this.decimalinputSaleCurrencySum = new PersonalBudgetPPC.UserControls.DecimalInputTxtBox();
			this.label4 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnInCurrency = new System.Windows.Forms.Button();
			this.txtInCurrencyABR = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnInBankAccount = new System.Windows.Forms.Button();
			this.txtInBankAccountName = new System.Windows.Forms.TextBox();
			this.radbtnInBankAccount = new System.Windows.Forms.RadioButton();
			this.radbtnInCash = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOutCurrency = new System.Windows.Forms.Button();
			this.txtOutCurrencyABR = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOutBankAccount = new System.Windows.Forms.Button();
			this.txtOutBankAccountName = new System.Windows.Forms.TextBox();
			this.radbtnOutBankAccount = new System.Windows.Forms.RadioButton();
			this.radbtnOutCash = new System.Windows.Forms.RadioButton();
			this.datetimeDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.inputpanelMain = new Microsoft.WindowsCE.Forms.InputPanel();
			this.panelMain.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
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
			// panelMain
			// 
			this.panelMain.BackColor = System.Drawing.Color.Gainsboro;
			this.panelMain.Controls.Add(this.btnBusiness);
			this.panelMain.Controls.Add(this.txtBusinessName);
			this.panelMain.Controls.Add(this.label9);
			this.panelMain.Controls.Add(this.txtConvertSum);
			this.panelMain.Controls.Add(this.labelConvertCurrency);
			this.panelMain.Controls.Add(this.label7);
			this.panelMain.Controls.Add(this.decimalinputSaleKurs);
			this.panelMain.Controls.Add(this.label6);
			this.panelMain.Controls.Add(this.labelSaleCurrency);
			this.panelMain.Controls.Add(this.decimalinputSaleCurrencySum);
			this.panelMain.Controls.Add(this.label4);
			this.panelMain.Controls.Add(this.panel2);
			this.panelMain.Controls.Add(this.panel1);
			this.panelMain.Controls.Add(this.datetimeDate);
			this.panelMain.Controls.Add(this.label1);
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(240, 268);
			// 
			// btnBusiness
			// 
			this.btnBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBusiness.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnBusiness.Location = new System.Drawing.Point(209, 246);
			this.btnBusiness.Name = "btnBusiness";
			this.btnBusiness.Size = new System.Drawing.Size(21, 19);
			this.btnBusiness.TabIndex = 5;
			this.btnBusiness.Text = "...";
			this.btnBusiness.Click += new System.EventHandler(this.btnBusiness_Click);
			// 
			// txtBusinessName
			// 
			this.txtBusinessName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtBusinessName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtBusinessName.Location = new System.Drawing.Point(91, 246);
			this.txtBusinessName.Name = "txtBusinessName";
			this.txtBusinessName.ReadOnly = true;
			this.txtBusinessName.Size = new System.Drawing.Size(114, 19);
			this.txtBusinessName.TabIndex = 0;
			this.txtBusinessName.TabStop = false;
			this.txtBusinessName.TextChanged += new System.EventHandler(this.txtBusinessName_TextChanged);
			// 
			// label9
			//
			this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label9.Location = new System.Drawing.Point(5, 247);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(83, 16);
			this.label9.Text = "Деятельность:";
			// 
			// txtConvertSum
			//
			this.txtConvertSum.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtConvertSum.Location = new System.Drawing.Point(99, 224);
			this.txtConvertSum.Name = "txtConvertSum";
			this.txtConvertSum.ReadOnly = true;
			this.txtConvertSum.Size = new System.Drawing.Size(85, 19);
			this.txtConvertSum.TabIndex = 4;
			this.txtConvertSum.TabStop = false;
			this.txtConvertSum.Text = "0,00";
			// 
			// labelConvertCurrency
			//
			this.labelConvertCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelConvertCurrency.Location = new System.Drawing.Point(188, 227);
			this.labelConvertCurrency.Name = "labelConvertCurrency";
			this.labelConvertCurrency.Size = new System.Drawing.Size(44, 16);
			this.labelConvertCurrency.Text = "UAH";
			//
			// label7
			//
			this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label7.Location = new System.Drawing.Point(5, 225);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 16);
			this.label7.Text = "Эквивалент:";
			//
			// decimalinputSaleKurs
			//
			this.decimalinputSaleKurs.DecimalCount = 4;
			this.decimalinputSaleKurs.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.decimalinputSaleKurs.IntegerCount = 12;
			this.decimalinputSaleKurs.Location = new System.Drawing.Point(99, 202);
			this.decimalinputSaleKurs.Name = "decimalinputSaleKurs";
			this.decimalinputSaleKurs.Size = new System.Drawing.Size(85, 19);
			this.decimalinputSaleKurs.TabIndex = 3;
			this.decimalinputSaleKurs.Text = "0,0000";
			this.decimalinputSaleKurs.TextChanged += new System.EventHandler(this.decimalinputSaleKurs_TextChanged);
			// 
			// label6
			//
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label6.Location = new System.Drawing.Point(5, 203);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 16);
			this.label6.Text = "Курс продажи:";
			// 
			// labelSaleCurrency
			//
			this.labelSaleCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelSaleCurrency.Location = new System.Drawing.Point(188, 183);
			this.labelSaleCurrency.Name = "labelSaleCurrency";
			this.labelSaleCurrency.Size = new System.Drawing.Size(44, 16);
			this.labelSaleCurrency.Text = "UAH";
			// 
			// decimalinputSaleCurrencySum
			//
			this.decimalinputSaleCurrencySum.DecimalCount = 2;
			this.decimalinputSaleCurrencySum.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.decimalinputSaleCurrencySum.IntegerCount = 12;
			this.decimalinputSaleCurrencySum.Location = new System.Drawing.Point(99, 180);
			this.decimalinputSaleCurrencySum.Name = "decimalinputSaleCurrencySum";
			this.decimalinputSaleCurrencySum.Size = new System.Drawing.Size(85, 19);
			this.decimalinputSaleCurrencySum.TabIndex = 2;
			this.decimalinputSaleCurrencySum.Text = "0,00";
			this.decimalinputSaleCurrencySum.TextChanged += new System.EventHandler(this.decimalinputSaleCurrencySum_TextChanged);
			// 
			// label4
			//
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(5, 181);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.Text = "Сумма продажи:";
			// 
			// panel2
			//
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.BackColor = System.Drawing.Color.Gainsboro;
			this.panel2.Controls.Add(this.btnInCurrency);
			this.panel2.Controls.Add(this.txtInCurrencyABR);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.btnInBankAccount);
			this.panel2.Controls.Add(this.txtInBankAccountName);
			this.panel2.Controls.Add(this.radbtnInBankAccount);
			this.panel2.Controls.Add(this.radbtnInCash);
			this.panel2.Location = new System.Drawing.Point(4, 103);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(232, 75);
			//
			// btnInCurrency
			//
			this.btnInCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnInCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnInCurrency.Location = new System.Drawing.Point(205, 23);
			this.btnInCurrency.Name = "btnInCurrency";
			this.btnInCurrency.Size = new System.Drawing.Size(21, 19);
			this.btnInCurrency.TabIndex = 2;
			this.btnInCurrency.Text = "...";
			this.btnInCurrency.Click += new System.EventHandler(this.btnInCurrency_Click);
			// 
			// txtInCurrencyABR
			//
			this.txtInCurrencyABR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtInCurrencyABR.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtInCurrencyABR.Location = new System.Drawing.Point(134, 23);
			this.txtInCurrencyABR.Name = "txtInCurrencyABR";
			this.txtInCurrencyABR.ReadOnly = true;
			this.txtInCurrencyABR.Size = new System.Drawing.Size(67, 19);
			this.txtInCurrencyABR.TabIndex = 0;
			this.txtInCurrencyABR.TabStop = false;
			this.txtInCurrencyABR.TextChanged += new System.EventHandler(this.txtInCurrencyABR_TextChanged);
			//
			// label3
			//
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(3, 3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(223, 16);
			this.label3.Text = "Приход (поступление после конвертации):";
			//
			// btnInBankAccount
			//
			this.btnInBankAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnInBankAccount.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnInBankAccount.Location = new System.Drawing.Point(205, 49);
			this.btnInBankAccount.Name = "btnInBankAccount";
			this.btnInBankAccount.Size = new System.Drawing.Size(21, 19);
			this.btnInBankAccount.TabIndex = 4;
			this.btnInBankAccount.Text = "...";
			this.btnInBankAccount.Click += new System.EventHandler(this.btnInBankAccount_Click);
			// 
			// txtInBankAccountName
			//
			this.txtInBankAccountName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtInBankAccountName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtInBankAccountName.Location = new System.Drawing.Point(63, 49);
			this.txtInBankAccountName.Name = "txtInBankAccountName";
			this.txtInBankAccountName.ReadOnly = true;
			this.txtInBankAccountName.Size = new System.Drawing.Size(138, 19);
			this.txtInBankAccountName.TabIndex = 0;
			this.txtInBankAccountName.TabStop = false;
			this.txtInBankAccountName.TextChanged += new System.EventHandler(this.txtInBankAccountName_TextChanged);
			// 
			// radbtnInBankAccount
			//
			this.radbtnInBankAccount.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.radbtnInBankAccount.Location = new System.Drawing.Point(2, 49);
			this.radbtnInBankAccount.Name = "radbtnInBankAccount";
			this.radbtnInBankAccount.Size = new System.Drawing.Size(57, 20);
			this.radbtnInBankAccount.TabIndex = 3;
			this.radbtnInBankAccount.TabStop = false;
			this.radbtnInBankAccount.Text = "Счет";
			this.radbtnInBankAccount.Click += new System.EventHandler(this.radbtnInBankAccount_Click);
			// 
			// radbtnInCash
			//
			this.radbtnInCash.Checked = true;
			this.radbtnInCash.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.radbtnInCash.Location = new System.Drawing.Point(2, 23);
			this.radbtnInCash.Name = "radbtnInCash";
			this.radbtnInCash.Size = new System.Drawing.Size(126, 20);
			this.radbtnInCash.TabIndex = 1;
			this.radbtnInCash.TabStop = false;
			this.radbtnInCash.Text = "Наличные (валюта)";
			this.radbtnInCash.Click += new System.EventHandler(this.radbtnInCash_Click);
			// 
			// panel1
			//
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.Gainsboro;
			this.panel1.Controls.Add(this.btnOutCurrency);
			this.panel1.Controls.Add(this.txtOutCurrencyABR);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.btnOutBankAccount);
			this.panel1.Controls.Add(this.txtOutBankAccountName);
			this.panel1.Controls.Add(this.radbtnOutBankAccount);
			this.panel1.Controls.Add(this.radbtnOutCash);
			this.panel1.Location = new System.Drawing.Point(4, 25);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(232, 77);
			// 
			// btnOutCurrency
			//
			this.btnOutCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOutCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnOutCurrency.Location = new System.Drawing.Point(205, 23);
			this.btnOutCurrency.Name = "btnOutCurrency";
			this.btnOutCurrency.Size = new System.Drawing.Size(21, 19);
			this.btnOutCurrency.TabIndex = 2;
			this.btnOutCurrency.Text = "...";
			this.btnOutCurrency.Click += new System.EventHandler(this.btnOutCurrency_Click);
			// 
			// txtOutCurrencyABR
			//
			this.txtOutCurrencyABR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtOutCurrencyABR.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtOutCurrencyABR.Location = new System.Drawing.Point(134, 23);
			this.txtOutCurrencyABR.Name = "txtOutCurrencyABR";
			this.txtOutCurrencyABR.ReadOnly = true;
			this.txtOutCurrencyABR.Size = new System.Drawing.Size(67, 19);
			this.txtOutCurrencyABR.TabIndex = 0;
			this.txtOutCurrencyABR.TabStop = false;
			this.txtOutCurrencyABR.TextChanged += new System.EventHandler(this.txtOutCurrencyABR_TextChanged);
			//
			// label2
			//
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(3, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(223, 16);
			this.label2.Text = "Расход (продажа):";
			//
			// btnOutBankAccount
			//
			this.btnOutBankAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOutBankAccount.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnOutBankAccount.Location = new System.Drawing.Point(205, 51);
			this.btnOutBankAccount.Name = "btnOutBankAccount";
			this.btnOutBankAccount.Size = new System.Drawing.Size(21, 19);
			this.btnOutBankAccount.TabIndex = 4;
			this.btnOutBankAccount.Text = "...";
			this.btnOutBankAccount.Click += new System.EventHandler(this.btnOutBankAccount_Click);
			// 
			// txtOutBankAccountName
			//
			this.txtOutBankAccountName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtOutBankAccountName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtOutBankAccountName.Location = new System.Drawing.Point(63, 51);
			this.txtOutBankAccountName.Name = "txtOutBankAccountName";
			this.txtOutBankAccountName.ReadOnly = true;
			this.txtOutBankAccountName.Size = new System.Drawing.Size(138, 19);
			this.txtOutBankAccountName.TabIndex = 0;
			this.txtOutBankAccountName.TabStop = false;
			this.txtOutBankAccountName.TextChanged += new System.EventHandler(this.txtOutBankAccountName_TextChanged);
			// 
			// radbtnOutBankAccount
			//
			this.radbtnOutBankAccount.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.radbtnOutBankAccount.Location = new System.Drawing.Point(2, 51);
			this.radbtnOutBankAccount.Name = "radbtnOutBankAccount";
			this.radbtnOutBankAccount.Size = new System.Drawing.Size(57, 20);
			this.radbtnOutBankAccount.TabIndex = 3;
			this.radbtnOutBankAccount.TabStop = false;
			this.radbtnOutBankAccount.Text = "Счет";
			this.radbtnOutBankAccount.Click += new System.EventHandler(this.radbtnOutBankAccount_Click);
			// 
			// radbtnOutCash
			//
			this.radbtnOutCash.Checked = true;
			this.radbtnOutCash.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.radbtnOutCash.Location = new System.Drawing.Point(2, 23);
			this.radbtnOutCash.Name = "radbtnOutCash";
			this.radbtnOutCash.Size = new System.Drawing.Size(126, 20);
			this.radbtnOutCash.TabIndex = 1;
			this.radbtnOutCash.TabStop = false;
			this.radbtnOutCash.Text = "Наличные (валюта)";
			this.radbtnOutCash.Click += new System.EventHandler(this.radbtnOutCash_Click);
			// 
			// datetimeDate
			//
			this.datetimeDate.CalendarFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.datetimeDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.datetimeDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeDate.Location = new System.Drawing.Point(48, 3);
			this.datetimeDate.Name = "datetimeDate";
			this.datetimeDate.Size = new System.Drawing.Size(84, 20);
			this.datetimeDate.TabIndex = 1;
			this.datetimeDate.ValueChanged += new System.EventHandler(this.datetimeDate_ValueChanged);
			// 
			// label1
			//
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(7, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 16);
			this.label1.Text = "Дата:";
			// 
			// inputpanelMain
			// 
			this.inputpanelMain.EnabledChanged += new System.EventHandler(this.inputpanelMain_EnabledChanged);
			// 
			// NewEditSaleCurrencyForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Text = "Новая продажа";
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.panelMain);
			this.Menu = this.menuMain;
			this.Name = "NewEditSaleCurrencyForm";
			this.Load += new System.EventHandler(this.NewEditSaleCurrencyForm_Load);
			this.panelMain.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
