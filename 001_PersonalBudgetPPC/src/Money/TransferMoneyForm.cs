/*
 * Maintains starting balances and transfers between bank accounts, all stored as rows of one
 * shared table, Tables[11], in the main form's UserDatabase. Columns 2 and 4 of a row decide its
 * kind. Both -1 marks a cash starting balance keyed by column 3. Two equal account IDs mark a
 * bank-account starting balance. Two different non -1 IDs mark a transfer from the column 2
 * account to the column 4 account. The Load handler reads the transfer period from
 * PeriodRollsStore and fills both tab pages; every add or delete edits the table, commits with
 * AcceptChanges and rebuilds the affected list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Microsoft.WindowsCE.Forms;

namespace PersonalBudgetPPC.Money
{
    /// <summary>
    /// Two-tab form: the first tab lists starting balances, the second lists transfers within a
    /// date period. Each tab has its own list view, details list box, add and delete buttons, and a
    /// context menu that toggles column widths.
    /// </summary>
    public class TransferMoneyForm : System.Windows.Forms.Form
    {
        #region Private Fields

        /// <summary>
        /// Start of the transfer period as a date string. It is loaded from PeriodRollsStore on
        /// Load and replaced by the period dialog. SetTransferedBankAccounts parses it with
        /// Convert.ToDateTime for every row, so it must hold a parseable date before that method
        /// runs.
        /// </summary>
        string m_strTransferMoneyStartDate;
	/// <summary>
	/// End of the transfer period; rows dated on this day are included, because only the Date parts
	/// are compared.
	/// </summary>
	string m_strTransferMoneyEndDate;

        private System.Windows.Forms.MainMenu menuMain;
        private System.Windows.Forms.MenuItem MenuItem_Close;
        private System.Windows.Forms.TabControl tabctrlTransferMoney;
        private System.Windows.Forms.TabPage tabpageStartSaldo;
        private System.Windows.Forms.ListView listviewStartSaldoList;
        private System.Windows.Forms.ColumnHeader clmnSaldoDate;
        private System.Windows.Forms.ColumnHeader clmnSaldoMoneyStore;
        private System.Windows.Forms.ColumnHeader clmnSaldoSum;
        private System.Windows.Forms.TabPage tabpageTransferMoney;
        private System.Windows.Forms.Label labelTransferPeriod;
        private System.Windows.Forms.ListBox lbStartSaldoBankAccountParam;
        private System.Windows.Forms.Button btnDelSaldo;
        private System.Windows.Forms.Button btnNewSaldo;
        private System.Windows.Forms.ListView listviewTransferList;
        private System.Windows.Forms.ColumnHeader clmnTransferDate;
        private System.Windows.Forms.ColumnHeader clmnTransfered;
        private System.Windows.Forms.ColumnHeader clmnRecieved;
        private System.Windows.Forms.Button btnTransferPeriod;
        private System.Windows.Forms.ColumnHeader clmnTransferSum;
        private System.Windows.Forms.ListBox lbBankAccountParam;
        private System.Windows.Forms.Button btnDelTransfer;
        private System.Windows.Forms.Button btnNewTransfer;
        private System.Windows.Forms.ContextMenu contextmenuSaldoMoneyListView;
        private System.Windows.Forms.MenuItem MenuItem_ColSize_SaldoMoney;
        private System.Windows.Forms.ContextMenu contextmenuTransferMoneyListView;
        private System.Windows.Forms.MenuItem MenuItem_ColSize_TransferMoney;


        /// <summary>
        /// Assumed pixel width of one character, used by the column-widening menu handlers: a
        /// column becomes this value times the length of its longest text when that beats the
        /// default width.
        /// </summary>
        private int m_iFontListViewSize = 8;
        #endregion Private Fields

	#region Auto-dispose implementation

	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// Only a disposing call releases the designer container; a call with disposing false goes
		// straight to the base class.
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		// Reached in both cases, so the base Form always releases its own resources.
		base.Dispose( disposing );
	}

	#endregion (Auto-dispose implementation)

        #region Constructor
        public TransferMoneyForm()
        {
            // Only builds controls and wires events; both lists are filled later by
            // TransferMoneyForm_Load.
            InitializeComponent();
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Rebuilds the starting-balance list from Tables[11]. Cash balances come first, grouped by
        /// money store in Tables[5] order, then bank-account balances, grouped by account in
        /// Tables[7] order. Each item gets the row ID, date, a display label, the sum, the account
        /// ID (-1 for cash), the money-store ID and its name.
        /// </summary>
        private void SetMoneySaldo()
        {
            int iMoneyStoteID;
            string strMoneyName = "";
            int iBankAccountID;
            string strBankAccountName;
            decimal decSaldoSum;

            Cursor.Current = Cursors.WaitCursor;
            listviewStartSaldoList.Items.Clear();
            // An empty Tables[5] ends the method here, so neither cash nor bank balances are
            // listed and btnDelSaldo keeps its previous Enabled state.
            if(MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count == 0)
            {
                Cursor.Current = Cursors.Default;
                return;
            }
            // Column 0 of a Tables[5] row is the money-store ID and column 2 its display name.
            for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
            {
                iMoneyStoteID = (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0];
                strMoneyName = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString();
                for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; j++)
                {
                    // Both account columns equal to -1 marks a cash balance rather than a bank
                    // balance or a transfer.
                    if(((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][2] == -1) && ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][4] == -1))
                    {
                        // Column 3 of a cash row holds the money-store ID it belongs to.
                        if(iMoneyStoteID == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][3])
                        {
                            decSaldoSum = (decimal)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][6];
                            // Column 0 of the row is passed first; btnDelSaldo_Click later matches
                            // the item's PaymentID against column 0 text to find the row. The -1
                            // account ID tells SetBankAccountParam there is no bank detail to
                            // show.
                            listviewStartSaldoList.Items.Add(new StartSaldoItem(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][0].ToString(),
                                MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][1].ToString(),
                                "Наличные", decSaldoSum, -1, iMoneyStoteID, strMoneyName));
                        }
                    }
                }
            }
            // Second pass over bank accounts: column 0 is the account ID, column 1 its name, and
            // column 3 a money-store ID that is looked up in Tables[5] for the name.
            for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
            {
                iBankAccountID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0];
                strBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
                iMoneyStoteID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][3];
                for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; j++)
                {
                    if(iMoneyStoteID == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][0])
                    {
                        strMoneyName = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][2].ToString();
                        break;
                    }
                }
                for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; j++)
                {
                    // A bank starting balance is a row whose out and in accounts (columns 2 and 4)
                    // are both this account; rows where they differ are transfers and are skipped
                    // here.
                    if((iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][2])
                        && ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][2]==(int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][4]))
                    {
                        decSaldoSum = (decimal)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][6];
                        listviewStartSaldoList.Items.Add(new StartSaldoItem(
                            MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][0].ToString(),
                            MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][1].ToString(),
                            "Счет <" + strBankAccountName + ">",decSaldoSum, iBankAccountID, iMoneyStoteID, strMoneyName));
                    }
                }
            }
            // Selecting item 0 raises SelectedIndexChanged, whose handler loads the details box;
            // an empty list disables delete instead.
            if(listviewStartSaldoList.Items.Count!=0)
            {
                listviewStartSaldoList.Items[0].Selected = true;
                btnDelSaldo.Enabled=true;
            }
            else
            {
                btnDelSaldo.Enabled=false;
            }
            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Fills the first tab's details box for the selected starting balance. An item must be
        /// selected, because SelectedIndices[0] is read unchecked;
        /// listviewStartSaldoList_SelectedIndexChanged only calls this when the count is nonzero.
        /// </summary>
        private void SetBankAccountParam()
        {
            int iBankAccountID;
            string strMoneyName = "";
            int iBankID = 0;
            string strBankName = "";
            string strBankCode = "";

            // Cleared before the cash check, so selecting a cash item leaves the box empty rather
            // than showing the previously selected account.
            lbStartSaldoBankAccountParam.Items.Clear();
            iBankAccountID = ((StartSaldoItem)listviewStartSaldoList.Items[listviewStartSaldoList.SelectedIndices[0]]).BankAccountID;
            if(iBankAccountID == -1)
            {
                return;
            }
            for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
            {
                // Tables[7] column 2 is shown as the account number and column 4 is a bank ID. The
                // bank ID is looked up in Tables[6], whose columns 1 and 2 give the bank name and
                // code.
                if(iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
                {
	            strMoneyName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
                       	iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];
                       	for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
                       	{
                       		if(iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
                       		{
       	                                strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
                                        strBankCode = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
                                        break;
                                }
                       	}
                       	// The scan stops at the first Tables[7] row with this ID.
                       	break;
                }
            }
        	// If the account or bank is not found, both lines are still added with empty values.
        	lbStartSaldoBankAccountParam.Items.Add("Номер счета: " + strMoneyName);
                lbStartSaldoBankAccountParam.Items.Add("Банк: " + strBankName + " (" + strBankCode + ")");
        }




        /// <summary>
        /// Rebuilds the transfer list from Tables[11], keeping only transfer rows dated within the
        /// period, inclusive at both ends. Each row is joined to Tables[7] for the sending and
        /// receiving account names, and to Tables[5] for the sending account's money-store name.
        /// The resulting items are kept sorted by date.
        /// </summary>
        private void SetTransferedBankAccounts()
        {
            bool boolIsInserted = false;
            TransferMoneyItem transferMoneyItem;

            int iBankAccountID;
            string strBankAccountName = "";
            string strInBankAccountName = "";
            int iBankID = 0;
            string strMoneyName = "";


            Cursor.Current = Cursors.WaitCursor;
            // The label shows the period strings exactly as stored.
            labelTransferPeriod.Text = "Период: " + m_strTransferMoneyStartDate + " - " + m_strTransferMoneyEndDate;
            listviewTransferList.Items.Clear();
            foreach(DataRow dr in MainForm.GetMainForm().UserDatabase.Tables[11].Rows)
            {
                // Column 1 is converted through its string form, so it must parse back under the
                // current culture. Comparing Date parts means a row timestamped at any time on the
                // end day passes.
                if(Convert.ToDateTime(dr[1].ToString()).Date >= Convert.ToDateTime(m_strTransferMoneyStartDate).Date)
                {
	            if(Convert.ToDateTime(dr[1].ToString()).Date <= Convert.ToDateTime(m_strTransferMoneyEndDate).Date)
	            {
                        // Rows with a -1 account are cash balances and rows with equal accounts
                        // are bank starting balances; both belong to the first tab, so only the
                        // rest pass.
                        if(((int)dr[2] != -1) && ((int)dr[4]!=-1))
                        {
                            if((int)dr[2] != (int)dr[4])
                            {
                                // A single pass over Tables[7] serves both ends of the transfer: a
                                // row can match column 2, column 4 or neither. The loop has no
                                // break, because the two matches can be on different rows.
                                for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; j++)
                                {
		                    if((int)dr[2] == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][0])
		                    {
		                        iBankAccountID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][0];
		                        strBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][1].ToString();
		                        // Column 3 of the sending account is a money-store ID, matched
		                        // against Tables[5] column 0 to get the name passed to the item.
		                        iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][3];
		                        for(int k=0; k<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; k++)
		                        {
		                        	if(iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[k][0])
		                        	{
		                        		strMoneyName = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[k][2].ToString();
		                        		break;
		                        	}
		                        }
		                    }
		                    if((int)dr[4] == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][0])
		                    {
		                        iBankAccountID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][0];
		                        strInBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][1].ToString();
		                    }
                                }
                                // The item receives the row ID, date, sending ID and name,
                                // receiving ID and name, money-store ID and name, and the sum from
                                // column 6.
                                transferMoneyItem = new TransferMoneyItem(dr[0].ToString(), dr[1].ToString(),
                                (int)dr[2], strBankAccountName, (int)dr[4], strInBankAccountName, iBankID, strMoneyName, (decimal)dr[6]);
                                // Insertion by day: the new item goes before the first item with a
                                // strictly later date, so items sharing a date keep table order.
                                // Example: with list dates 01.03 and 05.03, a new 03.03 is
                                // inserted at index 1, while a new 05.03 finds no later date and
                                // is appended.
                                boolIsInserted = false;
                                if(listviewTransferList.Items.Count > 0)
                                {
                                    for(int i=0; i<listviewTransferList.Items.Count; i++)
                                    {
                                        // Each existing item's Text is parsed as a date for the
                                        // comparison.
                                        if(Convert.ToDateTime(transferMoneyItem.TransferDate).Date < Convert.ToDateTime(listviewTransferList.Items[i].Text).Date)
                                        {
                                            listviewTransferList.Items.Insert(i, transferMoneyItem);
                                            boolIsInserted = true;
                                            break;
                                        }
                                    }
                                }
                                if(boolIsInserted == false)
                                {
                                    listviewTransferList.Items.Add(transferMoneyItem);
                                }
                            }
                        }
                    }
                }
            }
            // Selecting item 0 triggers the details load through the selection handler; an empty
            // list disables delete.
            if(listviewTransferList.Items.Count!=0)
            {
                listviewTransferList.Items[0].Selected = true;
                btnDelTransfer.Enabled=true;
            }
            else
            {
                btnDelTransfer.Enabled=false;
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Fills the transfer details box with the sending account's number and bank, a separator,
        /// then the receiving account's number and bank. Like SetBankAccountParam it needs a
        /// selected item, which listviewTransferList_SelectedIndexChanged ensures before calling.
        /// </summary>
        private void SetTransferBankAccountsParam()
        {
            int iBankAccountID;
            string strBankAccountName = "";
            int iBankID = 0;
            string strBankName = "";
            string strBankCode = "";


            lbBankAccountParam.Items.Clear();
            iBankAccountID = ((TransferMoneyItem)listviewTransferList.Items[listviewTransferList.SelectedIndices[0]]).OutBankAccountID;
            // Same lookup as SetBankAccountParam: Tables[7] column 2 is the number, and column 4
            // is the bank ID used to get the name (column 1) and code (column 2) from Tables[6].
            for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
            {
                if(iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
                {
                    strBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
                    iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];
                    for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
                    {
                        if(iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
                        {
       	                    strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
                            strBankCode = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
                            break;
                        }
                    }
                    break;
                }
            }
            lbBankAccountParam.Items.Add("ПЕРЕВЕДЕНО:");
            lbBankAccountParam.Items.Add("Номер счета: " + strBankAccountName);
            lbBankAccountParam.Items.Add("Банк: " + strBankName + " (" + strBankCode + ")");
            lbBankAccountParam.Items.Add("-----------------------------------------------------");
            // The second lookup has the same shape and runs for the receiving account given by
            // InBankAccountID.
            iBankAccountID = ((TransferMoneyItem)listviewTransferList.Items[listviewTransferList.SelectedIndices[0]]).InBankAccountID;
            for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
            {
                if(iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
                {
                    strBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
  	            iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];
                    for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
                    {
                       	if(iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
                       	{
                       		strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
                                strBankCode = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
                                break;
                        }
                    }
                    break;
                }
            }
            lbBankAccountParam.Items.Add("ПОЛУЧЕНО:");
            lbBankAccountParam.Items.Add("Номер счета: " + strBankAccountName);
            lbBankAccountParam.Items.Add("Банк: " + strBankName + " (" + strBankCode + ")");
        }


        #endregion Methods

        #region Event Handlers
        /// <summary>
        /// Sets initial column widths as fractions of the list width, loads the saved period, fills
        /// both lists and focuses the list on the current tab. Example with integer division and a
        /// width of 234: 234/3 = 78 gives balance columns 58, 101 and 73, and 234/4 = 58 gives
        /// transfer columns 54, 56, 56 and 64.
        /// </summary>
        private void TransferMoneyForm_Load(object sender, System.EventArgs e)
        {
            listviewStartSaldoList.Columns[0].Width = listviewStartSaldoList.Width/3-20;
            listviewStartSaldoList.Columns[1].Width = listviewStartSaldoList.Width/3+23;
            listviewStartSaldoList.Columns[2].Width = listviewStartSaldoList.Width/3-5;

            listviewTransferList.Columns[0].Width = listviewTransferList.Width/4-4;
            listviewTransferList.Columns[1].Width = listviewTransferList.Width/4-2;
            listviewTransferList.Columns[2].Width = listviewTransferList.Width/4-2;
            listviewTransferList.Columns[3].Width = listviewTransferList.Width/4+6;


            // The period must be set before SetTransferedBankAccounts runs, because that method
            // parses these strings.
            m_strTransferMoneyStartDate = MainForm.GetMainForm().PeriodRollsStore.StartTransferMoneyBankAccountRollDate;
            m_strTransferMoneyEndDate = MainForm.GetMainForm().PeriodRollsStore.EndTransferMoneyBankAccountRollDate;
            SetMoneySaldo();
            SetTransferedBankAccounts();
            // Reuses the tab handler to focus the list on the tab that is initially selected.
            tabctrlTransferMoney_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Setting DialogResult closes the modal form; nothing is saved here, because each add and
        /// delete has already been committed to the table.
        /// </summary>
        private void MenuItem_Close_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Opens the new-balance dialog and rejects a second starting balance for the same money
        /// store or account. Otherwise it appends a row and refreshes the list.
        /// </summary>
        private void btnNewSaldo_Click(object sender, System.EventArgs e)
        {
            bool boolIsAdded;
            NewStartSaldoMoneyForm newStartSaldoMoneyForm;

            newStartSaldoMoneyForm = new NewStartSaldoMoneyForm();
            if(newStartSaldoMoneyForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            // An empty BankAccountID means a cash balance keyed by CurrencyID, which is compared
            // with column 3 of the existing cash rows.
            if(newStartSaldoMoneyForm.BankAccountID == "")
            {
                boolIsAdded = false;
                for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; i++)
                {
                    if(((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2]==-1) && ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4]==-1))
                    {
                        if(Convert.ToInt32(newStartSaldoMoneyForm.CurrencyID)== (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][3])
                        {
                            boolIsAdded = true;
                            break;
                        }
                    }
                }
                if(boolIsAdded)
                {
                    MessageBox.Show("Начальный остаток уже существует!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            // For an account balance, the duplicate test looks for an existing row whose columns 2
            // and 4 both equal the chosen account ID.
            if(newStartSaldoMoneyForm.BankAccountID != "")
            {
                boolIsAdded = false;
                for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; i++)
                {
                    if(((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2]!=-1) && ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4]!=-1))
                    {
                        if((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2] == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4])
                        {
                            if(Convert.ToInt32(newStartSaldoMoneyForm.BankAccountID) == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2])
                            {
                                boolIsAdded = true;
                                break;
                            }
                        }
                    }
                }
                if(boolIsAdded)
                {
                    MessageBox.Show("Начальный остаток уже существует!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            // The layout written here matches what SetMoneySaldo reads. Cash rows get -1 in
            // columns 2 and 4 and the currency ID in 3 and 5; account rows get the account ID in 2
            // and 4 and -1 in 3 and 5.
            DataRow dataRow = MainForm.GetMainForm().UserDatabase.Tables[11].NewRow();
            dataRow[1] = Convert.ToDateTime(newStartSaldoMoneyForm.SaldoDate);
            if(newStartSaldoMoneyForm.BankAccountID == "")
            {
                dataRow[2] = -1;
                dataRow[3] = Convert.ToInt32(newStartSaldoMoneyForm.CurrencyID);
                dataRow[4] = -1;
                dataRow[5] = Convert.ToInt32(newStartSaldoMoneyForm.CurrencyID);
            }
            else
            {
                dataRow[2] = Convert.ToInt32(newStartSaldoMoneyForm.BankAccountID);
                dataRow[3] = -1;
                dataRow[4] = Convert.ToInt32(newStartSaldoMoneyForm.BankAccountID);
                dataRow[5] = -1;
            }
            dataRow[6] = Convert.ToDecimal(newStartSaldoMoneyForm.SaldoSum);
            // A failure while adding or committing shows an error and leaves the list unchanged.
            // After a successful AcceptChanges, the new row is marked unchanged, so the table
            // holds no pending edits.
            try
            {
                MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Add(dataRow);
                MainForm.GetMainForm().UserDatabase.Tables[11].AcceptChanges();
            }
            catch(Exception)
            {
                MessageBox.Show("Ошибка при добавлении начального остатка!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // Selecting the last item after the rebuild replaces the first-item selection made by
            // SetMoneySaldo, since the list allows only one selection.
            SetMoneySaldo();
            if(listviewStartSaldoList.Items.Count!=0)
            {
                listviewStartSaldoList.Items[listviewStartSaldoList.Items.Count-1].Selected = true;
            }
        }

        /// <summary>
        /// Deletes the selected starting balance after a Yes/No confirmation, locating its table
        /// row by comparing column 0 text with the item's PaymentID.
        /// </summary>
        private void btnDelSaldo_Click(object sender, System.EventArgs e)
        {
            string strSaldoID = "";
            int iSelectedIndex;
            int iRowIndex = 0;

            if(MessageBox.Show("Начальный остаток будет удален. Продолжить?", "Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }
            // Reads the selection unchecked; the button is only enabled while an item is selected.
            iSelectedIndex = listviewStartSaldoList.SelectedIndices[0];
            strSaldoID = ((StartSaldoItem)listviewStartSaldoList.Items[iSelectedIndex]).PaymentID;
            for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; i++)
            {
                 if(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][0].ToString()==strSaldoID)
                 {
                     iRowIndex = i;
                     break;
                 }
            }
            try
            {
                // Delete followed by AcceptChanges removes the row from the table outright instead
                // of leaving it marked as deleted.
                MainForm.GetMainForm().UserDatabase.Tables[11].Rows[iRowIndex].Delete();
                MainForm.GetMainForm().UserDatabase.Tables[11].AcceptChanges();
            }
            catch(Exception)
            {
                MessageBox.Show("Ошибка при удалении начального остатка!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            SetMoneySaldo();
            // SetMoneySaldo only refreshes the details box by selecting an item, so the box is
            // cleared here when no item is left.
            if(listviewStartSaldoList.Items.Count == 0)
            {
                lbStartSaldoBankAccountParam.Items.Clear();
            }
        }

        /// <summary>
        /// Keeps the delete button and details box in step with the selection; with nothing
        /// selected, the box is cleared and delete is disabled.
        /// </summary>
        private void listviewStartSaldoList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(listviewStartSaldoList.SelectedIndices.Count == 0)
            {
                lbStartSaldoBankAccountParam.Items.Clear();
                btnDelSaldo.Enabled = false;
                return;
            }
            btnDelSaldo.Enabled = true;
            SetBankAccountParam();
        }
        /// <summary>
        /// Same pattern for the transfer list, driving btnDelTransfer and the transfer details box.
        /// </summary>
        private void listviewTransferList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(listviewTransferList.SelectedIndices.Count == 0)
            {
                lbBankAccountParam.Items.Clear();
                btnDelTransfer.Enabled=false;
                return;
            }
            btnDelTransfer.Enabled = true;
            SetTransferBankAccountsParam();
        }

        /// <summary>
        /// Moves focus to the list view on the visible tab; index 0 is the starting-balance tab.
        /// </summary>
        private void tabctrlTransferMoney_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(tabctrlTransferMoney.SelectedIndex == 0)
            {
                listviewStartSaldoList.Focus();
            }
            else
            {
                listviewTransferList.Focus();
            }
        }

        /// <summary>
        /// Edits the period in PeriodForm, pre-filled with the current strings. On OK the new dates
        /// go both into the fields and into PeriodRollsStore, which Load reads, so the next opening
        /// of this form starts with them. Only the transfer list is rebuilt.
        /// </summary>
        private void btnTransferPeriod_Click(object sender, System.EventArgs e)
        {
            PeriodForm periodForm = new PeriodForm();
            periodForm.StartDate = m_strTransferMoneyStartDate;
            periodForm.EndDate = m_strTransferMoneyEndDate;

            if(periodForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            m_strTransferMoneyStartDate = periodForm.StartDate;
            m_strTransferMoneyEndDate = periodForm.EndDate;
            MainForm.GetMainForm().PeriodRollsStore.StartTransferMoneyBankAccountRollDate = m_strTransferMoneyStartDate;
            MainForm.GetMainForm().PeriodRollsStore.EndTransferMoneyBankAccountRollDate = m_strTransferMoneyEndDate;
            SetTransferedBankAccounts();
        }

        /// <summary>
        /// Adds a transfer row from NewTransferMoneyForm, with the sending account in column 2, the
        /// receiving account in column 4 and -1 in columns 3 and 5. The new row is listed only if
        /// its date lies within the current period. Equal IDs would give the row the layout of a
        /// bank starting balance.
        /// </summary>
        private void btnNewTransfer_Click(object sender, System.EventArgs e)
        {
            NewTransferMoneyForm newTransferMoneyForm;

            newTransferMoneyForm = new NewTransferMoneyForm();
            if(newTransferMoneyForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            DataRow dataRow = MainForm.GetMainForm().UserDatabase.Tables[11].NewRow();
            dataRow[1] = Convert.ToDateTime(newTransferMoneyForm.TransferDate);
            dataRow[2] = Convert.ToInt32(newTransferMoneyForm.OutBankAccountID);
            dataRow[3] = -1;
            dataRow[4] = Convert.ToInt32(newTransferMoneyForm.InBankAccountID);
            dataRow[5] = -1;
            dataRow[6] = Convert.ToDecimal(newTransferMoneyForm.TransferSum);
            try
            {
                MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Add(dataRow);
                MainForm.GetMainForm().UserDatabase.Tables[11].AcceptChanges();
            }
            catch(Exception)
            {
                MessageBox.Show("Ошибка при добавлении перевода средств!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            SetTransferedBankAccounts();
            // The list is sorted by date, so the last item is the latest-dated transfer in the
            // period.
            if(listviewTransferList.Items.Count!=0)
            {
                listviewTransferList.Items[listviewTransferList.Items.Count-1].Selected = true;
            }
        }

        /// <summary>
        /// Mirror of btnDelSaldo_Click for transfers: confirm, find the row by its ID text, delete,
        /// commit, then rebuild the transfer list.
        /// </summary>
        private void btnDelTransfer_Click(object sender, System.EventArgs e)
        {
            string strTransferID = "";
            int iSelectedIndex;
            int iRowIndex = 0;

            if(MessageBox.Show("Перевод средств будет удален. Продолжить?", "Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }
            iSelectedIndex = listviewTransferList.SelectedIndices[0];
            strTransferID = ((TransferMoneyItem)listviewTransferList.Items[iSelectedIndex]).PaymentID;
            for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; i++)
            {
                 if(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][0].ToString()==strTransferID)
                 {
                     iRowIndex = i;
                     break;
                 }
            }
            try
            {
                MainForm.GetMainForm().UserDatabase.Tables[11].Rows[iRowIndex].Delete();
                MainForm.GetMainForm().UserDatabase.Tables[11].AcceptChanges();
            }
            catch(Exception)
            {
                MessageBox.Show("Ошибка при удалении перевода средств!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            SetTransferedBankAccounts();
            if(listviewTransferList.Items.Count == 0)
            {
                lbBankAccountParam.Items.Clear();
            }
        }

        /// <summary>
        /// Toggles the starting-balance columns between widened and default widths, using the menu
        /// item's text as the toggle state. Widening sets each column to 8 pixels per character of
        /// its longest text when that exceeds the default. Example: at width 234, a 20-character
        /// label gives 160, above the default 101, so column 1 becomes 160.
        /// </summary>
        private void MenuItem_ColSize_SaldoMoney_Click(object sender, System.EventArgs e)
        {
            int iMaxModeyNameLength = 0;
            int iMaxBankAccountLength = 0;
            int iMaxSaldoSumLength = 0;

            if(MenuItem_ColSize_SaldoMoney.Text == "Колонки - Расширить")
            {
                MenuItem_ColSize_SaldoMoney.Text = "Колонки - Оригинальные";
                // The text flips before this check, so on an empty list the next click restores
                // default widths even though nothing was widened.
                if(listviewStartSaldoList.Items.Count==0)
                {
                    return;
                }
                // Finds the longest text, in characters, in each of the three columns across all
                // items.
                for (int i=0; i<listviewStartSaldoList.Items.Count;i++)
                {
                    if(listviewStartSaldoList.Items[i].SubItems[0].Text.Length > iMaxModeyNameLength)
                    {
                        iMaxModeyNameLength = listviewStartSaldoList.Items[i].SubItems[0].Text.Length;
                    }
                    if(listviewStartSaldoList.Items[i].SubItems[1].Text.Length > iMaxBankAccountLength)
                    {
                        iMaxBankAccountLength = listviewStartSaldoList.Items[i].SubItems[1].Text.Length;
                    }
                    if(listviewStartSaldoList.Items[i].SubItems[2].Text.Length > iMaxSaldoSumLength)
                    {
                        iMaxSaldoSumLength = listviewStartSaldoList.Items[i].SubItems[2].Text.Length;
                    }
                }
                if((iMaxModeyNameLength * m_iFontListViewSize) > (listviewStartSaldoList.Width/3-20))
                {
                    listviewStartSaldoList.Columns[0].Width = m_iFontListViewSize * iMaxModeyNameLength;
                }
                else
                {
                    listviewStartSaldoList.Columns[0].Width = listviewStartSaldoList.Width/3-20;
                }
                if((iMaxBankAccountLength * m_iFontListViewSize) > (listviewStartSaldoList.Width/3+23))
                {
                    listviewStartSaldoList.Columns[1].Width = m_iFontListViewSize * iMaxBankAccountLength;
                }
                else
                {
                    listviewStartSaldoList.Columns[1].Width = listviewStartSaldoList.Width/3+23;
                }
                if((iMaxSaldoSumLength * m_iFontListViewSize) > (listviewStartSaldoList.Width/3-5))
                {
                    listviewStartSaldoList.Columns[2].Width = m_iFontListViewSize * iMaxSaldoSumLength;
                }
                else
                {
                    listviewStartSaldoList.Columns[2].Width = listviewStartSaldoList.Width/3-5;
                }
            }
            else
            {
                // Restoring repeats the Load formulas, so the defaults follow the list's current
                // width.
                MenuItem_ColSize_SaldoMoney.Text = "Колонки - Расширить";
            	listviewStartSaldoList.Columns[0].Width = listviewStartSaldoList.Width/3-20;
                listviewStartSaldoList.Columns[1].Width = listviewStartSaldoList.Width/3+23;
                listviewStartSaldoList.Columns[2].Width = listviewStartSaldoList.Width/3-5;
            }
        }

        /// <summary>
        /// Same toggle for the four transfer columns, using the defaults from Load. Example at
        /// width 234: a 10-character date gives 80, wider than the default 54, so column 0 widens
        /// to 80.
        /// </summary>
        private void MenuItem_ColSize_TransferMoney_Click(object sender, System.EventArgs e)
        {
            int iMaxDateLength = 0;
            int iMaxTransferedLength = 0;
            int iMaxRecievedLength = 0;
            int iMaxSumLength = 0;

            if(MenuItem_ColSize_TransferMoney.Text == "Колонки - Расширить")
            {
                MenuItem_ColSize_TransferMoney.Text = "Колонки - Оригинальные";
                // As in the balance handler, the text has already flipped when an empty list
                // returns here.
                if(listviewTransferList.Items.Count==0)
                {
                    return;
                }
                for (int i=0; i<listviewTransferList.Items.Count;i++)
                {
                    if(listviewTransferList.Items[i].SubItems[0].Text.Length > iMaxDateLength)
                    {
                        iMaxDateLength = listviewTransferList.Items[i].SubItems[0].Text.Length;
                    }
                    if(listviewTransferList.Items[i].SubItems[1].Text.Length > iMaxTransferedLength)
                    {
                        iMaxTransferedLength = listviewTransferList.Items[i].SubItems[1].Text.Length;
                    }
                    if(listviewTransferList.Items[i].SubItems[2].Text.Length > iMaxRecievedLength)
                    {
                        iMaxRecievedLength = listviewTransferList.Items[i].SubItems[2].Text.Length;
                    }
                    if(listviewTransferList.Items[i].SubItems[3].Text.Length > iMaxSumLength)
                    {
                        iMaxSumLength = listviewTransferList.Items[i].SubItems[3].Text.Length;
                    }
                }
                // Each column keeps its default width unless its longest text times
                // m_iFontListViewSize is strictly larger.
                if((iMaxDateLength * m_iFontListViewSize) > (listviewTransferList.Width/4-4))
                {
                    listviewTransferList.Columns[0].Width = m_iFontListViewSize * iMaxDateLength;
                }
                else
                {
                    listviewTransferList.Columns[0].Width = listviewTransferList.Width/4-4;
                }
                if((iMaxTransferedLength * m_iFontListViewSize) > (listviewTransferList.Width/4-2))
                {
                    listviewTransferList.Columns[1].Width = m_iFontListViewSize * iMaxTransferedLength;
                }
                else
                {
                    listviewTransferList.Columns[1].Width = listviewTransferList.Width/4-2;
                }
                if((iMaxRecievedLength * m_iFontListViewSize) > (listviewTransferList.Width/4-2))
                {
                    listviewTransferList.Columns[2].Width = m_iFontListViewSize * iMaxRecievedLength;
                }
                else
                {
                    listviewTransferList.Columns[2].Width = listviewTransferList.Width/4-2;
                }
                if((iMaxSumLength * m_iFontListViewSize) > (listviewTransferList.Width/4+6))
                {
                    listviewTransferList.Columns[3].Width = m_iFontListViewSize * iMaxSumLength;
                }
                else
                {
                    listviewTransferList.Columns[3].Width = listviewTransferList.Width/4+6;
                }
            }
            else
            {
                // Restores the four default widths from Load and resets the menu text to the widen
                // state.
                MenuItem_ColSize_TransferMoney.Text = "Колонки - Расширить";
            	listviewTransferList.Columns[0].Width = listviewTransferList.Width/4-4;
                listviewTransferList.Columns[1].Width = listviewTransferList.Width/4-2;
                listviewTransferList.Columns[2].Width = listviewTransferList.Width/4-2;
                listviewTransferList.Columns[3].Width = listviewTransferList.Width/4+6;
            }
        }
        #endregion Event Handlers

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Close = new System.Windows.Forms.MenuItem();
            this.tabctrlTransferMoney = new System.Windows.Forms.TabControl();
            this.tabpageStartSaldo = new System.Windows.Forms.TabPage();
            this.btnDelSaldo = new System.Windows.Forms.Button();
            this.btnNewSaldo = new System.Windows.Forms.Button();
            this.lbStartSaldoBankAccountParam = new System.Windows.Forms.ListBox();
            this.listviewStartSaldoList = new System.Windows.Forms.ListView();
            this.clmnSaldoDate = new System.Windows.Forms.ColumnHeader();
            this.clmnSaldoMoneyStore = new System.Windows.Forms.ColumnHeader();
            this.clmnSaldoSum = new System.Windows.Forms.ColumnHeader();
            this.contextmenuSaldoMoneyListView = new System.Windows.Forms.ContextMenu();
            this.MenuItem_ColSize_SaldoMoney = new System.Windows.Forms.MenuItem();
            this.tabpageTransferMoney = new System.Windows.Forms.TabPage();
            this.btnDelTransfer = new System.Windows.Forms.Button();
            this.btnNewTransfer = new System.Windows.Forms.Button();
            this.lbBankAccountParam = new System.Windows.Forms.ListBox();
            this.btnTransferPeriod = new System.Windows.Forms.Button();
            this.listviewTransferList = new System.Windows.Forms.ListView();
            this.clmnTransferDate = new System.Windows.Forms.ColumnHeader();
            this.clmnTransfered = new System.Windows.Forms.ColumnHeader();
            this.clmnRecieved = new System.Windows.Forms.ColumnHeader();
            this.clmnTransferSum = new System.Windows.Forms.ColumnHeader();
            this.contextmenuTransferMoneyListView = new System.Windows.Forms.ContextMenu();
            this.MenuItem_ColSize_TransferMoney = new System.Windows.Forms.MenuItem();
            this.labelTransferPeriod = new System.Windows.Forms.Label();
            this.tabctrlTransferMoney.SuspendLayout();
            this.tabpageStartSaldo.SuspendLayout();
            this.tabpageTransferMoney.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.MenuItems.Add(this.MenuItem_Close);
            // 
            // MenuItem_Close
            // 
            this.MenuItem_Close.Text = "Закрыть";
            this.MenuItem_Close.Click += new System.EventHandler(this.MenuItem_Close_Click);
            // 
            // tabctrlTransferMoney
            // 
            this.tabctrlTransferMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.tabctrlTransferMoney.Controls.Add(this.tabpageStartSaldo);
            this.tabctrlTransferMoney.Controls.Add(this.tabpageTransferMoney);
            this.tabctrlTransferMoney.Dock = System.Windows.Forms.DockStyle.None;
            this.tabctrlTransferMoney.Location = new System.Drawing.Point(0, 3);
            this.tabctrlTransferMoney.Name = "tabctrlTransferMoney";
            this.tabctrlTransferMoney.SelectedIndex = 0;
            this.tabctrlTransferMoney.Size = new System.Drawing.Size(240, 262);
            this.tabctrlTransferMoney.TabIndex = 0;
            this.tabctrlTransferMoney.SelectedIndexChanged += new System.EventHandler(this.tabctrlTransferMoney_SelectedIndexChanged);
            // 
            // tabpageStartSaldo
            // 
            this.tabpageStartSaldo.BackColor = System.Drawing.Color.Gainsboro;
            this.tabpageStartSaldo.Controls.Add(this.btnDelSaldo);
            this.tabpageStartSaldo.Controls.Add(this.btnNewSaldo);
            this.tabpageStartSaldo.Controls.Add(this.lbStartSaldoBankAccountParam);
            this.tabpageStartSaldo.Controls.Add(this.listviewStartSaldoList);
            this.tabpageStartSaldo.Location = new System.Drawing.Point(0, 0);
            this.tabpageStartSaldo.Name = "tabpageStartSaldo";
            this.tabpageStartSaldo.Size = new System.Drawing.Size(240, 239);
            this.tabpageStartSaldo.Text = "Начальный остаток";
            // 
            // btnDelSaldo
            // 
            this.btnDelSaldo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelSaldo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnDelSaldo.Location = new System.Drawing.Point(71, 216);
            this.btnDelSaldo.Name = "btnDelSaldo";
            this.btnDelSaldo.Size = new System.Drawing.Size(68, 20);
            this.btnDelSaldo.TabIndex = 3;
            this.btnDelSaldo.Text = "Удалить";
            this.btnDelSaldo.Click += new System.EventHandler(this.btnDelSaldo_Click);
            // 
            // btnNewSaldo
            // 
            this.btnNewSaldo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNewSaldo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnNewSaldo.Location = new System.Drawing.Point(3, 216);
            this.btnNewSaldo.Name = "btnNewSaldo";
            this.btnNewSaldo.Size = new System.Drawing.Size(62, 20);
            this.btnNewSaldo.TabIndex = 2;
            this.btnNewSaldo.Text = "Новый...";
            this.btnNewSaldo.Click += new System.EventHandler(this.btnNewSaldo_Click);
            // 
            // lbStartSaldoBankAccountParam
            // 
            this.lbStartSaldoBankAccountParam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.lbStartSaldoBankAccountParam.BackColor = System.Drawing.Color.Gainsboro;
            this.lbStartSaldoBankAccountParam.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbStartSaldoBankAccountParam.ForeColor = System.Drawing.Color.MediumBlue;
            this.lbStartSaldoBankAccountParam.Location = new System.Drawing.Point(3, 158);
            this.lbStartSaldoBankAccountParam.Name = "lbStartSaldoBankAccountParam";
            this.lbStartSaldoBankAccountParam.Size = new System.Drawing.Size(234, 54);
            this.lbStartSaldoBankAccountParam.TabIndex = 0;
            this.lbStartSaldoBankAccountParam.TabStop = false;
            // 
            // listviewStartSaldoList
            // 
            this.listviewStartSaldoList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.listviewStartSaldoList.Columns.Add(this.clmnSaldoDate);
            this.listviewStartSaldoList.Columns.Add(this.clmnSaldoMoneyStore);
            this.listviewStartSaldoList.Columns.Add(this.clmnSaldoSum);
            this.listviewStartSaldoList.ContextMenu = this.contextmenuSaldoMoneyListView;
            this.listviewStartSaldoList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.listviewStartSaldoList.FullRowSelect = true;
            this.listviewStartSaldoList.Location = new System.Drawing.Point(3, 3);
            this.listviewStartSaldoList.Name = "listviewStartSaldoList";
            this.listviewStartSaldoList.MultiSelect = false;
            this.listviewStartSaldoList.Size = new System.Drawing.Size(234, 157);
            this.listviewStartSaldoList.TabIndex = 1;
            this.listviewStartSaldoList.View = System.Windows.Forms.View.Details;
            this.listviewStartSaldoList.SelectedIndexChanged += new System.EventHandler(this.listviewStartSaldoList_SelectedIndexChanged);
            // 
            // clmnSaldoDate
            // 
            this.clmnSaldoDate.Text = "Дата";
            this.clmnSaldoDate.Width = 59;
            // 
            // clmnSaldoMoneyStore
            // 
            this.clmnSaldoMoneyStore.Text = "Средства";
            this.clmnSaldoMoneyStore.Width = 116;
            // 
            // clmnSaldoSum
            // 
            this.clmnSaldoSum.Text = "Сумма";
            this.clmnSaldoSum.Width = 55;
            // 
            // contextmenuSaldoMoneyListView
            // 
            this.contextmenuSaldoMoneyListView.MenuItems.Add(this.MenuItem_ColSize_SaldoMoney);
            // 
            // MenuItem_ColSize_SaldoMoney
            // 
            this.MenuItem_ColSize_SaldoMoney.Text = "Колонки - Расширить";
            this.MenuItem_ColSize_SaldoMoney.Click += new System.EventHandler(this.MenuItem_ColSize_SaldoMoney_Click);
            // 
            // tabpageTransferMoney
            // 
            this.tabpageTransferMoney.BackColor = System.Drawing.Color.Gainsboro;
            this.tabpageTransferMoney.Controls.Add(this.btnDelTransfer);
            this.tabpageTransferMoney.Controls.Add(this.btnNewTransfer);
            this.tabpageTransferMoney.Controls.Add(this.lbBankAccountParam);
            this.tabpageTransferMoney.Controls.Add(this.btnTransferPeriod);
            this.tabpageTransferMoney.Controls.Add(this.listviewTransferList);
            this.tabpageTransferMoney.Controls.Add(this.labelTransferPeriod);
            this.tabpageTransferMoney.Location = new System.Drawing.Point(0, 0);
            this.tabpageTransferMoney.Name = "tabpageTransferMoney";
            this.tabpageTransferMoney.Size = new System.Drawing.Size(240, 239);
            this.tabpageTransferMoney.Text = "Перевод средств";
            // 
            // btnDelTransfer
            // 
            this.btnDelTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelTransfer.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnDelTransfer.Location = new System.Drawing.Point(71, 216);
            this.btnDelTransfer.Name = "btnDelTransfer";
            this.btnDelTransfer.Size = new System.Drawing.Size(68, 20);
            this.btnDelTransfer.TabIndex = 3;
            this.btnDelTransfer.Text = "Удалить";
            this.btnDelTransfer.Click += new System.EventHandler(this.btnDelTransfer_Click);
            // 
            // btnNewTransfer
            // 
            this.btnNewTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNewTransfer.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnNewTransfer.Location = new System.Drawing.Point(3, 216);
            this.btnNewTransfer.Name = "btnNewTransfer";
            this.btnNewTransfer.Size = new System.Drawing.Size(62, 20);
            this.btnNewTransfer.TabIndex = 2;
            this.btnNewTransfer.Text = "Новый...";
            this.btnNewTransfer.Click += new System.EventHandler(this.btnNewTransfer_Click);
            // 
            // lbBankAccountParam
            // 
            this.lbBankAccountParam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.lbBankAccountParam.BackColor = System.Drawing.Color.Gainsboro;
            this.lbBankAccountParam.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbBankAccountParam.ForeColor = System.Drawing.Color.MediumBlue;
            this.lbBankAccountParam.Location = new System.Drawing.Point(3, 119);
            this.lbBankAccountParam.Name = "lbBankAccountParam";
            this.lbBankAccountParam.Size = new System.Drawing.Size(234, 93);
            this.lbBankAccountParam.TabIndex = 0;
            this.lbBankAccountParam.TabStop = false;
            // 
            // btnTransferPeriod
            // 
            this.btnTransferPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTransferPeriod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnTransferPeriod.Location = new System.Drawing.Point(170, 1);
            this.btnTransferPeriod.Name = "btnTransferPeriod";
            this.btnTransferPeriod.Size = new System.Drawing.Size(67, 20);
            this.btnTransferPeriod.TabIndex = 0;
            this.btnTransferPeriod.Text = "Период...";
            this.btnTransferPeriod.Click += new System.EventHandler(this.btnTransferPeriod_Click);
            // 
            // listviewTransferList
            // 
            this.listviewTransferList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.listviewTransferList.Columns.Add(this.clmnTransferDate);
            this.listviewTransferList.Columns.Add(this.clmnTransfered);
            this.listviewTransferList.Columns.Add(this.clmnRecieved);
            this.listviewTransferList.Columns.Add(this.clmnTransferSum);
            this.listviewTransferList.ContextMenu = this.contextmenuTransferMoneyListView;
            this.listviewTransferList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.listviewTransferList.FullRowSelect = true;
            this.listviewTransferList.Location = new System.Drawing.Point(3, 24);
            this.listviewTransferList.Name = "listviewTransferList";
            this.listviewTransferList.MultiSelect = false;
            this.listviewTransferList.Size = new System.Drawing.Size(234, 98);
            this.listviewTransferList.TabIndex = 1;
            this.listviewTransferList.View = System.Windows.Forms.View.Details;
            this.listviewTransferList.SelectedIndexChanged += new System.EventHandler(this.listviewTransferList_SelectedIndexChanged);
            // 
            // clmnTransferDate
            // 
            this.clmnTransferDate.Text = "Дата";
            this.clmnTransferDate.Width = 52;
            // 
            // clmnTransfered
            // 
            this.clmnTransfered.Text = "Переведено";
            this.clmnTransfered.Width = 70;
            // 
            // clmnRecieved
            // 
            this.clmnRecieved.Text = "Получено";
            this.clmnRecieved.Width = 61;
            // 
            // clmnTransferSum
            // 
            this.clmnTransferSum.Text = "Сумма";
            this.clmnTransferSum.Width = 47;
            // 
            // contextmenuTransferMoneyListView
            // 
            this.contextmenuTransferMoneyListView.MenuItems.Add(this.MenuItem_ColSize_TransferMoney);
            // 
            // MenuItem_ColSize_TransferMoney
            // 
            this.MenuItem_ColSize_TransferMoney.Text = "Колонки - Расширить";
            this.MenuItem_ColSize_TransferMoney.Click += new System.EventHandler(this.MenuItem_ColSize_TransferMoney_Click);
            // 
            // labelTransferPeriod
            // 
            this.labelTransferPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.labelTransferPeriod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelTransferPeriod.Location = new System.Drawing.Point(3, 4);
            this.labelTransferPeriod.Name = "labelTransferPeriod";
            this.labelTransferPeriod.Size = new System.Drawing.Size(161, 15);
            this.labelTransferPeriod.Text = "Период:";
            // 
            // TransferMoneyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Text = "Перевод средств";
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.tabctrlTransferMoney);
            this.Menu = this.menuMain;
            this.Name = "TransferMoneyForm";
            this.Load += new System.EventHandler(this.TransferMoneyForm_Load);
            this.tabctrlTransferMoney.ResumeLayout(false);
            this.tabpageStartSaldo.ResumeLayout(false);
            this.tabpageTransferMoney.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code

    }
}
