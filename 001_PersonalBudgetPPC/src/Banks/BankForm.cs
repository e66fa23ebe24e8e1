/*
 * Lists the banks kept in table 6 of the main form's user database and lets the user add, edit and
 * delete them. When opened in a mode other than 0, it also lets the user pick one bank and return
 * it. The list view is filled in table row order, and each handler that touches a row maps the
 * selected list index straight to the same table row index, so list and table must stay in step.
 * Additions append to both, deletions remove from both, and edits rewrite the same position. New
 * and edited values come from NewEditBankForm. Deletion is refused while the bank's ID is
 * referenced by bank accounts (table 7) or credit contracts (table 8).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Banks
{
    public class BankForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 0 keeps Select disabled at all times. Any other value enables Select whenever a row is
        /// selected.
        /// </summary>
        private int m_iOpenMode;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu menuMain;
        private System.Windows.Forms.MenuItem MenuItem_Close;
        private System.Windows.Forms.MenuItem MenuItem_Select;
        private System.Windows.Forms.ListView listviewBank;
        private System.Windows.Forms.ColumnHeader clmnBankName;
        private System.Windows.Forms.ColumnHeader clmnPlacement;
        private System.Windows.Forms.Button btnDelBank;
        private System.Windows.Forms.Button btnEditBank;
        private System.Windows.Forms.Button btnNewBank;
        private System.Windows.Forms.ContextMenu contextmenuListView;
        private System.Windows.Forms.MenuItem MenuItem_ColSize;

    #region Properties
        /// <summary>
        /// Approximate pixel width of one character, used by the column-widening command to
        /// estimate text width.
        /// </summary>
        private int m_iFontListViewSize = 8;   //Размер шрифта для ListView
        private string m_strBankID = "";
        /// <summary>
        /// These results are filled only by MenuItem_Select_Click. They stay empty when the dialog
        /// is closed any other way.
        /// </summary>
        public string BankID
        {
            get { return m_strBankID; }
        }
        private string m_strBankName = "";
        public string BankName
        {
            get { return m_strBankName; }
        }
        private string m_strBankPlacement = "";
        public string BankPlacement
        {
            get { return m_strBankPlacement; }
        }

    #endregion

        public BankForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        public void SetOpenMode(int iMode)
        {
            m_iOpenMode = iMode;
        }
        /// <summary>
        /// Called once from Load. It appends to the list without clearing it first.
        /// </summary>
        private void SetBankList()
        {
            //Заполняем список банков
            ListViewItem LItem;
            foreach (System.Data.DataRow RowCurr in MainForm.GetMainForm().UserDatabase.Tables[6].Rows)
            {
                LItem = new ListViewItem();
                LItem.Text = RowCurr[1].ToString();  //Имя банка
                LItem.SubItems.Add(RowCurr[2].ToString());  //Располажение банка
                listviewBank.Items.Add(LItem);
            }
            // Selecting the first item raises SelectedIndexChanged, which sets the buttons and
            // Select according to the open mode. With no banks no selection event occurs, so the
            // row-dependent commands are disabled directly.
            if (listviewBank.Items.Count != 0)
                listviewBank.Items[0].Selected = true;
            else
            {
                MenuItem_Select.Enabled = false;
                btnEditBank.Enabled = false;
                btnDelBank.Enabled = false;
            }
        }
        #region Обработчики событий
        private void BankForm_Load(object sender, System.EventArgs e)
        {
            // Splits the list width between the columns. With the designer width of 234, column 0
            // gets 234/2+20 = 137 and column 1 gets 234/2-22 = 95, 232 in total, replacing the
            // designer widths.
            listviewBank.Columns[0].Width = listviewBank.Width / 2 + 20;
            listviewBank.Columns[1].Width = listviewBank.Width / 2 - 22;
            // Disabled before the list is filled, so in mode 0 Select stays disabled even when the
            // first row gets selected.
            if (m_iOpenMode == 0) MenuItem_Select.Enabled = false;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            SetBankList();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Keeps Edit, Delete and Select usable only while a row is selected, because their
        /// handlers read SelectedIndices[0].
        /// </summary>
        private void listviewBank_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listviewBank.SelectedIndices.Count == 0)
            {
                btnEditBank.Enabled = false;
                btnDelBank.Enabled = false;
                MenuItem_Select.Enabled = false;
            }
            else
            {
                btnEditBank.Enabled = true;
                btnDelBank.Enabled = true;
                if (m_iOpenMode == 0)
                    MenuItem_Select.Enabled = false;
                else
                    MenuItem_Select.Enabled = true;
            }
        }

        private void btnNewBank_Click(object sender, System.EventArgs e)
        {
            NewEditBankForm frm = new NewEditBankForm();
            frm.SetOpenMode(0);
            // On Cancel nothing is written to the table.
            if (frm.ShowDialog() == DialogResult.Cancel) return;
            //Сохраняем введенные данные
            System.Data.DataRow NewRow = MainForm.GetMainForm().UserDatabase.Tables[6].NewRow();
            NewRow[1] = frm.BankName;
            NewRow[2] = frm.BankPlacement;
            // Rows.Add raises ConstraintException when the new values break a constraint of the
            // table, and this is reported as a duplicate bank. AcceptChanges commits the row at
            // once.
            try
            {
                MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Add(NewRow);
                MainForm.GetMainForm().UserDatabase.Tables[6].AcceptChanges();
            }
            catch(System.Data.ConstraintException)
            {
                System.Windows.Forms.MessageBox.Show("Ошибка! Такой банк уже существует!", 
                                                      "Личный бюджет", 
                                                       System.Windows.Forms.MessageBoxButtons.OK, 
                                                       System.Windows.Forms.MessageBoxIcon.Error, 
                                                       System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            catch(Exception)
            {
                System.Windows.Forms.MessageBox.Show("Ошибка при добавлении банка!", 
                                                      "Личный бюджет", 
                                                       System.Windows.Forms.MessageBoxButtons.OK, 
                                                       System.Windows.Forms.MessageBoxIcon.Error, 
                                                       System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            // The list item is appended only after the table accepted the row. Rows.Add also
            // appends, so the new item sits at the same index as the new table row.
            listviewBank.Focus();
            ListViewItem LItem = new ListViewItem();
            LItem.Text = NewRow[1].ToString();
            LItem.SubItems.Add(NewRow[2].ToString());
            listviewBank.Items.Add(LItem);
        }

        private void btnEditBank_Click(object sender, System.EventArgs e)
        {
            int intIndex;
            NewEditBankForm frm = new NewEditBankForm();
            frm.SetOpenMode(1);
            // Relies on list item i matching table row i.
            intIndex = listviewBank.SelectedIndices[0];
            frm.BankName = listviewBank.Items[intIndex].Text;
            frm.BankPlacement = listviewBank.Items[intIndex].SubItems[1].Text;
            if (frm.ShowDialog() == DialogResult.Cancel) return;
            // When the dialog reports no change, nothing is written.
            if (!frm.DataChanged) return;
            //Редактируем данные
            try
            {
                // Columns 1 and 2 hold name and placement. An assignment that breaks a table
                // constraint raises ConstraintException.
                MainForm.GetMainForm().UserDatabase.Tables[6].Rows[intIndex][1] = frm.BankName;
                MainForm.GetMainForm().UserDatabase.Tables[6].Rows[intIndex][2] = frm.BankPlacement;
                MainForm.GetMainForm().UserDatabase.Tables[6].AcceptChanges();
            }
            catch(System.Data.ConstraintException)
            {
                System.Windows.Forms.MessageBox.Show("Ошибка! Такой банк уже существует!", 
                                                      "Личный бюджет", 
                                                       System.Windows.Forms.MessageBoxButtons.OK, 
                                                       System.Windows.Forms.MessageBoxIcon.Error, 
                                                       System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            catch(Exception)
            {
                System.Windows.Forms.MessageBox.Show("Ошибка при изменении банка!", 
                                                      "Личный бюджет", 
                                                       System.Windows.Forms.MessageBoxButtons.OK, 
                                                       System.Windows.Forms.MessageBoxIcon.Error, 
                                                       System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            // The list is updated only after the table change succeeded.
            listviewBank.Focus();
            listviewBank.Items[intIndex].Text = frm.BankName;
            listviewBank.Items[intIndex].SubItems[1].Text = frm.BankPlacement;
        }

        private void btnDelBank_Click(object sender, System.EventArgs e)
        {
            int intIndex;
            int Bank_ID;
            bool BankFounded;
            int i,j;
            intIndex = listviewBank.SelectedIndices[0];
            // Column 0 holds the bank's integer ID. It is read before the confirmation because
            // both reference checks need it.
            Bank_ID = (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[intIndex][0];
            if (System.Windows.Forms.MessageBox.Show("Банк '" + listviewBank.Items[intIndex].Text + 
                                                     " (" + listviewBank.Items[intIndex].SubItems[1].Text + 
                                                     ")' будет удален. Продолжить?", 
                                                     "Личный бюджет", 
                                                      System.Windows.Forms.MessageBoxButtons.YesNo, 
                                                      System.Windows.Forms.MessageBoxIcon.Warning, 
                                                      System.Windows.Forms.MessageBoxDefaultButton.Button1) 
                                                      == DialogResult.No) return; 
            //Проверяем, используется ли банк
            BankFounded = false;
            //1. Банковские счета
            for (i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
            {
                // Column 4 of a bank-account row holds its bank ID. The scan stops at the first
                // match.
                if (Bank_ID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4] )
                {
                    BankFounded = true;
                    break;
                }
            }
            if (BankFounded)
            {
                System.Windows.Forms.MessageBox.Show("Ошибка при удалении банка! Банк используется в справочнике банковских счетов.", 
                                                      "Личный бюджет", 
                                                       System.Windows.Forms.MessageBoxButtons.OK, 
                                                       System.Windows.Forms.MessageBoxIcon.Error, 
                                                       System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            //2. Кредитные договоры            
            BankFounded = false;
            for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; j++)
            {
                // Column 3 of a credit-contract row holds its bank ID. Any match blocks the
                // deletion.
                if (Bank_ID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[j][3] )
                {
                    BankFounded = true;
                    break;
                }
            }
            if (BankFounded)
            {
                System.Windows.Forms.MessageBox.Show("Ошибка при удалении банка! Банк используется в кредитных договорах.", 
                                                      "Личный бюджет", 
                                                       System.Windows.Forms.MessageBoxButtons.OK, 
                                                       System.Windows.Forms.MessageBoxIcon.Error, 
                                                       System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            //Удаляем банк
            try
            {
                // Delete only marks the row, and AcceptChanges then removes it from Rows. Later
                // table indices shift down exactly as RemoveAt shifts the list items.
                MainForm.GetMainForm().UserDatabase.Tables[6].Rows[intIndex].Delete();
                MainForm.GetMainForm().UserDatabase.Tables[6].AcceptChanges();
            }
            catch(Exception)
            {
                System.Windows.Forms.MessageBox.Show("Ошибка при удалении банка!", 
                                                      "Личный бюджет", 
                                                       System.Windows.Forms.MessageBoxButtons.OK, 
                                                       System.Windows.Forms.MessageBoxIcon.Error, 
                                                       System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            listviewBank.Items.RemoveAt(intIndex);
        }
        private void MenuItem_Close_Click(object sender, System.EventArgs e)
        {
            // Closing reports Cancel, so a caller in select mode gets no choice and the result
            // properties stay empty.
            DialogResult = DialogResult.Cancel;
        }

        private void MenuItem_Select_Click(object sender, System.EventArgs e)
        {
            int intIndex;
            intIndex = listviewBank.SelectedIndices[0];
            // The ID is returned as text, matching the string BankID field in
            // NewEditBankAccountForm.
            m_strBankID = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[intIndex][0].ToString();
            m_strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[intIndex][1].ToString();
            m_strBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[intIndex][2].ToString();
            DialogResult = DialogResult.OK;
        }

        private void MenuItem_ColSize_Click(object sender, System.EventArgs e)
        {
            int iMaxStrLength1;  //Длина самой длинной строки колонки 1
            int iMaxStrLength2;  //Длина самой длинной строки колонки 2
            iMaxStrLength1 = 0;
            iMaxStrLength2 = 0;
            // The menu caption doubles as the toggle state. It flips before the empty-list check,
            // so on an empty list the caption changes but the widths stay the same.
            if (MenuItem_ColSize.Text == "Колонки - Расширить")
            {
                MenuItem_ColSize.Text = "Колонки - Оригинальные";
                if (listviewBank.Items.Count == 0) return;
                for (int i = 0; i < listviewBank.Items.Count; i++)
                {
                    if (listviewBank.Items[i].SubItems[0].Text.Length > iMaxStrLength1)
                        iMaxStrLength1 = listviewBank.Items[i].SubItems[0].Text.Length;
                    if (listviewBank.Items[i].SubItems[1].Text.Length > iMaxStrLength2)
                        iMaxStrLength2 = listviewBank.Items[i].SubItems[1].Text.Length;
                }
                // Estimated width is characters times 8, used only when wider than the default. A
                // longest name of 25 characters gives 200 > 137, so column 0 becomes 200; one of
                // 12 characters gives 96, and the default 137 stays.
                if (iMaxStrLength1 * m_iFontListViewSize > (listviewBank.Width / 2 + 20))
                    listviewBank.Columns[0].Width = m_iFontListViewSize * iMaxStrLength1;
                else
                    listviewBank.Columns[0].Width = listviewBank.Width / 2 + 20;
                if (iMaxStrLength2 * m_iFontListViewSize > (listviewBank.Width / 2 - 22))
                    listviewBank.Columns[1].Width = m_iFontListViewSize * iMaxStrLength2;
                else
                    listviewBank.Columns[1].Width = listviewBank.Width / 2 - 22;
            }
            else
            {
                // Restores the same widths that Load sets.
                MenuItem_ColSize.Text = "Колонки - Расширить";
                listviewBank.Columns[0].Width = listviewBank.Width / 2 + 20;
                listviewBank.Columns[1].Width = listviewBank.Width / 2 - 22;
            }
        }
        #endregion

        #region Автоматически сгенерированный код
        /// <summary>
        /// Disposes the designer components only when called through Dispose(), then lets the base
        /// form release its own resources.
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

        /// <summary>
        /// Builds the list, buttons and menus and wires every handler. The column widths 120 and
        /// 110 set here are replaced in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Close = new System.Windows.Forms.MenuItem();
            this.MenuItem_Select = new System.Windows.Forms.MenuItem();
            this.listviewBank = new System.Windows.Forms.ListView();
            this.clmnBankName = new System.Windows.Forms.ColumnHeader();
            this.clmnPlacement = new System.Windows.Forms.ColumnHeader();
            this.btnDelBank = new System.Windows.Forms.Button();
            this.btnEditBank = new System.Windows.Forms.Button();
            this.btnNewBank = new System.Windows.Forms.Button();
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
            // listviewBank
            // 
            this.listviewBank
                .Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listviewBank.Columns.Add(this.clmnBankName);
            this.listviewBank.Columns.Add(this.clmnPlacement);
            this.listviewBank.ContextMenu = this.contextmenuListView;
            this.listviewBank.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.listviewBank.FullRowSelect = true;
            this.listviewBank.Location = new System.Drawing.Point(3, 3);
            this.listviewBank.Name = "listviewBank";
            this.listviewBank.MultiSelect = false;
            this.listviewBank.Size = new System.Drawing.Size(234, 236);
            this.listviewBank.TabIndex = 0;
            this.listviewBank.View = System.Windows.Forms.View.Details;
            this.listviewBank.SelectedIndexChanged += new System.EventHandler(this.listviewBank_SelectedIndexChanged);
            // 
            // clmnBankName
            // 
            this.clmnBankName.Text = "Название банка";
            this.clmnBankName.Width = 120;
            // 
            // clmnPlacement
            // 
            this.clmnPlacement.Text = "Расположение";
            this.clmnPlacement.Width = 110;
            // 
            // btnDelBank
            // 
            this.btnDelBank
                .Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelBank.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnDelBank.Location = new System.Drawing.Point(155, 245);
            this.btnDelBank.Name = "btnDelBank";
            this.btnDelBank.Size = new System.Drawing.Size(68, 20);
            this.btnDelBank.TabIndex = 3;
            this.btnDelBank.Text = "Удалить";
            this.btnDelBank.Click += new System.EventHandler(this.btnDelBank_Click);
            // 
            // btnEditBank
            // 
            this.btnEditBank
                .Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditBank.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnEditBank.Location = new System.Drawing.Point(71, 245);
            this.btnEditBank.Name = "btnEditBank";
            this.btnEditBank.Size = new System.Drawing.Size(78, 20);
            this.btnEditBank.TabIndex = 2;
            this.btnEditBank.Text = "Изменить...";
            this.btnEditBank.Click += new System.EventHandler(this.btnEditBank_Click);
            // 
            // btnNewBank
            // 
            this.btnNewBank
                .Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNewBank.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnNewBank.Location = new System.Drawing.Point(3, 245);
            this.btnNewBank.Name = "btnNewBank";
            this.btnNewBank.Size = new System.Drawing.Size(62, 20);
            this.btnNewBank.TabIndex = 1;
            this.btnNewBank.Text = "Новый...";
            this.btnNewBank.Click += new System.EventHandler(this.btnNewBank_Click);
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
            // BankForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Text = "Банки";
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.btnDelBank);
            this.Controls.Add(this.btnEditBank);
            this.Controls.Add(this.btnNewBank);
            this.Controls.Add(this.listviewBank);
            this.Menu = this.menuMain;
            this.Name = "BankForm";
            this.Load += new System.EventHandler(this.BankForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
