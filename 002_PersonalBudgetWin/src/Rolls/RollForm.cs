/*
 * Shows the income journal (roll type 0) or the expense journal (any other type) for one business
 * over a date range, with one tab per row of MainForm's table at index 5, and prints the selected
 * tab. The caller sets the roll type, business id and name, and the start and end dates before the
 * form loads, because RollForm_Load reads them to build the title and then calls SetRoll. SetRoll
 * rebuilds every tab and calls SetRollData once per tab to fill that tab's list in date order and
 * set its total. The print button copies the selected tab's list, caption and total into public
 * fields and opens a PrintPreviewForm. printdocReport_PrintPage then draws one page per call,
 * keeping the next row and the page number in fields between calls. Closing the form closes any
 * open preview and calls the MainForm method that matches the roll type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace PersonalBudgetPPC.Rolls
{
    /// <summary>
    /// Этот класс предназначен для отрисовки и распечатки журнала.
    /// </summary>
    /// 
    public partial class RollForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Для хранения ссылок на страницы панели с вкладками. 
        /// </summary>
        private System.Collections.ArrayList m_arrPage = new System.Collections.ArrayList();
        /// <summary>
        /// Тип журнала.
        /// </summary>
        private int m_iRollType;
        /// <summary>
        /// Set by btnPrint_Click from the selected tab's caption and total label, and read by
        /// printdocReport_PrintPage for the subtitle and the closing total line.
        /// </summary>
        public string ReportCurrentCurrencyABR = "", ReportTotalSum = "";
        /// <summary>
        /// Holds the preview opened by btnPrint_Click. printdocReport_PrintPage writes page counts
        /// into it on every call, so it must be set before printing starts, and
        /// RollForm_FormClosing closes it when it is not null.
        /// </summary>
        public PrintPreviewForm m_fmPrintPreviewForm;
        /// <summary>
        /// Индекс текущей строки списка при печати.
        /// </summary>
        private int m_iCurrentRowListView;
        /// <summary>
        /// Номер текущей печатаемой страницы.
        /// </summary>
        private int m_iPageCount;
        /// <summary>
        /// Список, выводимый на печать.
        /// </summary>
        public System.Windows.Forms.ListView listviewReportViewer;
        /// <summary>
        /// Идентификатор деятельности.
        /// </summary>
        private int m_iBusinessID;

        /// <summary>
        /// Для хранения названия деятельности.
        /// </summary>
        private string m_strBusinessName = "";
        /// <summary>
        /// Для хранения даты начала периода.
        /// </summary>
        private string m_strStartDate = "";
        /// <summary>
        /// Для хранения даты конца периода.
        /// </summary>
        private string m_strEndDate = "";

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public RollForm()
        {
            // Only builds the controls. The roll type, business and period must be set before
            // Load, because RollForm_Load and SetRoll read them from the fields.
            InitializeComponent();
        }

        /// <summary>
        /// Определяет тип журнала.
        /// </summary>
        /// <param name="iRollType">Тип журнала.</param>
        public void SetRollType(int iRollType)
        {
            // 0 selects the income layout and data tables. Every other value takes the expense
            // branch in SetRollData and printing, but SetRoll fills tabs only for 0 and 1.
            m_iRollType = iRollType;
        }

        /// <summary>
        /// Устанавливает значение идентификатора деятельности.
        /// </summary>
        public int BusinessID
        {
            // Write-only; the id is read back only through m_iBusinessID when SetRoll runs.
            set
            {
                m_iBusinessID = value;
            }
        }

        /// <summary>
        /// Устанавливает название деятельности.
        /// </summary>
        public string BusinessName
        {
            set
            {
                // Shown read-only in txtBusiness on load and repeated in the printed subtitle.
                m_strBusinessName = value;
            }
        }

        /// <summary>
        /// Устанавливает дату начала выделяемого периода.
        /// </summary>
        public string StartDate
        {
            set
            {
                // Kept as text and parsed with Convert.ToDateTime on every record check, so it
                // must parse in the current culture; text that does not parse throws
                // FormatException while the tabs are filled.
                m_strStartDate = value;
            }
        }

        /// <summary>
        /// Устанавливает дату конца выделяемого периода.
        /// </summary>
        public string EndDate
        {
            set
            {
                // Inclusive upper bound; SetRollData compares each record's date part with it
                // using <=.
                m_strEndDate = value;
            }
        }

        /// <summary>
        /// Создает и заполняет вкладки.
        /// </summary>
        /// <param name="iRollType">Тип журнала.</param>
        /// <param name="iBusinessID">Идентификатор деятельности.</param>
        private void SetRoll(int iRollType, int iBusinessID)
        {
            // Rebuilds every tab from scratch, so the same call serves both the first load and
            // btnUpdate_Click.
            int iCurrencyID = 0;
            // Clearing both the page list and the tab control keeps tab index i matched to row i
            // of the table; without it a refresh would append a second set of tabs.
            m_arrPage.Clear();
            this.tabctrlRoll.TabPages.Clear();
            // Creates one page per row, captioned from column 2. The row order fixes the tab
            // order, and the second loop relies on it.
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
            {
                TabPage CurrentPage = new TabPage();
                CurrentPage.Text = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString();
                m_arrPage.Add(CurrentPage);
            }
            // With no rows no tabs exist, and every later step is skipped.
            if (m_arrPage.Count > 0)
            {
                for (int i = 0; i < m_arrPage.Count; i++)
                {
                    ((TabPage)m_arrPage[i]).Controls.Add(new RollsUserCtrl());
                    // Each page holds exactly one RollsUserCtrl, so every cast of Controls[0] in
                    // this class reaches it; adding another control to a page first would break
                    // those casts.
                    this.tabctrlRoll.Controls.Add((TabPage)m_arrPage[i]);

                    ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).Dock = DockStyle.Fill;
                    ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollType = iRollType;
                }
                // Walks the same rows again, so row i belongs to TabPages[i]. Column 0 is read as
                // the currency id that filters this tab's records.
                for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
                {
                    iCurrencyID = (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0];

                    // Column widths split RollDetail's width in thirds with small offsets. For a
                    // width of 600, type 0 gives 180, 195 and 223 for date, income and note, and
                    // type 1 gives 180, 223 and 195 for date, name and expense. Other types get
                    // neither headers nor data.
                    switch (iRollType)
                    {
                        case 0:
                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[0].Text = "Дата";
                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[0].Width = ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Size.Width / 3 - 20;
                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[1].Text = "Доход";
                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[1].Width = ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Size.Width / 3 - 5;
                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[2].Text = "Примечание";
                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[2].Width = ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Size.Width / 3 + 23;
                            // The headers are set before the data so the sub-item order added in
                            // SetRollData lines up with these columns.
                            SetRollData(iRollType, iCurrencyID, iBusinessID, i);
                            break;
                        case 1:
                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[0].Text = "Дата";
                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[0].Width = ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Size.Width / 3 - 20;
                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[1].Text = "Наименование";
                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[1].Width = ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Size.Width / 3 + 23;
                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[2].Text = "Расход";
                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[2].Width = ((RollsUserCtrl)this.tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Size.Width / 3 - 5;
                            SetRollData(iRollType, iCurrencyID, iBusinessID, i);
                            break;
                    }                    
                }
            }
        }

        /// <summary>
        /// Заполняет вкладку записями журнала в указанной валюте.
        /// </summary>
        /// <param name="iRollType">Тип журнала.</param>
        /// <param name="iCurrencyID">Идентификатор валюты.</param>
        /// <param name="iBusinessID">Идентификатор деятельности.</param>
        /// <param name="iPageIndex">Индекс вкладки.</param>
        private void SetRollData(int iRollType, int iCurrencyID, int iBusinessID,
                                 int iPageIndex)
        {
            // Builds the list for one tab. It finds the business's articles, then every record of
            // each article in this tab's currency and period. Each record is inserted in date
            // order and its amount is added to the total shown under the list.
            RollItem CurrentItem;
            bool bFlag = false;
            int iArticleID = 0;
            decimal decTotalSum = 0;
            string sArticleName = "";

            // Branches on the field rather than the iRollType parameter; SetRoll passes that same
            // field. Type 0 reads articles from table 1 and records from table 2, and other types
            // read tables 3 and 4.
            if (m_iRollType == 0)
            {
                for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; i++)
                {
                    // An article belongs to the business when its column 2 equals iBusinessID.
                    // Column 0 is its id, and column 1 is its name, which is copied into every
                    // item.
                    if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][2])
                    {
                        iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][0];
                        sArticleName = MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][1].ToString();
                        for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                        {
                            // A record must match both the article id in column 4 and the tab's
                            // currency id in column 5.
                            if (
                                (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4])
                                && (iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                )
                            {
                                // Only the record's date part is compared, so both bounds are
                                // inclusive. A record made at 15:30 on the end day has a Date
                                // equal to midnight of that day and still passes the <= check.
                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date >=
                                    Convert.ToDateTime(m_strStartDate))
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date <=
                                        Convert.ToDateTime(m_strEndDate))
                                    {
                                        // Column 0 is passed as text, and the article id, the
                                        // article name and column 6 go into the item.
                                        // printdocReport_PrintPage later reads ArticleName and
                                        // BankAccountID back from these items.
                                        CurrentItem = new RollItem(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][0].ToString(),
                                                                   (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4], sArticleName,
                                                                   (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][6]);
                                        // The item text is the short date string, and the
                                        // insertion loop parses it back with Convert.ToDateTime,
                                        // so ordering depends on that string round-tripping in the
                                        // current culture.
                                        CurrentItem.Text = Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1]).ToShortDateString();
                                        // For income, sub-item 1 is the amount from column 2 and
                                        // sub-item 2 is the note from column 3, matching the Date,
                                        // Income and Note headers.
                                        CurrentItem.SubItems.Add(MainForm.SetRound((decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2], 2));
                                        CurrentItem.SubItems.Add(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][3].ToString());

                                        // Insertion sort by date. The scan stops at the first
                                        // existing item with a strictly later date and inserts
                                        // before it, so equal dates keep their arrival order. With
                                        // existing dates 3, 5, 5 and 9, a new 5 lands before 9; if
                                        // no later date exists, the item is appended.
                                        bFlag = false;
                                        if (((RollsUserCtrl)this.tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Count > 0)
                                        {
                                            for (int z = 0; z < ((RollsUserCtrl)this.tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Count; z++)
                                            {
                                                if (Convert.ToDateTime(CurrentItem.Text).Date <
                                                    Convert.ToDateTime(((RollsUserCtrl)this.tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items[z].Text).Date)
                                                {
                                                    ((RollsUserCtrl)this.tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Insert(z, CurrentItem);
                                                    bFlag = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (!bFlag)
                                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Add(CurrentItem);
                                        // The total adds the unrounded decimal; rounding is
                                        // applied only once when the total label is written.
                                        decTotalSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The same steps as the income branch on tables 3 and 4, where column 2 is the
                // expense name and column 3 is the amount.
                for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; i++)
                {
                    if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[i][2])
                    {
                        iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[i][0];
                        sArticleName = MainForm.GetMainForm().UserDatabase.Tables[3].Rows[i][1].ToString();
                        for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                        {
                            if (
                                (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4])
                                && (iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                )
                            {
                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >=
                                    Convert.ToDateTime(m_strStartDate))
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <=
                                        Convert.ToDateTime(m_strEndDate))
                                    {
                                        CurrentItem = new RollItem(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][0].ToString(),
                                                                   (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4], sArticleName,
                                                                   (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][6]);
                                        CurrentItem.Text = Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1]).ToShortDateString();
                                        // For expenses, sub-item 1 is the name and sub-item 2 is
                                        // the amount, matching the Date, Name and Expense headers.
                                        // Printing relies on this order to tell the note column
                                        // from the amount.
                                        CurrentItem.SubItems.Add(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][2].ToString());
                                        CurrentItem.SubItems.Add(MainForm.SetRound((decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3], 2));

                                        bFlag = false;
                                        if (((RollsUserCtrl)this.tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Count > 0)
                                        {
                                            for (int z = 0; z < ((RollsUserCtrl)this.tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Count; z++)
                                            {
                                                if (Convert.ToDateTime(CurrentItem.Text).Date <
                                                    Convert.ToDateTime(((RollsUserCtrl)this.tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items[z].Text).Date)
                                                {
                                                    ((RollsUserCtrl)this.tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Insert(z, CurrentItem);
                                                    bFlag = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (!bFlag)
                                            ((RollsUserCtrl)this.tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Add(CurrentItem);
                                        // After both loops the total is written to the tab's
                                        // TotalSum label as "Итого: " plus the rounded sum; with
                                        // no matching records it shows the rounded zero.
                                        decTotalSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            ((RollsUserCtrl)this.tabctrlRoll.TabPages[iPageIndex].Controls[0]).TotalSum.Text = "Итого: " + MainForm.SetRound(decTotalSum, 2);
            // The first row is selected only when the list is not empty, because indexing Items[0]
            // on an empty list would throw.
            if (((RollsUserCtrl)this.tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Count != 0)
                ((RollsUserCtrl)this.tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items[0].Selected = true;
        }

        /// <summary>
        /// Возвращает название денежного средства.
        /// </summary>
        /// <param name="iBankAccountID">Уникальный ключ банковского счета.</param>
        /// <returns>Название денежного средства.</returns>
        private string GetMoneyTypeName(int iBankAccountID)
        {
            // Builds the "money type" text printed for each row from a bank account id.
            string sMoneyTypeName = "";
            string sBankAccountName = "";
            string sBankAccountCode = "";
            int iBankID = 0;
            string sBankName = "";
            string sBankBIC = "";
            // -1 stands for cash and returns a fixed label without touching any table.
            if (iBankAccountID != -1)
            {
                // Looks up the account by column 0 of table 7. Column 1 is the account name,
                // column 2 is its code and column 4 is the bank id. The bank is then found by
                // column 0 of table 6, which supplies the name in column 1 and the code in column
                // 2.
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; j++)
                {
                    if (iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][0])
                    {
                        sBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][1].ToString();
                        sBankAccountCode = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][2].ToString();
                        iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[j][4];
                        for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; i++)
                        {
                            if (iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][0])
                            {
                                sBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][1].ToString();
                                sBankBIC = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[i][2].ToString();
                                break;
                            }
                        }
                        // Only the first matching account is used. If no account or bank matches,
                        // the text is still built with empty parts.
                        break;
                    }
                }
                // The embedded newlines give a three-line block. printdocReport_PrintPage measures
                // this block to size the row, so the line count drives the row height.
                sMoneyTypeName = "Банковский счет <" + sBankAccountName + ">\n"
                                 + "Номер счета: " + sBankAccountCode + "\n"
                                 + "Банк: " + sBankName + " (" + sBankBIC + ")";
            }
            else
                sMoneyTypeName = "Наличные средства";
            return sMoneyTypeName;
        }

        /// <summary>
        /// Lets code outside this form set the print button again; btnPrint_Click disables it while
        /// a preview is open.
        /// </summary>
        public void SetPrintBtnState(bool bState)
        {
            this.btnPrint.Enabled = bState;
        }

        #region Обработчики событий

        /// <summary>
        /// Обработчик события загрузки формы.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RollForm_Load(object sender, EventArgs e)
        {
            // Sets the window title from the roll type, adds the business and period, and loads
            // the tabs last so every field is already in place.
            this.tooltipMain.SetToolTip(this.btnUpdate, "Обновить");

            if (m_iRollType == 0)
                this.Text = "Журнал доходов";
            else
                this.Text = "Журнал расходов";

            this.txtBusiness.Text = m_strBusinessName;
            // Appends the period in the form " - (start - end)", using the date strings exactly as
            // they were set.
            this.Text += " - (" + m_strStartDate + " - " + m_strEndDate + ")";

            // Fills every tab here, so nothing is shown before the form loads.
            SetRoll(m_iRollType, m_iBusinessID);
        }

        /// <summary>
        /// Обработчик события, возникающего при смене выбранной вкладки.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabctrlRoll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early when there are no tabs, since SelectedIndex would not point at a page.
            // Otherwise it moves focus to the newly shown tab's list.
            if (this.tabctrlRoll.TabPages.Count == 0) return;
            ((RollsUserCtrl)this.tabctrlRoll.TabPages[this.tabctrlRoll.SelectedIndex].Controls[0]).RollDetail.Focus();
        }

        /// <summary>
        /// Обработчик события, возникающего при нажатии на кнопку "Обновить".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Reloads every tab from the current database contents. This rebuilds the pages, so
            // each list's previous row selection is replaced by the first row.
            SetRoll(m_iRollType, m_iBusinessID);
        }

        /// <summary>
        /// Обработчик события, возникающего при закрытии формы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RollForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes an open preview with its owner, then calls the MainForm method that matches
            // this roll type.
            if (m_fmPrintPreviewForm != null)
                m_fmPrintPreviewForm.Close();
            if (m_iRollType == 0)
                MainForm.GetMainForm().SetEnableProfitRollMenuItem();
            else
                MainForm.GetMainForm().SetEnableCostRollMenuItem();
        }

        /// <summary>
        /// Обработчик события нажатия на кнопку печати.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Captures the selected tab's list, currency caption and total text.
            // printdocReport_PrintPage reads only these fields, so it needs at least one tab here.
            // The fields are filled again on each click.
            listviewReportViewer = ((RollsUserCtrl)this.tabctrlRoll.TabPages[this.tabctrlRoll.SelectedIndex].Controls[0]).RollDetail;
            ReportCurrentCurrencyABR = this.tabctrlRoll.TabPages[this.tabctrlRoll.SelectedIndex].Text;
            ReportTotalSum = ((RollsUserCtrl)this.tabctrlRoll.TabPages[this.tabctrlRoll.SelectedIndex].Controls[0]).TotalSum.Text;

            PrintPreviewForm fmPrintForm = new PrintPreviewForm();
            // Landscape is set before the document goes to the preview, so every page is laid out
            // in landscape.
            printdocReport.DefaultPageSettings.Landscape = true;
            fmPrintForm.SetPrintDocument(printdocReport);
            // Resets the row and page counters that printdocReport_PrintPage carries between
            // pages, so rendering starts at the first row on page 1.
            m_iCurrentRowListView = 0;
            m_iPageCount = 1;
            fmPrintForm.Show();
            // Stored so printdocReport_PrintPage can report page counts and RollForm_FormClosing
            // can close the preview. The preview also gets a reference back to this form.
            this.m_fmPrintPreviewForm = fmPrintForm;
            fmPrintForm.m_fmRollForm = this;
            // Disabled so a second preview cannot be opened on the same shared counters while this
            // one is open.
            this.btnPrint.Enabled = false;
        }

        /// <summary>
        /// Обработчик печати очередной страницы.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printdocReport_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Rows start at y = 130, the bottom edge of the 30-high header box drawn at y = 100.
            int yPos = 130;

            Font fontTitle = new Font("Arial", 14, FontStyle.Regular);
            Font fontSubTitle = new Font("Arial", 11, FontStyle.Regular);
            Font fontHeader = new Font("Arial", 10, FontStyle.Regular);
            Font fontRecord = new Font("Arial", 9, FontStyle.Regular);
            Font fontTotalSum = new Font("Arial", 9, FontStyle.Bold);

            Pen pen1 = new Pen(Color.Black, 1);

            // Used only to measure wrapped text heights. Width 300 is for the note or name, 150
            // for the article name and 240 for the money text.
            Rectangle[] layoutRectangle = new Rectangle[3];
            layoutRectangle[0].Size = new Size(300, 200);
            layoutRectangle[1].Size = new Size(150, 200);
            layoutRectangle[2].Size = new Size(240, 200);

            Region[] regions;
            CharacterRange[] characterRanges;
            StringFormat stringFormat;

            // Tells the preview the number of the page being drawn, so after the last call it
            // holds the final page count.
            this.m_fmPrintPreviewForm.TotalPage = m_iPageCount;
            this.m_fmPrintPreviewForm.ViewTotalPage(m_iPageCount);

            // The journal title appears only on the first page. The subtitle, period and column
            // header repeat on every page.
            if (m_iPageCount == 1)
            {
                if (this.m_iRollType == 0)
                    e.Graphics.DrawString("Журнал доходов", fontTitle, Brushes.Black, 60, 20);
                else
                    e.Graphics.DrawString("Журнал расходов", fontTitle, Brushes.Black, 60, 20);
            }
            // The subtitle reuses the on-form label text and business name, plus the currency
            // caption captured when Print was clicked.
            e.Graphics.DrawString(this.labelBusiness.Text + " " + this.txtBusiness.Text + " (валюта: " + this.ReportCurrentCurrencyABR + ")",
                                    fontSubTitle, Brushes.Black, 60, 50);
            e.Graphics.DrawString("Период: " + this.m_strStartDate + " - " + this.m_strEndDate,
                                    fontSubTitle, Brushes.Black, 60, 75);

            // The header box is 1000 wide from x = 60. Income dividers sit at 150, 270, 590 and
            // 750, and expense dividers at 150, 470, 590 and 750.
            e.Graphics.DrawRectangle(pen1, 60, 100, 1000, 30);
            if (m_iRollType == 0)
            {
                e.Graphics.DrawString("Дата", fontHeader, Brushes.Black, 70, 105);
                e.Graphics.DrawString("Сумма дохода", fontHeader, Brushes.Black, 160, 105);
                e.Graphics.DrawString("Примечание", fontHeader, Brushes.Black, 280, 105);
                e.Graphics.DrawString("Статья дохода", fontHeader, Brushes.Black, 600, 105);
                e.Graphics.DrawString("Денежные средства", fontHeader, Brushes.Black, 760, 105);
                e.Graphics.DrawLine(pen1, 150, 100, 150, 130);
                e.Graphics.DrawLine(pen1, 270, 100, 270, 130);
                e.Graphics.DrawLine(pen1, 590, 100, 590, 130);
                e.Graphics.DrawLine(pen1, 750, 100, 750, 130);
            }
            else
            {
                e.Graphics.DrawString("Дата", fontHeader, Brushes.Black, 70, 105);
                e.Graphics.DrawString("Наименование", fontHeader, Brushes.Black, 160, 105);
                e.Graphics.DrawString("Сумма расхода", fontHeader, Brushes.Black, 480, 105);
                e.Graphics.DrawString("Статья расхода", fontHeader, Brushes.Black, 600, 105);
                e.Graphics.DrawString("Денежные средства", fontHeader, Brushes.Black, 760, 105);
                e.Graphics.DrawLine(pen1, 150, 100, 150, 130);
                e.Graphics.DrawLine(pen1, 470, 100, 470, 130);
                e.Graphics.DrawLine(pen1, 590, 100, 590, 130);
                e.Graphics.DrawLine(pen1, 750, 100, 750, 130);
            }
            string sMoneyTypeName = "";
            int ySize = 0;

            // Starts from m_iCurrentRowListView, where the previous page stopped, and draws rows
            // until one no longer fits.
            for (int i = m_iCurrentRowListView; i < listviewReportViewer.Items.Count; i++)
            {
                if (m_iRollType == 0)
                {
                    // The row height is the tallest of the measured money text, article name and,
                    // if not empty, the note, each plus 5. For example, heights of 42, 14 and 28
                    // give 47, 19 and 33, so the row is 47 high.
                    sMoneyTypeName = GetMoneyTypeName(((RollItem)this.listviewReportViewer.Items[i]).BankAccountID);
                    characterRanges = new CharacterRange[1] { new CharacterRange(0, sMoneyTypeName.Length) };
                    stringFormat = new StringFormat();
                    stringFormat.SetMeasurableCharacterRanges(characterRanges);
                    regions = e.Graphics.MeasureCharacterRanges(sMoneyTypeName, fontRecord, layoutRectangle[2], stringFormat);
                    ySize = (int)regions[0].GetBounds(e.Graphics).Height + 5;

                    characterRanges = new CharacterRange[1] { new CharacterRange(0, ((RollItem)this.listviewReportViewer.Items[i]).ArticleName.Length) };
                    stringFormat = new StringFormat();
                    stringFormat.SetMeasurableCharacterRanges(characterRanges);
                    regions = e.Graphics.MeasureCharacterRanges(((RollItem)this.listviewReportViewer.Items[i]).ArticleName,
                                                                fontRecord, layoutRectangle[1], stringFormat);
                    if (((int)regions[0].GetBounds(e.Graphics).Height + 5) > ySize)
                        ySize = (int)regions[0].GetBounds(e.Graphics).Height + 5;
                    if (listviewReportViewer.Items[i].SubItems[2].Text.Length != 0)
                    {
                        characterRanges = new CharacterRange[1] { new CharacterRange(0, listviewReportViewer.Items[i].SubItems[2].Text.Length) };
                        stringFormat = new StringFormat();
                        stringFormat.SetMeasurableCharacterRanges(characterRanges);
                        regions = e.Graphics.MeasureCharacterRanges(listviewReportViewer.Items[i].SubItems[2].Text,
                                                                    fontRecord, layoutRectangle[0], stringFormat);
                        if (((int)regions[0].GetBounds(e.Graphics).Height + 5) > ySize)
                            ySize = (int)regions[0].GetBounds(e.Graphics).Height + 5;
                    }
                    // A row that would cross 20 units above the bottom margin ends the page. The
                    // index is not advanced, so the same row opens the next page.
                    if ((yPos + ySize) > (e.MarginBounds.Bottom - 20))
                        break;
                    e.Graphics.DrawRectangle(pen1, 60, yPos, 1000, ySize);
                    e.Graphics.DrawLine(pen1, 150, yPos, 150, yPos + ySize);
                    e.Graphics.DrawLine(pen1, 270, yPos, 270, yPos + ySize);
                    e.Graphics.DrawLine(pen1, 590, yPos, 590, yPos + ySize);
                    e.Graphics.DrawLine(pen1, 750, yPos, 750, yPos + ySize);
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[0].Text, fontRecord, Brushes.Black, 70, yPos + 2);
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[1].Text, fontRecord, Brushes.Black, 160, yPos + 2);
                    // The note, article name and money text are drawn into rectangles of the
                    // measured row height, so they wrap inside their columns.
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[2].Text, fontRecord, Brushes.Black, new RectangleF(280, yPos + 2, 310, ySize));
                    e.Graphics.DrawString(((RollItem)this.listviewReportViewer.Items[i]).ArticleName, fontRecord, Brushes.Black, new RectangleF(600, yPos + 2, 150, ySize));
                    e.Graphics.DrawString(sMoneyTypeName, fontRecord, Brushes.Black, new RectangleF(760, yPos + 2, 240, ySize));
                }
                else
                {
                    sMoneyTypeName = GetMoneyTypeName(((RollItem)this.listviewReportViewer.Items[i]).BankAccountID);
                    characterRanges = new CharacterRange[1] { new CharacterRange(0, sMoneyTypeName.Length) };
                    stringFormat = new StringFormat();
                    stringFormat.SetMeasurableCharacterRanges(characterRanges);
                    regions = e.Graphics.MeasureCharacterRanges(sMoneyTypeName, fontRecord, layoutRectangle[2], stringFormat);
                    ySize = (int)regions[0].GetBounds(e.Graphics).Height + 5;

                    characterRanges = new CharacterRange[1] { new CharacterRange(0, ((RollItem)this.listviewReportViewer.Items[i]).ArticleName.Length) };
                    stringFormat = new StringFormat();
                    stringFormat.SetMeasurableCharacterRanges(characterRanges);
                    regions = e.Graphics.MeasureCharacterRanges(((RollItem)this.listviewReportViewer.Items[i]).ArticleName,
                                                                fontRecord, layoutRectangle[1], stringFormat);
                    if (((int)regions[0].GetBounds(e.Graphics).Height + 5) > ySize)
                        ySize = (int)regions[0].GetBounds(e.Graphics).Height + 5;
                    // For expenses the wrapped, measured text is sub-item 1, the name, while the
                    // amount in sub-item 2 is drawn on one line at x = 480.
                    if (listviewReportViewer.Items[i].SubItems[1].Text.Length != 0)
                    {
                        characterRanges = new CharacterRange[1] { new CharacterRange(0, listviewReportViewer.Items[i].SubItems[1].Text.Length) };
                        stringFormat = new StringFormat();
                        stringFormat.SetMeasurableCharacterRanges(characterRanges);
                        regions = e.Graphics.MeasureCharacterRanges(listviewReportViewer.Items[i].SubItems[1].Text,
                                                                    fontRecord, layoutRectangle[0], stringFormat);
                        if (((int)regions[0].GetBounds(e.Graphics).Height + 5) > ySize)
                            ySize = (int)regions[0].GetBounds(e.Graphics).Height + 5;
                    }
                    if ((yPos + ySize) > (e.MarginBounds.Bottom - 20))
                        break;
                    e.Graphics.DrawRectangle(pen1, 60, yPos, 1000, ySize);
                    e.Graphics.DrawLine(pen1, 150, yPos, 150, yPos + ySize);
                    e.Graphics.DrawLine(pen1, 470, yPos, 470, yPos + ySize);
                    e.Graphics.DrawLine(pen1, 590, yPos, 590, yPos + ySize);
                    e.Graphics.DrawLine(pen1, 750, yPos, 750, yPos + ySize);
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[0].Text, fontRecord, Brushes.Black, 70, yPos + 2);
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[1].Text, fontRecord, Brushes.Black, new RectangleF(160, yPos + 2, 310, ySize));
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[2].Text, fontRecord, Brushes.Black, 480, yPos + 2);
                    e.Graphics.DrawString(((RollItem)this.listviewReportViewer.Items[i]).ArticleName, fontRecord, Brushes.Black, new RectangleF(600, yPos + 2, 150, ySize));
                    e.Graphics.DrawString(sMoneyTypeName, fontRecord, Brushes.Black, new RectangleF(760, yPos + 2, 240, ySize));
                }
                // Moves down by the row height and advances the shared row index only after the
                // row is fully drawn.
                yPos += ySize;
                this.m_iCurrentRowListView++;
            }
            // The page number goes below and to the right of the margin bounds.
            e.Graphics.DrawString(this.m_iPageCount.ToString(), fontRecord, Brushes.Black, e.MarginBounds.Right + 20, e.MarginBounds.Bottom + 20);
            // Rows still waiting mean another page is needed; the page number is incremented here,
            // and the row index already points at the first row left.
            if (this.m_iCurrentRowListView < this.listviewReportViewer.Items.Count)
            {
                e.HasMorePages = true;
                this.m_iPageCount++;
            }
            else
            {
                // With all rows drawn, the counters are reset to the first row and page 1, so
                // printing again from the preview starts over.
                e.HasMorePages = false;
                this.m_iCurrentRowListView = 0;
                // The last page number is kept because m_iPageCount has just been reset but may
                // still need to advance.
                int iLastPage = this.m_iPageCount;
                this.m_iPageCount = 1;
                // Here ySize is the last row's height, already included in yPos. When this sum
                // passes 30 above the bottom margin, another page is requested with the row index
                // at the end of the list. On that page the loop draws nothing, yPos stays 130 and
                // ySize is 0, so the total is drawn at y = 140 and the counters reset.
                if ((yPos + ySize) > (e.MarginBounds.Bottom - 30))
                {
                    e.HasMorePages = true;
                    this.m_iCurrentRowListView = this.listviewReportViewer.Items.Count;
                    this.m_iPageCount = iLastPage + 1;
                }
                else
                    e.Graphics.DrawString(ReportTotalSum, fontTotalSum, Brushes.Black, 60, yPos + 10);
            }
        }
    }
    #endregion
}
