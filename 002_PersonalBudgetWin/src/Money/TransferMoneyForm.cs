/*
 * Lets the user view, add and delete opening balances and transfers between accounts. All of these
 * are kept as rows of table 11 of the main form's UserDatabase and are told apart by -1 markers.
 * If columns 2 and 4 are both -1, the row is a cash balance for the currency in column 3; if they
 * are equal, it is an account balance; if they are two different ids, it is a transfer. On load
 * the period dates come from PeriodRollsStore and both list views are filled; each add or delete
 * edits table 11, calls AcceptChanges and rebuilds the affected list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace PersonalBudgetWin.Money
{
    public class TransferMoneyForm : System.Windows.Forms.Form
    {
        private int m_iFontListViewSize = 8;
        /// <summary>
        /// Transfer period bounds held as date strings; they are read from and written back to the
        /// main form's PeriodRollsStore and parsed with Convert.ToDateTime, so they follow the
        /// current culture's date format.
        /// </summary>
        private string m_strTransferMoneyStartDate;
        private string m_strTransferMoneyEndDate;

        /// <summary>
        /// Rebuilds the opening balance list in two passes. The first pass finds cash balances: for
        /// every table 5 row it keeps table 11 rows whose columns 2 and 4 are -1 and whose column 3
        /// equals that table 5 id. The second pass takes each table 7 row and keeps table 11 rows
        /// whose columns 2 and 4 both equal its id. The list is therefore grouped by table order,
        /// not sorted by date.
        /// </summary>
        private void SetMoneySaldo()
        {
            int iBankAccountID;
            string strCurrencyName;
            int iMoneyStoreID;
            string strMoneyStoreName;
            decimal dSaldoSum;

            iBankAccountID = 0;
            strCurrencyName = "";
            iMoneyStoreID = 0;
            strMoneyStoreName = "";
            dSaldoSum = 0;

            listviewStartSaldoList.Items.Clear();

            // With no table 5 rows the method returns before either pass, so account balances are
            // not listed either and btnDelSaldo keeps whatever Enabled state it had.
            if (MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count == 0)
                return;

            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; j++)
            {
                // Column 0 of table 5 is compared with column 3 of table 11, where
                // btnNewSaldo_Click writes the currency id of a cash balance; column 2 supplies
                // the name shown.
                iBankAccountID = (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][0];
                strCurrencyName = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][2].ToString();

                for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; i++)
                {
                    if ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2] == -1 &&
                        (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4] == -1 &&
                        iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][3])
                    {
                        // Column 6 holds the amount; the direct cast needs a decimal value, so a
                        // DBNull there throws.
                        dSaldoSum = (decimal)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][6];

                        // Cash entries pass -1 as the money store id and the table 5 id in the
                        // bank account slot, and use the fixed cash caption.
                        listviewStartSaldoList.Items.Add (
                            new StartSaldoItem(
                                MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][0].ToString(),
                                MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][1].ToString(),
                                "Наличные",
                                dSaldoSum,
                                -1,
                                iBankAccountID,
                                strCurrencyName
                            )
                        );
                    }
                }
            }

            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; j++)
            {
                iMoneyStoreID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][0];
                strMoneyStoreName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][1].ToString();
                // Column 3 of table 7 is the key matched against table 5 below to find the
                // currency name shown for this account.
                iBankAccountID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][3];

                for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; k++)
                {
                    if (iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[k][0])
                    {
                        strCurrencyName = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[k][2].ToString();
                        break;
                    }
                }

                
                for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; i++)
                {
                    // Keeps only rows whose columns 2 and 4 both equal this account id; a transfer
                    // has different values there, so transfers never appear in this list.
                    if (iMoneyStoreID == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2] && 
                        (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2] == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4])
                    {
                        dSaldoSum = (decimal)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][6];

                        listviewStartSaldoList.Items.Add (
                            new StartSaldoItem(
                                MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][0].ToString(),
                                MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][1].ToString(),
                                "Счет <" + strMoneyStoreName + ">",
                                dSaldoSum,
                                iMoneyStoreID,
                                iBankAccountID,
                                strCurrencyName
                            )
                        );
                    }
                }
            }

            // Selecting the first entry raises SelectedIndexChanged, which fills the detail box
            // through SetBankAccountParam.
            if (listviewStartSaldoList.Items.Count != 0)
            {
                listviewStartSaldoList.Items[0].Selected = true;
                btnDelSaldo.Enabled = true;
            }
            else
                btnDelSaldo.Enabled = false;
        }

        /// <summary>
        /// Fills the opening balance detail box for the selected entry. The item's BankAccountID is
        /// looked up in column 0 of table 7 for the account number (column 2) and bank id (column
        /// 4), and that bank id in column 0 of table 6 for the bank name and correspondent number
        /// (columns 1 and 2). It reads SelectedIndices[0], so it must only run while an entry is
        /// selected; if no row matches, the captions are shown with empty values.
        /// </summary>
        private void SetBankAccountParam()
        {
            int iBankAccountID;
            string strBankAccountNumber;
            int iBankID;
            string strBankName;
            string strBankCorrespondNumber;

            iBankAccountID = 0;
            strBankAccountNumber = "";
            iBankID = 0;
            strBankName = "";
            strBankCorrespondNumber = "";

            lbStartSaldoBankAccountParam.Items.Clear();

            iBankAccountID = ((StartSaldoItem)(listviewStartSaldoList.Items[listviewStartSaldoList.SelectedIndices[0]])).BankAccountID;

            // An id of -1 leaves the box empty, since it was cleared above.
            if (iBankAccountID == -1)
                return;

            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; j++)
                if (iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][0])
                {
                    strBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][2].ToString();
                    iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][4];

                    for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; i++)
                        if (iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][0])
                        {
                            strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][1].ToString();
                            strBankCorrespondNumber = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][2].ToString();
                            break;
                        }

                    break;
                }
            


            lbStartSaldoBankAccountParam.Items.Add("Номер счета: " + strBankAccountNumber);
            lbStartSaldoBankAccountParam.Items.Add("Банк: " + strBankName + " (" + strBankCorrespondNumber + ")");


        }


        /// <summary>
        /// Rebuilds the transfer list for the current period. Only table 11 rows dated within the
        /// inclusive range are kept, and only if columns 2 and 4 are both set and different, which
        /// excludes both kinds of opening balance. Account names come from column 1 of table 7, and
        /// the currency name comes from table 5 via column 3 of the sending account's table 7 row;
        /// entries are kept in date order by insertion.
        /// </summary>
        private void SetTransferedBankAccounts()
        {
            bool moveitem;

            TransferMoneyItem TransferItem;

            string strCurrencyName;
            string strOutBankAccountName;
            string strInBankAccountename;
            int iBankID;
            

            iBankID = 0;
            strCurrencyName = "";
            strOutBankAccountName = "";
            strInBankAccountename = "";

            labelTransferPeriod.Text = "Период: " + m_strTransferMoneyStartDate + " - " + m_strTransferMoneyEndDate;

            moveitem = false;
            listviewTransferList.Items.Clear();
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; i++)
            {
                // Only the date parts are compared on both sides, so rows dated exactly on the
                // start or end day are kept.
                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][1].ToString()).Date < Convert.ToDateTime(m_strTransferMoneyStartDate).Date)
                    continue;

                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][1].ToString()).Date > Convert.ToDateTime(m_strTransferMoneyEndDate).Date)
                    continue;

                if ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2] == -1)
                    continue;

                if ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4] == -1)
                    continue;

                if ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2] == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4])
                    continue;
                    



                // One pass over table 7 serves both lookups, since the sending and receiving
                // accounts may appear in either order.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; j++)
                {
                    if ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2] == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][0])
                    {
                        strOutBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][1].ToString();
                        
                        iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][3];

                        for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; k++)
                            if (iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[k][0])
                            {
                                strCurrencyName = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[k][2].ToString();
                                break;
                            }
                    }

                    if ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4] == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][0])
                    {
                        strInBankAccountename = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][1].ToString();
                    }

                }


                TransferItem = new TransferMoneyItem(
                    MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][0].ToString(),
                    MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][1].ToString(),
                    (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2],
                    strOutBankAccountName,
                    (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4],
                    strInBankAccountename,
                    iBankID,
                    strCurrencyName,
                    (decimal)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][6]
                );

                // Insertion sort: the new item goes before the first listed item whose Text,
                // parsed as a date, is strictly later, otherwise at the end, so equal dates keep
                // table order. Example: with items dated 01.03 and 05.03, a 03.03 transfer is
                // inserted at index 1, and another 05.03 transfer is appended after the existing
                // one.
                moveitem = false;
                if (listviewTransferList.Items.Count > 0)
                    for (int l = 0; l < listviewTransferList.Items.Count; l++)
                    {
                        if (Convert.ToDateTime(TransferItem.TransferDate).Date < Convert.ToDateTime(listviewTransferList.Items[l].Text).Date)
                        {
                            listviewTransferList.Items.Insert(l, TransferItem);
                            moveitem = true;
                            break;
                        }
                    }

                if (!moveitem)
                    listviewTransferList.Items.Add(TransferItem);
            }

            

            // Selecting the first entry raises SelectedIndexChanged, which shows that transfer's
            // accounts through SetTransferBankAccountsParam.
            if (listviewTransferList.Items.Count != 0)
            {
                listviewTransferList.Items[0].Selected = true;
                btnDelTransfer.Enabled = true;
            }
            else
                btnDelTransfer.Enabled = false;
        }


        /// <summary>
        /// Shows the account number and bank for both sides of the selected transfer: the sending
        /// side first, then a separator line, then the receiving side. It uses the same table 7
        /// then table 6 lookup as SetBankAccountParam, and it reads SelectedIndices[0], so a
        /// selected entry is required.
        /// </summary>
        private void SetTransferBankAccountsParam()
        {
            int iBankAccountID;
            string strBankAccountNumber;
            int iBankID;
            string strBankName;
            string strBankCorrespondNumber;

            iBankAccountID = 0;
            strBankAccountNumber = "";
            iBankID = 0;
            strBankName = "";
            strBankCorrespondNumber = "";

            lbBankAccountParam.Items.Clear();


            iBankAccountID = ((TransferMoneyItem)(listviewTransferList.Items[listviewTransferList.SelectedIndices[0]])).OutBankAccountID;

            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; j++)
            {
                if (iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][0])
                {
                    strBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][2].ToString();
                    iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][4];

                    for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; i++)
                    {
                        if (iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][0])
                        {
                            strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][1].ToString();
                            strBankCorrespondNumber = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][2].ToString();
                            break;
                        }
                    }

                    break;
                }
            }

            lbBankAccountParam.Items.Add("ПЕРЕВЕДЕНО:");
            lbBankAccountParam.Items.Add("Номер счета: " + strBankAccountNumber);
            lbBankAccountParam.Items.Add("Банк: " + strBankName + " (" + strBankCorrespondNumber + ")");

            lbBankAccountParam.Items.Add("-----------------------------------------------------");

            iBankAccountID = ((TransferMoneyItem)(listviewTransferList.Items[listviewTransferList.SelectedIndices[0]])).InBankAccountID;

            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; j++)
            {
                if (iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][0])
                {
                    strBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][2].ToString();
                    iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][4];

                    for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; i++)
                    {
                        if (iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][0])
                        {
                            strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][1].ToString();
                            strBankCorrespondNumber = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][2].ToString();
                            break;
                        }
                    }

                    break;
                }
            }

            lbBankAccountParam.Items.Add("ПОЛУЧЕНО:");
            lbBankAccountParam.Items.Add("Номер счета: " + strBankAccountNumber);
            lbBankAccountParam.Items.Add("Банк: " + strBankName + " (" + strBankCorrespondNumber + ")");
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////

        private TabControl tabctrlTransferMoney;
        private TabPage tabpageStartSaldo;
        /// <summary>
        /// Each item is a StartSaldoItem; the handlers cast items back to read PaymentID and
        /// BankAccountID.
        /// </summary>
        private ListView listviewStartSaldoList;
        private ColumnHeader clmnSaldoDate;
        private ColumnHeader clmnSaldoMoneyStore;
        private ColumnHeader clmnSaldoSum;

        /// <summary>
        /// Detail box for the opening balance page; it is cleared and refilled on every selection
        /// change.
        /// </summary>
        private ListBox lbStartSaldoBankAccountParam;
        private Button btnNewSaldo;
        private Button btnDelSaldo;
        private TabPage tabpageTransferMoney;
        private Label labelTransferPeriod;
        /// <summary>
        /// Each item is a TransferMoneyItem, kept in ascending date order by
        /// SetTransferedBankAccounts.
        /// </summary>
        private ListView listviewTransferList;
        private ColumnHeader clmnTransferDate;
        private ColumnHeader clmnTransfered;
        private ColumnHeader clmnRecieved;
        private ColumnHeader clmnTransferSum;

        /// <summary>
        /// Detail box for the transfer page, holding the sending and receiving account sections.
        /// </summary>
        private ListBox lbBankAccountParam;
        private Button btnNewTransfer;
        private Button btnDelTransfer;
        private Button btnTransferPeriod;
        /// <summary>
        /// Has no Click handler; its DialogResult of Cancel and its role as the form's CancelButton
        /// close the dialog, as does the Escape key.
        /// </summary>
        private Button btnClose;


        public TransferMoneyForm()
        {
            InitializeComponent();
        }
		
        /// <summary>
        /// The period dates must be read before SetTransferedBankAccounts runs, because it parses
        /// them for its filter and its period label.
        /// </summary>
        private void TransferMoneyForm_Load(object sender, EventArgs e)
        {
            //Get Period Dates

            m_strTransferMoneyStartDate = MainForm.GetMainForm().PeriodRollsStore.StartTransferMoneyBankAccountRollDate;
            m_strTransferMoneyEndDate = MainForm.GetMainForm().PeriodRollsStore.EndTransferMoneyBankAccountRollDate;


            //Fill ListView
            SetMoneySaldo();
            SetTransferedBankAccounts();
        }

        /// <summary>
        /// Adds an opening balance chosen in NewStartSaldoMoneyForm. An empty BankAccountID means a
        /// cash balance for the chosen currency; otherwise the balance is for that account. Only
        /// one balance of each kind is allowed per currency or per account, so a duplicate is
        /// reported and nothing is added.
        /// </summary>
        private void btnNewSaldo_Click(object sender, EventArgs e)
        {
            bool bSaldoisAllreadyExists;
            DataRow _NewSaldoRow;

            NewStartSaldoMoneyForm _fNewStartSaldoMoneyForm = new NewStartSaldoMoneyForm();

            if (_fNewStartSaldoMoneyForm.ShowDialog() == DialogResult.Cancel)
                return;


            if (_fNewStartSaldoMoneyForm.BankAccountID == "")
            {
                bSaldoisAllreadyExists = false;

                // Cash balances are unique per currency: any row with -1 in columns 2 and 4 and
                // this currency id in column 3 counts as existing, whatever its date.
                for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; i++)
                    if ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2] == -1 &&
                        (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4] == -1 &&
                        Convert.ToInt32(_fNewStartSaldoMoneyForm.CurrencyID) == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][3])
                    {
                        bSaldoisAllreadyExists = true;
                        break;
                    }


                if (bSaldoisAllreadyExists)
                {
                    MessageBox.Show("Начальный остаток уже существует!", "Личный бюджет",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }


            if (_fNewStartSaldoMoneyForm.BankAccountID != "")
            {
                bSaldoisAllreadyExists = false;

                // An account balance already exists when columns 2 and 4 both hold this account
                // id.
                for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; i++)
                    if ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2] != -1 && 
                        (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4] != -1 &&
                        (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2] == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4] &&
                        Convert.ToInt32(_fNewStartSaldoMoneyForm.BankAccountID) == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2])
                    {
                        bSaldoisAllreadyExists = true;
                        break;
                    }

                if (bSaldoisAllreadyExists)
                {
                    MessageBox.Show("Начальный остаток уже существует!", "Личный бюджет",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            



            // Column 0 is not assigned here; NewRow fills it from the column's default or
            // auto-increment setting.
            _NewSaldoRow = MainForm.GetMainForm().UserDatabase.Tables[11].NewRow();

            _NewSaldoRow[1] = Convert.ToDateTime(_fNewStartSaldoMoneyForm.SaldoDate);
            // The layout written here is what SetMoneySaldo reads back. A cash row stores -1 in
            // columns 2 and 4 and the currency id in 3 and 5; an account row stores the account id
            // in 2 and 4 and -1 in 3 and 5.
            if (_fNewStartSaldoMoneyForm.BankAccountID == "")
            {
                _NewSaldoRow[2] = -1;
                _NewSaldoRow[3] = Convert.ToInt32(_fNewStartSaldoMoneyForm.CurrencyID);
                _NewSaldoRow[4] = -1;
                _NewSaldoRow[5] = Convert.ToInt32(_fNewStartSaldoMoneyForm.CurrencyID);
            }
            else
            {
                _NewSaldoRow[2] = Convert.ToInt32(_fNewStartSaldoMoneyForm.BankAccountID);
                _NewSaldoRow[3] = -1;
                _NewSaldoRow[4] = Convert.ToInt32(_fNewStartSaldoMoneyForm.BankAccountID);
                _NewSaldoRow[5] = -1;
            }
            _NewSaldoRow[6] = Convert.ToDecimal(_fNewStartSaldoMoneyForm.SaldoSum);


            // Rows.Add can throw, for example on a constraint violation, in which case the user is
            // told and the list is left as is; AcceptChanges then marks the row Unchanged so it no
            // longer counts as a pending addition.
            try
            {
                MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Add(_NewSaldoRow);
                MainForm.GetMainForm().UserDatabase.Tables[11].AcceptChanges();

            }
            catch (Exception)
            {
                MessageBox.Show("Ошибка при добавлении начального остатка!", "Личный бюджет",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }


            // The list is rebuilt in table order, so the entry selected below is the last one
            // listed, which is not necessarily the one just added.
            SetMoneySaldo();


            if (listviewStartSaldoList.Items.Count != 0)
                listviewStartSaldoList.Items[listviewStartSaldoList.Items.Count - 1].Selected = true;
        }

        /// <summary>
        /// Deletes the selected opening balance after confirmation. The list item's PaymentID is
        /// compared as text with column 0 of table 11 to find the table row, and SelectedIndices[0]
        /// needs a selected entry.
        /// </summary>
        private void btnDelSaldo_Click(object sender, EventArgs e)
        {
            string strPaymentID;
            int iCurrentRow;
            int iRealRow;

            if (MessageBox.Show("Начальный остаток будет удален. Продолжить?", "Личный бюджет",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;

            strPaymentID = "";
            iRealRow = 0;
            iCurrentRow = listviewStartSaldoList.SelectedIndices[0];

            strPaymentID = ((StartSaldoItem)(listviewStartSaldoList.Items[iCurrentRow])).PaymentID;

            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; i++)
                if (MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][0].ToString() == strPaymentID)
                {
                    iRealRow = i;
                    break;
                }


            
            try
            {
                // Delete followed by AcceptChanges removes the row from the table instead of
                // leaving it marked Deleted.
                MainForm.GetMainForm().UserDatabase.Tables[11].Rows[iRealRow].Delete();
                MainForm.GetMainForm().UserDatabase.Tables[11].AcceptChanges();
            }
            catch (Exception)
            {
                MessageBox.Show("Ошибка при удалении начального остатка!", "Личный бюджет",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            
            // Rebuilding the list reselects its first entry; the detail box is cleared here only
            // when nothing is left to select.
            SetMoneySaldo();

            if (listviewStartSaldoList.Items.Count == 0)
                lbStartSaldoBankAccountParam.Items.Clear();
        }

        private void listviewStartSaldoList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listviewStartSaldoList.SelectedIndices.Count == 0)
            {
                lbStartSaldoBankAccountParam.Items.Clear();
                btnDelSaldo.Enabled = false;
                return;
            }

            btnDelSaldo.Enabled = true;

            SetBankAccountParam();
        }


        /// <summary>
        /// Wired to the opening balance list's SelectedIndexChanged. ListView raises this event
        /// also when the selection is cleared, for instance by Items.Clear or while moving from one
        /// entry to another. For that reason the empty case clears the details and disables
        /// deletion instead of reading SelectedIndices[0].
        /// </summary>
        private void listviewStartSaldoList_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (listviewStartSaldoList.SelectedIndices.Count == 0)
            {
                lbStartSaldoBankAccountParam.Items.Clear();
                btnDelSaldo.Enabled = false;
                return;
            }

            btnDelSaldo.Enabled = true;

            SetBankAccountParam();
        }

        /// <summary>
        /// Same pattern for the transfer list: an empty selection clears the detail box and
        /// disables deletion; otherwise both accounts of the selected transfer are shown.
        /// </summary>
        private void listviewTransferList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listviewTransferList.SelectedIndices.Count == 0)
            {
                lbBankAccountParam.Items.Clear();
                btnDelTransfer.Enabled = false;
                return;
            }

            btnDelTransfer.Enabled = true;

            SetTransferBankAccountsParam();
        }

        /// <summary>
        /// Tab index 0 is the opening balance page; any other index moves focus to the transfer
        /// list.
        /// </summary>
        private void tabctrlTransferMoney_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabctrlTransferMoney.SelectedIndex == 0)
                listviewStartSaldoList.Focus();
            else
                listviewTransferList.Focus();
        }

        /// <summary>
        /// Edits the transfer period in PeriodForm. On OK the new dates replace the fields and are
        /// also stored in the main form's PeriodRollsStore, so the next opening of this form starts
        /// with them. Cancel leaves everything unchanged.
        /// </summary>
        private void btnTransferPeriod_Click(object sender, EventArgs e)
        {
            PeriodForm _PeriodForm = new PeriodForm();

            _PeriodForm.StartDate = m_strTransferMoneyStartDate;
            _PeriodForm.EndDate = m_strTransferMoneyEndDate;

            if (_PeriodForm.ShowDialog() == DialogResult.Cancel)
                return;

            m_strTransferMoneyStartDate = _PeriodForm.StartDate;
            m_strTransferMoneyEndDate = _PeriodForm.EndDate;

            MainForm.GetMainForm().PeriodRollsStore.StartTransferMoneyBankAccountRollDate = m_strTransferMoneyStartDate;
            MainForm.GetMainForm().PeriodRollsStore.EndTransferMoneyBankAccountRollDate = m_strTransferMoneyEndDate;

            SetTransferedBankAccounts();
        }

        /// <summary>
        /// Adds a transfer row from NewTransferMoneyForm, with columns 3 and 5 set to -1 and
        /// columns 2 and 4 set to the sending and receiving account ids. SetTransferedBankAccounts
        /// lists the row only if those ids differ and its date falls within the current period.
        /// </summary>
        private void btnNewTransfer_Click(object sender, EventArgs e)
        {
            DataRow _NewTransferRow;

            NewTransferMoneyForm _fNewTransferForm = new NewTransferMoneyForm();
            
            if (_fNewTransferForm.ShowDialog() == DialogResult.Cancel)
                return;

            _NewTransferRow = MainForm.GetMainForm().UserDatabase.Tables[11].NewRow();

            _NewTransferRow[1] = Convert.ToDateTime(_fNewTransferForm.TransferDate);
            _NewTransferRow[2] = Convert.ToInt32(_fNewTransferForm.OutBankAccountID);
            _NewTransferRow[3] = -1;
            _NewTransferRow[4] = Convert.ToInt32(_fNewTransferForm.InBankAccountID);
            _NewTransferRow[5] = -1;
            _NewTransferRow[6] = Convert.ToDecimal(_fNewTransferForm.TransferSum);

            try
            {
                MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Add(_NewTransferRow);
                MainForm.GetMainForm().UserDatabase.Tables[11].AcceptChanges();

            }
            catch (Exception)
            {
                MessageBox.Show("Ошибка при добавлении перевода средств!", "Личный бюджет",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            
            SetTransferedBankAccounts();

            // The list is sorted by date, so the last entry is the latest transfer in the period,
            // which may not be the one just added.
            if (listviewTransferList.Items.Count != 0)
                listviewTransferList.Items[listviewTransferList.Items.Count - 1].Selected = true;
        }

        /// <summary>
        /// Deletes the selected transfer after confirmation, finding its table 11 row by PaymentID
        /// in the same way as btnDelSaldo_Click.
        /// </summary>
        private void btnDelTransfer_Click(object sender, EventArgs e)
        {
            string strPaymentID;
            int iCurrentRow;
            int iRealRow;

            if (MessageBox.Show("Перевод средств будет удален. Продолжить?", "Личный бюджет",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;

            strPaymentID = "";
            iRealRow = 0;
            iCurrentRow = listviewTransferList.SelectedIndices[0];

            strPaymentID = ((TransferMoneyItem)(listviewTransferList.Items[iCurrentRow])).PaymentID;

            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; i++)
                if (MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][0].ToString() == strPaymentID)
                {
                    iRealRow = i;
                    break;
                }


            try
            {
                MainForm.GetMainForm().UserDatabase.Tables[11].Rows[iRealRow].Delete();
                MainForm.GetMainForm().UserDatabase.Tables[11].AcceptChanges();
            }
            catch (Exception)
            {
                MessageBox.Show("Ошибка при удалении перевода средств!", "Личный бюджет",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            
            SetTransferedBankAccounts();

            if (listviewTransferList.Items.Count == 0)
                lbBankAccountParam.Items.Clear();
        }



		#region Designer Generated Code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose call, not on the
			// finalizer path.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabctrlTransferMoney = new System.Windows.Forms.TabControl();
            this.tabpageStartSaldo = new System.Windows.Forms.TabPage();
            this.btnDelSaldo = new System.Windows.Forms.Button();
            this.btnNewSaldo = new System.Windows.Forms.Button();
            this.lbStartSaldoBankAccountParam = new System.Windows.Forms.ListBox();
            this.listviewStartSaldoList = new System.Windows.Forms.ListView();
            this.clmnSaldoDate = new System.Windows.Forms.ColumnHeader();
            this.clmnSaldoMoneyStore = new System.Windows.Forms.ColumnHeader();
            this.clmnSaldoSum = new System.Windows.Forms.ColumnHeader();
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
            this.labelTransferPeriod = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.tabctrlTransferMoney.SuspendLayout();
            this.tabpageStartSaldo.SuspendLayout();
            this.tabpageTransferMoney.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabctrlTransferMoney
            // 
            this.tabctrlTransferMoney.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabctrlTransferMoney.Controls.Add(this.tabpageStartSaldo);
            this.tabctrlTransferMoney.Controls.Add(this.tabpageTransferMoney);
            this.tabctrlTransferMoney.Location = new System.Drawing.Point(5, 8);
            this.tabctrlTransferMoney.Name = "tabctrlTransferMoney";
            this.tabctrlTransferMoney.SelectedIndex = 0;
            this.tabctrlTransferMoney.Size = new System.Drawing.Size(464, 410);
            this.tabctrlTransferMoney.TabIndex = 1;
            this.tabctrlTransferMoney.SelectedIndexChanged += new System.EventHandler(this.tabctrlTransferMoney_SelectedIndexChanged);
            // 
            // tabpageStartSaldo
            // 
            this.tabpageStartSaldo.BackColor = System.Drawing.SystemColors.Control;
            this.tabpageStartSaldo.Controls.Add(this.btnDelSaldo);
            this.tabpageStartSaldo.Controls.Add(this.btnNewSaldo);
            this.tabpageStartSaldo.Controls.Add(this.lbStartSaldoBankAccountParam);
            this.tabpageStartSaldo.Controls.Add(this.listviewStartSaldoList);
            this.tabpageStartSaldo.Location = new System.Drawing.Point(4, 4);
            this.tabpageStartSaldo.Name = "tabpageStartSaldo";
            this.tabpageStartSaldo.Size = new System.Drawing.Size(456, 384);
            this.tabpageStartSaldo.TabIndex = 0;
            this.tabpageStartSaldo.Text = "Начальный остаток";
            // 
            // btnDelSaldo
            // 
            this.btnDelSaldo.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnDelSaldo.Location = new System.Drawing.Point(84, 355);
            this.btnDelSaldo.Name = "btnDelSaldo";
            this.btnDelSaldo.Size = new System.Drawing.Size(75, 23);
            this.btnDelSaldo.TabIndex = 3;
            this.btnDelSaldo.Text = "Удалить";
            this.btnDelSaldo.Click += new System.EventHandler(this.btnDelSaldo_Click);
            // 
            // btnNewSaldo
            // 
            this.btnNewSaldo.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnNewSaldo.Location = new System.Drawing.Point(3, 355);
            this.btnNewSaldo.Name = "btnNewSaldo";
            this.btnNewSaldo.Size = new System.Drawing.Size(75, 23);
            this.btnNewSaldo.TabIndex = 2;
            this.btnNewSaldo.Text = "Новый...";
            this.btnNewSaldo.Click += new System.EventHandler(this.btnNewSaldo_Click);
            // 
            // lbStartSaldoBankAccountParam
            // 
            this.lbStartSaldoBankAccountParam.BackColor = System.Drawing.SystemColors.Control;
            this.lbStartSaldoBankAccountParam.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lbStartSaldoBankAccountParam.ForeColor = System.Drawing.Color.MediumBlue;
            this.lbStartSaldoBankAccountParam.Location = new System.Drawing.Point(3, 279);
            this.lbStartSaldoBankAccountParam.Name = "lbStartSaldoBankAccountParam";
            this.lbStartSaldoBankAccountParam.Size = new System.Drawing.Size(450, 69);
            this.lbStartSaldoBankAccountParam.TabIndex = 0;
            this.lbStartSaldoBankAccountParam.TabStop = false;
            // 
            // listviewStartSaldoList
            // 
            this.listviewStartSaldoList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmnSaldoDate,
            this.clmnSaldoMoneyStore,
            this.clmnSaldoSum});
            this.listviewStartSaldoList.Font = new System.Drawing.Font("Tahoma", 8F);
            this.listviewStartSaldoList.FullRowSelect = true;
            this.listviewStartSaldoList.HideSelection = false;
            this.listviewStartSaldoList.Location = new System.Drawing.Point(3, 3);
            this.listviewStartSaldoList.MultiSelect = false;
            this.listviewStartSaldoList.Name = "listviewStartSaldoList";
            this.listviewStartSaldoList.Size = new System.Drawing.Size(450, 269);
            this.listviewStartSaldoList.TabIndex = 1;
            this.listviewStartSaldoList.UseCompatibleStateImageBehavior = false;
            this.listviewStartSaldoList.View = System.Windows.Forms.View.Details;
            this.listviewStartSaldoList.SelectedIndexChanged += new System.EventHandler(this.listviewStartSaldoList_SelectedIndexChanged_1);
            // 
            // clmnSaldoDate
            // 
            this.clmnSaldoDate.Text = "Дата";
            this.clmnSaldoDate.Width = 90;
            // 
            // clmnSaldoMoneyStore
            // 
            this.clmnSaldoMoneyStore.Text = "Средства";
            this.clmnSaldoMoneyStore.Width = 200;
            // 
            // clmnSaldoSum
            // 
            this.clmnSaldoSum.Text = "Сумма";
            this.clmnSaldoSum.Width = 120;
            // 
            // tabpageTransferMoney
            // 
            this.tabpageTransferMoney.BackColor = System.Drawing.SystemColors.Control;
            this.tabpageTransferMoney.Controls.Add(this.btnDelTransfer);
            this.tabpageTransferMoney.Controls.Add(this.btnNewTransfer);
            this.tabpageTransferMoney.Controls.Add(this.lbBankAccountParam);
            this.tabpageTransferMoney.Controls.Add(this.btnTransferPeriod);
            this.tabpageTransferMoney.Controls.Add(this.listviewTransferList);
            this.tabpageTransferMoney.Controls.Add(this.labelTransferPeriod);
            this.tabpageTransferMoney.Location = new System.Drawing.Point(4, 4);
            this.tabpageTransferMoney.Name = "tabpageTransferMoney";
            this.tabpageTransferMoney.Size = new System.Drawing.Size(456, 384);
            this.tabpageTransferMoney.TabIndex = 1;
            this.tabpageTransferMoney.Text = "Перевод средств";
            // 
            // btnDelTransfer
            // 
            this.btnDelTransfer.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnDelTransfer.Location = new System.Drawing.Point(84, 355);
            this.btnDelTransfer.Name = "btnDelTransfer";
            this.btnDelTransfer.Size = new System.Drawing.Size(75, 23);
            this.btnDelTransfer.TabIndex = 3;
            this.btnDelTransfer.Text = "Удалить";
            this.btnDelTransfer.Click += new System.EventHandler(this.btnDelTransfer_Click);
            // 
            // btnNewTransfer
            // 
            this.btnNewTransfer.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnNewTransfer.Location = new System.Drawing.Point(3, 355);
            this.btnNewTransfer.Name = "btnNewTransfer";
            this.btnNewTransfer.Size = new System.Drawing.Size(75, 23);
            this.btnNewTransfer.TabIndex = 2;
            this.btnNewTransfer.Text = "Новый...";
            this.btnNewTransfer.Click += new System.EventHandler(this.btnNewTransfer_Click);
            // 
            // lbBankAccountParam
            // 
            this.lbBankAccountParam.BackColor = System.Drawing.SystemColors.Control;
            this.lbBankAccountParam.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lbBankAccountParam.ForeColor = System.Drawing.Color.MediumBlue;
            this.lbBankAccountParam.Location = new System.Drawing.Point(3, 240);
            this.lbBankAccountParam.Name = "lbBankAccountParam";
            this.lbBankAccountParam.Size = new System.Drawing.Size(450, 108);
            this.lbBankAccountParam.TabIndex = 0;
            this.lbBankAccountParam.TabStop = false;
            // 
            // btnTransferPeriod
            // 
            this.btnTransferPeriod.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnTransferPeriod.Location = new System.Drawing.Point(378, 355);
            this.btnTransferPeriod.Name = "btnTransferPeriod";
            this.btnTransferPeriod.Size = new System.Drawing.Size(75, 23);
            this.btnTransferPeriod.TabIndex = 4;
            this.btnTransferPeriod.Text = "Период...";
            this.btnTransferPeriod.Click += new System.EventHandler(this.btnTransferPeriod_Click);
            // 
            // listviewTransferList
            // 
            this.listviewTransferList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmnTransferDate,
            this.clmnTransfered,
            this.clmnRecieved,
            this.clmnTransferSum});
            this.listviewTransferList.Font = new System.Drawing.Font("Tahoma", 8F);
            this.listviewTransferList.FullRowSelect = true;
            this.listviewTransferList.HideSelection = false;
            this.listviewTransferList.Location = new System.Drawing.Point(3, 28);
            this.listviewTransferList.MultiSelect = false;
            this.listviewTransferList.Name = "listviewTransferList";
            this.listviewTransferList.Size = new System.Drawing.Size(450, 206);
            this.listviewTransferList.TabIndex = 1;
            this.listviewTransferList.UseCompatibleStateImageBehavior = false;
            this.listviewTransferList.View = System.Windows.Forms.View.Details;
            this.listviewTransferList.SelectedIndexChanged += new System.EventHandler(this.listviewTransferList_SelectedIndexChanged);
            // 
            // clmnTransferDate
            // 
            this.clmnTransferDate.Text = "Дата";
            this.clmnTransferDate.Width = 83;
            // 
            // clmnTransfered
            // 
            this.clmnTransfered.Text = "Переведено";
            this.clmnTransfered.Width = 133;
            // 
            // clmnRecieved
            // 
            this.clmnRecieved.Text = "Получено";
            this.clmnRecieved.Width = 131;
            // 
            // clmnTransferSum
            // 
            this.clmnTransferSum.Text = "Сумма";
            this.clmnTransferSum.Width = 97;
            // 
            // labelTransferPeriod
            // 
            this.labelTransferPeriod.BackColor = System.Drawing.SystemColors.Control;
            this.labelTransferPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTransferPeriod.Location = new System.Drawing.Point(3, 7);
            this.labelTransferPeriod.Name = "labelTransferPeriod";
            this.labelTransferPeriod.Size = new System.Drawing.Size(450, 16);
            this.labelTransferPeriod.TabIndex = 0;
            this.labelTransferPeriod.Text = "Период:";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(394, 421);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // TransferMoneyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(475, 452);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tabctrlTransferMoney);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferMoneyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Перевод средств";
            this.Load += new System.EventHandler(this.TransferMoneyForm_Load);
            this.tabctrlTransferMoney.ResumeLayout(false);
            this.tabpageStartSaldo.ResumeLayout(false);
            this.tabpageTransferMoney.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
