/*
 * Lists bank accounts from the main form's shared UserDatabase, shows the chosen account's bank
 * and lets the user add, edit or delete accounts, or pick one and return it to the caller.
 * SetAccountList rebuilds the list from the account table (Tables[7]), joining currency rows from
 * Tables[5], and selecting an item triggers listviewBankAccount_SelectedIndexChanged, which copies
 * the item into the m_str fields and calls SetBank to look up the bank in Tables[6]. The caller
 * sets the mode with SetOpenMode before showing the form, then reads the public properties after
 * the dialog closes with OK through the Select menu item. Each add, edit or delete writes to
 * Tables[7], calls AcceptChanges and then rebuilds the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC.BankAccounts
{
	/// <summary>
	/// Summary description for BankAccountForm.
	/// </summary>
	public class BankAccountForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Close;
		private System.Windows.Forms.MenuItem MenuItem_Select;
		private System.Windows.Forms.ListView listviewBankAccount;
		private System.Windows.Forms.ColumnHeader clmnAccountName;
		private System.Windows.Forms.ColumnHeader clmnAccountNumber;
		private System.Windows.Forms.ColumnHeader clmnCurrency;
		private System.Windows.Forms.ListBox lbBank;
		private System.Windows.Forms.Button btnDelAccount;
		private System.Windows.Forms.Button btnEditAccount;
		private System.Windows.Forms.Button btnNewAccount;
		private System.Windows.Forms.ContextMenu contextmenuListView;
		private System.Windows.Forms.MenuItem MenuItem_ColSize;
			
			
		/// <summary>
		/// Rough width in pixels of one list character, used by MenuItem_ColSize_Click to turn the
		/// longest text length into a column width.
		/// </summary>
		private int	m_iFontListViewSize = 8;
		/// <summary>
		/// Only 0 has its own meaning in the code: it keeps the Select menu item disabled, and any
		/// other value enables it whenever an account is selected.
		/// </summary>
		private int m_iOpenMode;
		/// <summary>
		/// These fields hold the selected account, reset to empty when nothing is selected; the
		/// account fields come from the list item and the three bank fields are filled by SetBank.
		/// </summary>
		private string m_strAccountID = "";
		private string m_strAccountName = "";
		private string m_strAccountNumber = "";
		private string m_strCurrencyID = "";
		private string m_strCurrencyABR = "";
		private string m_strBankID = "";
		private string m_strBankName = "";
		private string m_strBankPlacement = "";



		public BankAccountForm()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Frees the designer's component container along with the form when disposing is true.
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

		private void InitializeComponent()
		{
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Close = new System.Windows.Forms.MenuItem();
			this.MenuItem_Select = new System.Windows.Forms.MenuItem();
			this.listviewBankAccount = new System.Windows.Forms.ListView();
			this.clmnAccountName = new System.Windows.Forms.ColumnHeader();
			this.clmnAccountNumber = new System.Windows.Forms.ColumnHeader();
			this.clmnCurrency = new System.Windows.Forms.ColumnHeader();
			this.lbBank = new System.Windows.Forms.ListBox();
			this.btnDelAccount = new System.Windows.Forms.Button();
			this.btnEditAccount = new System.Windows.Forms.Button();
			this.btnNewAccount = new System.Windows.Forms.Button();
			this.contextmenuListView = new System.Windows.Forms.ContextMenu();
			this.MenuItem_ColSize = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.MenuItems.Add(this.MenuItem_Close);
			this.menuMain.MenuItems.Add(this.MenuItem_Select);
			// 
			// MenuItem_Close
			// 
			this.MenuItem_Close.Text = "Закрыть";
			this.MenuItem_Close.Click += new System.EventHandler(this.MenuItem_Close_Click);
			// 
			// MenuItem_Select
			// 
			this.MenuItem_Select.Text = "Выбрать";
			this.MenuItem_Select.Click += new System.EventHandler(this.MenuItem_Select_Click);
			// 
			// listviewBankAccount
			// 
			this.listviewBankAccount.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.listviewBankAccount.Columns.Add(this.clmnAccountName);
			this.listviewBankAccount.Columns.Add(this.clmnAccountNumber);
			this.listviewBankAccount.Columns.Add(this.clmnCurrency);
			this.listviewBankAccount.ContextMenu = this.contextmenuListView;
			this.listviewBankAccount.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listviewBankAccount.FullRowSelect = true;
			this.listviewBankAccount.Location = new System.Drawing.Point(3, 3);
			this.listviewBankAccount.Name = "listviewBankAccount";
			this.listviewBankAccount.MultiSelect = false;
			this.listviewBankAccount.Size = new System.Drawing.Size(234, 181);
			this.listviewBankAccount.TabIndex = 0;
			this.listviewBankAccount.View = System.Windows.Forms.View.Details;
			this.listviewBankAccount.SelectedIndexChanged += new System.EventHandler(this.listviewBankAccount_SelectedIndexChanged);
			// 
			// clmnAccountName
			// 
			this.clmnAccountName.Text = "Название счета";
			this.clmnAccountName.Width = 92;
			// 
			// clmnAccountNumber
			// 
			this.clmnAccountNumber.Text = "Номер счета";
			this.clmnAccountNumber.Width = 78;
			// 
			// clmnCurrency
			// 
			this.clmnCurrency.Text = "Валюта";
			this.clmnCurrency.Width = 60;
			// 
			// lbBank
			// 
			this.lbBank.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lbBank.BackColor = System.Drawing.Color.Gainsboro;
			this.lbBank.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbBank.ForeColor = System.Drawing.Color.MediumBlue;
			this.lbBank.Location = new System.Drawing.Point(3, 183);
			this.lbBank.Name = "lbBank";
			this.lbBank.Size = new System.Drawing.Size(234, 54);
			this.lbBank.TabIndex = 1;
			// 
			// btnDelAccount
			// 
			this.btnDelAccount.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnDelAccount.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnDelAccount.Location = new System.Drawing.Point(155, 245);
			this.btnDelAccount.Name = "btnDelAccount";
			this.btnDelAccount.Size = new System.Drawing.Size(68, 20);
			this.btnDelAccount.TabIndex = 4;
			this.btnDelAccount.Text = "Удалить";
			this.btnDelAccount.Click += new System.EventHandler(this.btnDelAccount_Click);
			// 
			// btnEditAccount
			// 
			this.btnEditAccount.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnEditAccount.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnEditAccount.Location = new System.Drawing.Point(71, 245);
			this.btnEditAccount.Name = "btnEditAccount";
			this.btnEditAccount.Size = new System.Drawing.Size(78, 20);
			this.btnEditAccount.TabIndex = 3;
			this.btnEditAccount.Text = "Изменить...";
			this.btnEditAccount.Click += new System.EventHandler(this.btnEditAccount_Click);
			// 
			// btnNewAccount
			// 
			this.btnNewAccount.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnNewAccount.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnNewAccount.Location = new System.Drawing.Point(3, 245);
			this.btnNewAccount.Name = "btnNewAccount";
			this.btnNewAccount.Size = new System.Drawing.Size(62, 20);
			this.btnNewAccount.TabIndex = 2;
			this.btnNewAccount.Text = "Новый...";
			this.btnNewAccount.Click += new System.EventHandler(this.btnNewAccount_Click);
			// 
			// contextmenuListView
			// 
			this.contextmenuListView.MenuItems.Add(this.MenuItem_ColSize);
			// 
			// MenuItem_ColSize
			// 
			this.MenuItem_ColSize.Text = "Колонки - Расширить";
			this.MenuItem_ColSize.Click += new System.EventHandler(this.MenuItem_ColSize_Click);
			// 
			// BankAccountForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Text = "Банковские счета";
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.btnDelAccount);
			this.Controls.Add(this.btnEditAccount);
			this.Controls.Add(this.btnNewAccount);
			this.Controls.Add(this.lbBank);
			this.Controls.Add(this.listviewBankAccount);
			this.Menu = this.menuMain;
			this.Name = "BankAccountForm";
			this.Load += new System.EventHandler(this.BankAccountForm_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Properties
		/// </summary>
		public string AccountID{ get{ return m_strAccountID; } }
		/// <summary>
		/// Read-only views of the selection fields, meant to be read after the form returns OK.
		/// </summary>
		public string AccountName{ get{ return m_strAccountName; } }
		public string AccountNumber{ get{ return m_strAccountNumber; } }
		public string CurrencyID{ get{ return m_strCurrencyID; } }
		public string CurrencyABR{ get{ return m_strCurrencyABR; } }
		public string BankID{ get{ return m_strBankID; } }
		public string BankName{ get{ return m_strBankName; } }
		public string BankPlacement{ get{ return m_strBankPlacement; } }

		/// <summary>
		/// Sets the mode the form is opened in.
		/// </summary>
		/// <param name="iMode">
		/// 0 - program call "BanksAccounts" from the main menu
		/// 1 - program call when choosing account at the start of operation
		/// </param>
		public void SetOpenMode( int iMode )
		{
			// Must be called before the form loads, because BankAccountForm_Load reads the mode to
			// set up the Select menu item.
			m_iOpenMode = iMode;
		}
		
		/// <summary>
		/// Rebuilds the list view from the account table and, as a side effect, sets the selection
		/// that drives the bank panel and the button states.
		/// </summary>
		private void SetAccountList()
		{
			string strBankCurAbr = "";

			listviewBankAccount.Items.Clear();

			//get only verified bank accounts
			foreach (System.Data.DataRow row in MainForm.GetMainForm().UserDatabase.Tables[7].Rows)
			{
				for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
				{
					// Column 3 of an account row is matched with column 0 of a currency row; an
					// account with no matching currency never gets a list item, so list positions
					// can differ from table row positions.
					if ((int)row[3] == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0])
					{
						strBankCurAbr = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString();
						listviewBankAccount.Items.Add(new AccountItem(row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString(), strBankCurAbr));
						// Stops at the first matching currency, so one account never adds more
						// than one item.
						break;
					}
				}
			}

			// Selecting the first item raises SelectedIndexChanged, which fills the selection
			// fields and the bank panel; with an empty list, the buttons that need a selection are
			// disabled here instead.
			if (listviewBankAccount.Items.Count != 0)
				listviewBankAccount.Items[0].Selected = true;
			else
			{
				MenuItem_Select.Enabled = false;
				btnEditAccount.Enabled = false;
				btnDelAccount.Enabled = false;
			}//else
		}//SetAccountList

		/// <summary>
		/// Converts a list position into the row index in the account table by comparing the item's
		/// AccountID with column 0 as strings, since skipped accounts make the two positions
		/// differ; returns -1 if no row matches.
		/// </summary>
		private int GetAccountRowIndex(int iListIndex)
		{
			string strID = ((AccountItem)listviewBankAccount.Items[iListIndex]).AccountID;
			for (int r = 0; r < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; r++)
			{
				if (MainForm.GetMainForm().UserDatabase.Tables[7].Rows[r][0].ToString() == strID)
					return r;
			}
			return -1;
		}//GetAccountRowIndex
	
		/// <summary>
		/// Looks up the bank of the selected account through column 4 of its account row, writes
		/// name and placement into the info list box and stores them in the bank fields.
		/// </summary>
		private void SetBank()
		{
			// Needs at least one selected item, because SelectedIndices[0] is read directly.
			int iBankID = System.Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[7].Rows[GetAccountRowIndex(listviewBankAccount.SelectedIndices[0])][4]);
		
		
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			lbBank.Items.Clear();
 
			for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; i++)
			{
				if (iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][0])
				{
					lbBank.Items.Add("Банк: " + MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][1].ToString());
					lbBank.Items.Add("Расположение: " + MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][2].ToString());
							
					m_strBankID = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][0].ToString();
					m_strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][1].ToString();
					m_strBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][2].ToString();

					// Only the first bank row with a matching ID is used.
					break;
				}//if
			}//for

			System.Windows.Forms.Cursor.Current = Cursors.Default;

		}//SetBank

		/// <summary>
		/// Splits the list width into three columns with small offsets; for the designer width of
		/// 234 this gives 98, 78 and 56 pixels.
		/// </summary>
		private void BankAccountForm_Load(object sender, System.EventArgs e)
		{
			listviewBankAccount.Columns[0].Width	= listviewBankAccount.Width/3+20;
			listviewBankAccount.Columns[1].Width	= listviewBankAccount.Width/3;
			listviewBankAccount.Columns[2].Width	= listviewBankAccount.Width/3-22;

			if (m_iOpenMode == 0)
				MenuItem_Select.Enabled = false;

			// Filling the list here selects the first account, so the bank panel and fields are
			// ready as soon as the form opens.
			SetAccountList();
		}//BankAccountForm_Load

		/// <summary>
		/// Keeps the buttons, the Select item and the selection fields in step with the list: with
		/// no selection, everything is cleared so the properties return empty strings.
		/// </summary>
		private void listviewBankAccount_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listviewBankAccount.SelectedIndices.Count == 0)
			{
				lbBank.Items.Clear();
				btnEditAccount.Enabled = false;
				btnDelAccount.Enabled = false;
				MenuItem_Select.Enabled = false;

				m_strAccountID = "";
				m_strAccountName = "";
				m_strAccountNumber = "";
				m_strCurrencyID = "";
				m_strCurrencyABR = "";
				m_strBankID = "";
				m_strBankName = "";
				m_strBankPlacement = "";

				return;
			}//if
				

			btnEditAccount.Enabled = true;
			btnDelAccount.Enabled = true;
			
			if (m_iOpenMode == 0) 
				MenuItem_Select.Enabled = false;
			else
				MenuItem_Select.Enabled = true;
			
			int	i = listviewBankAccount.SelectedIndices[0];
			m_strAccountID		= ((AccountItem)listviewBankAccount.Items[i]).AccountID;
			m_strAccountName	= ((AccountItem)listviewBankAccount.Items[i]).AccountName;
			m_strAccountNumber	= ((AccountItem)listviewBankAccount.Items[i]).AccountNumber;
			m_strCurrencyID		= ((AccountItem)listviewBankAccount.Items[i]).CurrencyID;
			m_strCurrencyABR	= ((AccountItem)listviewBankAccount.Items[i]).CurrencyABR;
				
			// SetBank runs last because it reads the same selection and fills the three bank
			// fields that were not set above.
			SetBank();

		}//listviewBankAccount_SelectedIndexChanged

		/// <summary>
		/// Opens the add dialog, writes a new row to the account table from its values, then
		/// rebuilds the list and selects the last item.
		/// </summary>
		private void btnNewAccount_Click(object sender, System.EventArgs e)
		{
			NewEditBankAccountForm frmNewEdit = new NewEditBankAccountForm();

			// method add
			frmNewEdit.SetOpenMode(0);

			//if cancel - return
			if (frmNewEdit.ShowDialog() == DialogResult.Cancel)
				return;

			System.Data.DataRow rowNew;
			rowNew = MainForm.GetMainForm().UserDatabase.Tables[7].NewRow();
			
			rowNew[1] = frmNewEdit.AccountName;
			rowNew[2] = frmNewEdit.AccountNumber;
			rowNew[3] = frmNewEdit.CurrencyID;
			rowNew[4] = frmNewEdit.BankID;

			try
			{
				//add row to data table
				MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Add(rowNew);

				//save
				MainForm.GetMainForm().UserDatabase.Tables[7].AcceptChanges();
			}
			catch (System.Exception)
			{
				// On failure the list is not rebuilt, so the view stays as it was before the add.
				MessageBox.Show("Ошибка при добавлении счета!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}

			SetAccountList();

			// New rows are added at the end of the table, and the rebuilt list follows table
			// order, so the last item is taken to be the new account.
			listviewBankAccount.Items[listviewBankAccount.Items.Count - 1].Selected = true;

		}//btnNewAccount_Click

		/// <summary>
		/// Fills the edit dialog with the selected account, including the bank name written as
		/// "name (placement)", and writes changes back to the account row found through
		/// GetAccountRowIndex.
		/// </summary>
		private void btnEditAccount_Click(object sender, System.EventArgs e)
		{
			int i;

			NewEditBankAccountForm frmNewEdit	= new NewEditBankAccountForm();

			//edit method
			frmNewEdit.SetOpenMode(1);

			//data
			i = listviewBankAccount.SelectedIndices[0];
			frmNewEdit.AccountName			=	((AccountItem)listviewBankAccount.Items[i]).AccountName;
			frmNewEdit.AccountNumber		=	((AccountItem)listviewBankAccount.Items[i]).AccountNumber;
			frmNewEdit.CurrencyID			=	((AccountItem)listviewBankAccount.Items[i]).CurrencyID;
			frmNewEdit.CurrencyABR			=	((AccountItem)listviewBankAccount.Items[i]).CurrencyABR;
			
			int	iBankID = System.Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[7].Rows[GetAccountRowIndex(listviewBankAccount.SelectedIndices[0])][4]);
			frmNewEdit.BankID = iBankID.ToString();

			for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
			{
				if (iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
				{
					frmNewEdit.BankName =	MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString() + " (" +  
											MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString() + ")";
					break;
				}
			}

			
			if (frmNewEdit.ShowDialog() == DialogResult.Cancel)
				return;

			// If the dialog reports no change, nothing is written and the list is left as it is.
			if (!frmNewEdit.DataChanged)
				return;

			int iRow = GetAccountRowIndex(i);
			try
			{	
				//data table row edit
				MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iRow][1]	= frmNewEdit.AccountName;
				// The four columns are assigned one by one inside the try, so a failing value
				// shows the error message and skips the refresh.
				MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iRow][2]	= frmNewEdit.AccountNumber;
				MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iRow][3]	= frmNewEdit.CurrencyID;
				MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iRow][4]	= frmNewEdit.BankID;

				//save
				MainForm.GetMainForm().UserDatabase.Tables[7].AcceptChanges();
			}
			catch (System.Exception)
			{
				MessageBox.Show("Ошибка при изменении банковского счета!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			
			SetAccountList();

			// The same list position is selected again after the rebuild, which raises
			// SelectedIndexChanged and refreshes the fields and bank panel.
			listviewBankAccount.Items[i].Selected = true;

		}//btnEditAccount_Click

		/// <summary>
		/// Deletes the selected account after confirmation, but only when no income, expense,
		/// credit payment, currency conversion or balance row points at it; the checks run in that
		/// order and the first one that finds a link stops with its own message.
		/// </summary>
		private void btnDelAccount_Click(object sender, System.EventArgs e)
		{
			bool bExist = false;
			int i = listviewBankAccount.SelectedIndices[0];
			int iAccountID;

			// The ID is read before the confirmation box and cast straight to int, so column 0
			// must hold an int value.
			iAccountID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[GetAccountRowIndex(i)][0];

			if (MessageBox.Show("Счет '"  + ((AccountItem)listviewBankAccount.Items[i]).AccountName + "' будет удален. Продолжить?", "Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
				return;


			//check tables
			//IncomeItems - 6
			for(int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
			{
				// Each check loop ends at the first referencing row, since one link is enough to
				// refuse the delete.
				if (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][6])
				{
					bExist = true;
					break;
				}
			}//for
			if (bExist)
			{
				MessageBox.Show("Ошибка при удалении банковского счета! Счет используется в списке элементов доходов.", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}

			//ExpensesItems - 6
			bExist = false;
			for(int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; k++)
			{
				if (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][6])
				{
					bExist = true;
					break;
				}
			}//for
			if (bExist)
			{
				MessageBox.Show("Ошибка при удалении банковского счета! Счет используется в списке элементов расходов.", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			
			//CreditPayments - 5
			bExist = false;
			for(int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; k++)
			{
				if (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][5])
				{
					bExist = true;
					break;
				}
			}//for
			if (bExist)
			{
				MessageBox.Show("Ошибка при удалении банковского счета! Счет используется в платежах по кредитам.", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}

			//CurrencyConversion - 3, 5
			bExist = false;
			for(int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; k++)
			{
				// Conversion rows hold two account columns, so the account counts as used if it
				// appears in either one.
				if (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[k][3]	||
					iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[k][5])
				{
					bExist = true;
					break;
				}
			}//for
			if (bExist)
			{
				MessageBox.Show("Ошибка при удалении банковского счета! Счет используется при конвертации валюты.", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}

			//CurrentBalance - 2,4
			bExist = false;
			for(int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; k++)
			{
				// Balance rows are checked the same way, in both account columns.
				if (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[k][2]	||
					iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[k][4])
				{
					bExist = true;
					break;
				}
			}//for
			if (bExist)
			{
				MessageBox.Show("Ошибка при удалении банковского счета! Счет используется в начальных остатках или в переводе денежных средств.", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}

			try
			{
				// The row index is looked up again from the list position; Delete followed by
				// AcceptChanges removes the row from the table at once.
				MainForm.GetMainForm().UserDatabase.Tables[7].Rows[GetAccountRowIndex(i)].Delete();
				MainForm.GetMainForm().UserDatabase.Tables[7].AcceptChanges();
			}
			catch (System.Exception)
			{

				MessageBox.Show("Ошибка при удалении счета!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}

			// Rebuilding the list selects the first remaining account, or disables the selection
			// buttons if none are left.
			SetAccountList();

		}//btnDelAccount_Click

		private void MenuItem_Close_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal form; Cancel tells the caller to ignore the
			// properties.
			this.DialogResult = DialogResult.Cancel;			
		}//MenuItem_Close_Click

		private void MenuItem_Select_Click(object sender, System.EventArgs e)
		{
			// OK tells the caller that the selection properties hold the chosen account.
			this.DialogResult = DialogResult.OK;			
		}//MenuItem_Select_Click

		/// <summary>
		/// Toggles between widening columns to fit their longest text and restoring the default
		/// split, using the menu item's own caption as the toggle state.
		/// </summary>
		private void MenuItem_ColSize_Click(object sender, System.EventArgs e)
		{
			int iMax0 = 0, iMax1 = 0, iMax2 = 0;

			if (MenuItem_ColSize.Text == "Колонки - Расширить")
			{
				// The caption flips before the empty check, so on an empty list the next click
				// runs the restore branch.
				MenuItem_ColSize.Text = "Колонки - Оригинальные";

				if (listviewBankAccount.Items.Count == 0)
					return;

				for (int i = 0; i < listviewBankAccount.Items.Count; i++)
				{
					if (listviewBankAccount.Items[i].SubItems[0].Text.Length > iMax0)
						iMax0 = listviewBankAccount.Items[i].SubItems[0].Text.Length;
					if (listviewBankAccount.Items[i].SubItems[1].Text.Length > iMax1)
						iMax1 = listviewBankAccount.Items[i].SubItems[1].Text.Length;
					if (listviewBankAccount.Items[i].SubItems[2].Text.Length > iMax2)
						iMax2 = listviewBankAccount.Items[i].SubItems[2].Text.Length;
				}

				// A column only grows, never shrinks below its default: with a longest name of 15
				// characters, 15 × 8 = 120 is more than 98, so column 0 becomes 120 pixels wide.
				if (iMax0 * m_iFontListViewSize > listviewBankAccount.Width/3 + 20)
					listviewBankAccount.Columns[0].Width = m_iFontListViewSize * iMax0;
				else
					listviewBankAccount.Columns[0].Width = listviewBankAccount.Width/3 + 20;

				if (iMax1 * m_iFontListViewSize > listviewBankAccount.Width/3)
					listviewBankAccount.Columns[1].Width = m_iFontListViewSize * iMax1;
				else
					listviewBankAccount.Columns[1].Width = listviewBankAccount.Width/3;

				if (iMax2 * m_iFontListViewSize > listviewBankAccount.Width/3 - 22)
					listviewBankAccount.Columns[2].Width = m_iFontListViewSize * iMax2;
				else
					listviewBankAccount.Columns[2].Width = listviewBankAccount.Width/3 - 22;
			}
			else
			{
				MenuItem_ColSize.Text = "Колонки - Расширить";

				// Restores the same split that BankAccountForm_Load sets.
				listviewBankAccount.Columns[0].Width	= listviewBankAccount.Width/3+20;
				listviewBankAccount.Columns[1].Width	= listviewBankAccount.Width/3;
				listviewBankAccount.Columns[2].Width	= listviewBankAccount.Width/3-22;
			}

		}//MenuItem_ColSize_Click
		
}
}
