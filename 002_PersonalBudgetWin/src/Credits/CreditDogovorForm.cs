/*
 * Lists credit agreements from the shared user dataset and lets the user add, edit or delete them,
 * or, outside the Work open mode, pick one. SetCreditDogovorList rebuilds the list view from the
 * cfCreditDogovors table, resolving bank, currency and business names from their tables and
 * keeping rows in ascending date order. Selecting an item copies its values into the form's
 * fields, which the public properties expose once the dialog closes. Each change is written to the
 * DataTable, committed with AcceptChanges and followed by a full rebuild of the list. SetOpenMode
 * must be called before the form loads, because Load reads the mode.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace PersonalBudgetWin.Credits
{
    public partial class CreditDogovorForm : Form
    {
        /// <summary>
        /// Set by SetOpenMode and only ever compared with MainForm.OpenMode.Work. In Work mode the
        /// OK button is hidden and double-clicking does nothing. In any other mode the form acts as
        /// a picker that returns the selected agreement.
        /// </summary>
        int m_iOpenMode;

        int m_iFontListViewSize = 8;

        /// <summary>
        /// These fields describe the currently selected agreement. The SelectedIndexChanged handler
        /// fills them and resets them to empty strings when nothing is selected. The properties
        /// below expose them, so a caller reads the chosen agreement after ShowDialog returns OK.
        /// </summary>
        string m_strDogovorID = "";
        string m_strDogovorDate = "";
        string m_strDogovorNumber = "";
        string m_strBankID = "";
        string m_strBank = "";
        string m_strCurrencyID = "";
        string m_strCurrencyABR = "";
        string m_strCreditPeriod = "";
        string m_strMonthDayPayment = "";
        string m_strCreditSum = "";
        string m_strCreditPercent = "";
        string m_strCreditDescription = "";
        string m_strBusinessID = "";
        string m_strBusinessName = "";

        public string DogovorID
        {
            get { return m_strDogovorID; }
        }
        public string DogovorDate
        {
            get { return m_strDogovorDate; }
        }
        public string DogovorNumber
        {
            get { return m_strDogovorNumber; }
        }

        public string BankID
        {
            get { return m_strBankID; }
        }
        public string Bank
        {
            get { return m_strBank; }
        }
        public string CurrencyID
        {
            get { return m_strCurrencyID; }
        }
        public string CurrencyABR
        {
            get { return m_strCurrencyABR; }
        }
        
        public string CreditPeriod
        {
            get { return m_strCreditPeriod; }
        }
        public string MonthDayPayment
        {
            get { return m_strMonthDayPayment; }
        }
        public string CreditSum
        {
            get { return m_strCreditSum; }
        }
        public string CreditPercent
        {
            get { return m_strCreditPercent; }
        }
        public string CreditDescription
        {
            get { return m_strCreditDescription; }
        }
        public string BusinessID
        {
            get { return m_strBusinessID; }
        }
        public string BusinessName
        {
            get { return m_strBusinessName; }
        }
       
        public CreditDogovorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this before ShowDialog. The Load, selection and double-click handlers all read the
        /// stored mode.
        /// </summary>
        public void SetOpenMode(int iMode)
        {
            m_iOpenMode = iMode;
        }

        /// <summary>
        /// Rebuilds the list from scratch from the cfCreditDogovors table. The row columns passed
        /// on are: 0 ID, 1 date, 2 number, 3 bank ID, 4 currency ID, 5 period, 6 payment day, 7
        /// sum, 8 percent, 9 description and 10 business ID. After the rebuild the first item is
        /// selected, or the action buttons are disabled if the list is empty.
        /// </summary>
        private void SetCreditDogovorList()
        {
            bool bInsert = false;
            CreditDogovorItem CreditDogovorItem;
            string strCurrency = "";
            string strBank = "";
            string strBusiness = "";

            listviewDogovors.Items.Clear();

            foreach (DataRow dataRow in MainForm.GetMainForm().UserDatabase.Tables[
                    (int)MainForm.UserTables.cfCreditDogovors].Rows)
            {
                // поиск банка
                for (int k = 0;
                    k < MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.fmBank].Rows.Count;
                    k++)
                {
                    // Scans the bank table linearly for a row whose column 0 equals the
                    // agreement's bank ID. The displayed text is column 1 followed by column 2 in
                    // parentheses, so values A and B give "A (B)". The (int) casts unbox, so these
                    // columns must hold int values or an InvalidCastException is thrown.
                    if ((int)dataRow[3] ==
                        (int)MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.fmBank].Rows[k][0])
                    {
                        strBank = MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.fmBank].Rows[k][1].ToString()
                            + " (" +
                            MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.fmBank].Rows[k][2].ToString()
                            + ")";
                        break;
                    }
                }

                // Поиск валюты
                for (int k = 0;
                    k < MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.fmCurrency].Rows.Count;
                    k++)
                {
                    // The currency is matched on column 0, and its column 2 becomes the
                    // abbreviation shown in the list and after the credit sum.
                    if ((int)dataRow[4] ==
                        (int)MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.fmCurrency].Rows[k][0])
                    {
                        strCurrency =
                            MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.fmCurrency].Rows[k][2].ToString();
                        break;
                    }
                }

                // поиск отрасли бизнеса
                for (int k = 0;
                    k < MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfBusinews].Rows.Count;
                    k++)
                {
                    // The business ID in agreement column 10 is matched against column 0 of
                    // cfBusinews, and that table's column 1 is used as the display name.
                    if ((int)dataRow[10] ==
                        (int)MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfBusinews].Rows[k][0])
                    {
                        strBusiness = MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfBusinews].Rows[k][1].ToString();
                        break;
                    }
                }

                CreditDogovorItem = new CreditDogovorItem(dataRow[0].ToString(), dataRow[1].ToString(), dataRow[2].ToString(),
                    dataRow[3].ToString(), strBank, dataRow[4].ToString(), strCurrency, 
                    dataRow[5].ToString(), dataRow[6].ToString(), dataRow[7].ToString(), dataRow[8].ToString(), dataRow[9].ToString(),
                    dataRow[10].ToString(), strBusiness);

                // Each new item is placed by insertion sort: it goes before the first listed item
                // with a later date, otherwise it is appended. This keeps the list in ascending
                // date order whatever order the table rows are in.
                bInsert = false;

                if (listviewDogovors.Items.Count > 0)
                {
                    for (int i = 0; i < listviewDogovors.Items.Count; i++)
                    {
                        DateTime d1 = Convert.ToDateTime(CreditDogovorItem.DogovorDate);
                        DateTime d2 = Convert.ToDateTime(listviewDogovors.Items[i].Text);

                        // A strict less-than places a row after any existing rows with the same
                        // date, so equal dates keep their table order. For example, with 01.02 and
                        // 10.03 listed, a row dated 05.02 is inserted at index 1 and one dated
                        // 10.03 is appended.
                        if (d1.Date < d2.Date)
                        {
                            listviewDogovors.Items.Insert(i, CreditDogovorItem);
                            bInsert = true;
                            break;
                        }
                    }
                }

                if (!bInsert)
                    listviewDogovors.Items.Add(CreditDogovorItem);
            }

            // Selecting the first item raises SelectedIndexChanged. That handler fills the detail
            // box and the selection fields and sets the OK button for the current mode. If the
            // list is empty, OK is disabled here as well.
            if (listviewDogovors.Items.Count != 0)
            {
                listviewDogovors.Items[0].Selected = true;
                btnEditDogovor.Enabled = true;
                btnDelDogovor.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
                btnEditDogovor.Enabled = false;
                btnDelDogovor.Enabled = false;
            }
        }

        private void CreditDogovorForm_Load(object sender, EventArgs e)
        {
            // In Work mode the form only manages agreements, so the selection button is hidden
            // before the list is built.
            if (m_iOpenMode == (int)MainForm.OpenMode.Work)
            {
                btnOK.Visible = false;
            }

            SetCreditDogovorList();
        }

        /// <summary>
        /// Keeps the buttons, the selection fields and the detail box in step with the list
        /// selection. The public properties therefore always describe the item selected now.
        /// </summary>
        private void listviewDogovors_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iIndex;
            
            // With no selection, everything is disabled and every field is emptied, so a caller
            // reading the properties gets empty strings instead of stale values.
            if (listviewDogovors.SelectedIndices.Count == 0)
            {
                lbDogovorParam.Items.Clear();
                btnEditDogovor.Enabled = false;
                btnDelDogovor.Enabled = false;
                btnOK.Enabled = false;
                m_strDogovorID = "";
                m_strDogovorDate = "";
                m_strDogovorNumber = "";
                m_strBankID = "";
                m_strBank = "";
                m_strCurrencyID = "";
                m_strCurrencyABR = "";
                m_strCreditPeriod = "";
                m_strMonthDayPayment = "";
                m_strCreditSum = "";
                m_strCreditPercent = "";
                m_strCreditDescription = "";
                m_strBusinessID = "";
                m_strBusinessName = "";
                return;
            }
            else
            {
                btnEditDogovor.Enabled = true;
                btnDelDogovor.Enabled = true;

                // OK is enabled only in picker mode. In Work mode it stays disabled even while
                // hidden.
                if (m_iOpenMode == (int)MainForm.OpenMode.Work)
                {
                    btnOK.Enabled = false;
                }
                else
                {
                    btnOK.Enabled = true;
                }

            }

            // MultiSelect is off, so index 0 is the single selected item.
            iIndex = listviewDogovors.SelectedIndices[0];
            
            m_strDogovorID = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).DogovorID;
            m_strDogovorDate = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).DogovorDate;
            m_strDogovorNumber = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).DogovorNumber;
            m_strBankID = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).BankID;
            m_strBank = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).Bank;
            m_strCurrencyID = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CurrencyID;
            m_strCurrencyABR = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CurrencyABR;
            m_strCreditPeriod = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CreditPeriod;
            m_strMonthDayPayment = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).MonthDayPayment;
            m_strCreditSum = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CreditSum;
            m_strCreditPercent = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CreditPercent;
            m_strCreditDescription = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CreditDescription;
            m_strBusinessID = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).BusinessID;
            m_strBusinessName = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).BusinessName;
           
            // The detail box shows the values that have no list column: period, payment day, sum
            // with the currency abbreviation, yearly percent, description and business.
            lbDogovorParam.Items.Add("Период кредитования (месяцы): " +
                ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CreditPeriod);
            lbDogovorParam.Items.Add("Число ежемесячного погашения: " +
                ((CreditDogovorItem)listviewDogovors.Items[iIndex]).MonthDayPayment);
            lbDogovorParam.Items.Add("Сумма кредита: " +
                ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CreditSum + " " +
                ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CurrencyABR);
            lbDogovorParam.Items.Add("Годовой процент: " +
                ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CreditPercent);
            lbDogovorParam.Items.Add("Описание: " +
                ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CreditDescription);
            lbDogovorParam.Items.Add("Деятельность: " +
                ((CreditDogovorItem)listviewDogovors.Items[iIndex]).BusinessName);
        }

        /// <summary>
        /// Adds an agreement through NewEditCreditDogovorForm, then rebuilds the list. Cancelling
        /// the dialog changes nothing.
        /// </summary>
        private void btnNewDogovor_Click(object sender, EventArgs e)
        {
            DataRow dataRow;

            NewEditCreditDogovorForm f = new NewEditCreditDogovorForm();
            // The edit dialog is opened in Work mode for a new agreement. btnEditDogovor_Click
            // opens it in Settings mode for an existing one.
            f.SetOpenMode((int)MainForm.OpenMode.Work);

            if (f.ShowDialog() == DialogResult.Cancel) return;

            // NewRow creates a detached row with the table's schema, and the ID column is not
            // assigned here. The dialog's string values are converted to the column types, so text
            // that cannot be converted throws at the matching Convert call.
            dataRow = MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].NewRow();
            dataRow[(int)MainForm.CreditDogovors.DogovorDate] = Convert.ToDateTime(f.DogovorDate);
            dataRow[(int)MainForm.CreditDogovors.DogovorNumber] = f.DogovorNumber;
            dataRow[(int)MainForm.CreditDogovors.BankID] = Convert.ToInt32(f.BankID);
            dataRow[(int)MainForm.CreditDogovors.CurrencyID] = Convert.ToInt32(f.CurrencyID);
            dataRow[(int)MainForm.CreditDogovors.CreditPeriod] = Convert.ToInt32(f.CreditPeriod);
            dataRow[(int)MainForm.CreditDogovors.MonthDayPayment] = Convert.ToInt32(f.MonthDayPayment);
            dataRow[(int)MainForm.CreditDogovors.CreditSum] = Convert.ToDecimal(f.CreditSum);
            dataRow[(int)MainForm.CreditDogovors.CreditPercent] = Convert.ToDecimal(f.CreditPercent);
            dataRow[(int)MainForm.CreditDogovors.CreditDescription] = f.CreditDescription;
            dataRow[(int)MainForm.CreditDogovors.BusinessID] = Convert.ToInt32(f.BusinessID);
            
            try
            {
                // Rows.Add attaches the row and AcceptChanges marks it as unchanged. An exception
                // from either call shows an error and returns before the list is rebuilt.
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows.Add(dataRow);
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].AcceptChanges();
            }
            catch (System.Exception)
            {
                MessageBox.Show("Ошибка при добавлении кредитного договора!", "Личный бюджет",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
        
            SetCreditDogovorList();

            // Selects the last item, which after the date sort is the one with the latest date.
            listviewDogovors.Items[listviewDogovors.Items.Count - 1].Selected = true;
        }

        /// <summary>
        /// Edits the selected agreement. This handler needs a selection, and the button is enabled
        /// only while one exists.
        /// </summary>
        private void btnEditDogovor_Click(object sender, EventArgs e)
        {
            string strID = "";
            int iRow = 0;

            NewEditCreditDogovorForm f = new NewEditCreditDogovorForm();
            f.SetOpenMode((int)MainForm.OpenMode.Settings);

            int iIndex = listviewDogovors.SelectedIndices[0];

            strID = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).DogovorID;

            f.DogovorDate = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).DogovorDate;
            f.DogovorNumber = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).DogovorNumber;
            f.BankID = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).BankID;
            f.Bank = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).Bank;
            f.CurrencyID = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CurrencyID;
            f.CurrencyABR = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CurrencyABR;

            f.CreditPeriod = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CreditPeriod;
            f.MonthDayPayment = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).MonthDayPayment;
            f.CreditSum = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CreditSum;
            f.CreditPercent = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CreditPercent;
            f.CreditDescription = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).CreditDescription;
            
            f.BusinessID = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).BusinessID;
            f.BusinessName = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).BusinessName;

            // Finds the table row whose ID text matches the ID the list item got from its row. The
            // match is on the string form, because CreditDogovorItem stores the ID as text.
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows.Count; i++)
            {
                if (MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[i][(int)MainForm.CreditDogovors.ID].ToString() == strID)
                {
                    iRow = i;
                    break;
                }
            }

            if (f.ShowDialog() == DialogResult.Cancel) return;
            // If the dialog was confirmed but reports no changes, nothing is written and the list
            // is not rebuilt.
            if (!f.DataChanged) return;

            try
            {

                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[iRow][(int)MainForm.CreditDogovors.DogovorDate] = Convert.ToDateTime(f.DogovorDate);
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[iRow][(int)MainForm.CreditDogovors.DogovorNumber] = f.DogovorNumber;
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[iRow][(int)MainForm.CreditDogovors.BankID] = Convert.ToInt32(f.BankID);
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[iRow][(int)MainForm.CreditDogovors.CurrencyID] = Convert.ToInt32(f.CurrencyID);
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[iRow][(int)MainForm.CreditDogovors.CreditPeriod] = Convert.ToInt32(f.CreditPeriod);
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[iRow][(int)MainForm.CreditDogovors.MonthDayPayment] = Convert.ToInt32(f.MonthDayPayment);
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[iRow][(int)MainForm.CreditDogovors.CreditSum] = Convert.ToDecimal(f.CreditSum);
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[iRow][(int)MainForm.CreditDogovors.CreditPercent] = Convert.ToDecimal(f.CreditPercent);
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[iRow][(int)MainForm.CreditDogovors.CreditDescription] = f.CreditDescription;
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[iRow][(int)MainForm.CreditDogovors.BusinessID] = Convert.ToInt32(f.BusinessID);
            
                
                // Any exception while assigning the converted values or committing shows an error
                // and skips the rebuild.
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].AcceptChanges();
            }
            catch (System.Exception)
            {
                MessageBox.Show("Ошибка при изменении кредитного договора!", "Личный бюджет",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            // The list is rebuilt and the edited agreement is then reselected by ID, because a
            // changed date can move it to another position in the sorted list.
            SetCreditDogovorList();

            for (int i = 0; i < listviewDogovors.Items.Count; i++)
            {
                if (((CreditDogovorItem)listviewDogovors.Items[i]).DogovorID == strID)
                {
                    listviewDogovors.Items[i].Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Deletes the selected agreement after the user confirms. Deletion is refused while any
        /// credit payment still refers to the agreement.
        /// </summary>
        private void btnDelDogovor_Click(object sender, EventArgs e)
        {
            int iIndex = listviewDogovors.SelectedIndices[0];
            string strID = ((CreditDogovorItem)listviewDogovors.Items[iIndex]).DogovorID;
            int iRow = 0;
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows.Count; i++)
            {
                if (MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[i][(int)MainForm.CreditDogovors.ID].ToString() == strID)
                {
                    iRow = i;
                    break;
                }
            }
            // The numeric ID read from column 0 is compared with the DogovorID column of cfCredits
            // rows below.
            int iID = (int)MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[iRow][0];

            // Answering No cancels, so nothing is checked or changed.
            if (MessageBox.Show("Договор '" + ((CreditDogovorItem)listviewDogovors.Items[iIndex]).DogovorNumber +
                "' будет удален. Продолжить?", "Личный бюджет",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }

            // Any row in cfCredits with this agreement ID blocks the deletion and shows an error
            // naming the reason. The table is left untouched.
            bool bFlag = false;
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCredits].Rows.Count; i++)
			{
                if (iID == (int)MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCredits].Rows[i][(int)MainForm.Credits.DogovorID])
                {
                    bFlag = true;
                    break;
                }
			}

            if (bFlag)
            {
                MessageBox.Show("Ошибка при удалении кредитного договора! По договору существуют платежи.", "Личный бюджет",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            
            try
            {
                // Delete only marks the row as deleted. AcceptChanges then removes it from the
                // table, so it no longer appears when the list is rebuilt.
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].Rows[iRow].Delete();
                MainForm.GetMainForm().UserDatabase.Tables[(int)MainForm.UserTables.cfCreditDogovors].AcceptChanges();
            }
            catch (System.Exception)
            {
                MessageBox.Show("Ошибка при удалении кредитного договора!", "Личный бюджет",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            SetCreditDogovorList();
        }

        /// <summary>
        /// In picker mode, double-clicking a selected item confirms it like the OK button does.
        /// </summary>
        private void listviewDogovors_DoubleClick(object sender, EventArgs e)
        {
            if (m_iOpenMode == (int)MainForm.OpenMode.Work)
                return;

            if (listviewDogovors.SelectedItems.Count == 0)
                return;

            // Setting DialogResult on a modal form closes it. The caller then reads the properties
            // that the selection handler filled for this item.
            DialogResult = DialogResult.OK;
        }
    }
}
