/*
 * Shows incomes: a business drop-down filters a tree of income articles, and the chosen article
 * filters a date-sorted list of its entries within a chosen period. A panel below tells whether
 * the selected entry went to cash or to a bank account. All data sits in tables of MainForm's
 * UserDatabase, addressed by table and column index. Add, edit and delete write straight to the
 * income table and commit with AcceptChanges. State passes one way: business ID, then article ID
 * and period, then the selected entry, whose bank-account fields the edit handler reuses.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Resources;

#endregion

namespace PersonalBudgetWin.Profits
{
    public class ProfitForm : System.Windows.Forms.Form
    {
        #region Fields

        private System.Windows.Forms.Button btnDelProfit;
        private System.Windows.Forms.Button btnEditProfit;
        private System.Windows.Forms.Button btnNewProfit;
        private System.Windows.Forms.ComboBox cbBusiness;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPeriod;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeviewProfitArticles;
        private System.Windows.Forms.ListView listviewProfitItems;

        // Переменные начала и конца периода дохода
        private string m_strRollStartDate;
        /// <summary>
        /// Both bounds are held as text and parsed with Convert.ToDateTime on every use, so they
        /// follow the current culture's date format.
        /// </summary>
        private string m_strRollEndDate;

        // Идентификатор деятельности
        private int m_iBusinessID = 0;
        // Идентификатор статьи дохода
        private int m_iArticleID = 0;

        private System.Windows.Forms.ColumnHeader clmnProfitDate;
        private System.Windows.Forms.ColumnHeader clmnProfitSum;
        private System.Windows.Forms.ColumnHeader clmnProfitDescription;

        // Идентификатор счета
        private int m_iBankAccountID;

        // Переменные для счета
        private string m_strBankAccountName;
        /// <summary>
        /// The bank-account fields are filled by SetMoneyType for the selected entry;
        /// btnEditProfit_Click reads m_iBankAccountID and m_strBankAccountName from here instead of
        /// looking the account up again, so they must match the current selection.
        /// </summary>
        private string m_strBankAccountNumber;
        /// <summary>
        /// Key of the bank row in table 6, taken from column 4 of the account row.
        /// </summary>
        private int m_iBankID;

        // Переменные для банка
        private string m_strBankName;
        private string m_strBankPlacement;
        /// <summary>
        /// Read-only panel holding one line for cash or three lines for a bank account, rebuilt by
        /// SetMoneyType whenever an entry is selected.
        /// </summary>
        private System.Windows.Forms.ListBox lbMoney;
        private System.Windows.Forms.ImageList imagelistArticles;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ToolTip tooltipMain;
        /// <summary>
        /// Owns the image list and tooltip, so Dispose releases them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Delegation

        /// <summary>
        /// Only builds the controls; nothing is read from the database until the Load event.
        /// </summary>
        public ProfitForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Refills the business drop-down from table 0 (names in column 1, IDs in column 0), so
        /// drop-down index i matches row i of the table; the selected index is turned back into an
        /// ID that way. Setting SelectedIndex to 0 after the clear raises
        /// cbBusiness_SelectedIndexChanged, which already reloads articles and entries.
        /// </summary>
        private void SetBusinessList()
        {
            cbBusiness.Items.Clear();

            // Заполняем список деятельностей
            foreach (DataRow rowBusiness in MainForm.GetMainForm().UserDatabase.Tables[0].Rows)
            {
                cbBusiness.Items.Add(rowBusiness[1].ToString());
            }

            // Устанавливаем выделение
            if (cbBusiness.Items.Count > 0)
            {
                cbBusiness.SelectedIndex = 0;
                // Row 0 gives the ID because items were added in row order.
                m_iBusinessID = (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][0];
            }
            else
            {
                // -1 marks that no business exists; with an empty drop-down every action button
                // except refresh is disabled.
                m_iBusinessID = -1;
                btnNewProfit.Enabled = false;
                btnEditProfit.Enabled = false;
                btnDelProfit.Enabled = false;
                btnPeriod.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the article nodes under the fixed root node from table 1, keeping rows whose
        /// column 2 equals m_iBusinessID, then selects the root so no article is current. Selecting
        /// the root in code raises treeviewProfitArticles_AfterSelect when the selection changes,
        /// which also sets m_iArticleID to -1 and reloads entries. The tail of this method repeats
        /// that reset for the case where the root was already selected.
        /// </summary>
        private void SetProfitArticleList()
        {
            // Очищаем список
            treeviewProfitArticles.Nodes[0].Nodes.Clear();

            // Заполняем список статьев доходов
            foreach (DataRow rowArticle in MainForm.GetMainForm().UserDatabase.Tables[1].Rows)
            {
                // Column 2 links the article to its business.
                if (m_iBusinessID == (int)rowArticle[2])
                {
                    // Column 0 is the article ID and column 1 its name; the node keeps both for
                    // later selection.
                    ArticleItem uiArticle = new ArticleItem((int)rowArticle[0], rowArticle[1].ToString());
                    treeviewProfitArticles.Nodes[0].Nodes.Add(uiArticle);
                }
            }
            treeviewProfitArticles.ExpandAll();
            treeviewProfitArticles.SelectedNode = treeviewProfitArticles.Nodes[0];

            // Очищаем список элементов дохода
            listviewProfitItems.Items.Clear();

            // Окончательная настройка формы
            btnNewProfit.Enabled = false;
            btnEditProfit.Enabled = false;
            btnDelProfit.Enabled = false;
            // -1 means no article; btnNewProfit stays disabled until a real article is picked,
            // because a new entry is stored under m_iArticleID.
            m_iArticleID = -1;
        }

        /// <summary>
        /// Rebuilds the entry list from table 2 for the current article, keeping rows whose date
        /// (column 1) lies between the period bounds inclusive. For each row it looks up the
        /// currency text in table 5 and inserts the item so the list stays in ascending date order.
        /// It ends by selecting the first item, which raises
        /// listviewProfitItems_SelectedIndexChanged and so refreshes the money panel and the edit
        /// and delete buttons.
        /// </summary>
        private void SetProfitItemList()
        {
            bool block;
            ProfitItem uiProfitItem;
            string strBankAccountName = "";

            // Очищаем список
            listviewProfitItems.Items.Clear();

            // Поиск всех элементов дохода
            foreach (DataRow rowProfit in MainForm.GetMainForm().UserDatabase.Tables[2].Rows)
            {
                // Column 4 is the article the entry belongs to.
                if (m_iArticleID == (int)rowProfit[4])
                {
                    // Only the date parts are compared, so for a period of 1 to 31 March an entry
                    // dated 31 March counts at any time of day.
                    if (Convert.ToDateTime(rowProfit[1].ToString()).Date >= Convert.ToDateTime(m_strRollStartDate).Date &&
                        Convert.ToDateTime(rowProfit[1].ToString()).Date <= Convert.ToDateTime(m_strRollEndDate).Date)
                    {
                        // Берем соответствующую запись о валюте
                        for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; j++)
                        {
                            // Column 5 of the entry is matched against column 0 of table 5; column
                            // 2 of the matching row is shown after the sum and kept as
                            // CurrencyABR.
                            if ((int)rowProfit[5] == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][0])
                            {
                                strBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][2].ToString();
                                break;
                            }
                        }

                        // Создаем элемент списка и
                        // добавляем его в список в нужную позицию
                        uiProfitItem = new ProfitItem(rowProfit[0].ToString(),
                                                        rowProfit[1].ToString(),
                                                        rowProfit[2].ToString(),
                                                        rowProfit[3].ToString(),
                                                        rowProfit[5].ToString(),
                                                        strBankAccountName,
                                                        rowProfit[6].ToString());
                        // Insertion sort: the new item goes before the first listed item with a
                        // strictly later date, otherwise at the end. With 1, 5 and 9 March listed,
                        // an entry of 6 March lands at index 2. A second 5 March entry also lands
                        // at index 2, after the existing one, since 5 is not later than 5, so
                        // equal dates keep table order.
                        block = false;
                        if (listviewProfitItems.Items.Count > 0)
                        {
                            for (int k = 0; k < listviewProfitItems.Items.Count; k++)
                            {

                                // The listed item's Text is the short date string set by
                                // ProfitItem, so it parses back under the same culture.
                                if (Convert.ToDateTime(uiProfitItem.ProfitDate).Date <
                                    Convert.ToDateTime(listviewProfitItems.Items[k].Text).Date)
                                {
                                    listviewProfitItems.Items.Insert(k, uiProfitItem);
                                    block = true;
                                    break;
                                }
                            }
                        }
                        if (block == false)
                        {
                            listviewProfitItems.Items.Add(uiProfitItem);
                        }
                    }
                }
            }

            // Настройка формы
            if (listviewProfitItems.Items.Count > 0)
            {
                // Selecting here raises the selection event, which calls SetMoneyType for this
                // item.
                listviewProfitItems.Items[0].Selected = true;
                btnEditProfit.Enabled = true;
                btnDelProfit.Enabled = true;
            }
            else
            {
                btnEditProfit.Enabled = false;
                btnDelProfit.Enabled = false;
            }
        }

        /// <summary>
        /// Fills the money panel for the single selected entry, so callers must make sure one is
        /// selected. An account ID of -1 means cash and shows one line. Otherwise the account row
        /// is found in table 7 by column 0, giving name, number and the bank key in column 4. The
        /// bank row in table 6 then gives name and placement for the three lines shown.
        /// </summary>
        private void SetMoneyType()
        {
            // Получаем идентификатор выделенного элемента списка
            m_iBankAccountID = Convert.ToInt32(((ProfitItem)listviewProfitItems.Items[listviewProfitItems.SelectedIndices[0]]).BankAccountID);

            // Очищаем список
            lbMoney.Items.Clear();

            // Устанавливаем нужные значения элементам формы
            if (m_iBankAccountID == -1)
            {
                lbMoney.Items.Add("Наличные средства");
            }
            else
            {
                // Берем соответствующую запись о счете в банке
                for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
                {
                    if (m_iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
                    {
                        m_strBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
                        m_strBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
                        m_iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];

                        // Берем соответствующую запись о банке
                        for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
                        {
                            if (m_iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
                            {
                                m_strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
                                m_strBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
                                break;
                            }
                        }

                        // Stops at the first matching account, whether or not its bank was found.
                        break;
                    }
                }
 
                // Формируем данные для вывода
                lbMoney.Items.Add("Банковский счет <" + m_strBankAccountName + ">");
                lbMoney.Items.Add("Номер счета: " + m_strBankAccountNumber);
                lbMoney.Items.Add("Банк: " + m_strBankName + " (" + m_strBankPlacement + ")");
            }
        }

        /// <summary>
        /// The period is read from the shared PeriodRollsStore before any list is filled, because
        /// SetProfitItemList parses those strings. The fills run business, articles, entries,
        /// because each uses the ID the one before it set.
        /// </summary>
        private void ProfitForm_Load(object sender, System.EventArgs e)
        {
            // Настройка кнопок
            this.tooltipMain.SetToolTip(btnNewProfit, "Новый доход");
            this.tooltipMain.SetToolTip(btnEditProfit, "Изменить доход");
            this.tooltipMain.SetToolTip(btnDelProfit, "Удалить доход");
            this.tooltipMain.SetToolTip(btnPeriod, "Период");
            this.tooltipMain.SetToolTip(btnUpdate, "Обновить");

            // Установка первоначального периода доходов
            m_strRollStartDate = MainForm.GetMainForm().PeriodRollsStore.StartProfitRollDate;
            m_strRollEndDate = MainForm.GetMainForm().PeriodRollsStore.EndProfitRollDate;
            this.Text = "Доходы - (" + m_strRollStartDate + " - " + m_strRollEndDate + ")";

            // Заполняем списки
            SetBusinessList();
            SetProfitArticleList();
            SetProfitItemList();
        }

        /// <summary>
        /// Calls back into the main form on close so it can update its income menu item.
        /// </summary>
        private void ProfitForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Устанавливаем активность пункта меню
            MainForm.GetMainForm().SetEnableProfitMenuItem();
        }

        /// <summary>
        /// Reloads everything from the tables with the current period, so the business returns to
        /// the first one and the tree selection to the root.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            SetBusinessList();
            SetProfitArticleList();
            SetProfitItemList();
        }

        /// <summary>
        /// Maps the drop-down index back to a row of table 0, relying on SetBusinessList having
        /// added items in row order, then rebuilds articles and entries.
        /// </summary>
        private void cbBusiness_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Заполняем списки
            m_iBusinessID = (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][0];
            SetProfitArticleList();
            SetProfitItemList();
        }

        /// <summary>
        /// The root node stands for no article: all entry buttons are disabled and m_iArticleID is
        /// -1. Any other node is an ArticleItem, whose ID becomes the filter. Only New is enabled
        /// here; Edit and Delete follow the entry selection made by SetProfitItemList.
        /// </summary>
        private void treeviewProfitArticles_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Настройка формы
            if (treeviewProfitArticles.SelectedNode == treeviewProfitArticles.Nodes[0])
            {
                btnNewProfit.Enabled = false;
                btnEditProfit.Enabled = false;
                btnDelProfit.Enabled = false;
                m_iArticleID = -1;
            }
            else
            {
                btnNewProfit.Enabled = true;
                m_iArticleID = ((ArticleItem)treeviewProfitArticles.SelectedNode).ArticleID;
            }

            // Устанавливаем список
            SetProfitItemList();
        }

        /// <summary>
        /// Edit, Delete and the money panel follow whether any entry is selected; deselection
        /// clears the panel.
        /// </summary>
        private void listviewProfitItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listviewProfitItems.SelectedIndices.Count != 0)
            {
                btnEditProfit.Enabled = true;
                btnDelProfit.Enabled = true;
                // Выводим данные о типе счета
                SetMoneyType();
            }
            else
            {
                lbMoney.Items.Clear();
                btnEditProfit.Enabled = false;
                btnDelProfit.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the period dialog seeded with the current bounds; Cancel leaves everything as is.
        /// Accepted bounds are stored both here and in PeriodRollsStore, so the next
        /// ProfitForm_Load starts with them. Only the entry list is rebuilt, since articles do not
        /// depend on the period.
        /// </summary>
        private void btnPeriod_Click(object sender, System.EventArgs e)
        {
            // Установка первоначального периода
            PeriodForm uiPeriod = new PeriodForm();
            uiPeriod.StartDate = m_strRollStartDate;
            uiPeriod.EndDate = m_strRollEndDate;
            // Выводим форму ввода периода
            if (uiPeriod.ShowDialog() == DialogResult.Cancel) return;
            
            // Заполняем строки периода
            m_strRollStartDate = uiPeriod.StartDate;
            m_strRollEndDate = uiPeriod.EndDate;

            MainForm.GetMainForm().PeriodRollsStore.StartProfitRollDate = m_strRollStartDate;
            MainForm.GetMainForm().PeriodRollsStore.EndProfitRollDate = m_strRollEndDate;

            this.Text = "Доходы - (" + m_strRollStartDate + " - " + m_strRollEndDate + ")";
            SetProfitItemList();
        }

        /// <summary>
        /// Mode 0 opens the dialog empty for a new entry. On OK a row for table 2 is built under
        /// the current article and committed; column 0 is not set here.
        /// </summary>
        private void btnNewProfit_Click(object sender, System.EventArgs e)
        {
            NewEditProfitItemForm uiItemForm = new NewEditProfitItemForm();
            uiItemForm.SetOpenMode(0);

            // Выводим форму ввода дохода
            if (uiItemForm.ShowDialog() == DialogResult.Cancel) return;

            DataRow newRow = MainForm.GetMainForm().UserDatabase.Tables[2].NewRow();
            newRow[1] = Convert.ToDateTime(uiItemForm.ProfitDate);
            newRow[2] = Convert.ToDecimal(uiItemForm.ProfitSum);
            newRow[3] = uiItemForm.ProfitAddInfo;
            newRow[4] = m_iArticleID;
            newRow[5] = Convert.ToInt32(uiItemForm.CurrencyID);
            // An empty account ID from the dialog is stored as -1, the value SetMoneyType reads as
            // cash.
            if (uiItemForm.BankAccountID == "")
            {
                newRow[6] = -1;
            }
            else
            {
                newRow[6] = Convert.ToInt32(uiItemForm.BankAccountID);
            }
            
            // Add and AcceptChanges share one try, so any failure shows a message and skips the
            // refresh.
            try
            {
                // Добавляем новую строку в справочник
                MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Add(newRow);
                // Фиксируем изменения
                MainForm.GetMainForm().UserDatabase.Tables[2].AcceptChanges();
            }
            catch (System.Exception)
            {
                MessageBox.Show("Ошибка при добавлении элемента дохода!",
                                "Личный бюджет",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                return;
            }

            // The last item is selected after the rebuild; since the list is sorted by date, that
            // is the latest entry in the period, which is the new one only when it has the latest
            // date.
            SetProfitItemList();
            if (listviewProfitItems.Items.Count != 0)
            {
                listviewProfitItems.Items[listviewProfitItems.Items.Count - 1].Selected = true;
            }
        }

        /// <summary>
        /// Opens the dialog in mode 1, prefilled from the selected item. The account ID and name
        /// come from the fields SetMoneyType filled when this item was selected, not from the item
        /// itself. The table row is located before the dialog opens by comparing column 0 text with
        /// ProfitID.
        /// </summary>
        private void btnEditProfit_Click(object sender, System.EventArgs e)
        {
            NewEditProfitItemForm uiItemForm = new NewEditProfitItemForm();
            uiItemForm.SetOpenMode(1);

            string strProfitID = "";
            int iRow = 0;
            int selectedIndex = listviewProfitItems.SelectedIndices[0];

            // Заполняем свойства формы шаблона
            strProfitID = ((ProfitItem)listviewProfitItems.Items[selectedIndex]).ProfitID;
            uiItemForm.ProfitDate = ((ProfitItem)listviewProfitItems.Items[selectedIndex]).ProfitDate;
            uiItemForm.ProfitSum = ((ProfitItem)listviewProfitItems.Items[selectedIndex]).ProfitSum;
            uiItemForm.ProfitAddInfo = ((ProfitItem)listviewProfitItems.Items[selectedIndex]).ProfitAddInfo;
            uiItemForm.CurrencyID = ((ProfitItem)listviewProfitItems.Items[selectedIndex]).CurrencyID;
            uiItemForm.CurrencyABR = ((ProfitItem)listviewProfitItems.Items[selectedIndex]).CurrencyABR;
            if (m_iBankAccountID == -1)
            {
                uiItemForm.BankAccountID = "";
            }
            else
            {
                uiItemForm.BankAccountID = m_iBankAccountID.ToString();
                uiItemForm.BankAccountName = m_strBankAccountName;
            }

            // Находим индекс соответствующей строки
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; i++)
            {
                if (MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][0].ToString() == strProfitID)
                {
                    iRow = i;
                    break;
                }
            }

            // Выводим форму ввода дохода
            if (uiItemForm.ShowDialog() == DialogResult.Cancel) return;
            // No write happens when the dialog reports no change.
            if (uiItemForm.DataChanged == false) return;

            // Чтобы изменить значения в DataRow необходимо присвоить новое значение элементу массива
            try
            {
                // Изменяем данные в справочнике
                MainForm.GetMainForm().UserDatabase.Tables[2].Rows[iRow][1] = Convert.ToDateTime(uiItemForm.ProfitDate);
                MainForm.GetMainForm().UserDatabase.Tables[2].Rows[iRow][2] = Convert.ToDecimal(uiItemForm.ProfitSum);
                MainForm.GetMainForm().UserDatabase.Tables[2].Rows[iRow][3] = uiItemForm.ProfitAddInfo;
                MainForm.GetMainForm().UserDatabase.Tables[2].Rows[iRow][5] = Convert.ToInt32(uiItemForm.CurrencyID);
                if (uiItemForm.BankAccountID == "")
                {
                    MainForm.GetMainForm().UserDatabase.Tables[2].Rows[iRow][6] = -1;
                }
                else
                {
                    MainForm.GetMainForm().UserDatabase.Tables[2].Rows[iRow][6] = Convert.ToInt32(uiItemForm.BankAccountID);
                }

                // Фиксируем изменения
                MainForm.GetMainForm().UserDatabase.Tables[2].AcceptChanges();
            }
            catch (System.Exception)
            {
                MessageBox.Show("Ошибка при изменении элемента дохода!",
                                "Личный бюджет",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                return;
            }

            // Reselects the edited entry by ID; if its new date falls outside the period it is no
            // longer listed and nothing is selected.
            SetProfitItemList();
            for (int i = 0; i < listviewProfitItems.Items.Count; i++)
            {
                if (((ProfitItem)listviewProfitItems.Items[i]).ProfitID == strProfitID)
                {
                    listviewProfitItems.Items[i].Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then finds the table row whose column 0 text equals the selected
        /// item's ProfitID and deletes it.
        /// </summary>
        private void btnDelProfit_Click(object sender, System.EventArgs e)
        {
            // Проверяем, действительно ли нужно удалить
            if (MessageBox.Show("Доход будет удален. Продолжить?",
                                "Личный бюджет",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1) == DialogResult.No) return;

            string strProfitID = "";
            int iRow = 0;
            int selectedIndex = listviewProfitItems.SelectedIndices[0];
            // Находим идентификатор выделенного элемента дохода
            strProfitID = ((ProfitItem)listviewProfitItems.Items[selectedIndex]).ProfitID;

            // Находим индекс удаляемой строки в справочнике
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; i++)
            {
                if (MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][0].ToString() == strProfitID)
                {
                    iRow = i;
                    break;
                }
            }
  
            // Delete followed by AcceptChanges removes the row from the table outright rather than
            // leaving it marked as deleted.
            try
            {
                // Удаление элемента в справочнике
                MainForm.GetMainForm().UserDatabase.Tables[2].Rows[iRow].Delete();
                // Фиксируем изменения
                MainForm.GetMainForm().UserDatabase.Tables[2].AcceptChanges();
            }
            catch (System.Exception)
            {
                MessageBox.Show("Ошибка при удалении элемента дохода!",
                                "Личный бюджет",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                return;
            }

            SetProfitItemList();
            // When nothing is left, no item gets selected, so the panel is cleared here to drop
            // the deleted entry's account text.
            if (listviewProfitItems.Items.Count == 0)
            {
                lbMoney.Items.Clear();
            }
        }

        /// <summary>
        /// When disposing from code, releases the designer container (image list, tooltip), then
        /// lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The tree starts with one root node, its only top-level node, which
        /// SetProfitArticleList fills. The list view is single-select with full-row selection,
        /// which the handlers rely on when reading SelectedIndices[0]. Its columns are date, sum
        /// with currency, and note, matching ProfitItem's sub-items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfitForm));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Статьи доходов", 0, 0);
            this.btnDelProfit = new System.Windows.Forms.Button();
            this.btnEditProfit = new System.Windows.Forms.Button();
            this.btnNewProfit = new System.Windows.Forms.Button();
            this.cbBusiness = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPeriod = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeviewProfitArticles = new System.Windows.Forms.TreeView();
            this.imagelistArticles = new System.Windows.Forms.ImageList(this.components);
            this.lbMoney = new System.Windows.Forms.ListBox();
            this.listviewProfitItems = new System.Windows.Forms.ListView();
            this.clmnProfitDate = new System.Windows.Forms.ColumnHeader();
            this.clmnProfitSum = new System.Windows.Forms.ColumnHeader();
            this.clmnProfitDescription = new System.Windows.Forms.ColumnHeader();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.tooltipMain = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDelProfit
            // 
            this.btnDelProfit.Image = ((System.Drawing.Image)(resources.GetObject("btnDelProfit.Image")));
            this.btnDelProfit.Location = new System.Drawing.Point(349, 8);
            this.btnDelProfit.Name = "btnDelProfit";
            this.btnDelProfit.Size = new System.Drawing.Size(36, 36);
            this.btnDelProfit.TabIndex = 4;
            this.btnDelProfit.UseVisualStyleBackColor = true;
            this.btnDelProfit.Click += new System.EventHandler(this.btnDelProfit_Click);
            // 
            // btnEditProfit
            // 
            this.btnEditProfit.Image = ((System.Drawing.Image)(resources.GetObject("btnEditProfit.Image")));
            this.btnEditProfit.Location = new System.Drawing.Point(307, 8);
            this.btnEditProfit.Name = "btnEditProfit";
            this.btnEditProfit.Size = new System.Drawing.Size(36, 36);
            this.btnEditProfit.TabIndex = 3;
            this.btnEditProfit.UseVisualStyleBackColor = true;
            this.btnEditProfit.Click += new System.EventHandler(this.btnEditProfit_Click);
            // 
            // btnNewProfit
            // 
            this.btnNewProfit.BackColor = System.Drawing.SystemColors.Control;
            this.btnNewProfit.Image = ((System.Drawing.Image)(resources.GetObject("btnNewProfit.Image")));
            this.btnNewProfit.Location = new System.Drawing.Point(265, 8);
            this.btnNewProfit.Name = "btnNewProfit";
            this.btnNewProfit.Size = new System.Drawing.Size(36, 36);
            this.btnNewProfit.TabIndex = 2;
            this.btnNewProfit.UseVisualStyleBackColor = false;
            this.btnNewProfit.Click += new System.EventHandler(this.btnNewProfit_Click);
            // 
            // cbBusiness
            // 
            this.cbBusiness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBusiness.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cbBusiness.Location = new System.Drawing.Point(95, 16);
            this.cbBusiness.Name = "cbBusiness";
            this.cbBusiness.Size = new System.Drawing.Size(162, 21);
            this.cbBusiness.TabIndex = 1;
            this.cbBusiness.SelectedIndexChanged += new System.EventHandler(this.cbBusiness_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label1.Location = new System.Drawing.Point(5, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Деятельность:";
            // 
            // btnPeriod
            // 
            this.btnPeriod.Image = ((System.Drawing.Image)(resources.GetObject("btnPeriod.Image")));
            this.btnPeriod.Location = new System.Drawing.Point(391, 8);
            this.btnPeriod.Name = "btnPeriod";
            this.btnPeriod.Size = new System.Drawing.Size(36, 36);
            this.btnPeriod.TabIndex = 5;
            this.btnPeriod.UseVisualStyleBackColor = true;
            this.btnPeriod.Click += new System.EventHandler(this.btnPeriod_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(4, 50);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeviewProfitArticles);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lbMoney);
            this.splitContainer1.Panel2.Controls.Add(this.listviewProfitItems);
            this.splitContainer1.Size = new System.Drawing.Size(695, 390);
            this.splitContainer1.SplitterDistance = 239;
            this.splitContainer1.TabIndex = 7;
            // 
            // treeviewProfitArticles
            // 
            this.treeviewProfitArticles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeviewProfitArticles.ImageIndex = 2;
            this.treeviewProfitArticles.ImageList = this.imagelistArticles;
            this.treeviewProfitArticles.Indent = 20;
            this.treeviewProfitArticles.Location = new System.Drawing.Point(0, 0);
            this.treeviewProfitArticles.Name = "treeviewProfitArticles";
            treeNode1.ImageIndex = 0;
            treeNode1.Name = "Node0";
            treeNode1.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            treeNode1.SelectedImageIndex = 0;
            treeNode1.Text = "Статьи доходов";
            this.treeviewProfitArticles.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeviewProfitArticles.SelectedImageIndex = 1;
            this.treeviewProfitArticles.Size = new System.Drawing.Size(239, 390);
            this.treeviewProfitArticles.TabIndex = 0;
            this.treeviewProfitArticles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeviewProfitArticles_AfterSelect);
            // 
            // imagelistArticles
            // 
            this.imagelistArticles.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistArticles.ImageStream")));
            this.imagelistArticles.TransparentColor = System.Drawing.Color.Transparent;
            this.imagelistArticles.Images.SetKeyName(0, "root.bmp");
            this.imagelistArticles.Images.SetKeyName(1, "ofolder.bmp");
            this.imagelistArticles.Images.SetKeyName(2, "cfolder.bmp");
            // 
            // lbMoney
            // 
            this.lbMoney.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMoney.BackColor = System.Drawing.SystemColors.Control;
            this.lbMoney.ForeColor = System.Drawing.Color.MediumBlue;
            this.lbMoney.FormattingEnabled = true;
            this.lbMoney.Location = new System.Drawing.Point(0, 295);
            this.lbMoney.Name = "lbMoney";
            this.lbMoney.Size = new System.Drawing.Size(452, 95);
            this.lbMoney.TabIndex = 1;
            // 
            // listviewProfitItems
            // 
            this.listviewProfitItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listviewProfitItems.BackColor = System.Drawing.SystemColors.Window;
            this.listviewProfitItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmnProfitDate,
            this.clmnProfitSum,
            this.clmnProfitDescription});
            this.listviewProfitItems.ForeColor = System.Drawing.SystemColors.WindowText;
            this.listviewProfitItems.FullRowSelect = true;
            this.listviewProfitItems.GridLines = true;
            this.listviewProfitItems.HideSelection = false;
            this.listviewProfitItems.Location = new System.Drawing.Point(0, 0);
            this.listviewProfitItems.MultiSelect = false;
            this.listviewProfitItems.Name = "listviewProfitItems";
            this.listviewProfitItems.Size = new System.Drawing.Size(452, 289);
            this.listviewProfitItems.TabIndex = 0;
            this.listviewProfitItems.UseCompatibleStateImageBehavior = false;
            this.listviewProfitItems.View = System.Windows.Forms.View.Details;
            this.listviewProfitItems.SelectedIndexChanged += new System.EventHandler(this.listviewProfitItems_SelectedIndexChanged);
            // 
            // clmnProfitDate
            // 
            this.clmnProfitDate.Text = "Дата";
            this.clmnProfitDate.Width = 112;
            // 
            // clmnProfitSum
            // 
            this.clmnProfitSum.Text = "Сумма дохода";
            this.clmnProfitSum.Width = 100;
            // 
            // clmnProfitDescription
            // 
            this.clmnProfitDescription.Text = "Примечание";
            this.clmnProfitDescription.Width = 234;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdate.Image")));
            this.btnUpdate.Location = new System.Drawing.Point(443, 8);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(36, 36);
            this.btnUpdate.TabIndex = 6;
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // ProfitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 446);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnPeriod);
            this.Controls.Add(this.btnDelProfit);
            this.Controls.Add(this.btnEditProfit);
            this.Controls.Add(this.btnNewProfit);
            this.Controls.Add(this.cbBusiness);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(712, 473);
            this.Name = "ProfitForm";
            this.Text = "Доходы";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProfitForm_FormClosing);
            this.Load += new System.EventHandler(this.ProfitForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

    }
}
