/*
 * Shows the balance of each cash store and each bank account as of the date chosen in the picker,
 * plus the number and bank of the selected account. SetMoneySaldo rebuilds the list from the
 * tables of the shared MainForm.GetMainForm().UserDatabase when the form loads and whenever the
 * date changes. For each entry it sums dated amounts into an in-side total and an out-side total
 * and stores their difference. It then selects the first row, which raises SelectedIndexChanged;
 * that handler calls SetBankAccountParam, which reads the selected item's BankAccountID and fills
 * the list box below. The form only reads the tables and never writes to them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PersonalBudgetWin.Money
{
	// форма для расчета остатка денежных средств
    public class SaldoMoneyForm : Form
    {
        private int m_iFontListViewSize = 8;

        private ListBox lbBankAccountParam;
        private ListView listviewMoneyStore;
        private ColumnHeader clmnMoneyStore;
        private ColumnHeader clmnSaldo;
        private DateTimePicker datetimeDate;
        private Label label1;
        private Button btnClose;

        private IContainer components = null; 
		/// <summary>
		/// Disposes the designer container only on an explicit dispose and only when it exists,
		/// then lets the base Form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing) 
        {	
            if(disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and their layout. MultiSelect is false, so at most one row is
        /// selected, which SetBankAccountParam relies on when it reads SelectedIndices[0]. btnClose
        /// returns DialogResult.Cancel and is also the CancelButton, so Esc closes the form the
        /// same way. The Load and ValueChanged handlers wired here are the only callers of
        /// SetMoneySaldo.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbBankAccountParam = new System.Windows.Forms.ListBox();
            this.listviewMoneyStore = new System.Windows.Forms.ListView();
            this.clmnMoneyStore = new System.Windows.Forms.ColumnHeader();
            this.clmnSaldo = new System.Windows.Forms.ColumnHeader();
            this.datetimeDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbBankAccountParam
            // 
            this.lbBankAccountParam.BackColor = System.Drawing.SystemColors.Control;
            this.lbBankAccountParam.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lbBankAccountParam.ForeColor = System.Drawing.Color.MediumBlue;
            this.lbBankAccountParam.Location = new System.Drawing.Point(10, 222);
            this.lbBankAccountParam.Name = "lbBankAccountParam";
            this.lbBankAccountParam.Size = new System.Drawing.Size(336, 82);
            this.lbBankAccountParam.TabIndex = 0;
            this.lbBankAccountParam.TabStop = false;
            // 
            // listviewMoneyStore
            // 
            this.listviewMoneyStore.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmnMoneyStore,
            this.clmnSaldo});
            this.listviewMoneyStore.Font = new System.Drawing.Font("Tahoma", 8F);
            this.listviewMoneyStore.FullRowSelect = true;
            this.listviewMoneyStore.HideSelection = false;
            this.listviewMoneyStore.Location = new System.Drawing.Point(10, 46);
            this.listviewMoneyStore.MultiSelect = false;
            this.listviewMoneyStore.Name = "listviewMoneyStore";
            this.listviewMoneyStore.Size = new System.Drawing.Size(336, 170);
            this.listviewMoneyStore.TabIndex = 2;
            this.listviewMoneyStore.UseCompatibleStateImageBehavior = false;
            this.listviewMoneyStore.View = System.Windows.Forms.View.Details;
            this.listviewMoneyStore.SelectedIndexChanged += new System.EventHandler(this.listviewMoneyStore_SelectedIndexChanged);
            // 
            // clmnMoneyStore
            // 
            this.clmnMoneyStore.Text = "Средства";
            this.clmnMoneyStore.Width = 215;
            // 
            // clmnSaldo
            // 
            this.clmnSaldo.Text = "Остаток";
            this.clmnSaldo.Width = 115;
            // 
            // datetimeDate
            // 
            this.datetimeDate.Font = new System.Drawing.Font("Tahoma", 8F);
            this.datetimeDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datetimeDate.Location = new System.Drawing.Point(53, 14);
            this.datetimeDate.Name = "datetimeDate";
            this.datetimeDate.Size = new System.Drawing.Size(88, 20);
            this.datetimeDate.TabIndex = 1;
            this.datetimeDate.ValueChanged += new System.EventHandler(this.datetimeDate_ValueChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label1.Location = new System.Drawing.Point(7, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Дата:";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(271, 323);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // SaldoMoneyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(357, 357);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lbBankAccountParam);
            this.Controls.Add(this.listviewMoneyStore);
            this.Controls.Add(this.datetimeDate);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaldoMoneyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Денежные средства";
            this.Load += new System.EventHandler(this.SaldoMoneyForm_Load);
            this.ResumeLayout(false);

        }

        public SaldoMoneyForm()
        {
            // Controls must exist before anything touches them; the list itself is filled later,
            // in the Load handler.
            InitializeComponent();
        }

        // заполнение списка денежных средств
        private void SetMoneySaldo()
        {
            // Running totals reused across entries: fInSum, fOutSum and fSaldoSum serve the cash
            // stores, while fConvert1 and fConvert2 serve the bank accounts. Each is reset at the
            // start of its entry, so amounts never carry from one row to the next; iParentID is
            // always assigned before it is read.
            int iMoneyStoreID = 0;
            string strMoneyStoreName = "";

            int iParentID = 0;

            int iBankAccountID = 0;
            string strBankAccountName = "";

            decimal fInSum = 0;
            decimal fOutSum = 0;

            decimal fConvert1 = 0;
            decimal fConvert2 = 0;
            decimal fSaldoSum = 0;

            // Clearing first makes a date change replace every row instead of appending. While the
            // list is empty, the selection handler finds no selection and only clears the list
            // box.
            this.listviewMoneyStore.Items.Clear();

            // With no rows in table 5 the method stops here, so bank accounts from table 7 are not
            // listed either and nothing is selected.
            if (MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count == 0)
                return;

            #region вывод в список средств и их остаток

            //
            // перебираем список наличных средств
            //
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
            {
                // Column 0 of table 5 is the id that all the sums below match against; column 2 is
                // the name shown for the entry.
                iMoneyStoreID = Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0]);
                strMoneyStoreName = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString();

                fInSum = 0;
                fOutSum = 0;
                fSaldoSum = 0;

                #region --   расчет остатка хранилища денег   --
                
                #region -- расчет входящего остатка --
                
                // In-side, part one: a table 2 row counts for this store when its column 6 is -1
                // and its column 5 is the store id. The bank-side loop tests the same column 6
                // against an account id, so -1 there marks a cash row. Only rows whose column 1
                // date is on or before the picker's date part are added.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                {
                    if(
                        (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][6]) == -1)
                        &&
                        (iMoneyStoreID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])))
                    {
                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1]) <= this.datetimeDate.Value.Date)
                        {
                            fInSum += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2]);
                        }
                    }
                }

                // A table 10 row adds to a cash store when column 5 is -1 and column 6 is the
                // store. Column 2 decides how the amount is taken: when it is 1, the column 7
                // amount is added as is; otherwise it is multiplied by column 8, so 100 × 1.5 adds
                // 150.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; j++)
                {
                    if(
                        (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][5]) == -1)
                        &&
                        (iMoneyStoreID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][6])))
                    {
                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][1]) <= this.datetimeDate.Value.Date)
                        {
                            if (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][2]) == 1)
                            {
                                fInSum += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][7]);
                            }						
                            else
                            {
                                fInSum += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][7]) * Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][8]);
                            }
                        }
                    }
                }

                // Table 11 adds its column 6 amount when column 4 is -1 and column 5 names this
                // store.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; j++)
                {
                    if(
                        (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][4]) == -1)
                        &&
                        (iMoneyStoreID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][5])))
                    {
                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][1]) <= this.datetimeDate.Value.Date)
                        {
                            fInSum += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][6]);
                        }
                    }
                }

                // Table 8 rows whose column 4 is this store supply parent ids from column 0. Table
                // 9 rows under such a parent, with column 5 of -1 and column 3 equal to 0, count
                // on the in-side. The out-side walk further down takes column 3 not equal to 0
                // instead, so column 3 decides which side a table 9 row lands on.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; j++)
                {
                    if(iMoneyStoreID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[8].Rows[j][4]))
                    {
                        iParentID = Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[8].Rows[j][0]);

                        for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; k++)
                        {
                            if(
                                (iParentID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][6]))
                                &&
                                (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][5]) == -1)
                                &&
                                (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][3]) == 0))
                            {
                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][1]) <= this.datetimeDate.Value.Date)
                                {
                                    fInSum += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][2]);
                                }
                            }
                        }
                    }
                }
                #endregion

                #region -- расчет исходящего остатка --
                
                // Out-side, part one: table 4 rows for this store (column 6 of -1, column 5 the
                // store) add their column 3 amount, not column 2 as table 2 does.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                {
                    if(
                        (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][6]) == -1)
                        &&
                        (iMoneyStoreID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])))
                    {
                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1]) <= datetimeDate.Value.Date)
                        {
                            fOutSum += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3]);
                        }
                    }
                }

                // On the out-side, table 10 matches column 3 of -1 and column 4 as the store, and
                // the column 2 flag is read the other way round: 0 takes column 7 as is, and any
                // other value multiplies it by column 8.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; j++)
                {
                    if(
                        (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][3]) == -1)
                        &&
                        (iMoneyStoreID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][4])))
                    {
                        if(Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][1]) <= this.datetimeDate.Value.Date)
                        {
                            if (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][2]) == 0)
                            {
                                fOutSum += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][7]);
                            }						
                            else
                            {
                                fOutSum += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][7]) * Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][8]);
                            }
                        }
                    }
                }

                // The outer test passes every table 11 row except one whose columns 2 and 4 are
                // both -1 and whose columns 3 and 5 both equal this store. Rows that pass are
                // counted when column 2 is -1 and column 3 is the store. For example, a row with
                // columns 2 = -1, 3 = 5, 4 = -1 and 5 = 5 is skipped here for store 5.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; j++)
                {
                    if (
                        (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][2]) != -1)
                        ||
                        (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][4]) != -1)
                        ||
                        (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][3]) != Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][5]))
                        ||
                        (iMoneyStoreID != Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][3])))
                    {
                        if(
                            (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][2]) == -1)
                            &&
                            (iMoneyStoreID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][3])))
                        {
                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][1]) <= this.datetimeDate.Value.Date)
                            {
                                fOutSum += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][6]);
                            }
                        }
                    }
                }

                // The same table 8 to table 9 walk as on the in-side, with column 3 not equal to 0
                // selecting the out-side rows.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; j++)
                {
                    if(iMoneyStoreID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[8].Rows[j][4]))
                    {
                        iParentID = Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[8].Rows[j][0]);

                        for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; k++)
                        {
                            if(
                                (iParentID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][6]))
                                &&
                                (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][5]) == -1)
                                &&
                                (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][3]) != 0))
                            {
                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][1]) <= datetimeDate.Value.Date)
                                {
                                    fOutSum += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][2]);
                                }
                            }
                        }
                    }
                }
                #endregion

                // The store's balance, e.g. 1000 in and 250 out give 750; it can come out
                // negative.
                fSaldoSum = fInSum - fOutSum;
                #endregion
                
                #region --   add ListView Item    --
                // Cash entries carry -1 as their bank account id, which SetBankAccountParam treats
                // as having no account details to show.
                this.listviewMoneyStore.Items.Add(new MoneyStoreItem("Наличные", fSaldoSum, -1, iMoneyStoreID, strMoneyStoreName));
                #endregion
            }

            //
            // перебираем список банковских счетов
            //
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
            {
                // Table 7 column 0 is the account id, column 1 its display name and column 3 the
                // money store it belongs to; that store's name is looked up in table 5 below.
                iBankAccountID = Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0]);
                strBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
                iMoneyStoreID = Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][3]);
                // The search stops at the first match. If nothing matches, strMoneyStoreName is
                // not reset and keeps the name set for the previous entry.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; j++)
                {
                    if(iMoneyStoreID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][0]))
                    {
                        strMoneyStoreName = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][2].ToString();
                        break;
                    }
                }
                
                // Bank accounts use fConvert1 and fConvert2 as their in and out totals; the cash
                // totals are left untouched.
                fConvert1 = 0;
                fConvert2 = 0;
                fSaldoSum = 0;

                #region --   расчет остатка хранилища денег   ---

                #region -- расчет входящего остатка --
                
                // Each bank-side loop tests the same column that the cash side compares with -1,
                // this time against the account id; here that is table 2 column 6.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                {
                    if(iBankAccountID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][6]))
                    {
                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1]) <= datetimeDate.Value.Date)
                        {
                            fConvert1 += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2]);
                        }
                    }
                }

                for(int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; j++)
                {
                    if(iBankAccountID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][5]))
                    {
                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][1]) <= datetimeDate.Value.Date)
                        {
                            if (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][2]) == 1)
                            {
                                fConvert1 += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][7]);
                            }						
                            else
                            {
                                fConvert1 += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][7]) * Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][8]);
                            }
                        }
                    }
                }

                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; j++)
                {
                    if(iBankAccountID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][4]))
                    {
                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][1]) <= datetimeDate.Value.Date)
                        {
                            fConvert1 += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][6]);
                        }
                    }
                }

                // Table 8 is still matched on the owning store from table 7 column 3, but table 9
                // rows must also carry this account in column 5. This keeps accounts of the same
                // store from picking up each other's rows.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; j++)
                {
                    if(iMoneyStoreID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[8].Rows[j][4]))
                    {
                        iParentID = Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[8].Rows[j][0]);

                        for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; k++)
                        {
                            if(
                                (iParentID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][6]))
                                &&
                                (iBankAccountID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][5]))
                                &&
                                (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][3]) == 0))
                            {
                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][1]) <= datetimeDate.Value.Date)
                                {
                                    fConvert1 += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][2]);
                                }
                            }
                        }
                    }
                }
                #endregion

                #region -- расчет исходящего остатка --
                
                // Out-side for the account: table 4 column 3, table 10 with the inverted column 2
                // flag, table 11, and the table 9 rows whose column 3 is not 0.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                {
                    if(iBankAccountID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][6]))
                    {
                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1]) <= this.datetimeDate.Value.Date)
                        {
                            fConvert2 += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3]);
                        }
                    }
                }
                
                for(int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; j++)
                {
                    if(iBankAccountID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][3]))
                    {
                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][1]) <= datetimeDate.Value.Date)
                        {
                            if (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][2]) == 0)
                            {
                                fConvert2 += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][7]);
                            }						
                            else
                            {
                                fConvert2 += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][7]) * Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][8]);
                            }
                        }
                    }
                }

                // The outer test skips only a table 11 row whose columns 2 and 4 both hold this
                // account; any other row with this account in column 2 adds its column 6 amount.
                for(int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; j++)
                {
                    if(
                        (iBankAccountID != Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][2]))
                        ||
                        (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][2]) != Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][4])))
                    {
                        if(iBankAccountID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][2]))
                        {
                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][1]) <= datetimeDate.Value.Date)
                            {
                                fConvert2 += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][6]);
                            }
                        }
                    }
                }
                
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; j++)
                {
                    if(iMoneyStoreID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[8].Rows[j][4]))
                    {
                        iParentID = Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[8].Rows[j][0]);

                        for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; k++)
                        {
                            if(
                                (iParentID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][6]))
                                &&
                                (iBankAccountID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][5]))
                                &&
                                (Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][3]) != 0))
                            {
                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][1]) <= datetimeDate.Value.Date)
                                {
                                    fConvert2 += Convert.ToDecimal(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][2]);
                                }
                            }
                        }
                    }
                }
                #endregion

                // The account's balance as of the chosen date, e.g. 500 in and 120 out give 380.
                fSaldoSum = fConvert1 - fConvert2;
                #endregion

                #region --   add ListView Item    --
                // Account rows show their name in angle brackets and keep both the account id and
                // the owning store's id and name.
                this.listviewMoneyStore.Items.Add(new MoneyStoreItem("Счет <" + strBankAccountName + ">", fSaldoSum, iBankAccountID, iMoneyStoreID, strMoneyStoreName));
                #endregion
            }
            #endregion

            // Selecting the first row raises SelectedIndexChanged, which fills the account details
            // for it. When the list is empty nothing is selected and the list box stays cleared.
            if(this.listviewMoneyStore.Items.Count != 0)
                this.listviewMoneyStore.Items[0].Selected = true;
        }

        //  заполнение списка параметров банковского счета
        private void SetBankAccountParam()
        {
            int iBankAccountID = 0;
            string strBankAccountNumber = "";
            int iBankID = 0;
            string strBankName = "";
            string strBankCity = "";

            // The list box is cleared before the checks, so a cash row leaves it empty rather than
            // still showing the previous account.
            this.lbBankAccountParam.Items.Clear();

            // Reads the single selected row. The only caller reaches this method only when
            // SelectedIndices has an entry, and every row SetMoneySaldo adds is a MoneyStoreItem,
            // so the cast holds.
            iBankAccountID = Convert.ToInt32(((MoneyStoreItem)this.listviewMoneyStore.Items[this.listviewMoneyStore.SelectedIndices[0]]).BankAccountID);

            // -1 marks a cash store row, which has no account number or bank.
            if(iBankAccountID == -1)
            {
                return;
            }

            #region --   заполнение списка параметров банковского счета   --

            // Finds the account in table 7 (number in column 2, bank id in column 4), then its
            // bank in table 6 (name in column 1, city in column 2); both searches stop at the
            // first match.
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
            {
                if (iBankAccountID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0]))
                {
                    strBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
                    iBankID = Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4]);
                    for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
                    {
                        if(iBankID == Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0]))
                        {
                            strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
                            strBankCity = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
                            break;
                        }
                    }
                    break;
                }
            }

            // Both lines are added even when no match was found; the fields then stay empty
            // strings.
            this.lbBankAccountParam.Items.Add("Номер счета: " + strBankAccountNumber);
            this.lbBankAccountParam.Items.Add("Банк: " + strBankName + " (" + strBankCity + ")");
            #endregion
        }

        // загрузка формы
        private void SaldoMoneyForm_Load(object sender, EventArgs e)
        {
            // Balances are first computed here, using the picker's initial value.
            this.SetMoneySaldo();
        }

        // смена даты для подсчета остатка средств
        private void datetimeDate_ValueChanged(object sender, EventArgs e)
        {
            // Each date change rebuilds the whole list, so the balances are recomputed and the
            // selection returns to the first row.
            this.SetMoneySaldo();
        }
		private void listviewMoneyStore_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With no selection, for instance while the list is being cleared or rebuilt, only the
			// list box is cleared, because SetBankAccountParam needs a selected row.
			if(this.listviewMoneyStore.SelectedIndices.Count == 0)
            {
				this.lbBankAccountParam.Items.Clear();
				return;
			}
			this.SetBankAccountParam();
		}
    }
}
