/*
 * Builds an on-screen income and expense breakdown for one business, covering either one article
 * or all of the business's articles, with one tab per row of the user database's Tables[5]. A
 * caller sets the public properties (report type, period type, year, quarter or month, IDs and
 * display names) before the form loads. The Load handler then calls SetReport, which fills the
 * header fields, rebuilds the tab pages and their columns, and calls SetReportData once per tab.
 * SetReportData scans the in-memory tables of MainForm.GetMainForm().UserDatabase and sums the
 * amounts whose dates fall in each quarter, month, ten-day span or day. It adds one list row per
 * interval. The Diagram button passes the selected tab's list and title to a DynDiagramReportForm.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using PersonalBudgetPPC;
using PersonalBudgetPPC.Reports.DynamicReports;

namespace PersonalBudgetPPC.Reports.DynamicReports
{
	/// <summary>
	/// Keeps its report parameters in private fields behind properties, several of them write-only,
	/// which are read only once, when the form loads. All data comes from the shared UserDatabase
	/// tables, which are addressed by table and column index.
	/// </summary>
	public class DynReportViewForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer container; Dispose checks it for null before disposing it.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the form passed to the constructor. The data lookups in this form go through
        /// MainForm.GetMainForm() rather than through this field.
        /// </summary>
        public MainForm m_fmParent;
        /// <summary>
        /// Assigned only in btnDiagram_Click, which sets it to the selected tab's ReportDetail list
        /// just before the diagram form is created.
        /// </summary>
        public ListView listviewReportViewer;
        /// <summary>
        /// 1 builds an income column and an expense column, 2 only income, 3 only expense. Any
        /// other value leaves every tab without columns or rows, because SetReport's switch then
        /// adds nothing and never calls SetReportData.
        /// </summary>
        public int ReportType
        {
            get { return m_iReportType; }
            set { m_iReportType = value; }
        }
        private int m_iReportType;
        /// <summary>
        /// Used only when all articles are requested. It is compared with column 2 of Tables[1] for
        /// income articles and of Tables[3] for expense articles.
        /// </summary>
        private int m_iBusinessID;
        public int BusinessID
        {
            set { m_iBusinessID = value; }
        }

        /// <summary>
        /// Display only. It is copied into the read-only business text box and never used to filter
        /// data.
        /// </summary>
        public string BusinessName
        {
            set { m_strBusinessName = value; }
        }
        private int m_iArticleID;
        /// <summary>
        /// -1 asks for every article whose row matches the business ID. Any other value is compared
        /// directly with column 4 of the entry tables Tables[2] and Tables[4].
        /// </summary>
        public int ArticleID
        {
            set { m_iArticleID = value; }
        }

        /// <summary>
        /// Display only. It is shown in the read-only article text box and has no effect on which
        /// rows are summed.
        /// </summary>
        public string ArticleName
        {
            set { m_strArticleName = value; }
        }
        private int m_iReportPeriodType;
        /// <summary>
        /// Chooses how the period is split into rows: 6 is a year by quarters, 5 a year by months,
        /// 4 a quarter by months, 3 a quarter by ten-day spans, 2 a month by ten-day spans, and 1 a
        /// month by days. Other values produce tabs with columns but no rows.
        /// </summary>
        public int ReportPeriodType
        {
            get { return m_iReportPeriodType; }
            set { m_iReportPeriodType = value; }
        }
        /// <summary>
        /// Holds the TabPages created by SetReport in the order of the Tables[5] rows. Clearing it
        /// at the start of SetReport keeps the page index and the row index in step.
        /// </summary>
        private System.Collections.ArrayList m_arrPage = new System.Collections.ArrayList();
        private int m_iYear;
        /// <summary>
        /// Write-only. Every DateTime built in SetReportData uses it, so it must be a valid year
        /// before the form loads.
        /// </summary>
        public int Year
        {
            set { m_iYear = value; }
        }

        private int m_iQuarter;
        /// <summary>
        /// Used by period types 3 and 4, and 1 to 4 select the quarter. SetReportData's switches
        /// leave the start index at 0 for any other value, which gives the first quarter's months
        /// or spans.
        /// </summary>
        public int Quarter
        {
            get { return m_iQuarter; }
            set { m_iQuarter = value; }
        }

        private int m_iMonth;
        /// <summary>
        /// One-based month used by period types 1 and 2. SetReport reads m_arrMonth at Month - 1,
        /// so the value must be 1 to 12 for those types.
        /// </summary>
        public int Month
        {
            get { return m_iMonth; }
            set { m_iMonth = value; }
        }
        /// <summary>
        /// Zero-based month labels, with index 0 as January, so a one-based month m is read at m -
        /// 1 and a zero-based loop index i is read directly.
        /// </summary>
        private string[] m_arrMonth = new string[] { "январь", "февраль", "март", "апрель", "май", "июнь", "июль", "август", "сентябрь", "октябрь", "ноябрь", "декабрь" };
        /// <summary>
        /// Row labels for period type 6. Index i is quarter i + 1 and lines up with
        /// m_arrQuarterMonth[i].
        /// </summary>
        private string[] m_arrQuarter = new string[] { "1 квартал", "2 квартал", "3 квартал", "4 квартал" };
        /// <summary>
        /// Thirty-six ten-day labels, three per month in calendar order, so month m (one-based) and
        /// span d (0, 1 or 2) sit at index (m - 1) * 3 + d. For example, April's 11-20 span is 3 *
        /// 3 + 1 = 10. February's third span reads 21-28 and is replaced with 21-29 when the rows
        /// are built in a leap year.
        /// </summary>
        private string[] m_arrTendays = new string[] { "01-10 января", "11-20 января", "21-31 января", "01-10 февраля", "11-20 февраля", "21-28 февраля", "01-10 марта", "11-20 марта", "21-31 марта", "01-10 апреля", "11-20 апреля", "21-30 апреля", "01-10 мая", "11-20 мая", "21-31 мая", "01-10 июня", "11-20 июня", "21-30 июня", "01-10 июля", "11-20 июля", "21-31 июля", "01-10 августа", "11-20 августа", "21-31 августа", "01-10 сентября", "11-20 сентября", "21-30 сентября", "01-10 октября", "11-20 октября", "21-31 октября", "01-10 ноября", "11-20 ноября", "21-30 ноября", "01-10 декабря", "11-20 декабря", "21-31 декабря" };

        /// <summary>
        /// First month of each quarter. Quarter i + 1 runs from m_arrQuarterMonth[i] to
        /// m_arrQuarterMonth[i] + 2, so index 2 covers July to September.
        /// </summary>
        private int[] m_arrQuarterMonth = new int[] { 1, 4, 7, 10 };

        /// <summary>
        /// Название валюты соот. вкладке
        /// </summary>
        public string ReportCurrentCurrencyABR = "";
        private System.Windows.Forms.MainMenu menuMain;
        private System.Windows.Forms.MenuItem MenuItem_Cancel;
        /// <summary>
        /// Its designer text is the prefix to which SetReport appends the period description.
        /// </summary>
        private System.Windows.Forms.Label labelPeriod;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnDiagram;
        private System.Windows.Forms.TextBox txtBusiness;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtArticles;
        /// <summary>
        /// Starts with no pages. SetReport adds one page per currency row, and every handler
        /// reaches a page's list as TabPages[i].Controls[0].
        /// </summary>
        private System.Windows.Forms.TabControl tabctrlReport;
        /// <summary>
        /// Both names start empty, so a caller that sets no name gets a blank text box rather than
        /// a null.
        /// </summary>
        private string m_strBusinessName = "";
        private string m_strArticleName = "";
        /// <summary>
        /// Builds the controls only. The report itself is built in the Load handler, so the caller
        /// can set the properties after construction and before showing the form.
        /// </summary>
        public DynReportViewForm(MainForm fmParent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            m_fmParent = fmParent;
		}

        /// <summary>
        /// Отчет на экран. заполнение полей параметров и данных
        /// </summary>
        private void SetReport(int iReportType, int iReportPeriodType, int iBusinessID, string strBusinessName, int iArticleID, string strArticleName)
        {
            // The header text boxes show the names passed in. They are not looked up from the IDs,
            // so a name and its ID can differ without any check.
            txtBusiness.Text = strBusinessName;
            txtArticles.Text = strArticleName;

            // Each period type appends its own suffix to labelPeriod's designer text: types 6 and
            // 5 show only the year, 4 and 3 the quarter and year, and 2 and 1 the month name and
            // year. The text is appended rather than replaced, so each call adds to whatever the
            // label already shows.
            if (iReportPeriodType == 6)                //год
            {                
                labelPeriod.Text += " " + m_iYear.ToString() + " год";
            }
            if (iReportPeriodType == 5)               //год по месяцам
            {
                labelPeriod.Text += " " + m_iYear.ToString() + " год";
            }
            if (iReportPeriodType == 4)
            {
                // The quarter is written as a bare number: quarter 3 produces " 3-й квартал "
                // followed by the year and " года".
                labelPeriod.Text += " " + m_iQuarter + "-й квартал " + m_iYear.ToString() + " года";
            }
            if (iReportPeriodType == 3)
            {
                labelPeriod.Text += " " + m_iQuarter + "-й квартал " + m_iYear.ToString() + " года";
            }

            if (iReportPeriodType == 2)
            {
                // m_iMonth is one-based, hence the - 1 into the zero-based name table. A value of
                // 0 or 13 makes this indexing throw IndexOutOfRangeException before any data is
                // read.
                labelPeriod.Text += " " + m_arrMonth[m_iMonth - 1] + " " + m_iYear.ToString() + " года";
            }
            
            if (iReportPeriodType == 1)
            {
                labelPeriod.Text += " " + m_arrMonth[m_iMonth - 1] + " " + m_iYear.ToString() + " года";
            }
            

            // Both the page list and the tab control are emptied, so the rebuild starts from
            // nothing and page i always matches currency row i.
            m_arrPage.Clear();
            tabctrlReport.TabPages.Clear();

            TabPage tabpageTemp;
            // Creates one tab per row of Tables[5], titled with that row's column 2 text. If the
            // table has no rows, no tabs exist and the later handlers that index
            // TabPages[SelectedIndex] have nothing to reach.
            foreach (DataRow Currency in MainForm.GetMainForm().UserDatabase.Tables[5].Rows)
            {
                tabpageTemp = new TabPage();
                tabpageTemp.Text = Currency[2].ToString();
                m_arrPage.Add(tabpageTemp);
            }
            // Each page gets exactly one DynReportUserCtrl, so Controls[0] always means that
            // control elsewhere in the form. The page is added to the tab control before the
            // control is docked to fill, so the width read later reflects the docked size.
            for (int i = 0; i < m_arrPage.Count; i++)
            {
                ((TabPage)m_arrPage[i]).Controls.Add(new DynReportUserCtrl());
                tabctrlReport.Controls.Add((TabPage)m_arrPage[i]);
                ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).Dock = DockStyle.Fill;
            }

            // Reused for each new column header. A header with no Text set becomes the interval
            // label column, which SetReportData names later.
            ColumnHeader columnHeaderTemp;
            int iCurrencyABRID = 0;

            // Walks Tables[5] in the same order as the tab-creation loop. Row i's column 0, cast
            // to int, is therefore the currency filter for tab page i. A cell that is not a boxed
            // int throws InvalidCastException.
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
            {
                iCurrencyABRID = (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0];
                switch (iReportType)
                {
                    // Three columns: an unnamed label column, then income, then expense. With the
                    // list width W, the widths are W/3 + 20, W/3 - 10 and W/3 - 12; for W = 240
                    // that gives 100, 70 and 68, a total of 238.
                    case 1:
                        columnHeaderTemp = new ColumnHeader();
                        columnHeaderTemp.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 3 + 20;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnHeaderTemp);

                        columnHeaderTemp = new ColumnHeader();
                        columnHeaderTemp.Text = "Доход";
                        columnHeaderTemp.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 3 - 10;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnHeaderTemp);

                        columnHeaderTemp = new ColumnHeader();
                        columnHeaderTemp.Text = "Расход";
                        columnHeaderTemp.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 3 - 12;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnHeaderTemp);

                        // Called only after the columns exist, because SetReportData writes
                        // Columns[0].Text and adds sub-items that must line up with these headers.
                        SetReportData(iReportType, iReportPeriodType, iCurrencyABRID, iBusinessID, iArticleID, i);
                        break;
                    // Income only: the label column is W/2 + 30 and income W/2 - 32. For W = 240
                    // that gives 150 and 88.
                    case 2:
                        columnHeaderTemp = new ColumnHeader();
                        columnHeaderTemp.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 2 + 30;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnHeaderTemp);

                        columnHeaderTemp = new ColumnHeader();
                        columnHeaderTemp.Text = "Доход";
                        columnHeaderTemp.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 2 - 32;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnHeaderTemp);

                        SetReportData(iReportType, iReportPeriodType, iCurrencyABRID, iBusinessID, iArticleID, i);
                        break;
                    // Expense only, with the same split as type 2; only the second header's text
                    // differs.
                    case 3:
                        columnHeaderTemp = new ColumnHeader();
                        columnHeaderTemp.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 2 + 30;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnHeaderTemp);

                        columnHeaderTemp = new ColumnHeader();
                        columnHeaderTemp.Text = "Расход";
                        columnHeaderTemp.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 2 - 32;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnHeaderTemp);

                        SetReportData(iReportType, iReportPeriodType, iCurrencyABRID, iBusinessID, iArticleID, i);
                        break;
                    // An unknown report type adds no columns and skips SetReportData, so the tab
                    // stays empty.
                    default:
                        break;
                }                          
            }
        }
        
        /// <summary>
        /// Заполнение данных отчета
        /// </summary>
        private void SetReportData(int iReportType, int iReportPeriodType, int iCurrencyID, int iBusinessID, int iArticleID, int iPageIndex)
        {
            // The all-articles flag is taken before any loop runs, because the all-articles
            // branches overwrite iArticleID with each matching article's ID. After the first
            // match, the parameter no longer holds -1.
            bool bAllArticle = false;
            if (iArticleID == -1)
            {
                bAllArticle = true;
            }
            ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Clear();

            //Отчет за год
            if (iReportPeriodType == 6)
            {                
                ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Columns[0].Text  = "Квартал";
                
                // Period type 6 builds one row per quarter. For i = 1 the range starts on April 1,
                // since m_arrQuarterMonth[1] is 4, and ends on June 30, since DaysInMonth for
                // month 6 is 30. The end date is at midnight and entry dates are cut to .Date, so
                // entries on the last day still count.
                for (int i = 0; i < m_arrQuarter.Length; i++)
                {
                    // Accumulators are reset for every interval. Income is summed into dDebitSumm
                    // and expense into dCreditMoney, matching the "Доход" and "Расход" headers set
                    // in SetReport.
                    decimal dDebitSumm = 0;
                    decimal dCreditMoney = 0;

                    ListViewItem listViewItemTemp = new ListViewItem();
                    listViewItemTemp.Text = m_arrQuarter[i];
                    DateTime dtBeginDate = new DateTime(m_iYear, m_arrQuarterMonth[i], 1);
                    // For i = 3 the end month is 10 + 2 = 12 with 31 days, so the month arithmetic
                    // never goes past December.
                    DateTime dtEndDate = new DateTime(m_iYear, (m_arrQuarterMonth[i] + 2), DateTime.DaysInMonth(m_iYear, (m_arrQuarterMonth[i] + 2)));

                    // Income is handled before expense, so its sub-item comes first. That order
                    // must match the column order SetReport builds for type 1.
                    if (iReportType == 1 || iReportType == 2)
                    {
                        if (bAllArticle)
                        {
                            // All-articles mode: each Tables[1] row whose column 2 equals the
                            // business ID supplies its column 0 as an article ID. Every Tables[2]
                            // row with that article in column 4 and this tab's currency in column
                            // 5 is then tested against the interval. The entry table is rescanned
                            // for each matching article, so the work grows with articles times
                            // entries.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; j++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][2])
                                {
                                    iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][0];
                                    for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][5])
                                        {
                                            // The date cell is turned into text and parsed back
                                            // with Convert.ToDateTime, then cut to its date part.
                                            // A cell whose text does not parse throws
                                            // FormatException and stops the whole report.
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date >= dtBeginDate)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date <= dtEndDate)
                                                {
                                                    // Income amounts come from column 2 of Tables[2]
                                                    // through a direct decimal unboxing cast. A cell
                                                    // holding another numeric type or DBNull throws
                                                    // InvalidCastException.
                                                    dDebitSumm += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Single-article mode scans Tables[2] once with the caller's article
                            // ID. No business check is made here, so the article ID alone selects
                            // the rows.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date >= dtBeginDate)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date <= dtEndDate)
                                        {
                                            dDebitSumm += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                        }
                                    }
                                }
                            }
                        }                         
                        // The total is passed to MainForm.SetRound with 2, and the result becomes
                        // this row's income cell. An interval with no matching entries still gets
                        // a cell, from a sum of 0.
                        listViewItemTemp.SubItems.Add(MainForm.SetRound(dDebitSumm, 2));
                    }

                    // The expense side mirrors the income side: Tables[3] in place of Tables[1]
                    // for the business's articles, and Tables[4] in place of Tables[2] for the
                    // entries.
                    if (iReportType == 1 || iReportType == 3)
                    {
                        if (bAllArticle)
                        {
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; j++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][2])
                                {
                                    iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][0];
                                    for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; k++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][1].ToString()).Date >= dtBeginDate)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][1].ToString()).Date <= dtEndDate)
                                                {
                                                    // Expense entries keep their amount in column 3 of
                                                    // Tables[4], while income entries use column 2 of
                                                    // Tables[2]. Date, article and currency use the same
                                                    // columns 1, 4 and 5 in both tables.
                                                    dCreditMoney += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][3];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtBeginDate)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtEndDate)
                                        {
                                            dCreditMoney += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                        }
                                    }
                                }
                            }
                        }                         
                        // Added after the income cell when both exist. For type 3 it is the only
                        // sub-item, which matches the two-column layout.
                        listViewItemTemp.SubItems.Add(MainForm.SetRound(dCreditMoney, 2));
                    }
                    ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(listViewItemTemp);
                }
            }

            //Отчет за год,данные по месяцам года
            if (iReportPeriodType == 5)
            {
                ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Columns[0].Text  = "Месяц";

                // Period type 5 builds twelve rows. Here i is already the one-based month, so the
                // label is read at i - 1 and DateTime takes i directly.
                for (int i = 1; i <= 12; i++)
                {
                    decimal dDebitSumm = 0;
                    decimal dCreditMoney = 0;

                    ListViewItem listViewItemTemp = new ListViewItem();
                    listViewItemTemp.Text = m_arrMonth[i - 1];
                    DateTime dtBeginDate = new DateTime(m_iYear, i, 1);
                    // The month's last day comes from DaysInMonth, so February ends on the 28th or
                    // the 29th according to m_iYear.
                    DateTime dtEndDate = new DateTime(m_iYear, i, DateTime.DaysInMonth(m_iYear, i));

                    if (iReportType == 1 || iReportType == 2)
                    {
                        if (bAllArticle)
                        {
                            // Same business-then-article nesting as the yearly block; only the
                            // interval bounds from this month's dtBeginDate and dtEndDate differ.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; j++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][2])
                                {
                                    iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][0];
                                    for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date >= dtBeginDate)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date <= dtEndDate)
                                                {
                                                    dDebitSumm += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // bAllArticle is false here, so iArticleID still holds the caller's
                            // value on every pass of the outer month loop.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date >= dtBeginDate)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date <= dtEndDate)
                                        {
                                            dDebitSumm += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                        }
                                    }
                                }
                            }
                        }
                        listViewItemTemp.SubItems.Add(MainForm.SetRound(dDebitSumm, 2));
                    }
                    if (iReportType == 1 || iReportType == 3)
                    {
                        if (bAllArticle)
                        {
                            // In all-articles mode, iArticleID is overwritten on the expense side
                            // too. This is harmless because both branches test the flag rather
                            // than the ID.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; j++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][2])
                                {
                                    iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][0];
                                    for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; k++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][1].ToString()).Date >= dtBeginDate)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][1].ToString()).Date <= dtEndDate)
                                                {
                                                    dCreditMoney += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][3];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Single-article expense scan: every Tables[4] row is visited once per
                            // month, so a year view reads the table twelve times.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtBeginDate)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtEndDate)
                                        {
                                            dCreditMoney += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                        }
                                    }
                                }
                            }
                        }
                        listViewItemTemp.SubItems.Add(MainForm.SetRound(dCreditMoney, 2));
                    }
                    ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(listViewItemTemp);
                }
            }
            
            //Отчет за квартал,данные по месяцам квартала
            int iMonthList = 0;
            // Period type 4 sets iMonthList to the zero-based index of the quarter's first month
            // (0, 3, 6 or 9), and the loop covers three months. Quarter 2 gives i = 3, 4 and 5:
            // labels April to June and DateTime months 4 to 6. The variable is declared outside
            // the blocks and set again by types 3 and 2.
            if (iReportPeriodType == 4)
            {
                ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Columns[0].Text  = "Месяц";

                switch (m_iQuarter)
                {
                    case 1:
                        iMonthList = 0;
                        break;
                    case 2:
                        iMonthList = 3;
                        break;
                    case 3:
                        iMonthList = 6;
                        break;
                    case 4:
                        iMonthList = 9;
                        break;
                    // Quarters outside 1 to 4 keep iMonthList at 0, so the rows show January to
                    // March.
                    default:
                        break;
                }
                for (int i = iMonthList; i < 3 + iMonthList; i++)
                {
                    decimal dDebitSumm = 0;
                    decimal dCreditMoney = 0;

                    ListViewItem listViewItemTemp = new ListViewItem();
                    listViewItemTemp.Text = m_arrMonth[i];
                    // i indexes the zero-based label table, so the month DateTime needs is i + 1.
                    // Each row spans a whole month.
                    DateTime dtBeginDate = new DateTime(m_iYear, i + 1, 1);
                    DateTime dtEndDate = new DateTime(m_iYear, i + 1, DateTime.DaysInMonth(m_iYear, i + 1));

                    if (iReportType == 1 || iReportType == 2)
                    {
                        if (bAllArticle)
                        {
                            // Business match on Tables[1] column 2 first, then the entries of each
                            // matching article, exactly as in the yearly blocks.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; j++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][2])
                                {
                                    iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][0];
                                    for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date >= dtBeginDate)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date <= dtEndDate)
                                                {
                                                    dDebitSumm += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date >= dtBeginDate)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date <= dtEndDate)
                                        {
                                            dDebitSumm += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                        }
                                    }
                                }
                            }
                        }
                         
                        // Rounded and added as the income cell, in the same position as in the
                        // other period types, so the columns line up across all layouts.
                        listViewItemTemp.SubItems.Add(MainForm.SetRound(dDebitSumm, 2));
                    }

                    if (iReportType == 1 || iReportType == 3)
                    {
                        if (bAllArticle)
                        {
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; j++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][2])
                                {
                                    // The expense article IDs come from column 0 of Tables[3],
                                    // which is a separate table from the income articles in
                                    // Tables[1].
                                    iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][0];
                                    for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; k++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][1].ToString()).Date >= dtBeginDate)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][1].ToString()).Date <= dtEndDate)
                                                {
                                                    dCreditMoney += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][3];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The single-article expense scan uses the ID passed in. Nothing
                            // checks that it belongs to the selected business.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtBeginDate)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtEndDate)
                                        {
                                            dCreditMoney += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                        }
                                    }
                                }
                            }
                        }
                        listViewItemTemp.SubItems.Add(MainForm.SetRound(dCreditMoney, 2));
                    }
                    ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(listViewItemTemp);
                }
            }
            
            //Отчет за квартал,данные по декадам квартала
            int iDecadeInMonth = 0;
            // iBeginDay and iEndDay are shared by the ten-day blocks (types 3 and 2) and reset
            // before each one. Every loop pass sets both from the span position before the dates
            // are built.
            int iBeginDay = 0;
            int iEndDay = 0;
            iBeginDay = 0;
            iEndDay = 0;
            // Period type 3 builds nine ten-day rows per quarter. iMonthList is the m_arrTendays
            // index of the quarter's first span: three spans per month times three months gives 0,
            // 9, 18 or 27.
            if (iReportPeriodType == 3)
            {
                ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Columns[0].Text  = "Декада";

                switch (m_iQuarter)
                {
                    case 1:
                        iMonthList = 0;
                        break;
                    case 2:
                        iMonthList = 9;
                        break;
                    case 3:
                        iMonthList = 18;
                        break;
                    case 4:
                        iMonthList = 27;
                        break;
                    default:
                        break;
                }
                // Covers indexes iMonthList to iMonthList + 8. Quarter 2 gives 9 to 17, which are
                // April 1-10 through June 21-30.
                for (int i = iMonthList; i < 9 + iMonthList; i++)
                {
                    decimal dDebitSumm = 0;
                    decimal dCreditMoney = 0;

                    ListViewItem listViewItemTemp = new ListViewItem();
                    listViewItemTemp.Text = m_arrTendays[i];
                    // Index 5 is February's third span. In a leap year DaysInMonth(year, 2) is 29
                    // and only the label is rewritten to 21-29. The date range below already ends
                    // on DaysInMonth, so the sums need no special case.
                    if (i == 5 && DateTime.DaysInMonth(m_iYear, 2) == 29)
                    {
                        listViewItemTemp.Text = "21-29 февраля";
                    }

                    // i / 3 is the zero-based month and i - (i / 3) * 3 the span within it (0, 1
                    // or 2). For i = 14 that is month index 4 (May) and span 2, so the range runs
                    // from May 21 to DaysInMonth(year, 5) = 31.
                    iDecadeInMonth = i / 3;
                    if ((i - iDecadeInMonth * 3) == 0)
                    {
                        iBeginDay = 1;
                        iEndDay = 10;
                    }
                    if ((i - iDecadeInMonth * 3) == 1)
                    {
                        iBeginDay = 11;
                        iEndDay = 20;
                    }
                    if ((i - iDecadeInMonth * 3) == 2)
                    {
                        iBeginDay = 21;
                        // The third span always ends on the month's last day, so it covers 8 to 11
                        // days depending on the month.
                        iEndDay = DateTime.DaysInMonth(m_iYear, (int)(i / 3) + 1);
                    }
                    
                    // (int)(i / 3) + 1 turns the zero-based month into the one-based month
                    // DateTime expects; the cast changes nothing on an int division. Both bounds
                    // are inclusive, because entry dates are compared after .Date.
                    DateTime dtBeginDate = new DateTime(m_iYear, (int)(i / 3) + 1, iBeginDay);
                    DateTime dtEndDate = new DateTime(m_iYear, (int)(i / 3) + 1, iEndDay);

                    // Income first and then expense, in the same order as every other block,
                    // keeping the sub-items aligned with SetReport's columns.
                    if (iReportType == 1 || iReportType == 2)
                    {
                        if (bAllArticle)
                        {
                            // All-articles scan over each ten-day span. Tables[1] and Tables[2]
                            // are read once per span, so a quarter view reads them nine times.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; j++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][2])
                                {
                                    iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][0];
                                    for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date >= dtBeginDate)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date <= dtEndDate)
                                                {
                                                    dDebitSumm += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Single-article income per span, filtered by article, currency and
                            // the inclusive day range.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date >= dtBeginDate)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date <= dtEndDate)
                                        {
                                            dDebitSumm += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                        }
                                    }
                                }
                            }
                        }
                         
                        listViewItemTemp.SubItems.Add(MainForm.SetRound(dDebitSumm, 2));
                    }

                    if (iReportType == 1 || iReportType == 3)
                    {
                        if (bAllArticle)
                        {
                            // Expense articles for the business come from Tables[3]. Their entries
                            // in Tables[4] are summed from column 3.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; j++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][2])
                                {
                                    iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][0];
                                    for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; k++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][1].ToString()).Date >= dtBeginDate)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][1].ToString()).Date <= dtEndDate)
                                                {
                                                    dCreditMoney += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][3];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Single-article expense per span, with the same filters as the income
                            // side but reading Tables[4].
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtBeginDate)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtEndDate)
                                        {
                                            dCreditMoney += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                        }
                                    }
                                }
                            }
                        }
                        listViewItemTemp.SubItems.Add(MainForm.SetRound(dCreditMoney, 2));
                    }
                    ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(listViewItemTemp);
                }
            }

            //Отчет за месяц,данные по декадам месяца
            iBeginDay = 0;
            iEndDay = 0;
            // Period type 2 builds three rows for the chosen month. Each case sets iMonthList to
            // (m_iMonth - 1) * 3, so month 5 gives 12 and the rows use spans 12, 13 and 14.
            if (iReportPeriodType == 2)
            {
                ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Columns[0].Text  = "Декада";

                switch (m_iMonth)
                {
                    case 1:
                        iMonthList = 0;
                        break;
                    case 2:
                        iMonthList = 3;
                        break;
                    case 3:
                        iMonthList = 6;
                        break;
                    case 4:
                        iMonthList = 9;
                        break;
                    case 5:
                        iMonthList = 12;
                        break;
                    case 6:
                        iMonthList = 15;
                        break;
                    case 7:
                        iMonthList = 18;
                        break;
                    case 8:
                        iMonthList = 21;
                        break;
                    case 9:
                        iMonthList = 24;
                        break;
                    case 10:
                        iMonthList = 27;
                        break;
                    case 11:
                        iMonthList = 30;
                        break;
                    case 12:
                        iMonthList = 33;
                        break;
                    default:
                        break;
                }
                // Runs exactly three passes. For m_iMonth = 2 these are indexes 3 to 5, so the
                // leap-year label check below can apply.
                for (int i = iMonthList; i < 3 + iMonthList; i++)
                {
                    decimal dDebitSumm = 0;
                    decimal dCreditMoney = 0;

                    ListViewItem listViewItemTemp = new ListViewItem();
                    listViewItemTemp.Text = m_arrTendays[i];
                    // Fires only when February is the chosen month and the year has 29 February
                    // days. The label then reads 21-29 instead of 21-28.
                    if (i == 5 && DateTime.DaysInMonth(m_iYear, 2) == 29)
                    {
                        listViewItemTemp.Text = "21-29 февраля";
                    }

                    // Same span arithmetic as the quarterly block. Here i / 3 + 1 always equals
                    // m_iMonth for months 1 to 12.
                    iDecadeInMonth = i / 3;
                    if ((i - iDecadeInMonth * 3) == 0)
                    {
                        iBeginDay = 1;
                        iEndDay = 10;
                    }
                    if ((i - iDecadeInMonth * 3) == 1)
                    {
                        iBeginDay = 11;
                        iEndDay = 20;
                    }
                    if ((i - iDecadeInMonth * 3) == 2)
                    {
                        iBeginDay = 21;
                        // The final span ends on DaysInMonth for the chosen month and year.
                        iEndDay = DateTime.DaysInMonth(m_iYear, (int)(i / 3) + 1);
                    }
                    
                    // Both bounds are built from the chosen year and month. An invalid combination
                    // would throw in the DateTime constructor, but iEndDay never exceeds
                    // DaysInMonth.
                    DateTime dtBeginDate = new DateTime(m_iYear, (int)(i / 3) + 1, iBeginDay);
                    DateTime dtEndDate = new DateTime(m_iYear, (int)(i / 3) + 1, iEndDay);

                    if (iReportType == 1 || iReportType == 2)
                    {
                        if (bAllArticle)
                        {
                            // All-articles income for this span, using the same two-level scan as
                            // the other blocks.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; j++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][2])
                                {
                                    iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][0];
                                    for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date >= dtBeginDate)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date <= dtEndDate)
                                                {
                                                    dDebitSumm += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Single-article income for this span, using the caller's article ID.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date >= dtBeginDate)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date <= dtEndDate)
                                        {
                                            dDebitSumm += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                        }
                                    }
                                }
                            }
                        }
                        listViewItemTemp.SubItems.Add(MainForm.SetRound(dDebitSumm, 2));
                    }

                    if (iReportType == 1 || iReportType == 3)
                    {
                        if (bAllArticle)
                        {
                            // All-articles expense for this span: Tables[3] supplies the article
                            // IDs, and Tables[4] the dates and amounts.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; j++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][2])
                                {
                                    iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][0];
                                    for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; k++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][1].ToString()).Date >= dtBeginDate)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][1].ToString()).Date <= dtEndDate)
                                                {
                                                    dCreditMoney += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][3];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Single-article expense for this span.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtBeginDate)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtEndDate)
                                        {
                                            dCreditMoney += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                        }
                                    }
                                }
                            }
                        }
                        listViewItemTemp.SubItems.Add(MainForm.SetRound(dCreditMoney, 2));
                    }
                    ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(listViewItemTemp);
                }
            }

            //Отчет за месяц,данные по дням месяца
            if (iReportPeriodType == 1)
            {
                // Period type 1 builds one row per day, from 1 to the month's last day, so there
                // are 28 to 31 rows. The row label is the plain day number.
                int iLastday = DateTime.DaysInMonth(m_iYear, m_iMonth);
                ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Columns[0].Text  = "Число месяца";

                for (int i = 1; i <= iLastday; i++)
                {
                    decimal dDebitSumm = 0;
                    decimal dCreditMoney = 0;

                    ListViewItem listViewItemTemp = new ListViewItem();
                    listViewItemTemp.Text = i.ToString();

                    // A single day replaces the begin and end range used elsewhere. The entry
                    // date, cut to .Date, must equal it exactly.
                    DateTime dtCurrentDate = new DateTime(m_iYear, m_iMonth, i);

                    if (iReportType == 1 || iReportType == 2)
                    {
                        if (bAllArticle)
                        {
                            // All-articles income for one day. The whole article and entry scan
                            // runs once per day, so a 31-day month repeats it 31 times.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; j++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][2])
                                {
                                    iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][0];
                                    for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date == dtCurrentDate)
                                            {
                                                dDebitSumm += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Single-article income for one day, filtered by article, currency and
                            // exact date.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date == dtCurrentDate)
                                    {
                                        dDebitSumm += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                    }
                                }
                            }
                        }
                         
                        listViewItemTemp.SubItems.Add(MainForm.SetRound(dDebitSumm, 2));
                    }

                    if (iReportType == 1 || iReportType == 3)
                    {
                        if (bAllArticle)
                        {
                            // All-articles expense for one day: articles from Tables[3], amounts
                            // from column 3 of Tables[4].
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; j++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][2])
                                {
                                    iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][0];
                                    for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; k++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][1].ToString()).Date == dtCurrentDate)
                                            {
                                                dCreditMoney += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[k][3];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Single-article expense for one day.
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4] && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date == dtCurrentDate)
                                    {
                                        dCreditMoney += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                    }
                                }
                            }
                        }
                        listViewItemTemp.SubItems.Add(MainForm.SetRound(dCreditMoney, 2));
                    }
                    ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(listViewItemTemp);
                }
            }
        }

        /// <summary>
        /// Builds the report from fields set through the properties, so every parameter must be
        /// assigned before the form is shown. The wait cursor is shown while SetReport runs.
        /// </summary>
        private void DynReportViewForm_Load(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Passes the stored fields to SetReport, which hands them on to SetReportData for each
            // currency tab.
            SetReport(ReportType, m_iReportPeriodType, m_iBusinessID, m_strBusinessName, m_iArticleID, m_strArticleName);
            // Called directly so the selected tab's list has focus once the report is built.
            tabctrlReport_SelectedIndexChanged(sender,e);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Copies the selected tab's list view and title (the Tables[5] column 2 text) into public
        /// fields, creates DynDiagramReportForm with this form, and shows it modally. Only this
        /// handler writes those fields, so they keep these values until the dialog closes.
        /// </summary>
        private void btnDiagram_Click(object sender, System.EventArgs e)
        {
            // Requires a selected tab: with no pages, SelectedIndex is -1 and this indexing
            // throws.
            listviewReportViewer = ((DynReportUserCtrl)tabctrlReport.TabPages[tabctrlReport.SelectedIndex].Controls[0]).ReportDetail;
            ReportCurrentCurrencyABR = tabctrlReport.TabPages[tabctrlReport.SelectedIndex].Text;

            DynDiagramReportForm f = new DynDiagramReportForm(this);
            f.ShowDialog();
        }

        private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog and returns Cancel to the
            // caller.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Moves focus to the newly selected tab's list. Like the other handlers, it assumes each
        /// page's Controls[0] is the DynReportUserCtrl added in SetReport.
        /// </summary>
        private void tabctrlReport_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ((DynReportUserCtrl)tabctrlReport.TabPages[tabctrlReport.SelectedIndex].Controls[0]).ReportDetail.Focus();
        }
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose call, not when disposing is false
			// as on the finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Always runs, so the Form base class releases its own resources in both paths.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
            labelPeriod = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            btnDiagram = new System.Windows.Forms.Button();
            txtBusiness = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            txtArticles = new System.Windows.Forms.TextBox();
            tabctrlReport = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.MenuItems.Add(this.MenuItem_Cancel);
            // 
            // MenuItem_Cancel
            // 
            this.MenuItem_Cancel.Text = "Закрыть";
            this.MenuItem_Cancel.Click += new System.EventHandler(this.MenuItem_Cancel_Click);
            // 
            // labelPeriod
            // 
            labelPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            labelPeriod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            labelPeriod.Location = new System.Drawing.Point(3, 54);
            labelPeriod.Name = "labelPeriod";
            labelPeriod.Size = new System.Drawing.Size(165, 16);
            labelPeriod.Text = "Период:";
            // 
            // label2
            // 
            label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            label2.Location = new System.Drawing.Point(3, 30);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(50, 16);
            label2.Text = "Статья:";
            // 
            // btnDiagram
            // 
            btnDiagram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnDiagram.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            btnDiagram.Location = new System.Drawing.Point(172, 51);
            btnDiagram.Name = "btnDiagram";
            btnDiagram.Size = new System.Drawing.Size(65, 20);
            btnDiagram.TabIndex = 1;
            btnDiagram.Text = "Диаграмма";
            btnDiagram.Click += new System.EventHandler(this.btnDiagram_Click);
            // 
            // txtBusiness
            // 
            txtBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            txtBusiness.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            txtBusiness.Location = new System.Drawing.Point(87, 5);
            txtBusiness.Name = "txtBusiness";
            txtBusiness.ReadOnly = true;
            txtBusiness.Size = new System.Drawing.Size(150, 19);
            txtBusiness.TabIndex = 0;
            txtBusiness.TabStop = false;
            // 
            // label3
            // 
            label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            label3.Location = new System.Drawing.Point(2, 7);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(81, 16);
            label3.Text = "Деятельность:";
            // 
            // txtArticles
            // 
            txtArticles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            txtArticles.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            txtArticles.Location = new System.Drawing.Point(59, 28);
            txtArticles.Name = "txtArticles";
            txtArticles.ReadOnly = true;
            txtArticles.Size = new System.Drawing.Size(178, 19);
            txtArticles.TabIndex = 0;
            txtArticles.TabStop = false;
            // 
            // tabctrlReport
            // 
            tabctrlReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            tabctrlReport.Dock = System.Windows.Forms.DockStyle.None;
            tabctrlReport.Location = new System.Drawing.Point(0, 75);
            tabctrlReport.Name = "tabctrlReport";
            tabctrlReport.SelectedIndex = 0;
            tabctrlReport.Size = new System.Drawing.Size(240, 190);
            tabctrlReport.TabIndex = 2;
            tabctrlReport.SelectedIndexChanged += new System.EventHandler(this.tabctrlReport_SelectedIndexChanged);
            // 
            // DynReportViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(tabctrlReport);
            this.Controls.Add(txtArticles);
            this.Controls.Add(txtBusiness);
            this.Controls.Add(label3);
            this.Controls.Add(btnDiagram);
            this.Controls.Add(label2);
            this.Controls.Add(labelPeriod);
            this.Menu = this.menuMain;
            this.Name = "DynReportViewForm";
            this.Text = "Отчет";
            this.Load += new System.EventHandler(this.DynReportViewForm_Load);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
