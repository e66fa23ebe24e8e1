/*
 * Shows an income or expense summary for one business activity and period, with one tab per
 * currency, and prints the selected tab. The caller sets ReportType, BusinessID, BusinessName,
 * ArticleID, ArticleName and the period properties before showing the form. The Load handler then
 * runs SetReport, which turns the period code into a date range, builds one tab holding a
 * TotalReportUserCtrl for each currency row, and calls SetReportData to fill each tab from the
 * user database tables. btnPrint_Click copies the selected tab's list, currency and total into
 * public fields, resets the row and page counters and opens a print preview.
 * printdocReport_PrintPage then draws the list page by page, using those counters to resume where
 * the previous page stopped.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Drawing;
using System.Drawing.Printing;

namespace PersonalBudgetPPC.Reports.TotalReports
{
    public partial class TotalReportViewForm : Form
    {
        //Дочерняя форма для отображения итоговых отчетов
        public MainForm m_fmParent;
        /// <summary>
        /// Set by btnPrint_Click. PrintPage reports page numbers through it, and FormClosing closes
        /// it if it exists.
        /// </summary>
        public PrintPreviewForm m_fmPrintPreviewForm;//Дочерняя форма для предварительного просмотра печати
        //начало
        private int m_iReportType;           //Тип отчета:  
                                             //         4 - отчет по доходам;
                                             //         5 - отчет по расходам.
        private int m_iBusinessID;           //Вид деятельности
        /// <summary>
        /// Write-only. The stored name is put into txtBusiness when the form loads, so it must be
        /// set before the form is shown.
        /// </summary>
        public string BusinessName
        {
            set { m_strBusinessName = value; }
        }
        /// <summary>
        /// The value -1 selects the all-articles report with a share column; any other value
        /// reports that single article only.
        /// </summary>
        private int m_iArticleID;            //Статья дохода или расхода
        /// <summary>
        /// Write-only. Used as the text of the single row when ArticleID is not -1.
        /// </summary>
        public string ArticleName
        {
            set { m_strArticleName = value; }
        }
        /// <summary>
        /// Together with the fields below, this is read only in SetReport at load time. Setting
        /// these properties after the form has loaded does not rebuild the report.
        /// </summary>
        private int m_iReportPeriodCode;     //Тип периода. Варианты:
                                             //         0 - за год;
                                             //         1 - за квартал;
                                             //         2 - за месяц;
                                             //         3 - за заданный интервал.
        private int m_iYear;                 //Год (за год, за квартал, за месяц)
        /// <summary>
        /// Read only when ReportPeriodCode is 1. SetReport maps 1..4 to start months 1, 4, 7 and
        /// 10.
        /// </summary>
        private int m_iQuarter;              //Квартал
        /// <summary>
        /// Read only when ReportPeriodCode is 2, and must be 1..12 because it indexes m_arrMonth as
        /// m_iMonth - 1.
        /// </summary>
        private int m_iMonth;                //Месяц
        /// <summary>
        /// Used as is when ReportPeriodCode is 3. Entry dates are compared by their .Date part
        /// against this and the end date, inclusive on both sides.
        /// </summary>
        private DateTime m_dtStartPeriodDate;//Дата начала
        private DateTime m_dtEndPeriodDate;  //Дата конца

        /// <summary>
        /// Holds the tab pages in the same order as the currency rows. SetReport relies on tab
        /// index i matching currency row i.
        /// </summary>
        private ArrayList m_arrPage = new ArrayList(); //Коллекция страниц TabControl (для вывода отчета в различных валютах)
        /// <summary>
        /// Indexed by month - 1 to build the period caption for a monthly report, so element 0 is
        /// January.
        /// </summary>
        private string[] m_arrMonth = { "январь", "февраль", "март", "апрель", "май", "июнь", "июль", "август", "сентябрь", "октябрь", "ноябрь", "декабрь" };
        private string[] m_arrQuarter = { "1 квартал", "2 квартал", "3 квартал", "4 квартал" };
        private int[] m_arrQuarterMonth = { 1, 4, 7, 10 };
        /// <summary>
        /// Stays null until btnPrint_Click assigns the selected tab's list. PrintPage reads rows
        /// from it, so printing must start from that button.
        /// </summary>
        public ListView listviewReportViewer; //ListView для вывода информации

        /// <summary>
        /// Expected to be 4 or 5. SetReport fills no data for any other value.
        /// </summary>
        public int ReportType
        {
            get { return m_iReportType; }
            set { m_iReportType = value; }
        }

        public int BusinessID
        {
            set { m_iBusinessID = value; }
        }


        public int ArticleID
        {
            set { m_iArticleID = value; }
        }


        /// <summary>
        /// Chooses which period inputs SetReport reads: 0 uses Year, 1 uses Year and Quarter, 2
        /// uses Year and Month, 3 uses StartPeriodDate and EndPeriodDate.
        /// </summary>
        public int ReportPeriodCode
        {
            get { return m_iReportPeriodCode; }
            set { m_iReportPeriodCode = value; }
        }


        public int Year
        {
            get { return m_iYear; }
            set { m_iYear = value; }
        }


        public int Quarter
        {
            get { return m_iQuarter; }
            set { m_iQuarter = value; }
        }


        public int Month
        {
            get { return m_iMonth; }
            set { m_iMonth = value; }
        }


        public DateTime StartPeriodDate
        {
            get { return m_dtStartPeriodDate; }
            set { m_dtStartPeriodDate = value; }
        }


        public DateTime EndPeriodDate
        {
            get { return m_dtEndPeriodDate; }
            set { m_dtEndPeriodDate = value; }
        }
        //конец

        private int m_iCurrentRowListView; //Индекс текущего строки ListView
        /// <summary>
        /// m_iCurrentRowListView and m_iPageCount carry print progress between PrintPage calls.
        /// btnPrint_Click sets them to 0 and 1, and the last page sets them back so the document
        /// can be printed again from the start.
        /// </summary>
        private int m_iPageCount;          //Счетчик страниц

        /// <summary>
        /// Keeps the parent form. SetReportData reads the single-article data through it.
        /// </summary>
        public TotalReportViewForm(MainForm fmParent)
        {
            InitializeComponent();

            m_fmParent = fmParent;
        }
        /// <summary>
        /// Runs once per form instance from Load. labelPeriod.Text is appended to, so a second call
        /// would repeat the period text after the designer's caption.
        /// </summary>
        private void SetReport(int iReportType, int iBusinessID, string strBusinessName, int iArticleID)
        {
            TabPage tabpgCurrency;            
            ColumnHeader columnheaderCol;

            // These defaults remain if the period code is not 0..3. In that case only entries
            // dated 1 January of year 1 would match.
            DateTime dtPeriodStartDate = new DateTime(1, 1, 1);
            DateTime dtPeriodEndDate = new DateTime(1, 1, 1);

            int iMonthStart = 0;
            int iCurrencyID = 0;

            //Деятельность
            txtBusiness.Text = strBusinessName;

            //Период
            if (m_iReportPeriodCode == 0) //За год
            {
                // Year end is 31 December at midnight. Because entry dates are cut to .Date before
                // comparing, the whole last day is still included.
                labelPeriod.Text += " " + m_iYear.ToString() + " год";
                dtPeriodStartDate = new DateTime(m_iYear, 1, 1);
                dtPeriodEndDate = new DateTime(m_iYear, 12, 31);
            }

            if (m_iReportPeriodCode == 1) //За квартал
            {
                labelPeriod.Text += " " + m_iQuarter + "-й квартал " + m_iYear.ToString() + " года";
                // Example: quarter 2 gives start month 4, and the end is month 6 with DaysInMonth
                // = 30, so the range is 1 April to 30 June. A quarter outside 1..4 leaves
                // iMonthStart at 0, and the DateTime constructor throws.
                switch (m_iQuarter)
                {
                    case 1: iMonthStart = 1; break;
                    case 2: iMonthStart = 4; break;
                    case 3: iMonthStart = 7; break;
                    case 4: iMonthStart = 10; break;
                }
                dtPeriodStartDate = new DateTime(m_iYear, iMonthStart, 1);
                dtPeriodEndDate = new DateTime(m_iYear, iMonthStart + 2, DateTime.DaysInMonth(m_iYear, iMonthStart + 2));
            }

            if (m_iReportPeriodCode == 2) //За месяц
            {
                labelPeriod.Text += " " + m_arrMonth[m_iMonth - 1] + " " + m_iYear.ToString() + " года"; ;
                dtPeriodStartDate = new DateTime(m_iYear, m_iMonth, 1);
                // DaysInMonth handles leap years. For February 2024 the end day is 29.
                dtPeriodEndDate = new DateTime(m_iYear, m_iMonth, DateTime.DaysInMonth(m_iYear, m_iMonth));
            }

            if (m_iReportPeriodCode == 3) //За заданный интервал
            {
                labelPeriod.Text += " " + m_dtStartPeriodDate.ToShortDateString() + " - " + m_dtEndPeriodDate.ToShortDateString();
                dtPeriodStartDate = m_dtStartPeriodDate;
                dtPeriodEndDate = m_dtEndPeriodDate;
            }

            //Сформировать страницы
            m_arrPage.Clear();
            
            // Clearing before rebuilding keeps exactly one tab per currency row.
            tabctrlReport.TabPages.Clear();
            // Each currency row gets a tab captioned with column 2. Column 0 of the same row is
            // read later as the currency ID.
            foreach (DataRow dr in MainForm.GetMainForm().UserDatabase.Tables[5].Rows) //Валюты
            {
                tabpgCurrency = new TabPage();
                tabpgCurrency.Text = dr[2].ToString(); //Аббревиатура валюты
                m_arrPage.Add(tabpgCurrency);
            }

            // The control is added before the page is placed in the TabControl. It is then reached
            // as Controls[0] of the page, and every later access depends on it being the page's
            // first control.
            for (int i = 0; i < m_arrPage.Count; i++)
            {
                ((TabPage)m_arrPage[i]).Controls.Add(new TotalReportUserCtrl());
                tabctrlReport.Controls.Add((TabPage)m_arrPage[i]);
                ((TotalReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).Dock = DockStyle.Fill;
            }

            //Заполнить страницы
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
            {
                //Столбцы
                columnheaderCol = new ColumnHeader();
                // The three column widths split the list width about equally, offset by +20, -10
                // and -12. For a width of 540 this gives 200, 170 and 168, leaving 2 pixels spare.
                columnheaderCol.Width = ((TotalReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 3 + 20;
                ((TotalReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnheaderCol);

                columnheaderCol = new ColumnHeader();
                columnheaderCol.Text = "Сумма";
                columnheaderCol.Width = ((TotalReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 3 - 10;
                ((TotalReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnheaderCol);

                columnheaderCol = new ColumnHeader();
                columnheaderCol.Text = "Доля";
                columnheaderCol.Width = ((TotalReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 3 - 12;
                ((TotalReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnheaderCol);

                // This loop runs over the same currency rows as the page-building loop, so row i
                // and tab i refer to the same currency.
                iCurrencyID = (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0];

                // Only type 4 (income) and type 5 (expenses) set the first column caption and load
                // data. Any other type leaves the tabs with empty columns.
                switch (iReportType)
                {
                    case 4:
                        ((TotalReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns[0].Text = "Статьи доходов";
                        SetReportData(iReportType, iCurrencyID, iBusinessID, iArticleID, i, dtPeriodStartDate, dtPeriodEndDate);
                        break;

                    case 5:
                        ((TotalReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns[0].Text = "Статьи расходов";
                        SetReportData(iReportType, iCurrencyID, iBusinessID, iArticleID, i, dtPeriodStartDate, dtPeriodEndDate);
                        break;
                }
            }
        }
        /// <summary>
        /// Fills one tab. For ArticleID -1 it produces one row per article of the business, sorted
        /// by amount, with a share column and a total. Otherwise it produces a single row for that
        /// article, with no share column and the total hidden.
        /// </summary>
        private void SetReportData(int iReportType, int iCurrencyID, int iBusinessID, int iArticleID, int iPageIndex, DateTime dtPeriodStartDate, DateTime dtPeriodEndDate)
        {
            decimal totalSum = 0, totalSumAll = 0;
            ListViewItem viewItem;
            // vstavleno records whether the new row was inserted before an existing row. If it was
            // not, the row is appended at the end.
            bool vstavleno = false;

            // Amounts in the list are parsed back from their text. Commas are replaced with this
            // separator first, so the parse works whether the current culture uses a comma or a
            // point.
            string strDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            // Income reads articles from table 1 and entries from table 2. Expenses read articles
            // from table 3 and entries from table 4. The column layout is the same except for
            // where the amount is stored.
            if (iArticleID == -1) //Все статьи
            {
                if (iReportType == 4) //Доходы
                {
                    for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; i++)
                    {
                        // Only articles whose column 2 equals the chosen business are listed. An
                        // article with no matching entries still gets a row with a zero amount.
                        if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][2])
                        {
                            // The parameter is reused here to hold the current article's ID. Its
                            // original value is -1 in this branch, so it is not needed afterwards.
                            iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][0];
                            totalSum = 0;

                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                            {
                                // An entry counts only if its article (column 4) and currency
                                // (column 5) match the current article and the currency of this
                                // tab.
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                {
                                    // The entry date is taken from its text form and cut to the
                                    // date part. This makes the range test inclusive of both the
                                    // start day and the end day.
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date >= dtPeriodStartDate)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date <= dtPeriodEndDate)
                                        {
                                            // Income entries keep their amount in column 2.
                                            // Expense entries use column 3.
                                            totalSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                        }
                                    }
                                }
                            }
                            // The share starts as the placeholder "0". It is overwritten once all
                            // rows exist and the grand total is known.
                            viewItem = new ListViewItem();
                            viewItem.Text = MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][1].ToString();
                            viewItem.SubItems.Add(MainForm.SetRound(totalSum, 2));
                            viewItem.SubItems.Add("0");

                            // Insertion sort keeps the list in descending order of amount. The new
                            // row goes before the first existing row whose amount is less than or
                            // equal to its own. Example: with existing rows 500 and 100, a new 300
                            // is inserted at index 1; a new 100 goes before the existing 100.
                            vstavleno = false;
                            if (((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Count > 0)
                            {
                                for (int j = 0; j < ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Count; j++)
                                {
                                    if (Convert.ToDecimal(viewItem.SubItems[1].Text.Replace(",", strDecimalSeparator)) >= Convert.ToDecimal(((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items[j].SubItems[1].Text.Replace(",", strDecimalSeparator)))
                                    {
                                        ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Insert(j, viewItem);
                                        vstavleno = true;
                                        break;
                                    }
                                }
                            }
                            // The new row is appended when the list is empty or when its amount is
                            // smaller than every existing amount.
                            if (vstavleno == false)
                            {
                                ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(viewItem);
                            }

                            // The unrounded sum is added to the total, but the shares are later
                            // computed from the rounded amount text.
                            totalSumAll += totalSum;
                        }
                    }
                }
                else //Расходы
                {
                    // Same steps as the income branch, using the expense tables 3 and 4.
                    for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; i++)
                    {
                        if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[i][2])
                        {
                            iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[i][0];
                            totalSum = 0;

                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtPeriodStartDate)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtPeriodEndDate)
                                        {
                                            totalSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                        }
                                    }
                                }
                            }
                            viewItem = new ListViewItem();
                            viewItem.Text = MainForm.GetMainForm().UserDatabase.Tables[3].Rows[i][1].ToString();
                            viewItem.SubItems.Add(MainForm.SetRound(totalSum, 2));
                            viewItem.SubItems.Add("0");

                            vstavleno = false;
                            if (((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Count > 0)
                            {
                                for (int j = 0; j < ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Count; j++)
                                {
                                    if (Convert.ToDecimal(viewItem.SubItems[1].Text.Replace(",", strDecimalSeparator)) >= Convert.ToDecimal(((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items[j].SubItems[1].Text.Replace(",", strDecimalSeparator)))
                                    {
                                        ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Insert(j, viewItem);
                                        vstavleno = true;
                                        break;
                                    }
                                }
                            }
                            if (vstavleno == false)
                            {
                                ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(viewItem);
                            }

                            totalSumAll += totalSum;
                        }
                    }
                }
                ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).TotalSum.Text = "Итого: " + MainForm.SetRound(totalSumAll, 2);
                ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).TotalSum.Text += totalSumAll == 0 ? "" : " (100,00%)";

                // A zero total sets every share to "0,00%" and avoids dividing by zero below.
                if (totalSumAll == 0)
                {
                    for (int i = 0; i < ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Count; i++)
                    {
                        ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items[i].SubItems[2].Text = "0,00%";
                    }
                }
                else
                {
                    for (int i = 0; i < ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Count; i++)
                    {
                        // Share = row amount / total * 100, rounded to 2 places. Example: amounts
                        // 300 and 100 give a total of 400 and shares 75 and 25 before SetRound
                        // formats them.
                        decimal fProc = Convert.ToDecimal(((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items[i].SubItems[1].Text.Replace(",", strDecimalSeparator)) / totalSumAll * 100;
                        fProc = Decimal.Round(fProc, 2);
                        ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items[i].SubItems[2].Text = MainForm.SetRound(fProc, 2) + "%";
                    }
                }
            }
            else //Выбранная статья
            {
                ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Columns.RemoveAt(2);


                // Single-article branch. The share column was removed just above, so each row has
                // only two subitems, and PrintPage skips the share column because m_iArticleID is
                // not -1.
                if (iReportType == 4) //Доходы
                {
                    totalSum = 0;
                    // One pass over the entries sums those matching the currency, the article and
                    // the inclusive date range.
                    foreach (System.Data.DataRow drIncome in m_fmParent.UserDatabase.Tables[2].Rows)
                    {
                        if (iCurrencyID == (int)drIncome[5] && iArticleID == (int)drIncome[4])
                        {
                            if (Convert.ToDateTime(drIncome[1].ToString()).Date >= dtPeriodStartDate)
                            {
                                if (Convert.ToDateTime(drIncome[1].ToString()).Date <= dtPeriodEndDate)
                                {
                                    totalSum += (decimal)drIncome[2];
                                }
                            }
                        }
                    }
                }
                else //Расходы
                {
                    totalSum = 0;
                    foreach (System.Data.DataRow drOutcome in m_fmParent.UserDatabase.Tables[4].Rows)
                    {
                        if (iCurrencyID == (int)drOutcome[5] && iArticleID == (int)drOutcome[4])
                        {
                            if (Convert.ToDateTime(drOutcome[1].ToString()).Date >= dtPeriodStartDate)
                            {
                                if (Convert.ToDateTime(drOutcome[1].ToString()).Date <= dtPeriodEndDate)
                                {
                                    totalSum += (decimal)drOutcome[3];
                                }
                            }
                        }
                    }
                }

                // One row per tab, captioned with ArticleName. The total label is hidden and the
                // list is stretched to the page height to take its space.
                viewItem = new ListViewItem();
                viewItem.Text = m_strArticleName;
                viewItem.SubItems.Add(MainForm.SetRound(totalSum, 2));

                ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(viewItem);

                ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).TotalSum.Visible = false;
                ((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Size = new Size(((TotalReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Width, tabctrlReport.TabPages[iPageIndex].Height);
            }
        }
        /// <summary>
        /// Public switch for the Print button. btnPrint_Click disables it while a preview is open.
        /// </summary>
        public void SetPrintBtnState(bool bState)
        {
            btnPrint.Enabled = bState;
        }
        /// <summary>
        /// The report is built here rather than in the constructor, because the caller sets the
        /// report properties after constructing the form.
        /// </summary>
        private void TotalReportViewForm_Load(object sender, EventArgs e)
        {
            SetReport(m_iReportType, m_iBusinessID, m_strBusinessName, m_iArticleID);
        }
        /// <summary>
        /// Moves focus to the newly selected tab's list. This indexes TabPages by SelectedIndex and
        /// expects at least one currency tab.
        /// </summary>
        private void tabctrlReport_SelectedIndexChanged(object sender, EventArgs e)
        {
            ((TotalReportUserCtrl)tabctrlReport.TabPages[tabctrlReport.SelectedIndex].Controls[0]).ReportDetail.Focus();
        }
        /// <summary>
        /// Captures the selected tab's list, currency abbreviation and total text into fields,
        /// because PrintPage cannot read the tab state itself. It then resets the row and page
        /// counters before the preview starts drawing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            listviewReportViewer = ((TotalReportUserCtrl)tabctrlReport.TabPages[tabctrlReport.SelectedIndex].Controls[0]).ReportDetail;
            ReportCurrentCurrencyABR = tabctrlReport.TabPages[tabctrlReport.SelectedIndex].Text;
            ReportTotalSum = ((TotalReportUserCtrl)tabctrlReport.TabPages[tabctrlReport.SelectedIndex].Controls[0]).TotalSum.Text;

            PrintPreviewForm fmPrintPreview = new PrintPreviewForm();
            fmPrintPreview.SetPrintDocument(printdocReport);
            // The counters are reset before Show, so the first page starts at row 0 and page 1.
            m_iCurrentRowListView = 0;
            m_iPageCount = 1;
            fmPrintPreview.Show();
            m_fmPrintPreviewForm = fmPrintPreview;
            fmPrintPreview.m_fmTotalReportViewForm = this;

            btnPrint.Enabled = false;
        }

        /// <summary>
        /// Both are filled by btnPrint_Click and used by PrintPage in the page header and below the
        /// last row.
        /// </summary>
        public string ReportCurrentCurrencyABR = "";
        public string ReportTotalSum = "";
        private string m_strBusinessName = "";
        private string m_strArticleName = "";

        /// <summary>
        /// A preview opened from this form is closed together with it.
        /// </summary>
        private void TotalReportViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_fmPrintPreviewForm != null)
            {
                m_fmPrintPreviewForm.Close();
            }
        }
        /// <summary>
        /// Draws one page. The header, business, period and column frame are repeated on every
        /// page, and the title only on page 1. Rows are drawn from m_iCurrentRowListView until the
        /// next row would cross the bottom margin minus 20. HasMorePages then asks for another
        /// page.
        /// </summary>
        private void printdocReport_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Rows start at 130, directly under the header frame that spans y 100 to 130.
            int yPos = 130;

            Font printFont = new Font("Arial", 14, FontStyle.Regular);
            Font printFont1 = new Font("Arial", 11, FontStyle.Regular);
            Font printFont2 = new Font("Arial", 10, FontStyle.Regular);
            Font printFont3 = new Font("Arial", 9, FontStyle.Regular);
            Font printFont4 = new Font("Arial", 9, FontStyle.Bold);

            Pen framePen = new Pen(Color.Black, 1);

            System.Drawing.Rectangle rect = new Rectangle();

            Region[] regions;
            StringFormat strFormat;
            CharacterRange[] charRanges;

            int iRectHeight = 0;
            // The preview form is given the current page number as each page is drawn.
            m_fmPrintPreviewForm.TotalPage = m_iPageCount;
            m_fmPrintPreviewForm.ViewTotalPage(m_iPageCount);

            //Вывод на печать заголовка
            if (m_iPageCount == 1)
            {
                e.Graphics.DrawString(this.Text, printFont, Brushes.Black, 60, 20);
            }

            // The currency abbreviation is added here because each printout covers only the
            // selected tab.
            e.Graphics.DrawString(labelBusiness.Text + " " + txtBusiness.Text + " (валюта: " + ReportCurrentCurrencyABR + ")", printFont1, Brushes.Black, 60, 50); //Деятельность
            e.Graphics.DrawString(labelPeriod.Text, printFont1, Brushes.Black, 60, 75);                                                                                 //Период

            e.Graphics.DrawRectangle(framePen, 60, 100, 700, 30); //Рамка для заголовка таблицы

            //Задать размер прямоугольника, куда входит текст
            rect.Size = new Size(400, 200);

            e.Graphics.DrawString(listviewReportViewer.Columns[0].Text, printFont2, Brushes.Black, 70, 105);
            e.Graphics.DrawString("Сумма", printFont2, Brushes.Black, 480, 105);
            e.Graphics.DrawLine(framePen, 470, 100, 470, 130);
            // The share column header and divider are drawn only for the all-articles report,
            // matching the extra column that SetReportData keeps in that case.
            if (m_iArticleID == -1)
            {
                e.Graphics.DrawString("Доля", printFont2, Brushes.Black, 630, 105);
                e.Graphics.DrawLine(framePen, 620, 100, 620, 130);
            }

            //Вывод на печать строк ListView
            for (int i = m_iCurrentRowListView; i < listviewReportViewer.Items.Count; i++)
            {
                // The income and expense branches draw rows the same way.
                if (m_iReportType == 4) //Доходы
                {
                    charRanges = new CharacterRange[1];
                    charRanges[0] = new CharacterRange(0, listviewReportViewer.Items[i].SubItems[0].Text.Length);

                    strFormat = new StringFormat();
                    strFormat.SetMeasurableCharacterRanges(charRanges);

                    //Получить прямоугольник, вмещающий текст
                    regions = e.Graphics.MeasureCharacterRanges(listviewReportViewer.Items[i].SubItems[0].Text, printFont3, rect, strFormat);

                    // The row height is the measured height of the article name wrapped within 400
                    // points, plus 5 points of padding. A long name makes a taller row.
                    RectangleF rectF = regions[0].GetBounds(e.Graphics);
                    iRectHeight = (int)(rectF.Height) + 5;

                    // Stops before drawing a row that would not fit. m_iCurrentRowListView still
                    // points at that row, so the next page starts with it.
                    if (yPos + iRectHeight > e.MarginBounds.Bottom - 20)
                    {
                        break;
                    }

                    e.Graphics.DrawRectangle(framePen, 60, yPos, 700, iRectHeight);
                    e.Graphics.DrawLine(framePen, 470, yPos, 470, yPos + iRectHeight);

                    if (m_iArticleID == -1)
                    {
                        e.Graphics.DrawLine(framePen, 620, yPos, 620, yPos + iRectHeight);
                    }

                    // The name is drawn into a 400-wide rectangle so it wraps at the height that
                    // was just measured.
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[0].Text, printFont3, Brushes.Black, new RectangleF(70, yPos + 2, 400, iRectHeight));
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[1].Text, printFont3, Brushes.Black, 480, yPos + 2);
                    if (m_iArticleID == -1)
                    {
                        e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[2].Text, printFont3, Brushes.Black, 630, yPos + 2);
                    }
                }
                else //Расходы
                {
                    charRanges = new CharacterRange[1];
                    charRanges[0] = new CharacterRange(0, listviewReportViewer.Items[i].SubItems[0].Text.Length);

                    strFormat = new StringFormat();
                    strFormat.SetMeasurableCharacterRanges(charRanges);

                    //Получить прямоугольник, вмещающий текст
                    regions = e.Graphics.MeasureCharacterRanges(listviewReportViewer.Items[i].SubItems[0].Text, printFont3, rect, strFormat);

                    RectangleF rectF = regions[0].GetBounds(e.Graphics);
                    iRectHeight = (int)(rectF.Height) + 5;

                    if (yPos + iRectHeight > e.MarginBounds.Bottom - 20)
                    {
                        break;
                    }

                    e.Graphics.DrawRectangle(framePen, 60, yPos, 700, iRectHeight);
                    e.Graphics.DrawLine(framePen, 470, yPos, 470, yPos + iRectHeight);

                    if (m_iArticleID == -1)
                    {
                        e.Graphics.DrawLine(framePen, 620, yPos, 620, yPos + iRectHeight);
                    }

                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[0].Text, printFont3, Brushes.Black, new RectangleF(70, yPos + 2, 400, iRectHeight));
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[1].Text, printFont3, Brushes.Black, 480, yPos + 2);
                    if (m_iArticleID == -1)
                    {
                        e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[2].Text, printFont3, Brushes.Black, 630, yPos + 2);
                    }
                }

                // The counter advances only after a row has been drawn, which keeps the resume
                // point exact.
                yPos = yPos + iRectHeight;
                m_iCurrentRowListView++;
            }

            //Вывод на печать номера страницы
            e.Graphics.DrawString(m_iPageCount.ToString(), printFont3, Brushes.Black, e.MarginBounds.Right + 20, e.MarginBounds.Bottom + 20);

            // Rows remain, so another page is requested and the row index is kept for it.
            if (m_iCurrentRowListView < listviewReportViewer.Items.Count)
            {
                e.HasMorePages = true;
                m_iPageCount++;
                return;
            }
            else
            {
                // All rows are printed, so the counters go back to row 0 and page 1 for any later
                // print run.
                e.HasMorePages = false;
                m_iCurrentRowListView = 0;
                int iLastPage = m_iPageCount;
                m_iPageCount = 1;

                // If there is no room for the total under the last row, the all-articles report
                // asks for one more page. The row index is set to the item count so that page
                // draws only the header and then the total at y 140, and the page number is
                // restored to last + 1.
                if (yPos + iRectHeight > (e.MarginBounds.Bottom - 30))
                {
                    if (m_iArticleID == -1)
                    {
                        e.HasMorePages = true;
                        m_iCurrentRowListView = listviewReportViewer.Items.Count;
                        m_iPageCount = iLastPage + 1;
                    }
                }
                else
                {
                    // The total is printed 10 points below the last row, and only for the
                    // all-articles report, because the single-article report hides its total.
                    if (m_iArticleID == -1)
                    {
                        e.Graphics.DrawString(ReportTotalSum, printFont4, Brushes.Black, 60, yPos + 10);
                    }
                }
            }
        }
    }
}
