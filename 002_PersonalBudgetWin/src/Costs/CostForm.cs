/*
 * Shows the cost records for one business, one cost article and one date period, and lets the user
 * add, edit and delete them. Control runs from the business combo box to the article tree to the
 * cost list. SetBusinessList sets m_iBusinessID, SetCostArticleList fills the tree for it and
 * resets m_iArticleID, and SetCostItemList lists that article's costs, so they must run in that
 * order. Selecting a cost calls SetMoneyType, which caches account details that the edit handler
 * reads. Each change is written into the shared DataTables, committed with AcceptChanges, then the
 * list is rebuilt.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PersonalBudgetWin.Finances;
using PersonalBudgetWin.Currencys;

namespace PersonalBudgetWin.Costs {
public partial class CostForm : Form {
	#region class properties ...
	/// <summary>
	/// Positions of tables in UserDatabase.Tables and of columns inside them; every lookup in this
	/// form reads rows by these numeric indexes, so they must match the dataset layout.
	/// </summary>
	private const int g_iDbBusinessTable = 0;

	private const int g_iDbArticlesTable = 3;
	private const int g_iDbArticlesTable_ID = 0;
	private const int g_iDbArticlesTable_Name = 1;
	private const int g_iDbArticlesTable_BusinessID = 2;

	private const int g_iDbCostsTable = 4;
	private const int g_iDbCostsTable_ID = 0;
	private const int g_iDbCostsTable_CostDate = 1;
	private const int g_iDbCostsTable_CostName = 2;
	private const int g_iDbCostsTable_CostSum = 3;
	private const int g_iDbCostsTable_ArticleID = 4;
	private const int g_iDbCostsTable_CurrencyID = 5;
	/// <summary>
	/// Column of the costs table that holds the bank account ID, or g_iIsNotBankAccount for a cash
	/// payment.
	/// </summary>
	private const int g_iDbCostAccount = 6;

	private const int g_iDbCurrencysTable = 5;
	private const int g_iDbCurrencysTable_ID = 0;
	private const int g_iDbCurrencysTable_ABR = 2;

	private const int g_iDbBanksTable = 6;
	private const int g_iDbBanksTable_ID = 0;
	private const int g_iDbBanksTable_Name = 1;
	private const int g_iDbBanksTable_Placement = 2;

	private const int g_iDbBanksAccountsTable = 7;
	private const int g_iBankAccountsTable_ID = 0;
	private const int g_iBankAccountsTable_Name = 1;
	private const int g_iBankAccountsTable_Number = 2;
	private const int g_iBankAccountsTable_BankID = 4;

	/// <summary>
	/// Marks cash in the account column; SetMoneyType and the new and edit handlers test against
	/// it, and an empty BankAccountID from the dialog maps to it.
	/// </summary>
	private const int g_iIsNotBankAccount = -1;

	/// <summary>
	/// Passed to NewEditCostItemForm.SetOpenMode to choose between creating and editing a cost.
	/// </summary>
	private const int MODE_NEW_COST = 0;
	private const int MODE_EDIT_COST = 1;

	/// <summary>
	/// Period bounds kept as date strings; they are parsed with Convert.ToDateTime on each use and
	/// shared with MainForm.PeriodRollsStore.
	/// </summary>
	private string m_strRollStartDate;
	private string m_strRollEndDate;

	/// <summary>
	/// A value of -1 in m_iBusinessID or m_iArticleID means no business or no article (the tree
	/// root) is selected.
	/// </summary>
	private int    m_iBusinessID;
	private int    m_iArticleID;
	private int    m_iBankAccountID;

	/// <summary>
	/// Filled by SetMoneyType for the currently selected cost and read by btnEditCost_Click to
	/// prefill the dialog.
	/// </summary>
	private string m_strBankAccountName;
	private	string m_strBankAccountNumber;

	private int    m_iBankID;
	private string m_strBankName;
	private string m_strBankPlacement;
	#endregion

	#region class methods...
	public CostForm() {
		InitializeComponent();
	}

	/// <summary>
	/// Fills the combo box with column 1 of each business row and takes the ID from column 0 of the
	/// row at the same index, so combo order must equal row order. With no businesses the ID
	/// becomes -1 and every action button except refresh is disabled.
	/// </summary>
	private void SetBusinessList() {
		cbBusiness.Items.Clear();

		foreach(DataRow RowData in MainForm.GetMainForm().UserDatabase.Tables[g_iDbBusinessTable].Rows) {
			cbBusiness.Items.Add(RowData[1].ToString());
		}

		if(cbBusiness.Items.Count != 0) {
			// Changing SelectedIndex from code also raises cbBusiness_SelectedIndexChanged, which
			// reloads articles and costs for this business.
			cbBusiness.SelectedIndex = 0;
			m_iBusinessID = Convert.ToInt32(MainForm.GetMainForm()
						   .UserDatabase.Tables[g_iDbBusinessTable].Rows[cbBusiness.SelectedIndex][0]);
		}
		else {
			m_iBusinessID = -1;
			btnNewCost.Enabled = false;
			btnEditCost.Enabled = false;
			btnDelCost.Enabled = false;
			btnPeriod.Enabled = false;
		}
	}

	/// <summary>
	/// Rebuilds the root node's children from the articles whose business column equals
	/// m_iBusinessID, then selects the root and clears the list, leaving no article chosen.
	/// </summary>
	private void SetCostArticleList() {
		treeviewCostArticles.Nodes[0].Nodes.Clear();

		foreach(DataRow RowData in MainForm.GetMainForm().UserDatabase.Tables[g_iDbArticlesTable].Rows) {
			if(m_iBusinessID == Convert.ToInt32(RowData[g_iDbArticlesTable_BusinessID])) {
				// ArticleItem is a tree node carrying the article ID that
				// treeviewCostArticles_AfterSelect reads back.
				ArticleItem Item = new ArticleItem(Convert.ToInt32((RowData[g_iDbArticlesTable_ID])),
												   RowData[g_iDbArticlesTable_Name].ToString());
				treeviewCostArticles.Nodes[0].Nodes.Add(Item);
			}
		}

		treeviewCostArticles.ExpandAll();

		treeviewCostArticles.SelectedNode = treeviewCostArticles.Nodes[0];
		listviewCostItems.Items.Clear();

		btnNewCost.Enabled = false;
		btnEditCost.Enabled = false;
		btnDelCost.Enabled = false;
		// With -1 here, a following SetCostItemList only matches cost rows whose article column is
		// -1.
		m_iArticleID = -1;
	}

	/// <summary>
	/// Lists the costs of m_iArticleID dated within the period, inclusive at both ends and compared
	/// by date only. Each row gets its currency abbreviation from the currencies table and is
	/// placed before the first listed item with a strictly later date, so the list ascends by date
	/// and equal dates keep table order. E.g. dates 5, 3, 3 arrive: 5 is added; 3 goes before 5;
	/// the second 3 goes after the first 3 and before 5.
	/// </summary>
	private void SetCostItemList() {
		bool bAdd = false;

		CostItem costItem;
		string strCurrencyABR = "";

		listviewCostItems.Items.Clear();

		foreach(DataRow RowData in MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].Rows) {
			if(m_iArticleID == Convert.ToInt32(RowData[g_iDbCostsTable_ArticleID])) {

				DateTime dtWork = Convert.ToDateTime(RowData[g_iDbCostsTable_CostDate].ToString());
				if(dtWork.Date >= Convert.ToDateTime(m_strRollStartDate).Date) {
					dtWork = Convert.ToDateTime(RowData[g_iDbCostsTable_CostDate].ToString());
					if(dtWork.Date <= Convert.ToDateTime(m_strRollEndDate).Date) {

						for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[g_iDbCurrencysTable].Rows.Count; i++) {
							if(Convert.ToInt32(RowData[g_iDbCostsTable_CurrencyID]) ==
									Convert.ToInt32(MainForm.GetMainForm()
														.UserDatabase.Tables[g_iDbCurrencysTable]
														  .Rows[i][g_iDbCurrencysTable_ID])) {

								strCurrencyABR = MainForm.GetMainForm()
														.UserDatabase.Tables[g_iDbCurrencysTable]
														  .Rows[i][g_iDbCurrencysTable_ABR].ToString();
								break;
							}
						}

						// The sort below parses each list item's Text as a date, so a CostItem's
						// Text must hold a parseable date.
						costItem = new CostItem(
										RowData[g_iDbCostsTable_ID].ToString(),
										RowData[g_iDbCostsTable_CostDate].ToString(),
										RowData[g_iDbCostsTable_CostName].ToString(),
										RowData[g_iDbCostsTable_CostSum].ToString(),
										RowData[g_iDbCostsTable_CurrencyID].ToString(), strCurrencyABR,
										RowData[g_iDbCostAccount].ToString());

						bAdd = false;

						if(listviewCostItems.Items.Count > 0) {
							for(int i=0; i<listviewCostItems.Items.Count; i++) {
								dtWork = Convert.ToDateTime(costItem.CostDate);

								if((dtWork.Date) < (Convert.ToDateTime(listviewCostItems.Items[i].Text)).Date) {

									listviewCostItems.Items.Insert(i, costItem);
									bAdd = true;
									break;
								}
							}
						}

						if(!bAdd) {
							listviewCostItems.Items.Add(costItem);
						}
					}
				}
			}
		}

		// Selecting the first item raises SelectedIndexChanged, which fills the money panel
		// through SetMoneyType.
		if(listviewCostItems.Items.Count != 0) {
			listviewCostItems.Items[0].Selected = true;
			btnEditCost.Enabled = true;
			btnDelCost.Enabled = true;
		}
		else {
			btnEditCost.Enabled = false;
			btnDelCost.Enabled = false;
		}
	}

	/// <summary>
	/// Shows how the selected cost was paid. It reads the account ID from the selected CostItem and
	/// shows a cash line for -1; otherwise it finds the account row, then that account's bank row
	/// by BankID, and lists the account name, number, and bank with its placement. At least one
	/// item must be selected.
	/// </summary>
	private void SetMoneyType() {
		lbMoney.Items.Clear();

		m_iBankAccountID = Convert.ToInt32((listviewCostItems.Items[listviewCostItems.SelectedIndices[0]] as CostItem).BankAccountID);

		if(m_iBankAccountID == g_iIsNotBankAccount) {
			lbMoney.Items.Add("Наличные средства");
			return;
		}

		for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[g_iDbBanksAccountsTable].Rows.Count; i++) {
			if(m_iBankAccountID ==
					  Convert.ToInt32(MainForm.GetMainForm()
						  .UserDatabase.Tables[g_iDbBanksAccountsTable]
						  .Rows[i][g_iBankAccountsTable_ID])) {

				m_strBankAccountName = MainForm.GetMainForm()
												.UserDatabase.Tables[g_iDbBanksAccountsTable]
												  .Rows[i][g_iBankAccountsTable_Name].ToString();

				m_strBankAccountNumber = MainForm.GetMainForm()
												.UserDatabase.Tables[g_iDbBanksAccountsTable]
												  .Rows[i][g_iBankAccountsTable_Number].ToString();

				m_iBankID = Convert.ToInt32(MainForm.GetMainForm()
												.UserDatabase.Tables[g_iDbBanksAccountsTable]
												  .Rows[i][g_iBankAccountsTable_BankID]);

				for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[g_iDbBanksTable].Rows.Count; j++) {
					if(m_iBankID ==
							Convert.ToInt32(MainForm.GetMainForm()
												.UserDatabase.Tables[g_iDbBanksTable]
												  .Rows[j][g_iDbBanksTable_ID])) {

						m_strBankName = MainForm.GetMainForm()
												.UserDatabase.Tables[g_iDbBanksTable]
												  .Rows[j][g_iDbBanksTable_Name].ToString();

						m_strBankPlacement = MainForm.GetMainForm()
												.UserDatabase.Tables[g_iDbBanksTable]
												  .Rows[j][g_iDbBanksTable_Placement].ToString();
						break;
					}
				}

				break;
			}
		}

		lbMoney.Items.Add("Банковский счет <"+m_strBankAccountName+">");
		lbMoney.Items.Add("Номер счета: "+m_strBankAccountNumber);
		lbMoney.Items.Add("Банк: "+m_strBankName+" ("+m_strBankPlacement+")");
	}

	#region event handlers ...
	/// <summary>
	/// Loads the saved period from the main form, shows it in the title, then fills businesses,
	/// articles and costs in the order each step's ID depends on.
	/// </summary>
	private void CostForm_Load(object sender, EventArgs e) {
		/* set labels for tool tip */
		tooltipMain.SetToolTip(btnNewCost, "Новый расход");
		tooltipMain.SetToolTip(btnEditCost, "Изменить расход");
		tooltipMain.SetToolTip(btnDelCost, "Удалить расход");
		tooltipMain.SetToolTip(btnPeriod, "Период");
		tooltipMain.SetToolTip(btnUpdate, "Обновить");

		m_strRollStartDate = MainForm.GetMainForm().PeriodRollsStore.StartCostRollDate;
		m_strRollEndDate = MainForm.GetMainForm().PeriodRollsStore.EndCostRollDate;
		this.Text = "Расходы - ("+m_strRollStartDate+" - "+m_strRollEndDate+")";

		SetBusinessList();
		SetCostArticleList();
		SetCostItemList();
	}

	/// <summary>
	/// Calls back into the main form each time this window closes.
	/// </summary>
	private void CostForm_FormClosing(object sender, FormClosingEventArgs e) {
		MainForm.GetMainForm().SetEnableCostMenuItem();
	}

	/// <summary>
	/// Rebuilds every level from the database, dropping the current article selection.
	/// </summary>
	private void btnUpdate_Click(object sender, EventArgs e) {
		SetBusinessList();
		SetCostArticleList();
		SetCostItemList();
	}

	/// <summary>
	/// Takes the new business ID from the row at the combo's index and reloads its articles; the
	/// article list resets m_iArticleID before the cost list is rebuilt.
	/// </summary>
	private void cbBusiness_SelectedIndexChanged(object sender, EventArgs e) {
		m_iBusinessID = Convert.ToInt32(MainForm.GetMainForm()
						  .UserDatabase.Tables[g_iDbBusinessTable].Rows[cbBusiness.SelectedIndex][0]);

		SetCostArticleList();
		SetCostItemList();
	}

	/// <summary>
	/// The root node stands for no article: it disables all cost buttons and sets the ID to -1. Any
	/// other node is an ArticleItem whose ID drives the cost list; edit and delete are then enabled
	/// by SetCostItemList only if costs exist.
	/// </summary>
	private void treeviewCostArticles_AfterSelect(object sender, TreeViewEventArgs e) {
		if(treeviewCostArticles.SelectedNode == treeviewCostArticles.Nodes[0]) {
			btnNewCost.Enabled = false;
			btnEditCost.Enabled = false;
			btnDelCost.Enabled = false;
			m_iArticleID = -1;
		}
		else {
			btnNewCost.Enabled = true;

			/* update article id */
			m_iArticleID = (treeviewCostArticles.SelectedNode as ArticleItem).ArticleID;
		}

		SetCostItemList();
	}

	/// <summary>
	/// Also raised when the selection is cleared, for example while it moves to another row, so the
	/// empty case disables edit and delete and clears the money panel.
	/// </summary>
	private void listviewCostItems_SelectedIndexChanged(object sender, EventArgs e) {
		if(listviewCostItems.SelectedIndices.Count > 0) {
			btnEditCost.Enabled = true;
			btnDelCost.Enabled = true;
			SetMoneyType();
			return;
		}

		lbMoney.Items.Clear();
		btnEditCost.Enabled = false;
		btnDelCost.Enabled = false;
	}

	/// <summary>
	/// Lets the user pick a new period; on OK it is written back to PeriodRollsStore so the main
	/// form keeps it, and only the cost list is rebuilt.
	/// </summary>
	private void btnPeriod_Click(object sender, EventArgs e) {
		/* set date period ...*/
		PeriodForm wndPeriodForm = new PeriodForm();

		wndPeriodForm.StartDate = m_strRollStartDate;
		wndPeriodForm.EndDate = m_strRollEndDate;

		if(wndPeriodForm.ShowDialog() == DialogResult.Cancel) {
			return;
		}

		m_strRollStartDate = wndPeriodForm.StartDate;
		m_strRollEndDate = wndPeriodForm.EndDate;

		/* update in main page storage */
		MainForm.GetMainForm().PeriodRollsStore.StartCostRollDate = m_strRollStartDate;
		MainForm.GetMainForm().PeriodRollsStore.EndCostRollDate = m_strRollEndDate;

		this.Text = "Расходы - ("+m_strRollStartDate+" - "+m_strRollEndDate+")";

		SetCostItemList();
	}

	/// <summary>
	/// Adds a cost under the selected article; the button is enabled only while an article node is
	/// selected. Date, sum and currency arrive from the dialog as strings and are converted into
	/// the column types.
	/// </summary>
	private void btnNewCost_Click(object sender, EventArgs e) {
		/* show new cost item form */
		NewEditCostItemForm wndNewEditForm = new NewEditCostItemForm();

		wndNewEditForm.SetOpenMode(MODE_NEW_COST);

		if(wndNewEditForm.ShowDialog() == DialogResult.Cancel) {
			return;
		}

		/* add cost item into database ... */
		DataRow RowData = MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].NewRow();

		RowData[g_iDbCostsTable_CostDate] = Convert.ToDateTime(wndNewEditForm.CostDate);
		RowData[g_iDbCostsTable_CostName] = wndNewEditForm.CostName;
		RowData[g_iDbCostsTable_CostSum] = Convert.ToDecimal(wndNewEditForm.CostSum);
		RowData[g_iDbCostsTable_ArticleID] = m_iArticleID;
		RowData[g_iDbCostsTable_CurrencyID] = Convert.ToInt32(wndNewEditForm.CurrencyID);

		// An empty account ID from the dialog means cash and is stored as -1.
		if(wndNewEditForm.BankAccountID == "") {
			RowData[g_iDbCostAccount] = g_iIsNotBankAccount;
		}
		else {
			RowData[g_iDbCostAccount] = Convert.ToInt32(wndNewEditForm.BankAccountID);
		}

		// AcceptChanges commits the new row in the in-memory table; on any failure a message is
		// shown and the list is left as it was.
		try {
			MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].Rows.Add(RowData);
			MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].AcceptChanges();
		}
		catch(System.Exception) {
			MessageBox.Show("Ошибка при добавлении элемента расхода!", "Личный бюджет",
							MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			return;
		}

		SetCostItemList();

		// The list is sorted by date, so the last item is the latest-dated cost, not necessarily
		// the one just added.
		if(listviewCostItems.Items.Count != 0) {
			listviewCostItems.Items[listviewCostItems.Items.Count-1].Selected = true;
		}
	}

	/// <summary>
	/// Prefills the dialog from the selected CostItem and from the account fields that SetMoneyType
	/// cached for that selection. It then finds the table row whose ID text equals the item's
	/// CostID. Nothing is written when the dialog is cancelled or reports no change.
	/// </summary>
	private void btnEditCost_Click(object sender, EventArgs e) {
		/* show edit cost item form */
		NewEditCostItemForm wndNewEditForm = new NewEditCostItemForm();

		wndNewEditForm.SetOpenMode(MODE_EDIT_COST);

		string strCostID = "";
		int    iItemIndex = 0;

		int    iSelIndex = listviewCostItems.SelectedIndices[0];
		strCostID = (listviewCostItems.Items[iSelIndex] as CostItem).CostID;

		wndNewEditForm.CostDate = (listviewCostItems.Items[iSelIndex] as CostItem).CostDate;
		wndNewEditForm.CostName = (listviewCostItems.Items[iSelIndex] as CostItem).CostName;
		wndNewEditForm.CostSum = (listviewCostItems.Items[iSelIndex] as CostItem).CostSum;
		wndNewEditForm.CurrencyID = (listviewCostItems.Items[iSelIndex] as CostItem).CurrencyID;
		wndNewEditForm.CurrencyABR = (listviewCostItems.Items[iSelIndex] as CostItem).CurrencyABR;

		if(m_iBankAccountID == g_iIsNotBankAccount) {
			wndNewEditForm.BankAccountID = "";
		}
		else {
			wndNewEditForm.BankAccountID = m_iBankAccountID.ToString();
			wndNewEditForm.BankAccountName = m_strBankAccountName;
		}

		// The row position is looked up by comparing ID strings before the dialog opens.
		for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].Rows.Count; i++) {
			if(MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].Rows[i][g_iDbCostsTable_ID].ToString() == strCostID) {
				iItemIndex = i;
				break;
			}
		}

		/* show form ... */
		if(wndNewEditForm.ShowDialog() == DialogResult.Cancel) {
			return;
		}

		if(!wndNewEditForm.DataChanged) {
			return;
		}

		/* update cost item into database ... */
		try {
			MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].Rows[iItemIndex][g_iDbCostsTable_CostDate] =
							Convert.ToDateTime(wndNewEditForm.CostDate);
			MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].Rows[iItemIndex][g_iDbCostsTable_CostName] =
							wndNewEditForm.CostName;
			MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].Rows[iItemIndex][g_iDbCostsTable_CostSum] =
							Convert.ToDecimal(wndNewEditForm.CostSum);
			MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].Rows[iItemIndex][g_iDbCostsTable_CurrencyID] =
							Convert.ToInt32(wndNewEditForm.CurrencyID);

			if(wndNewEditForm.BankAccountID == "") {
				MainForm.GetMainForm()
							.UserDatabase.Tables[g_iDbCostsTable]
							  .Rows[iItemIndex][g_iDbCostAccount] = g_iIsNotBankAccount;
			}
			else {
				MainForm.GetMainForm()
							.UserDatabase.Tables[g_iDbCostsTable]
							  .Rows[iItemIndex][g_iDbCostAccount] = Convert.ToInt32(wndNewEditForm.BankAccountID);
			}

			MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].AcceptChanges();
		}
		catch(System.Exception) {
			MessageBox.Show("Ошибка при изменении элемента расхода!", "Личный бюджет",
							MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			return;
		}

		// After the rebuild the item is found again by ID, because a changed date can move it to
		// another position.
		SetCostItemList();

		for(int i=0; i<listviewCostItems.Items.Count; i++) {
			if((listviewCostItems.Items[i] as CostItem).CostID == strCostID) {
				listviewCostItems.Items[i].Selected = true;
				break;
			}
		}
	}

	/// <summary>
	/// Asks for confirmation, locates the selected cost's row by ID and removes it; Delete followed
	/// by AcceptChanges takes the row out of the table.
	/// </summary>
	private void btnDelCost_Click(object sender, EventArgs e) {
		/* question... */
		if(MessageBox.Show("Расход будет удален. Продолжить?", "Личный бюджет",
						   MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)
									== DialogResult.No) {
			return;
		}

		/* delete cost item from database ... */
		string strCostID = "";
		int    iItemIndex = 0;

		int    iSelIndex = listviewCostItems.SelectedIndices[0];
		strCostID = (listviewCostItems.Items[iSelIndex] as CostItem).CostID;

		for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].Rows.Count; i++) {
			if(MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].Rows[i][g_iDbCostsTable_ID].ToString() == strCostID) {
				iItemIndex = i;
				break;
			}
		}

		try {
			MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].Rows[iItemIndex].Delete();
			MainForm.GetMainForm().UserDatabase.Tables[g_iDbCostsTable].AcceptChanges();
		}
		catch(System.Exception) {
			MessageBox.Show("Ошибка при удалении элемента расхода!", "Личный бюджет",
							MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			return;
		}

		SetCostItemList();

		// SetCostItemList selects the first remaining item, which refreshes the money panel; when
		// none remains the panel would still show the deleted cost's payment, so it is cleared
		// here.
		if(listviewCostItems.Items.Count == 0) {
			lbMoney.Items.Clear();
		}
	}
	#endregion
	#endregion
}
}
