/*
 * Shows income and expense totals for one business, or for one of its articles, split over a
 * chosen period, in a dialog with one tab per currency row; the selected tab can be printed or
 * shown as a diagram. The caller sets the ReportType, ReportPeriodType, Year, Quarter, Month,
 * business and article properties before the form loads. The Load handler passes them to
 * SetReport, which rebuilds the tabs and column headers and then calls SetReportData once per
 * currency to fill that tab's list from the main form's UserDatabase tables. For printing,
 * printdocReport_PrintPage draws the selected tab's list page by page. It keeps
 * m_iCurrentRowListView and m_iPageCount as a cursor that carries over from one page event to the
 * next.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace PersonalBudgetPPC.Reports.DynamicReports
{
    /// <summary>
    /// Предоставляет пользовательский интерфейс для динамического отчета
    /// </summary>
    public class DynReportViewForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Создание экземпляра класса DynReportViewForm
        /// </summary>
        /// <param name="fmParent">Основная форма программы</param>
        public DynReportViewForm(MainForm fmParent)
        {
            // Controls are built first, so every control field exists before any property setter
            // or the Load handler uses it. The stored parent reference is not used to read report
            // data, which comes through MainForm.GetMainForm() instead.
            InitializeComponent();
            m_fmParent = fmParent;
        }

        /// <summary>
        /// Builds and places the controls. Read-only boxes hold the business and article names, and
        /// labelPeriod starts as "Период:" and gets the period text appended later. The tab control
        /// has its tabs at the bottom, and tabs are added to it at load time. The Close button
        /// returns DialogResult.Cancel and is also the form's CancelButton, so pressing Esc closes
        /// the dialog. The Load, FormClosing, tab-change, button and PrintPage handlers are hooked
        /// here, and every step of building and printing the report starts from them.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabctrlReport = new System.Windows.Forms.TabControl();
            this.txtArticles = new System.Windows.Forms.TextBox();
            this.txtBusiness = new System.Windows.Forms.TextBox();
            this.labelBusiness = new System.Windows.Forms.Label();
            this.btnDiagram = new System.Windows.Forms.Button();
            this.labelArticle = new System.Windows.Forms.Label();
            this.labelPeriod = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.printdocReport = new System.Drawing.Printing.PrintDocument();
            this.SuspendLayout();
            // 
            // tabctrlReport
            // 
            this.tabctrlReport.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabctrlReport.Location = new System.Drawing.Point(4, 96);
            this.tabctrlReport.Name = "tabctrlReport";
            this.tabctrlReport.SelectedIndex = 0;
            this.tabctrlReport.Size = new System.Drawing.Size(543, 352);
            this.tabctrlReport.TabIndex = 1;
            this.tabctrlReport.SelectedIndexChanged += new System.EventHandler(this.tabctrlReport_SelectedIndexChanged);
            // 
            // txtArticles
            // 
            this.txtArticles.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtArticles.Location = new System.Drawing.Point(101, 39);
            this.txtArticles.Name = "txtArticles";
            this.txtArticles.ReadOnly = true;
            this.txtArticles.Size = new System.Drawing.Size(289, 20);
            this.txtArticles.TabIndex = 0;
            this.txtArticles.TabStop = false;
            // 
            // txtBusiness
            // 
            this.txtBusiness.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtBusiness.Location = new System.Drawing.Point(101, 10);
            this.txtBusiness.Name = "txtBusiness";
            this.txtBusiness.ReadOnly = true;
            this.txtBusiness.Size = new System.Drawing.Size(289, 20);
            this.txtBusiness.TabIndex = 0;
            this.txtBusiness.TabStop = false;
            // 
            // labelBusiness
            // 
            this.labelBusiness.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelBusiness.Location = new System.Drawing.Point(9, 13);
            this.labelBusiness.Name = "labelBusiness";
            this.labelBusiness.Size = new System.Drawing.Size(89, 16);
            this.labelBusiness.TabIndex = 0;
            this.labelBusiness.Text = "Деятельность:";
            // 
            // btnDiagram
            // 
            this.btnDiagram.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnDiagram.Location = new System.Drawing.Point(472, 66);
            this.btnDiagram.Name = "btnDiagram";
            this.btnDiagram.Size = new System.Drawing.Size(75, 23);
            this.btnDiagram.TabIndex = 3;
            this.btnDiagram.Text = "Диаграмма";
            this.btnDiagram.Click += new System.EventHandler(this.btnDiagram_Click);
            // 
            // labelArticle
            // 
            this.labelArticle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelArticle.Location = new System.Drawing.Point(45, 42);
            this.labelArticle.Name = "labelArticle";
            this.labelArticle.Size = new System.Drawing.Size(50, 16);
            this.labelArticle.TabIndex = 0;
            this.labelArticle.Text = "Статья:";
            // 
            // labelPeriod
            // 
            this.labelPeriod.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelPeriod.Location = new System.Drawing.Point(9, 71);
            this.labelPeriod.Name = "labelPeriod";
            this.labelPeriod.Size = new System.Drawing.Size(300, 16);
            this.labelPeriod.TabIndex = 0;
            this.labelPeriod.Text = "Период:";
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(315, 66);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Печать...";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(472, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // printdocReport
            // 
            this.printdocReport.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printdocReport_PrintPage);
            // 
            // DynReportViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(555, 450);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.tabctrlReport);
            this.Controls.Add(this.txtArticles);
            this.Controls.Add(this.txtBusiness);
            this.Controls.Add(this.labelBusiness);
            this.Controls.Add(this.btnDiagram);
            this.Controls.Add(this.labelArticle);
            this.Controls.Add(this.labelPeriod);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DynReportViewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Динамический отчет";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DynReportViewForm_FormClosing);
            this.Load += new System.EventHandler(this.DynReportViewForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Освобождение занимаемых ресурсов
        /// </summary>
        /// <param name="disposing">Истина если освобождаются управляемые ресурсы, ложь если освобождаются все ресурсы</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only when called with disposing true and a
            // container exists. Base disposal runs in both cases, and it also releases the child
            // controls added to the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabctrlReport;
        private System.Windows.Forms.TextBox txtArticles;
        private System.Windows.Forms.TextBox txtBusiness;
        private System.Windows.Forms.Label labelBusiness;
        private System.Windows.Forms.Button btnDiagram;
        private System.Windows.Forms.Label labelArticle;
        private System.Windows.Forms.Label labelPeriod;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Paged output for both preview and printing comes from its PrintPage handler,
        /// printdocReport_PrintPage, which is hooked in InitializeComponent.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printdocReport;
        /// <summary>
        /// Основная форма программы
        /// </summary>
        public MainForm m_fmParent = null;
        /// <summary>
        /// Форма предварительного просмотра отчета
        /// </summary>
        public PrintPreviewForm m_fmPrintPreviewForm = null;
        /// <summary>
        /// Holds the TabPage objects built for the currency rows, in the same order as those rows.
        /// It is cleared and refilled on each SetReport call, before the tabs are added to
        /// tabctrlReport.
        /// </summary>
        private ArrayList m_arrPage = new ArrayList();
        /// <summary>
        /// Index of the next list row to print. It carries across PrintPage events so each page
        /// continues where the previous page stopped. It is reset to 0 when printing starts and
        /// after the last page.
        /// </summary>
        private int m_iCurrentRowListView = 0;
        /// <summary>
        /// Number of the page being drawn, starting at 1. It is printed on each page and passed to
        /// the preview form, goes up by one whenever another page follows, and goes back to 1 after
        /// the last page.
        /// </summary>
        private int m_iPageCount = 0;
        /// <summary>
        /// Набор названий наименований месяцев
        /// </summary>
        private string[] m_arrMonth =
            {
                "январь",
                "февраль",
                "март",
                "апрель",
                "май",
                "июнь",
                "июль",
                "август",
                "сентябрь",
                "октябрь",
                "ноябрь",
                "декабрь"
            };

        /// <summary>
        /// Набор названий наименований кварталов
        /// </summary>
        private string[] m_arrQuarter =
            {
                "1 квартал",
                "2 квартал",
                "3 квартал",
                "4 квартал",
            };

        /// <summary>
        /// Набор названий наименований декад
        /// </summary>
        private string[] m_arrTendays =
            {
                "01-10 января",
                "11-20 января",
                "21-31 января",
                "01-10 февраля",
                "11-20 февраля",
                "21-28 февраля",
                "01-10 марта",
                "11-20 марта",
                "21-31 марта",
                "01-10 апреля",
                "11-20 апреля",
                "21-30 апреля",
                "01-10 мая",
                "11-20 мая",
                "21-31 мая",
                "01-10 июня",
                "11-20 июня",
                "21-30 июня",
                "01-10 июля",
                "11-20 июля",
                "21-31 июля",
                "01-10 августа",
                "11-20 августа",
                "21-31 августа",
                "01-10 сентября",
                "11-20 сентября",
                "21-30 сентября",
                "01-10 октября",
                "11-20 октября",
                "21-31 октября",
                "01-10 ноября",
                "11-20 ноября",
                "21-30 ноября",
                "01-10 декабря",
                "11-20 декабря",
                "21-31 декабря"
            };

        /// <summary>
        /// First month (1-based) of each quarter, indexed by quarter minus one. The yearly quarter
        /// breakdown uses it to build each quarter's start date, and it adds 2 to get the last
        /// month.
        /// </summary>
        private int[] m_arrQuarterMonth =
            {
                1,
                4,
                7,
                10
            };

        /// <summary>
        /// Тип отчета
        /// </summary>
        public int ReportType
        {
            // Selects which money columns are built and filled. 1 gives income and expense, 2
            // gives income only, and 3 gives expense only. Any other value makes SetReport add no
            // columns and no rows, and PrintPage draw no header text.
            set { m_iReportType = value; }
            get { return m_iReportType; }
        }
        private int m_iReportType = 0;

        /// <summary>
        /// Код деятельности
        /// </summary>
        public int BusinessID
        {
            // Write-only. It is read only when the form loads. In the all-articles mode, rows of
            // Tables[1] and Tables[3] are matched by comparing their third column with this value.
            set { m_iBusinessID = value; }
        }
        private int m_iBusinessID = -1;

        /// <summary>
        /// Название деятельности
        /// </summary>
        public string BusinessName
        {
            set { m_strBusinessName = value; }
        }
        private string m_strBusinessName = "";

        /// <summary>
        /// Код статьи
        /// </summary>
        public int ArticleID
        {
            // The default -1 makes SetReportData total every article of the business. Any other
            // value restricts the sums to records whose fifth column equals this ID.
            set { m_iArticleID = value; }
        }
        private int m_iArticleID = -1;

        /// <summary>
        /// Название статьи
        /// </summary>
        public string ArticleName
        {
            set { m_strArticleName = value; }
        }
        private string m_strArticleName = "";

        /// <summary>
        /// Период отчета
        /// </summary>
        public int ReportPeriodType
        {
            // Chooses the row breakdown: 6 gives quarters of a year, 5 months of a year, 4 months
            // of a quarter, 3 ten-day periods of a quarter, 2 ten-day periods of a month, and 1
            // days of a month. It also chooses the wording appended to labelPeriod.
            set { m_iReportPeriodType = value; }
            get { return m_iReportPeriodType; }
        }
        private int m_iReportPeriodType = -1;

        /// <summary>
        /// Год отчета
        /// </summary>
        public int Year
        {
            // Must be set to a valid calendar year before the form loads. Every period boundary is
            // built with new DateTime(m_iYear, ...), and the default 0 makes that constructor
            // throw.
            set { m_iYear = value; }
        }
        private int m_iYear = 0;

        /// <summary>
        /// Квартал отчета
        /// </summary>
        public int Quarter
        {
            // Used only by period types 3 and 4, and expected to be 1 to 4. Any other value leaves
            // the start index at 0 in SetReportData, so the first quarter's rows are produced,
            // while the label still shows the stored number.
            set { m_iQuarter = value; }
            get { return m_iQuarter; }
        }
        private int m_iQuarter = 0;

        /// <summary>
        /// Месяц отчета
        /// </summary>
        public int Month
        {
            // Used only by period types 1 and 2. It must be 1 to 12, because the label reads
            // m_arrMonth[m_iMonth - 1] and the day breakdown calls DateTime.DaysInMonth(m_iYear,
            // m_iMonth).
            set { m_iMonth = value; }
            get { return m_iMonth; }
        }
        private int m_iMonth = 0;

        /// <summary>
        /// Список, отображающий листинг отчета
        /// </summary>
        public ListView listviewReportViewer;

        /// <summary>
        /// Название валюты отчета
        /// </summary>
        public string ReportCurrentCurrencyABR = "";

        /// <summary>
        /// Меняет состояние кнопки печати 
        /// </summary>
        /// <param name="bState">Новое состояние</param>
        public void SetPrintBtnState(bool bState)
        {
            // Public so that other forms can change the print button. btnPrint_Click disables it
            // while a preview is open, and the button is re-enabled only through this method.
            btnPrint.Enabled = bState;
        }

        /// <summary>
        /// Fills the header boxes and the period label, then creates one tab per row of
        /// UserDatabase.Tables[5]. Each tab gets a DynReportUserCtrl, whose ReportDetail list
        /// receives the column headers for the report type. SetReportData is then called per tab
        /// with that row's ID in the first column. The tabs are created in a first pass and the
        /// lists are filled in a second pass, so the tab-creation order must match the row order.
        /// </summary>
        private void SetReport(int iReportType,
            int iReportPeriodType,
            int iBusinessID, string strBusinessName, 
            int iArticleID, string strArticleName)
        {
            TabPage tab;
            ColumnHeader columnheader;
            int iCurrencyID = 0;


            // установка названий деятельности и статьи
            txtBusiness.Text = strBusinessName;
            txtArticles.Text = strArticleName;

            // установка названия периода
            if (iReportPeriodType == 6)
                labelPeriod.Text += " " + m_iYear.ToString() + " год";
            if (iReportPeriodType == 5)
                labelPeriod.Text += " " + m_iYear.ToString() + " год";
            // For period types 4 and 3 the label reads as the quarter number followed by "-й
            // квартал" and the year. For example, Quarter 2 appends " 2-й квартал" plus the year
            // and " года".
            if (iReportPeriodType == 4)
                labelPeriod.Text += " " + m_iQuarter + "-й квартал " + m_iYear.ToString() + " года";
            if (iReportPeriodType == 3)
                labelPeriod.Text += " " + m_iQuarter + "-й квартал " + m_iYear.ToString() + " года";
            // For period types 2 and 1 the month name is taken from m_arrMonth with a zero-based
            // index, so Month 3 appends "март". A Month outside 1 to 12 throws
            // IndexOutOfRangeException here, before any tab exists.
            if (iReportPeriodType == 2)
                labelPeriod.Text += " " + m_arrMonth[m_iMonth - 1] + " " + m_iYear.ToString() + " года";
            if (iReportPeriodType == 1)
                labelPeriod.Text += " " + m_arrMonth[m_iMonth - 1] + " " + m_iYear.ToString() + " года";

            // удаляем существующие закладки отчета
            m_arrPage.Clear();
            // Both the list and the tab control are emptied before rebuilding, so tabs from an
            // earlier call are never left beside the new ones. The label, however, keeps whatever
            // text was appended before.
            tabctrlReport.TabPages.Clear();

            // создаем закладки для отображения отчета в разных валютах
            foreach (System.Data.DataRow row in MainForm.GetMainForm().UserDatabase.Tables[5].Rows)
            {
                // The third column of each currency row becomes the tab caption. btnDiagram_Click
                // and btnPrint_Click later copy that caption into ReportCurrentCurrencyABR, and
                // the printed heading shows it.
                tab = new TabPage();
                tab.Text = row[2].ToString();
                m_arrPage.Add(tab);
            }

            // добавляем закладки в список закладок и устанавливаем вокруг него рамку
            for (int i = 0; i < m_arrPage.Count; i++)
            {
                ((TabPage)m_arrPage[i]).Controls.Add(new DynReportUserCtrl());
                // The report control is added to the page before the page joins the tab control,
                // so it is always Controls[0]. Every later access casts TabPages[i].Controls[0] to
                // DynReportUserCtrl and depends on that position.
                tabctrlReport.Controls.Add((TabPage)m_arrPage[i]);
                ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).Dock = DockStyle.Fill;
            }

            // Walks the same Tables[5] rows a second time, so index i addresses both the currency
            // row and the tab created for it in the loops above.
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
            {
                // The unboxing cast requires the first column to hold an int. That ID is then used
                // to match the sixth column of the detail records in Tables[2] and Tables[4].
                iCurrencyID = (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0];
                // Each case adds an untitled first column, whose caption SetReportData sets later
                // by period type, followed by one or two money columns. SetReportData has to run
                // after the columns exist, because it writes Columns[0].Text.
                switch (iReportType)
                {
                    case 1:
                        // инициализируем шапку для списка
                        columnheader = new ColumnHeader();
                        // Widths come from integer division of the list width. For a width of 300,
                        // 300 / 3 = 100, giving columns of 120, 90 and 88 pixels, which total 298
                        // and so leave a small margin inside the list.
                        columnheader.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 3 + 20;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnheader);
                        columnheader = new ColumnHeader();
                        columnheader.Text = "Доход";
                        columnheader.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 3 - 10;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnheader);
                        columnheader = new ColumnHeader();
                        columnheader.Text = "Расход";
                        columnheader.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 3 - 12;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnheader);

                        SetReportData(iReportType, iReportPeriodType, 
                            iCurrencyID, iBusinessID, iArticleID, i);
                        break;

                    case 2:
                        // инициализируем шапку для списка
                        columnheader = new ColumnHeader();
                        // With two columns, a width of 300 gives 300 / 2 = 150, so the period
                        // column is 180 and the income column is 118. The same split is used for
                        // the expense-only case below.
                        columnheader.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 2 + 30;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnheader);
                        columnheader = new ColumnHeader();
                        columnheader.Text = "Доход";
                        columnheader.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 2 - 32;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnheader);

                        SetReportData(iReportType, iReportPeriodType, 
                            iCurrencyID, iBusinessID, iArticleID, i);
                        break;

                    case 3:
                        // инициализируем шапку для списка
                        columnheader = new ColumnHeader();
                        columnheader.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 2 + 30;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnheader);
                        columnheader = new ColumnHeader();
                        columnheader.Text = "Расход";
                        columnheader.Width = ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Size.Width / 2 - 32;
                        ((DynReportUserCtrl)tabctrlReport.TabPages[i].Controls[0]).ReportDetail.Columns.Add(columnheader);

                        SetReportData(iReportType, iReportPeriodType, 
                            iCurrencyID, iBusinessID, iArticleID, i);
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the tab's list, then adds one row per period unit for the selected period type.
        /// Each row holds the unit's label followed by the income sum, the expense sum, or both.
        /// Every sum is found by a linear scan of the detail table for records whose article,
        /// currency and date all match. In all-articles mode it first scans the article table for
        /// the business's articles, so the work grows with articles times records for every period
        /// unit.
        /// </summary>
        private void SetReportData(int iReportType,
            int iReportPeriodType, int iCurrencyID,
            int iBusinessID, int iArticleID, int iPageIndex)
        {
            // отчет по всем статьям выбранной деятельности
            bool bAllArticles = false;
            // -1 is the marker for "all articles of the business". The flag is fixed here because
            // iArticleID is overwritten later, inside the all-articles loops.
            if (iArticleID == -1)
            {
                bAllArticles = true;
            }
            ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Clear();

            // Тип отчет в итогах
            if (iReportPeriodType == 6)
            {
                ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Columns[0].Text = "Квартал";

                // Period type 6 gives four rows, one per quarter of m_iYear. Each quarter is the
                // inclusive date range from the first day of its first month to the last day of
                // its third month.
                for (int i = 0; i < 4; i++)
                {
                    decimal decIncomeSum = 0;
                    decimal decExpenseSum = 0;
                    ListViewItem ListViewItem = new ListViewItem();
                    ListViewItem.Text = m_arrQuarter[i];
                    // Example for the last quarter: m_arrQuarterMonth[3] is 10, so the range runs
                    // from the 1st of month 10 to day DaysInMonth(year, 12) = 31 of month 12.
                    DateTime dtmStartPeriod = new DateTime(m_iYear, m_arrQuarterMonth[i], 1);
                    DateTime dtmFinishPeriod = new DateTime(m_iYear, m_arrQuarterMonth[i] + 2,
                        DateTime.DaysInMonth(m_iYear, m_arrQuarterMonth[i] + 2));
                    // The income column is filled for report types 1 and 2. Its position in the
                    // row always follows the label, which matches the header order built in
                    // SetReport.
                    if (iReportType == 1 || iReportType == 2)
                    {
                        if (bAllArticles)
                        {
                            // Every row of Tables[1] whose third column equals the business ID
                            // counts as one of that business's articles. Its first column is the
                            // article ID that the records in Tables[2] carry in their fifth
                            // column.
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; k++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[k][2])
                                {
                                    // The parameter is reused as the loop's current article. This
                                    // only works because bAllArticles was captured earlier, and
                                    // the expense block below overwrites it again from Tables[3].
                                    iArticleID = ((int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[k][0]);
                                    for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4]
                                            && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                        {
                                            // The second column is converted to a string and
                                            // parsed back with Convert.ToDateTime under the
                                            // current culture, then truncated to its date. Both
                                            // bounds are midnight values, so any record on the
                                            // last day of the range still matches. A value that
                                            // does not parse throws FormatException.
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                                {
                                                    // Income amounts are read from the third column of
                                                    // Tables[2]. The cast to decimal is an unboxing, so
                                                    // that column must hold decimal values, and a null
                                                    // or other type throws InvalidCastException.
                                                    decIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Single-article mode skips the article table entirely. It matches
                            // records in Tables[2] directly against the passed article ID and the
                            // currency ID, with the same inclusive date check.
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4]
                                    && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date >= dtmStartPeriod)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date <= dtmFinishPeriod)
                                        {
                                            decIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                        }
                                    }
                                }
                            }
                        }
                        // The total is passed through MainForm.SetRound with 2 as the second
                        // argument, and the result becomes the row's income cell. A unit with no
                        // matching records still gets a cell, built from a sum of 0.
                        ListViewItem.SubItems.Add(MainForm.SetRound(decIncomeSum, 2));
                    }
                    // The expense column is filled for report types 1 and 3. For type 1 it lands
                    // after the income cell, and for type 3 it is the only money cell, matching
                    // the header layout.
                    if (iReportType == 1 || iReportType == 3)
                    {
                        if (bAllArticles)
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; k++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[k][2])
                                {
                                    // Expense articles come from Tables[3], using the same layout
                                    // as Tables[1]: the third column holds the business ID and the
                                    // first column holds the article ID.
                                    iArticleID = ((int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[k][0]);
                                    for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4]
                                            && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                                {
                                                    // Expense amounts are read from the fourth column of
                                                    // Tables[4], not the third as for income. Keep this
                                                    // difference if the table access is ever merged.
                                                    decExpenseSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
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
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4]
                                        && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                        {
                                            decExpenseSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                        }
                                    }
                                }
                            }
                        }
                        ListViewItem.SubItems.Add(MainForm.SetRound(decExpenseSum, 2));
                    }
                    ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(ListViewItem);
                }
            }

            // Тип отчета в месяцах по кварталам
            if (iReportPeriodType == 5)
            {
                ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Columns[0].Text = "Месяц";

                // Period type 5 gives twelve rows, one per month of m_iYear, labelled from
                // m_arrMonth. The loop is 1-based so that i can go straight into the DateTime
                // constructors.
                for (int i = 1; i <= 12; i++)
                {
                    decimal decIncomeSum = 0;
                    decimal decExpenseSum = 0;
                    ListViewItem ListViewItem = new ListViewItem();
                    ListViewItem.Text = m_arrMonth[i - 1];
                    DateTime dtmStartPeriod = new DateTime(m_iYear, i, 1);
                    // The month's last day comes from DateTime.DaysInMonth, so February ends on
                    // the 28th or, in a leap year, the 29th without any special case.
                    DateTime dtmFinishPeriod = new DateTime(m_iYear, i, DateTime.DaysInMonth(m_iYear, i));
                    if (iReportType == 1 || iReportType == 2)
                    {
                        if (bAllArticles)
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; k++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[k][2])
                                {
                                    iArticleID = ((int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[k][0]);
                                    for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4]
                                            && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                                {
                                                    // Same inclusive range test and third-column income
                                                    // amount as in the quarter breakdown, here limited
                                                    // to one calendar month.
                                                    decIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4]
                                    && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date >= dtmStartPeriod)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date <= dtmFinishPeriod)
                                        {
                                            decIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                        }
                                    }
                                }
                            }
                        }
                        ListViewItem.SubItems.Add(MainForm.SetRound(decIncomeSum, 2));
                    }
                    if (iReportType == 1 || iReportType == 3)
                    {
                        if (bAllArticles)
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; k++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[k][2])
                                {
                                    iArticleID = ((int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[k][0]);
                                    for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4]
                                            && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                                {
                                                    decExpenseSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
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
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4]
                                        && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                        {
                                            decExpenseSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                        }
                                    }
                                }
                            }
                        }
                        ListViewItem.SubItems.Add(MainForm.SetRound(decExpenseSum, 2));
                    }
                    ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(ListViewItem);
                }
            }

            // Тип отчет в месяцах по количеству месяцев
            if (iReportPeriodType == 4)
            {
                int iStartMonth = 0;
                ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Columns[0].Text = "Месяц";

                // Turns the quarter into a zero-based month index for m_arrMonth. For example,
                // quarter 3 gives 6, so the loop below covers indexes 6, 7 and 8.
                switch (m_iQuarter)
                {
                    case 1:
                        iStartMonth = 0;
                        break;
                    case 2:
                        iStartMonth = 3;
                        break;
                    case 3:
                        iStartMonth = 6;
                        break;
                    case 4:
                        iStartMonth = 9;
                        break;
                }

                // Three rows, one per month of the quarter. With start index 6, the labels are
                // m_arrMonth[6] to m_arrMonth[8], and the dates use months i + 1, that is 7 to 9.
                for (int i = iStartMonth; i < 3 + iStartMonth; i++)
                {
                    decimal decIncomeSum = 0;
                    decimal decExpenseSum = 0;
                    ListViewItem ListViewItem = new ListViewItem();
                    ListViewItem.Text = m_arrMonth[i];
                    // i is zero-based here, unlike in the yearly month loop, hence the +1 when
                    // building the dates.
                    DateTime dtmStartPeriod = new DateTime(m_iYear, i + 1, 1);
                    DateTime dtmFinishPeriod = new DateTime(m_iYear, i + 1, DateTime.DaysInMonth(m_iYear, i + 1));
                    if (iReportType == 1 || iReportType == 2)
                    {
                        if (bAllArticles)
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; k++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[k][2])
                                {
                                    iArticleID = ((int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[k][0]);
                                    for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4]
                                            && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                                {
                                                    decIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4]
                                    && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date >= dtmStartPeriod)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date <= dtmFinishPeriod)
                                        {
                                            decIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                        }
                                    }
                                }
                            }
                        }
                        ListViewItem.SubItems.Add(MainForm.SetRound(decIncomeSum, 2));
                    }
                    if (iReportType == 1 || iReportType == 3)
                    {
                        if (bAllArticles)
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; k++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[k][2])
                                {
                                    iArticleID = ((int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[k][0]);
                                    for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4]
                                            && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                                {
                                                    // Expense totals per month use the same
                                                    // fourth-column amount and the same inclusive date
                                                    // range as the other breakdowns.
                                                    decExpenseSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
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
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4]
                                        && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                        {
                                            decExpenseSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                        }
                                    }
                                }
                            }
                        }
                        ListViewItem.SubItems.Add(MainForm.SetRound(decExpenseSum, 2));
                    }
                    ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(ListViewItem);
                }
            }

            // Тип отчет в декадах по кварталам
            if (iReportPeriodType == 3)
            {
                int iStartMonth = 0;
                int decadeOfCalendarMonth = 0;
                int iStartDecadeDay = 0;
                int iFinishDecadeDay = 0;
                ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Columns[0].Text = "Декада";

                // Turns the quarter into a zero-based index into m_arrTendays, which holds three
                // ten-day entries per month. Quarter 2 gives 9, the first period of the fourth
                // month.
                switch (m_iQuarter)
                {
                    case 1:
                        iStartMonth = 0;
                        break;
                    case 2:
                        iStartMonth = 9;
                        break;
                    case 3:
                        iStartMonth = 18;
                        break;
                    case 4:
                        iStartMonth = 27;
                        break;
                }

                // Nine rows, three ten-day periods for each of the quarter's three months. For
                // quarter 2, i runs from 9 to 17, and i / 3 + 1 gives months 4, 4, 4, 5, 5, 5, 6,
                // 6, 6.
                for (int i = iStartMonth; i < 9 + iStartMonth; i++)
                {
                    decimal decIncomeSum = 0;
                    decimal decExpenseSum = 0;
                    ListViewItem ListViewItem = new ListViewItem();
                    //в високосном году в феврале 29 дней, поэтому вывод измененный
                    ListViewItem.Text = m_arrTendays[i];
                    // Index 5 is the third February period, and its stored label ends at the 28th.
                    // In a leap year the label is replaced so that it ends at the 29th. The date
                    // range itself already ends on day 29, because its last day comes from
                    // DaysInMonth.
                    if ((i == 5) && (DateTime.DaysInMonth(m_iYear, 2) == 29))
                    {
                        ListViewItem.Text = "21-29 февраля";
                    }

                    //значения для определения декады при переборе выбранного квартала
                    decadeOfCalendarMonth = i / 3;
                    // i - (i / 3) * 3 is the remainder of i divided by 3, the position of the
                    // period within its month. 0 gives days 1 to 10, 1 gives days 11 to 20, and 2
                    // gives day 21 to the month's last day.
                    if ((i - decadeOfCalendarMonth * 3) == 0)
                    {
                        iStartDecadeDay = 1;
                        iFinishDecadeDay = 10;
                    }
                    if ((i - decadeOfCalendarMonth * 3) == 1)
                    {
                        iStartDecadeDay = 11;
                        iFinishDecadeDay = 20;
                    }
                    if ((i - decadeOfCalendarMonth * 3) == 2)
                    {
                        iStartDecadeDay = 21;
                        // The last period of a month runs to the true month length. For example, i
                        // = 14 gives month 14 / 3 + 1 = 5, so days 21 to 31, which matches the
                        // label "21-31 мая" at that index.
                        iFinishDecadeDay = DateTime.DaysInMonth(m_iYear, (i / 3) + 1);
                    }
                    // Both ends are midnight of their days. Combined with the .Date comparisons
                    // below, every record dated from the first through the last day of the period
                    // is included.
                    DateTime dtmStartPeriod = new DateTime(m_iYear, i / 3 + 1, iStartDecadeDay);
                    DateTime dtmFinishPeriod = new DateTime(m_iYear, i / 3 + 1, iFinishDecadeDay);

                    if (iReportType == 1 || iReportType == 2)
                    {
                        if (bAllArticles)
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; k++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[k][2])
                                {
                                    iArticleID = ((int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[k][0]);
                                    for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4]
                                            && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                                {
                                                    decIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4]
                                    && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date >= dtmStartPeriod)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date <= dtmFinishPeriod)
                                        {
                                            decIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                        }
                                    }
                                }
                            }
                        }
                        ListViewItem.SubItems.Add(MainForm.SetRound(decIncomeSum, 2));
                    }
                    if (iReportType == 1 || iReportType == 3)
                    {
                        if (bAllArticles)
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; k++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[k][2])
                                {
                                    iArticleID = ((int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[k][0]);
                                    for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4]
                                            && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                                {
                                                    // Expense amounts for the period come from the
                                                    // fourth column of Tables[4], matched by article,
                                                    // currency and inclusive period range.
                                                    decExpenseSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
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
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4]
                                        && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                        {
                                            decExpenseSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                        }
                                    }
                                }
                            }
                        }
                        ListViewItem.SubItems.Add(MainForm.SetRound(decExpenseSum, 2));
                    }
                    ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(ListViewItem);
                }
            }

            // Тип отчет в декадах по месяцам
            if (iReportPeriodType == 2)
            {
                int iStartMonth = 0;
                int iDecade = 0;
                int iStartDecadeDay = 0;
                int iFinishDecadeDay = 0;
                ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Columns[0].Text = "Декада";

                // Turns the month into the index of its first ten-day entry in m_arrTendays, which
                // is (month - 1) * 3. For example, month 2 gives 3. Any value outside 1 to 12
                // leaves 0, so the January periods are produced.
                switch (m_iMonth)
                {
                    case 1:
                        iStartMonth = 0;
                        break;
                    case 2:
                        iStartMonth = 3;
                        break;
                    case 3:
                        iStartMonth = 6;
                        break;
                    case 4:
                        iStartMonth = 9;
                        break;
                    case 5:
                        iStartMonth = 12;
                        break;
                    case 6:
                        iStartMonth = 15;
                        break;
                    case 7:
                        iStartMonth = 18;
                        break;
                    case 8:
                        iStartMonth = 21;
                        break;
                    case 9:
                        iStartMonth = 24;
                        break;
                    case 10:
                        iStartMonth = 27;
                        break;
                    case 11:
                        iStartMonth = 30;
                        break;
                    case 12:
                        iStartMonth = 33;
                        break;
                }

                // Three rows, one per ten-day period of the chosen month. For February, i runs
                // over 3, 4 and 5, and i / 3 + 1 is always 2.
                for (int i = iStartMonth; i < 3 + iStartMonth; i++)
                {
                    decimal decIncomeSum = 0;
                    decimal decExpenseSum = 0;
                    ListViewItem ListViewItem = new ListViewItem();
                    ListViewItem.Text = m_arrTendays[i];
                    // Same leap-year relabel as in the quarter breakdown. It can only trigger when
                    // the chosen month is February.
                    if ((i == 5) && (DateTime.DaysInMonth(m_iYear, 2) == 29))
                    {
                        ListViewItem.Text = "21-29 февраля";
                    }

                    //значения для определения декады при переборе выбранного месяца
                    iDecade = i / 3;
                    if ((i - iDecade * 3) == 0)
                    {
                        iStartDecadeDay = 1;
                        iFinishDecadeDay = 10;
                    }
                    if ((i - iDecade * 3) == 1)
                    {
                        iStartDecadeDay = 11;
                        iFinishDecadeDay = 20;
                    }
                    if ((i - iDecade * 3) == 2)
                    {
                        iStartDecadeDay = 21;
                        // The month is recomputed from i rather than taken from m_iMonth. Both
                        // agree, because the start index was derived from m_iMonth.
                        iFinishDecadeDay = DateTime.DaysInMonth(m_iYear, (i / 3) + 1);
                    }
                    DateTime dtmStartPeriod = new DateTime(m_iYear, i / 3 + 1, iStartDecadeDay);
                    DateTime dtmFinishPeriod = new DateTime(m_iYear, i / 3 + 1, iFinishDecadeDay);

                    if (iReportType == 1 || iReportType == 2)
                    {
                        if (bAllArticles)
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; k++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[k][2])
                                {
                                    iArticleID = ((int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[k][0]);
                                    for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4]
                                            && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                                {
                                                    decIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4]
                                    && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date >= dtmStartPeriod)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date <= dtmFinishPeriod)
                                        {
                                            decIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                        }
                                    }
                                }
                            }
                        }
                        ListViewItem.SubItems.Add(MainForm.SetRound(decIncomeSum, 2));
                    }
                    if (iReportType == 1 || iReportType == 3)
                    {
                        // для всех статей по выбранной деятельности
                        if (bAllArticles)
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; k++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[k][2])
                                {
                                    iArticleID = ((int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[k][0]);
                                    for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4]
                                            && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                            {
                                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                                {
                                                    decExpenseSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // для выбранной статьи
                        else
                        {
                            for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4]
                                        && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date >= dtmStartPeriod)
                                    {
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date <= dtmFinishPeriod)
                                        {
                                            decExpenseSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                        }
                                    }
                                }
                            }
                        }
                        ListViewItem.SubItems.Add(MainForm.SetRound(decExpenseSum, 2));
                    }
                    ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(ListViewItem);
                }
            }

            // Period type 1 gives one row per calendar day of the chosen month, labelled with the
            // day number. Sums match records whose date equals the day exactly, instead of falling
            // within a range.
            if (iReportPeriodType == 1)
            {
                // The number of rows follows the real month length, so February gets 28 or 29
                // rows. A Month outside 1 to 12 throws here.
                int iDaysInMonth = DateTime.DaysInMonth(m_iYear, m_iMonth);
                ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Columns[0].Text = "Число месяца";

                for (int i = 1; i <= iDaysInMonth; i++)
                {
                    decimal decIncomeSum = 0;
                    decimal decExpenseSum = 0;
                    ListViewItem ListViewItem = new ListViewItem();
                    ListViewItem.Text = i.ToString();
                    DateTime dtmDateCur = new DateTime(m_iYear, m_iMonth, i);
                    if (iReportType == 1 || iReportType == 2)
                    {
                        if (bAllArticles)
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; k++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[k][2])
                                {
                                    iArticleID = ((int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[k][0]);
                                    for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][4]
                                            && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
                                        {
                                            // The parsed record date is truncated with .Date
                                            // before being compared with the midnight day value,
                                            // so any time-of-day part in the stored value does not
                                            // prevent a match.
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1].ToString()).Date == dtmDateCur)
                                            {
                                                decIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                            {
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4]
                                    && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date == dtmDateCur)
                                    {
                                        decIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                    }
                                }
                            }
                        }
                        ListViewItem.SubItems.Add(MainForm.SetRound(decIncomeSum, 2));
                    }
                    if (iReportType == 1 || iReportType == 3)
                    {
                        if (bAllArticles)
                        {
                            for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; k++)
                            {
                                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[k][2])
                                {
                                    iArticleID = ((int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[k][0]);
                                    for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
                                    {
                                        if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4]
                                            && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                        {
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date == dtmDateCur)
                                            {
                                                // Daily expense uses the fourth-column amount,
                                                // matched on article, currency and the exact day.
                                                decExpenseSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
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
                                if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][4]
                                        && iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
                                {
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1].ToString()).Date == dtmDateCur)
                                    {
                                        decExpenseSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
                                    }
                                }
                            }
                        }
                        ListViewItem.SubItems.Add(MainForm.SetRound(decExpenseSum, 2));
                    }
                    ((DynReportUserCtrl)tabctrlReport.TabPages[iPageIndex].Controls[0]).ReportDetail.Items.Add(ListViewItem);
                }
            }
        }

        /// <summary>
        /// Builds the whole report once, from the values the caller stored through the properties
        /// before showing the form. Changing those properties after load has no visible effect.
        /// </summary>
        private void DynReportViewForm_Load(object sender, EventArgs e)
        {
            SetReport(m_iReportType, m_iReportPeriodType, m_iBusinessID, m_strBusinessName, m_iArticleID, m_strArticleName);
        }

        /// <summary>
        /// Publishes the selected tab's list and its currency caption through the public fields,
        /// then shows the diagram form modally with this form passed in. The diagram therefore
        /// reflects the tab selected when the button was clicked.
        /// </summary>
        private void btnDiagram_Click(object sender, EventArgs e)
        {
            // If no tab is selected, SelectedIndex is -1 and this indexing throws. Creating at
            // least one currency tab is what keeps it valid.
            listviewReportViewer = ((DynReportUserCtrl)tabctrlReport.TabPages[tabctrlReport.SelectedIndex].Controls[0]).ReportDetail;
            ReportCurrentCurrencyABR = tabctrlReport.TabPages[tabctrlReport.SelectedIndex].Text;
            DynDiagramReportForm fmDiagram = new DynDiagramReportForm(this);
            fmDiagram.ShowDialog();
        }

        /// <summary>
        /// Moves keyboard focus into the newly shown tab's list so it can be scrolled at once. The
        /// lookup through Controls[0] relies on the layout set up in SetReport.
        /// </summary>
        private void tabctrlReport_SelectedIndexChanged(object sender, EventArgs e)
        {
            ((DynReportUserCtrl)tabctrlReport.TabPages[tabctrlReport.SelectedIndex].Controls[0]).ReportDetail.Focus();
        }

        /// <summary>
        /// Closes an open preview together with this form, so the preview is not left referring to
        /// a closed report.
        /// </summary>
        private void DynReportViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_fmPrintPreviewForm != null)
            {
                m_fmPrintPreviewForm.Close();
            }
        }

        /// <summary>
        /// Captures the selected tab's list and currency for the print handler, hands
        /// printdocReport to a new non-modal PrintPreviewForm, and links both forms to each other.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintPreviewForm printpreviewformReport;
            listviewReportViewer = ((DynReportUserCtrl)tabctrlReport.TabPages[tabctrlReport.SelectedIndex].Controls[0]).ReportDetail;
            ReportCurrentCurrencyABR = tabctrlReport.TabPages[tabctrlReport.SelectedIndex].Text;

            printpreviewformReport = new PrintPreviewForm();
            printpreviewformReport.SetPrintDocument(printdocReport);
            // The row cursor and page number are reset before the preview is shown, so the first
            // PrintPage event starts at row 0 on page 1, even after an earlier run ended part-way.
            m_iCurrentRowListView = 0;
            m_iPageCount = 1;
            printpreviewformReport.Show();
            m_fmPrintPreviewForm = printpreviewformReport;
            printpreviewformReport.m_fmDynReportViewForm = this;
            // The print button stays disabled while this preview exists, which keeps to one
            // preview at a time. It is re-enabled only through SetPrintBtnState.
            btnPrint.Enabled = false;
        }

        /// <summary>
        /// Draws one page: the report title (first page only), the business, article and period
        /// lines, the table header, then as many list rows as fit above the bottom margin. It then
        /// sets HasMorePages and advances the shared cursor. The columns depend on m_iReportType,
        /// with three cells for type 1 and two cells otherwise.
        /// </summary>
        private void printdocReport_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The first table row starts at y = 160, right under the header box, which spans y =
            // 130 to 160. Every row is 20 units high.
            int iHeigth = 160;
            Font fntHeader = new Font("Arial", 14, FontStyle.Regular);
            Font fntHeaderItems = new Font("Arial", 11, FontStyle.Regular);
            Font fntHeaderTable = new Font("Arial", 10, FontStyle.Regular);
            Font fntTable = new Font("Arial", 9, FontStyle.Regular);
            Pen pnBlack = new Pen(Color.Black, 1);
            int iLineHeigth = 20;

            // Each page passes its own number to the preview form through TotalPage and
            // ViewTotalPage.
            m_fmPrintPreviewForm.TotalPage = m_iPageCount;
            m_fmPrintPreviewForm.ViewTotalPage(m_iPageCount);

            // Only the first page gets the form caption as a title at y = 20. Later pages leave
            // that space empty but repeat the heading lines and the table header.
            if (m_iPageCount == 1)
            {
                // Печатает заголовок отчета
                e.Graphics.DrawString(Text, fntHeader, Brushes.Black, 60, 20);
            }

            // Печатает названия деятельности и статьи
            e.Graphics.DrawString(labelBusiness.Text + " " + txtBusiness.Text + " (валюта: " + ReportCurrentCurrencyABR + ")", fntHeaderItems, Brushes.Black, 60, 55);
            e.Graphics.DrawString(labelArticle.Text + " " + txtArticles.Text, fntHeaderItems, Brushes.Black, 60, 80);
            // The period line reuses labelPeriod's full text, including the "Период:" prefix and
            // the text appended by SetReport.
            e.Graphics.DrawString(labelPeriod.Text, fntHeaderItems, Brushes.Black, 60, 105);

            // Печатаем шапку таблицы
            e.Graphics.DrawRectangle(pnBlack, 60, 130, 500, 30);
            // The header box spans x = 60 to 560. Each cell's text starts 10 units to the right of
            // its left border. For type 1 the borders are at 260 and 410, and for types 2 and 3 a
            // single border is at 360.
            switch (m_iReportType)
            {
                case 1:
                    e.Graphics.DrawString(listviewReportViewer.Columns[0].Text, fntHeaderTable, Brushes.Black, 10 + 60, 130 + 5);
                    e.Graphics.DrawString("Доход", fntHeaderTable, Brushes.Black, 210 + 60, 130 + 5);
                    e.Graphics.DrawString("Расход", fntHeaderTable, Brushes.Black, 360 + 60, 130 + 5);
                    e.Graphics.DrawLine(pnBlack, 260, 130, 260, 130 + 30);
                    e.Graphics.DrawLine(pnBlack, 410, 130, 410, 130 + 30);
                    break;

                case 2:
                    e.Graphics.DrawString(listviewReportViewer.Columns[0].Text, fntHeaderTable, Brushes.Black, 10 + 60, 130 + 5);
                    e.Graphics.DrawString("Доход", fntHeaderTable, Brushes.Black, 310 + 60, 130 + 5);
                    e.Graphics.DrawLine(pnBlack, 360, 130, 360, 130 + 30);
                    break;

                case 3:
                    e.Graphics.DrawString(listviewReportViewer.Columns[0].Text, fntHeaderTable, Brushes.Black, 10 + 60, 130 + 5);
                    e.Graphics.DrawString("Расход", fntHeaderTable, Brushes.Black, 310 + 60, 130 + 5);
                    e.Graphics.DrawLine(pnBlack, 360, 130, 360, 130 + 30);
                    break;
            }

            // Печатаем таблицу
            for (int i = m_iCurrentRowListView; i < listviewReportViewer.Items.Count; i++)
            {
                // Строчка не помещается на странице
                if (iHeigth + iLineHeigth > e.MarginBounds.Bottom - 20)
                    break;

                // Печатаем строчку
                if (m_iReportType == 1)
                {
                    // A row is drawn only if iHeigth + 20 <= MarginBounds.Bottom - 20. With a
                    // margin bottom of 1000, rows start at 160, 180, and so on up to 960, so (960
                    // - 160) / 20 + 1 = 41 rows fit on each page. The same number fits on every
                    // page, since every page starts at 160.
                    e.Graphics.DrawRectangle(pnBlack, 60, iHeigth, 500, iLineHeigth);
                    e.Graphics.DrawLine(pnBlack, 260, iHeigth, 260, iHeigth + iLineHeigth);
                    e.Graphics.DrawLine(pnBlack, 410, iHeigth, 410, iHeigth + iLineHeigth);
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[0].Text, fntTable, Brushes.Black, 10 + 60, iHeigth + 2);
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[1].Text, fntTable, Brushes.Black, 210 + 60, iHeigth + 2);
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[2].Text, fntTable, Brushes.Black, 360 + 60, iHeigth + 2);
                }
                else
                {
                    // Types 2 and 3 print the label and a single money cell, because the list has
                    // only two columns. SubItems[1] is therefore income or expense, depending on
                    // the type.
                    e.Graphics.DrawRectangle(pnBlack, 60, iHeigth, 500, iLineHeigth);
                    e.Graphics.DrawLine(pnBlack, 360, iHeigth, 360, iHeigth + iLineHeigth);
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[0].Text, fntTable, Brushes.Black, 10 + 60, iHeigth + 2);
                    e.Graphics.DrawString(listviewReportViewer.Items[i].SubItems[1].Text, fntTable, Brushes.Black, 310 + 60, iHeigth + 2);
                }
                // The cursor moves after each drawn row, so the next page resumes at the first row
                // that did not fit.
                iHeigth += iLineHeigth;
                m_iCurrentRowListView++;
            }

            // печатаем номер страницы
            e.Graphics.DrawString(m_iPageCount.ToString(), fntTable, Brushes.Black, e.MarginBounds.Right + 20, e.MarginBounds.Bottom + 20);

            // Продолжаем печатать
            if (m_iCurrentRowListView < listviewReportViewer.Items.Count)
            {
                // Rows remain, so another PrintPage event follows, and its page number is raised
                // here before that event runs.
                e.HasMorePages = true;
                m_iPageCount++;
            }
            // Конец печати
            else
            {
                // All rows are printed, so the cursor and page number go back to their starting
                // values and the next pass over the document starts from row 0 on page 1.
                e.HasMorePages = false;
                m_iCurrentRowListView = 0;
                m_iPageCount = 1;
            }
        }
    }
}
