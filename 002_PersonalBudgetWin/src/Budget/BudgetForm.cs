/*
 * Builds a per-currency budget report for one business over a date range, shows it in a dialog and
 * prints the selected tab. Load copies the business name and dates into the labels and calls
 * SetBudgetReport. SetBudgetReport makes one tab per currency row and lays out a fixed 33-row list
 * of "0,00" placeholders on each tab. FillMovements then adds the sums that CalcMovements computes
 * into those rows, and the top summary rows are set from the cash and non-cash blocks. The summary
 * step and printdocReport_PrintPage read rows by fixed index, so all three depend on the layout
 * built in SetBudgetReport.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using PersonalBudgetPPC;

namespace PersonalBudgetPPC.Budget
{
    /// <summary>
    /// Dialog with one tab per currency row, each holding a BudgetUserCtrl whose BudgetDetail list
    /// is the report. BusinessID, BusinessName, StartDate and EndDate must be set before the form
    /// loads, because Load reads them once.
    /// </summary>
    public class BudgetForm : Form
    {
        /// <summary>
        /// Holds one tab page per currency row, in row order, so TabPages[i] matches
        /// tblCurrency.Rows[i].
        /// </summary>
        private TabControl tabctrlBudget;
        private Label labelPeriod;
        private TextBox txtBusiness;
        private Label labelBusiness;
        private Button btnClose;
        private Button btnPrint;
        /// <summary>
        /// List view of the tab that was selected when Print was clicked; printdocReport_PrintPage
        /// reads all its values from here.
        /// </summary>
        public System.Windows.Forms.ListView listviewReportViewer;
        /// <summary>
        /// Tab pages built for the current report; cleared at the start of each SetBudgetReport
        /// call.
        /// </summary>
        private System.Collections.ArrayList m_arrPage = new System.Collections.ArrayList();
        private System.ComponentModel.IContainer components = null;
        private int m_iCurrentRowListView;
        private int m_iPageCount;
        /// <summary>
        /// Business filter: only income and expense groups, conversion rows and credits whose
        /// business column equals this value are counted.
        /// </summary>
        private int m_iBusinessID = 0;
        /// <summary>
        /// Caption of the tab that was selected at print time, printed after the business name on
        /// the report header.
        /// </summary>
        public string ReportCurrentCurrencyABR = "";
        private string m_strBusinessName = "";
        /// <summary>
        /// Start and end dates as strings; IsInPeriod parses them with Convert.ToDateTime on every
        /// call, so they must be valid dates in the current culture.
        /// </summary>
        private string m_strStartDate = "";
        private string m_strEndDate = "";
        /// <summary>
        /// Its PrintPage event draws the report; btnPrint_Click hands it to the preview form.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printdocReport;
        /// <summary>
        /// Preview opened by the last Print click; FormClosing closes it and PrintPage calls back
        /// into it.
        /// </summary>
        public PrintPreviewForm m_fmPrintPreviewForm;

        /// <summary>
        /// Disposes the container's components only on an explicit dispose, then lets the base Form
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. btnClose has DialogResult Cancel and is the form's CancelButton, so
        /// Esc closes the dialog. Handlers are wired for the Print click, for Load and FormClosing
        /// and for printdocReport.PrintPage.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabctrlBudget = new System.Windows.Forms.TabControl();
            this.labelPeriod = new System.Windows.Forms.Label();
            this.txtBusiness = new System.Windows.Forms.TextBox();
            this.labelBusiness = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.printdocReport = new System.Drawing.Printing.PrintDocument();
            this.SuspendLayout();
            // 
            // tabctrlBudget
            // 
            this.tabctrlBudget.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabctrlBudget.Location = new System.Drawing.Point(9, 69);
            this.tabctrlBudget.Name = "tabctrlBudget";
            this.tabctrlBudget.SelectedIndex = 0;
            this.tabctrlBudget.Size = new System.Drawing.Size(566, 512);
            this.tabctrlBudget.TabIndex = 1;
            // 
            // labelPeriod
            // 
            this.labelPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPeriod.Location = new System.Drawing.Point(12, 43);
            this.labelPeriod.Name = "labelPeriod";
            this.labelPeriod.Size = new System.Drawing.Size(292, 15);
            this.labelPeriod.TabIndex = 0;
            this.labelPeriod.Text = "Период:";
            // 
            // txtBusiness
            // 
            this.txtBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBusiness.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtBusiness.Location = new System.Drawing.Point(105, 11);
            this.txtBusiness.Name = "txtBusiness";
            this.txtBusiness.ReadOnly = true;
            this.txtBusiness.Size = new System.Drawing.Size(282, 20);
            this.txtBusiness.TabIndex = 0;
            this.txtBusiness.TabStop = false;
            // 
            // labelBusiness
            // 
            this.labelBusiness.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelBusiness.Location = new System.Drawing.Point(12, 14);
            this.labelBusiness.Name = "labelBusiness";
            this.labelBusiness.Size = new System.Drawing.Size(87, 15);
            this.labelBusiness.TabIndex = 0;
            this.labelBusiness.Text = "Деятельность:";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(500, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(312, 39);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Печать...";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // printdocReport
            // 
            this.printdocReport.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printdocReport_PrintPage);
            // 
            // BudgetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(584, 585);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tabctrlBudget);
            this.Controls.Add(this.labelPeriod);
            this.Controls.Add(this.txtBusiness);
            this.Controls.Add(this.labelBusiness);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BudgetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Бюджет";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BudgetForm_FormClosing);
            this.Load += new System.EventHandler(this.BudgetForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Write-only setter; CalcMovements compares this ID against the business column of each
        /// source table.
        /// </summary>
        public int BusinessID { set { m_iBusinessID = value; } }

        /// <summary>
        /// Shown read-only in txtBusiness on Load and repeated in the printed header.
        /// </summary>
        public string BusinessName { set { m_strBusinessName = value; } }

        /// <summary>
        /// Start of the period; movements dated strictly before it make up the opening balance.
        /// </summary>
        public string StartDate { set { m_strStartDate = value; } }

        /// <summary>
        /// End of the period, inclusive when IsInPeriod checks in-period dates.
        /// </summary>
        public string EndDate { set { m_strEndDate = value; } }

        /// <summary>
        /// Only builds the controls; the report is filled later, in Load.
        /// </summary>
        public BudgetForm()
        {
           InitializeComponent();
        }

        /// <summary>
        /// Rebuilds every currency tab in four steps: create pages, add placeholder rows,
        /// accumulate movements, compute the summary. The order matters, because FillMovements and
        /// the summary step address rows by absolute index, so the rows must exist first.
        /// </summary>
        private void SetBudgetReport()
        {
            // Clearing both the page list and the tab control lets a repeated call rebuild the
            // report instead of appending a second set of tabs.
            m_arrPage.Clear();
            tabctrlBudget.TabPages.Clear();

            // Tables are taken by position in UserDatabase. Currency rows give the ID in column 0
            // and the tab caption in column 2. Account rows give the account ID in column 0 and
            // its currency ID in column 3.
            System.Data.DataTable tblCurrency = MainForm.GetMainForm().UserDatabase.Tables[5];
            System.Data.DataTable tblAccount = MainForm.GetMainForm().UserDatabase.Tables[7];

            System.Windows.Forms.TabPage CurrentPage;
            // Pages follow the currency rows in order, so tab index i and currency row i always
            // refer to the same currency; every later loop relies on this.
            foreach (System.Data.DataRow row in tblCurrency.Rows)
            {
                CurrentPage = new System.Windows.Forms.TabPage();
                CurrentPage.Text = row[2].ToString();
                m_arrPage.Add(CurrentPage);
            }

            /// <summary>
            /// Заполнение вкладок отчета
            /// </summary>
            for (int i = 0; i < m_arrPage.Count; i++)
            {
                ((System.Windows.Forms.TabPage)m_arrPage[i]).Controls.Add(new PersonalBudgetPPC.Budget.BudgetUserCtrl());
                // The BudgetUserCtrl is the page's only child, which is why later lookups can use
                // Controls[0] and cast it directly.
                tabctrlBudget.Controls.Add((System.Windows.Forms.TabPage)m_arrPage[i]);
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).Dock = System.Windows.Forms.DockStyle.Fill;
            }

            /// <summary>
            /// Заполнение ListView для каждой вкладки
            /// </summary>
            for (int i = 0; i < tblCurrency.Rows.Count; i++)
            {
                // Summary block, items 0 to 5: group header, start of period, total income, total
                // expense, end of period and a blank spacer. Items 1 to 4 are overwritten at the
                // end of SetBudgetReport from the cash and non-cash blocks.
                System.Windows.Forms.ListViewItem LVI = new System.Windows.Forms.ListViewItem();

                LVI = new System.Windows.Forms.ListViewItem();
                LVI.ForeColor = Color.Maroon;
                LVI.Text = "Итоговый бюджет";
                LVI.SubItems.Add("");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.CornflowerBlue;
                LVI.ForeColor = Color.White;
                LVI.Text = "Начало периода";
                // Each value row starts at "0,00" because AddSum parses the existing text and adds
                // to it; an empty value row would fail to convert.
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.Gainsboro;
                LVI.ForeColor = Color.MediumBlue;
                LVI.Text = "Итоговый приход";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.Gainsboro;
                LVI.ForeColor = Color.MediumBlue;
                LVI.Text = "Итоговый расход";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.CornflowerBlue;
                LVI.ForeColor = Color.White;
                LVI.Text = "Конец периода";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.Text = "";
                LVI.SubItems.Add("");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
            }

            // Cash block, items 6 to 19: header 6, start 7, income total 8, four income kinds 9 to
            // 12, expense total 13, four expense kinds 14 to 17, end 18 and a spacer 19.
            // FillMovements called with first item 7 writes exactly rows 7 to 18.
            for (int i = 0; i < tblCurrency.Rows.Count; i++)
            {
                System.Windows.Forms.ListViewItem LVI = new System.Windows.Forms.ListViewItem();

                LVI = new System.Windows.Forms.ListViewItem();
                LVI.ForeColor = Color.Maroon;
                LVI.Text = "Наличные средства";
                LVI.SubItems.Add("");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.CornflowerBlue;
                LVI.ForeColor = Color.White;
                LVI.Text = "Начало периода";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.Gainsboro;
                LVI.ForeColor = Color.MediumBlue;
                LVI.Text = "Приход:";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LemonChiffon;
                LVI.Text = "Доходы";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LemonChiffon;
                LVI.Text = "Покупка валюты";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LemonChiffon;
                LVI.Text = "Конвертация валюты";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LemonChiffon;
                LVI.Text = "Получено кредитов";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.Gainsboro;
                LVI.ForeColor = Color.MediumBlue;
                LVI.Text = "Расход:";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LemonChiffon;
                LVI.Text = "Расходы";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LemonChiffon;
                LVI.Text = "Продажа валюты";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LemonChiffon;
                LVI.Text = "Конвертация валюты";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LemonChiffon;
                LVI.Text = "Погашено кредитов";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.CornflowerBlue;
                LVI.ForeColor = Color.White;
                LVI.Text = "Конец периода";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.Text = "";
                LVI.SubItems.Add("");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
            }

            // Non-cash block, items 20 to 32, with the same shape as the cash block but no
            // trailing spacer. FillMovements with first item 21 writes rows 21 to 32, and 32 is
            // the last row.
            for (int i = 0; i < tblCurrency.Rows.Count; i++)
            {
                System.Windows.Forms.ListViewItem LVI = new System.Windows.Forms.ListViewItem();
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.ForeColor = Color.Maroon;
                LVI.Text = "Безналичные средства";
                LVI.SubItems.Add("");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.CornflowerBlue;
                LVI.ForeColor = Color.White;
                LVI.Text = "Начало периода";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.Gainsboro;
                LVI.ForeColor = Color.MediumBlue;
                LVI.Text = "Приход:";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LightCyan;
                LVI.Text = "Доходы";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LightCyan;
                LVI.Text = "Покупка валюты";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LightCyan;
                LVI.Text = "Конвертация валюты";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LightCyan;
                LVI.Text = "Получено кредитов";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.Gainsboro;
                LVI.ForeColor = Color.MediumBlue;
                LVI.Text = "Расход:";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LightCyan;
                LVI.Text = "Расходы";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LightCyan;
                LVI.Text = "Продажа валюты";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LightCyan;
                LVI.Text = "Конвертация валюты";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.LightCyan;
                LVI.Text = "Погашено кредитов";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
                LVI = new System.Windows.Forms.ListViewItem();
                LVI.BackColor = Color.CornflowerBlue;
                LVI.ForeColor = Color.White;
                LVI.Text = "Конец периода";
                LVI.SubItems.Add("0,00");
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(LVI);
            }

            // Movements are filled only after all placeholder rows exist on every tab, since
            // FillMovements writes by absolute row index.
            for (int i = 0; i < tblCurrency.Rows.Count; i++)
            {
                System.Windows.Forms.ListView lvDetail = ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail;
                // The currency ID is cast straight from column 0, so that column must hold a boxed
                // int or the cast throws InvalidCastException.
                int CurrencyID = (int)tblCurrency.Rows[i][0];

                // Наличные средства
                FillMovements(lvDetail, 7, CurrencyID, -1);

                // Безналичные средства: по каждому счету в валюте вкладки
                foreach (System.Data.DataRow rowAccount in tblAccount.Rows)
                {
                    // Every account in this tab's currency is added into the same non-cash rows,
                    // so two accounts with 100 and 50 at period end give 150 in row 32. A currency
                    // with no accounts keeps the "0,00" placeholders.
                    if (CurrencyID == (int)rowAccount[3])
                        FillMovements(lvDetail, 21, CurrencyID, (int)rowAccount[0]);
                }
            }

            // Working values for the summary rows, reassigned for each tab.
            decimal CashDifference = 0, CashCash = 0, CashNonCash = 0, CashSumm = 0;
            String temp1 = "", temp2 = "", temp3 = "",temp4 = "", temp5 = "", temp6 = "", temp7 = "", temp8 = "";

            for (int iCur = 0; iCur < tblCurrency.Rows.Count; iCur++)
            {
                //Заполнение для "Итоговый бюджет"   
                temp1 = ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[iCur].Controls[0]).BudgetDetail.Items[7].SubItems[1].Text;
                // Source rows: 7 and 21 are the cash and non-cash start balances, 8 and 22 their
                // income totals, 13 and 27 their expense totals, 18 and 32 their end balances.
                temp2 = ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[iCur].Controls[0]).BudgetDetail.Items[8].SubItems[1].Text;
                temp3 = ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[iCur].Controls[0]).BudgetDetail.Items[13].SubItems[1].Text;
                temp4 = ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[iCur].Controls[0]).BudgetDetail.Items[18].SubItems[1].Text;
                temp5 = ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[iCur].Controls[0]).BudgetDetail.Items[21].SubItems[1].Text;
                temp6 = ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[iCur].Controls[0]).BudgetDetail.Items[22].SubItems[1].Text;
                temp7 = ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[iCur].Controls[0]).BudgetDetail.Items[27].SubItems[1].Text;
                temp8 = ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[iCur].Controls[0]).BudgetDetail.Items[32].SubItems[1].Text;

                // Convert.ToDecimal parses with the current culture. In a culture that uses a dot,
                // "12,50" is rewritten to "12.50" first; in a comma culture the text is parsed as
                // it stands.
                if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    temp1 = temp1.Replace(",", ".");
                    temp2 = temp2.Replace(",", ".");
                    temp3 = temp3.Replace(",", ".");
                    temp4 = temp4.Replace(",", ".");
                    temp5 = temp5.Replace(",", ".");
                    temp6 = temp6.Replace(",", ".");
                    temp7 = temp7.Replace(",", ".");
                    temp8 = temp8.Replace(",", ".");
                }

                // Each summary row is the cash row plus the matching non-cash row. For example, a
                // cash start of 100 and a non-cash start of 250 put 350 into item 1; items 2, 3
                // and 4 follow the same way for income, expense and end balance.
                CashDifference = Convert.ToDecimal(temp1) + Convert.ToDecimal(temp5);
                CashCash = Convert.ToDecimal(temp2) + Convert.ToDecimal(temp6);
                CashNonCash = Convert.ToDecimal(temp3) + Convert.ToDecimal(temp7);
                CashSumm = Convert.ToDecimal(temp4) + Convert.ToDecimal(temp8);
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[iCur].Controls[0]).BudgetDetail.Items[1].SubItems[1].Text = MainForm.SetRound(CashDifference, 2);
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[iCur].Controls[0]).BudgetDetail.Items[2].SubItems[1].Text = MainForm.SetRound(CashCash, 2);
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[iCur].Controls[0]).BudgetDetail.Items[3].SubItems[1].Text = MainForm.SetRound(CashNonCash, 2);
                ((PersonalBudgetPPC.Budget.BudgetUserCtrl)tabctrlBudget.TabPages[iCur].Controls[0]).BudgetDetail.Items[4].SubItems[1].Text = MainForm.SetRound(CashSumm, 2);
            }
        }

        // Заполнение блока строк отчета (начало периода, приход, расход, конец периода)
        // iAccountID = -1 — наличные средства, иначе безналичный счет
        private void FillMovements(System.Windows.Forms.ListView lvDetail, int iFirstItem, int iCurrencyID, int iAccountID)
        {
            // Fills one twelve-row block from two CalcMovements passes: one over everything dated
            // before the period, which gives the opening balance, and one over the period itself,
            // which gives the detail rows.
            decimal IncomeD, BuyCurrencyD, ConvertInD, CreditGottenD, ExpenseD, SellCurrencyD, ConvertOutD, CreditRepaidD;

            // Остаток на начало периода
            CalcMovements(iCurrencyID, iAccountID, true, out IncomeD, out BuyCurrencyD, out ConvertInD, out CreditGottenD,
                out ExpenseD, out SellCurrencyD, out ConvertOutD, out CreditRepaidD);
            // The opening balance is every inflow minus every outflow dated before StartDate. For
            // example, inflows of 500 and outflows of 320 give an opening balance of 180.
            decimal BeginPeriodD = (IncomeD + BuyCurrencyD + ConvertInD + CreditGottenD) - (ExpenseD + SellCurrencyD + ConvertOutD + CreditRepaidD);
            AddSum(lvDetail, iFirstItem, BeginPeriodD);

            // Движение средств за период
            CalcMovements(iCurrencyID, iAccountID, false, out IncomeD, out BuyCurrencyD, out ConvertInD, out CreditGottenD,
                out ExpenseD, out SellCurrencyD, out ConvertOutD, out CreditRepaidD);
            // These totals feed the income and expense header rows and the closing balance.
            decimal TotalIncomeD = IncomeD + BuyCurrencyD + ConvertInD + CreditGottenD;
            decimal TotalExpenseD = ExpenseD + SellCurrencyD + ConvertOutD + CreditRepaidD;

            // Offsets follow the block layout: +1 income total, +2 to +5 income kinds, +6 expense
            // total, +7 to +10 expense kinds and +11 end of period.
            AddSum(lvDetail, iFirstItem + 1, TotalIncomeD);
            AddSum(lvDetail, iFirstItem + 2, IncomeD);
            AddSum(lvDetail, iFirstItem + 3, BuyCurrencyD);
            AddSum(lvDetail, iFirstItem + 4, ConvertInD);
            AddSum(lvDetail, iFirstItem + 5, CreditGottenD);
            AddSum(lvDetail, iFirstItem + 6, TotalExpenseD);
            AddSum(lvDetail, iFirstItem + 7, ExpenseD);
            AddSum(lvDetail, iFirstItem + 8, SellCurrencyD);
            AddSum(lvDetail, iFirstItem + 9, ConvertOutD);
            AddSum(lvDetail, iFirstItem + 10, CreditRepaidD);
            // Closing balance is opening plus income minus expense. For example, 180 + 40 - 15 =
            // 205. Because AddSum accumulates, several accounts in one currency sum their
            // individual closings.
            AddSum(lvDetail, iFirstItem + 11, BeginPeriodD + TotalIncomeD - TotalExpenseD);
        }

        // Прибавление суммы к строке блока: безналичных счетов в валюте вкладки может быть несколько
        private static void AddSum(System.Windows.Forms.ListView lvDetail, int iItem, decimal Sum)
        {
            // The existing text is normalised to the culture's decimal separator before parsing.
            // For example, "0,00" becomes "0.00" in a dot culture, or stays unchanged in a comma
            // culture, and the new sum is then added to it.
            string strSum = lvDetail.Items[iItem].SubItems[1].Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            // The result is written back through MainForm.SetRound with 2 as the rounding
            // argument, and later AddSum calls and the summary step parse it again.
            lvDetail.Items[iItem].SubItems[1].Text = MainForm.SetRound(Convert.ToDecimal(strSum) + Sum, 2);
        }

        // Суммы по видам операций до начала периода (bBeforePeriod) либо внутри периода
        private void CalcMovements(int iCurrencyID, int iAccountID, bool bBeforePeriod,
            out decimal IncomeD, out decimal BuyCurrencyD, out decimal ConvertInD, out decimal CreditGottenD,
            out decimal ExpenseD, out decimal SellCurrencyD, out decimal ConvertOutD, out decimal CreditRepaidD)
        {
            // Source tables by position: 1 and 2 are income groups and their entries, 3 and 4
            // expense groups and entries, 8 and 9 credits and their operations, and 10 conversion
            // rows.
            System.Data.DataTable tblIncome = MainForm.GetMainForm().UserDatabase.Tables[1];
            System.Data.DataTable tblIncomeSub = MainForm.GetMainForm().UserDatabase.Tables[2];
            System.Data.DataTable tblOutcome = MainForm.GetMainForm().UserDatabase.Tables[3];
            System.Data.DataTable tblOutcomeSub = MainForm.GetMainForm().UserDatabase.Tables[4];
            System.Data.DataTable tblCredit = MainForm.GetMainForm().UserDatabase.Tables[8];
            System.Data.DataTable tblCreditSub = MainForm.GetMainForm().UserDatabase.Tables[9];
            System.Data.DataTable tblConvert = MainForm.GetMainForm().UserDatabase.Tables[10];

            // Out parameters are zeroed so that each call returns sums for one account filter and
            // one date side only, never carried over from an earlier call.
            IncomeD = 0; BuyCurrencyD = 0; ConvertInD = 0; CreditGottenD = 0;
            ExpenseD = 0; SellCurrencyD = 0; ConvertOutD = 0; CreditRepaidD = 0;

            // Доходы
            foreach (System.Data.DataRow rowGroup in tblIncome.Rows)
            {
                // A group belongs to the business when its column 2 matches. Its entries are found
                // by scanning all sub-rows for column 4 equal to the group ID, so each group costs
                // one full pass over the entry table.
                if (m_iBusinessID == (int)rowGroup[2])
                {
                    int GroupID = (int)rowGroup[0];
                    foreach (System.Data.DataRow row in tblIncomeSub.Rows)
                    {
                        // Entry columns: 6 is the account, 5 the currency, 1 the date and 2 the
                        // amount.
                        if (GroupID == (int)row[4] && IsAccount(iCurrencyID, iAccountID, row[6], row[5]) && IsInPeriod(row[1], bBeforePeriod))
                            IncomeD += (decimal)row[2];
                    }
                }
            }

            // Покупка, продажа и конвертация валюты
            foreach (System.Data.DataRow row in tblConvert.Rows)
            {
                // Only types 0 and 1 are counted; rows of any other type are skipped. Column 9 is
                // the business.
                int iType = (int)row[2];
                if ((iType == 0 || iType == 1) && m_iBusinessID == (int)row[9])
                {
                    // Receiving side: account in column 5, currency in column 6. Type 1 adds the
                    // plain amount from column 7 to BuyCurrencyD; type 0 adds column 7 times
                    // column 8 to ConvertInD, so amount 100 with factor 30 adds 3000.
                    if (IsAccount(iCurrencyID, iAccountID, row[5], row[6]) && IsInPeriod(row[1], bBeforePeriod))
                    {
                        if (iType == 1)
                            BuyCurrencyD += (decimal)row[7];
                        else
                            ConvertInD += (decimal)row[7] * (decimal)row[8];
                    }
                    // Paying side: account in column 3, currency in column 4. Type 0 adds the
                    // plain amount from column 7 to SellCurrencyD; type 1 adds column 7 times
                    // column 8 to ConvertOutD. A row whose two sides both match the filter counts
                    // on both sides.
                    if (IsAccount(iCurrencyID, iAccountID, row[3], row[4]) && IsInPeriod(row[1], bBeforePeriod))
                    {
                        if (iType == 0)
                            SellCurrencyD += (decimal)row[7];
                        else
                            ConvertOutD += (decimal)row[7] * (decimal)row[8];
                    }
                }
            }

            // Кредиты: получение (тип 0) и погашение (типы 1, 2)
            foreach (System.Data.DataRow rowCredit in tblCredit.Rows)
            {
                // The credit header supplies the business (column 10) and the currency (column 4);
                // its operations are matched to it through column 6 equal to the credit ID in
                // column 0.
                if (m_iBusinessID == (int)rowCredit[10] && iCurrencyID == (int)rowCredit[4])
                {
                    foreach (System.Data.DataRow row in tblCreditSub.Rows)
                    {
                        int iType = (int)row[3];
                        // The account is compared directly with column 5, so cash operations match
                        // when that column holds -1. Type 0 counts as credit received, types 1 and
                        // 2 as repayments, and any other type is ignored.
                        if ((iType == 0 || iType == 1 || iType == 2) && (int)rowCredit[0] == (int)row[6] && iAccountID == (int)row[5] && IsInPeriod(row[1], bBeforePeriod))
                        {
                            if (iType == 0)
                                CreditGottenD += (decimal)row[2];
                            else
                                CreditRepaidD += (decimal)row[2];
                        }
                    }
                }
            }

            // Расходы
            foreach (System.Data.DataRow rowGroup in tblOutcome.Rows)
            {
                if (m_iBusinessID == (int)rowGroup[2])
                {
                    int GroupID = (int)rowGroup[0];
                    foreach (System.Data.DataRow row in tblOutcomeSub.Rows)
                    {
                        // Same matching as for income, but the expense amount is read from column
                        // 3 rather than column 2.
                        if (GroupID == (int)row[4] && IsAccount(iCurrencyID, iAccountID, row[6], row[5]) && IsInPeriod(row[1], bBeforePeriod))
                            ExpenseD += (decimal)row[3];
                    }
                }
            }
        }

        // Наличные (iAccountID = -1): счет не указан и валюта совпадает; иначе совпадает счет
        private static bool IsAccount(int iCurrencyID, int iAccountID, object oAccount, object oCurrency)
        {
            // Cash is matched by currency because cash entries carry no account.
            if (iAccountID == -1)
                return (int)oAccount == -1 && iCurrencyID == (int)oCurrency;
            // For an account, only the account ID is compared and the currency column is not
            // checked; SetBudgetReport passes only accounts whose currency matches the tab.
            return iAccountID == (int)oAccount;
        }

        /// <summary>
        /// Decides which CalcMovements pass a dated row belongs to; both the row date and the
        /// bounds are compared by Date, so times of day are ignored.
        /// </summary>
        private bool IsInPeriod(object oDate, bool bBeforePeriod)
        {
            // Before the period means strictly earlier than StartDate, so a row dated on StartDate
            // falls into the period pass and not into the opening balance.
            if (bBeforePeriod)
                return Convert.ToDateTime(oDate.ToString()).Date < Convert.ToDateTime(m_strStartDate).Date;
            // Both bounds are inclusive. With a period from the 1st to the 31st, rows on the 1st
            // and on the 31st are both counted.
            return Convert.ToDateTime(oDate.ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date
                && Convert.ToDateTime(oDate.ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date;
        }

        /// <summary>
        /// Public switch for the Print button, which btnPrint_Click disables while a preview is
        /// open.
        /// </summary>
        public void SetPrintBtnState(Boolean bState)
        {
            btnPrint.Enabled = bState;
        }

        /// <summary>
        /// Shows the parameters and builds the report; the properties must already be set when this
        /// runs.
        /// </summary>
        private void BudgetForm_Load(object sender, EventArgs e)
        {
            txtBusiness.Text = m_strBusinessName;
            // PrintPage prints this label text as the period line.
            labelPeriod.Text = "Период: " + m_strStartDate + " - " + m_strEndDate;
            SetBudgetReport();
        }

        /// <summary>
        /// Closes the preview opened from this form, if any, so it does not stay open after the
        /// dialog.
        /// </summary>
        private void BudgetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_fmPrintPreviewForm != null)
                m_fmPrintPreviewForm.Close();
        }

        /// <summary>
        /// Prepares printing of the currently selected tab only, then opens the preview.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The list and caption are captured now, so switching tabs while the preview is open
            // does not change what PrintPage draws.
            listviewReportViewer = ((PersonalBudgetPPC.Budget.BudgetUserCtrl)(tabctrlBudget.TabPages[tabctrlBudget.SelectedIndex].Controls[0])).BudgetDetail;
            ReportCurrentCurrencyABR = tabctrlBudget.TabPages[tabctrlBudget.SelectedIndex].Text;
            PersonalBudgetPPC.PrintPreviewForm fmPrintPreview = new PersonalBudgetPPC.PrintPreviewForm();
            // The preview receives printdocReport, whose PrintPage handler below draws the
            // content.
            fmPrintPreview.SetPrintDocument(printdocReport);
            m_iCurrentRowListView = 0;
            m_iPageCount = 1;
            // Shown modeless; the reference is kept for FormClosing and for the ViewTotalPage call
            // in PrintPage, and the preview gets a reference back to this form.
            fmPrintPreview.Show();
            m_fmPrintPreviewForm = fmPrintPreview;
            fmPrintPreview.m_fmBudgetForm = this;
            // Disabled so that a second preview cannot be opened from this form while one is
            // shown.
            btnPrint.Enabled = false;
        }

        /// <summary>
        /// Draws the whole report on a single page at fixed coordinates, reading values from
        /// listviewReportViewer by the row indices that SetBudgetReport creates.
        /// </summary>
        private void printdocReport_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Rows are 20 units tall and the table begins at y 130, right under the 30-unit column
            // header box at y 100.
            int iPosition = 130;
            Font fntReportName = new Font("Arial", 14, FontStyle.Regular);
            Font fntReportInfo = new Font("Arial", 11, FontStyle.Regular);
            Font fntHeader = new Font("Arial", 10, FontStyle.Regular);
            Font fntHaderGroup = new Font("Arial", 10, FontStyle.Bold);
            Font fntDetailBold = new Font("Arial", 9, FontStyle.Bold);
            Font fntDetailRegular = new Font("Arial", 9, FontStyle.Regular);
            Pen blackPen = new Pen(Color.Black, 1);
            int iItemHeight = 20;

            // Title, then the business line with the currency caption, then the period line, all
            // at x 60.
            e.Graphics.DrawString(this.Text, fntReportName, Brushes.Black, 60, 20);
            e.Graphics.DrawString(labelBusiness.Text + " " + txtBusiness.Text + " (валюта: " + ReportCurrentCurrencyABR + ")", fntReportInfo, Brushes.Black, 60, 50);
            e.Graphics.DrawString(labelPeriod.Text, fntReportInfo, Brushes.Black, 60, 75);
            // The table spans x 60 to 760. A divider at x 520 separates labels, drawn at x 70,
            // from sums, drawn at x 530.
            e.Graphics.DrawRectangle(blackPen, 60, 100, 700, 30);
            e.Graphics.DrawString(listviewReportViewer.Columns[0].Text, fntHeader, Brushes.Black, 50 + 20, 105);
            e.Graphics.DrawString("Сумма", fntHeader, Brushes.Black, 470 + 60, 105);
            e.Graphics.DrawLine(blackPen, 520, 100, 520, 130);
            // Summary block: a header row followed by four value rows read from items 1 to 4.
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
            e.Graphics.DrawString("Итоговый бюджет", fntHaderGroup, Brushes.Black, 60 + 10, iPosition + 2);
            //Итоговый бюджет
            iPosition += iItemHeight;
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
            e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
            e.Graphics.DrawString("Начало периода", fntDetailRegular, Brushes.Black, 60 + 10, iPosition + 2);
            e.Graphics.DrawString(listviewReportViewer.Items[1].SubItems[1].Text, fntDetailBold, Brushes.Black, 470 + 60, iPosition + 2);

            iPosition += iItemHeight;
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
            e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
            e.Graphics.DrawString("Итоговый приход", fntDetailRegular, Brushes.Black, 60 + 10, iPosition + 2);
            e.Graphics.DrawString(listviewReportViewer.Items[2].SubItems[1].Text, fntDetailBold, Brushes.Black, 470 + 60, iPosition + 2);

            iPosition += iItemHeight;
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
            e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
            e.Graphics.DrawString("Итоговый расход", fntDetailRegular, Brushes.Black, 60 + 10, iPosition + 2);
            e.Graphics.DrawString(listviewReportViewer.Items[3].SubItems[1].Text, fntDetailBold, Brushes.Black, 470 + 60, iPosition + 2);

            iPosition += iItemHeight;
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
            e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
            e.Graphics.DrawString("Конец периода", fntDetailRegular, Brushes.Black, 60 + 10, iPosition + 2);
            e.Graphics.DrawString(listviewReportViewer.Items[4].SubItems[1].Text, fntDetailBold, Brushes.Black, 470 + 60, iPosition + 2);

            // A 40-unit box spans the spacer and the group header; the header text goes into its
            // lower half after iPosition advances once more.
            iPosition += iItemHeight;
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, 2 * iItemHeight);
            iPosition += iItemHeight;
            e.Graphics.DrawString("Наличные средства", fntHaderGroup, Brushes.Black, 60 + 10, iPosition + 2);

            iPosition += iItemHeight;
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
            e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
            e.Graphics.DrawString("Начало периода", fntDetailRegular, Brushes.Black, 60 + 10, iPosition + 2);
            // Cash block: start from item 7 and income total from item 8; the kind rows take both
            // label and value from the list.
            e.Graphics.DrawString(listviewReportViewer.Items[7].SubItems[1].Text, fntDetailBold, Brushes.Black, 470 + 60, iPosition + 2);
            
            iPosition += iItemHeight;
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
            e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
            e.Graphics.DrawString("Приход:", fntDetailBold, Brushes.Black, 60 + 10, iPosition + 2);
            e.Graphics.DrawString(listviewReportViewer.Items[8].SubItems[1].Text, fntDetailBold, Brushes.Black, 470 + 60, iPosition + 2);
            iPosition += iItemHeight;
            // Items 9 to 12 are the four income kinds, and 14 to 17 below are the expense kinds,
            // matching the cash block layout.
            for (int iItem = 9; iItem <= 12; iItem++)
            {
                e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
                e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
                e.Graphics.DrawString(listviewReportViewer.Items[iItem].SubItems[0].Text, fntDetailRegular, Brushes.Black, 60 + 10, iPosition + 2);
                e.Graphics.DrawString(listviewReportViewer.Items[iItem].SubItems[1].Text, fntDetailRegular, Brushes.Black, 470 + 60, iPosition + 2);
                iPosition += iItemHeight;
            }
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
            e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
            e.Graphics.DrawString("Расход:", fntDetailBold, Brushes.Black, 60 + 10, iPosition + 2);
            e.Graphics.DrawString(listviewReportViewer.Items[13].SubItems[1].Text, fntDetailBold, Brushes.Black, 470 + 60, iPosition + 2);
            iPosition += iItemHeight;
            for (int iItem = 14; iItem <= 17; iItem++)
            {
                e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
                e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
                e.Graphics.DrawString(listviewReportViewer.Items[iItem].SubItems[0].Text, fntDetailRegular, Brushes.Black, 60 + 10, iPosition + 2);
                e.Graphics.DrawString(listviewReportViewer.Items[iItem].SubItems[1].Text, fntDetailRegular, Brushes.Black, 470 + 60, iPosition + 2);
                iPosition += iItemHeight;
            }
            // Cash end of period from item 18.
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
            e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
            e.Graphics.DrawString("Конец периода", fntDetailRegular, Brushes.Black, 60 + 10, iPosition + 2);
            e.Graphics.DrawString(listviewReportViewer.Items[18].SubItems[1].Text, fntDetailBold, Brushes.Black, 470 + 60, iPosition + 2);

            iPosition += iItemHeight;
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, 2 * iItemHeight);
            iPosition += iItemHeight;
            // The non-cash block mirrors the cash block with items 21 to 32.
            e.Graphics.DrawString("Безналичные средства", fntHaderGroup, Brushes.Black, 60 + 10, iPosition + 2);

            iPosition += iItemHeight;
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
            e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
            e.Graphics.DrawString("Начало периода", fntDetailRegular, Brushes.Black, 60 + 10, iPosition + 2);
            e.Graphics.DrawString(listviewReportViewer.Items[21].SubItems[1].Text, fntDetailBold, Brushes.Black, 470 + 60, iPosition + 2);

            iPosition += iItemHeight;
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
            e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
            e.Graphics.DrawString("Приход:", fntDetailBold, Brushes.Black, 60 + 10, iPosition + 2);
            e.Graphics.DrawString(listviewReportViewer.Items[22].SubItems[1].Text, fntDetailBold, Brushes.Black, 470 + 60, iPosition + 2);
            iPosition += iItemHeight;
            for (int iItem = 23; iItem <= 26; iItem++)
            {
                e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
                e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
                e.Graphics.DrawString(listviewReportViewer.Items[iItem].SubItems[0].Text, fntDetailRegular, Brushes.Black, 60 + 10, iPosition + 2);
                e.Graphics.DrawString(listviewReportViewer.Items[iItem].SubItems[1].Text, fntDetailRegular, Brushes.Black, 470 + 60, iPosition + 2);
                iPosition += iItemHeight;
            }
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
            e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
            e.Graphics.DrawString("Расход:", fntDetailBold, Brushes.Black, 60 + 10, iPosition + 2);
            e.Graphics.DrawString(listviewReportViewer.Items[27].SubItems[1].Text, fntDetailBold, Brushes.Black, 470 + 60, iPosition + 2);
            iPosition += iItemHeight;
            // Items 28 to 31 are the non-cash expense kinds.
            for (int iItem = 28; iItem <= 31; iItem++)
            {
                e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
                e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
                e.Graphics.DrawString(listviewReportViewer.Items[iItem].SubItems[0].Text, fntDetailRegular, Brushes.Black, 60 + 10, iPosition + 2);
                e.Graphics.DrawString(listviewReportViewer.Items[iItem].SubItems[1].Text, fntDetailRegular, Brushes.Black, 470 + 60, iPosition + 2);
                iPosition += iItemHeight;
            }
            e.Graphics.DrawRectangle(blackPen, 60, iPosition, 700, iItemHeight);
            e.Graphics.DrawLine(blackPen, 520, iPosition, 520, iPosition + iItemHeight);
            e.Graphics.DrawString("Конец периода", fntDetailRegular, Brushes.Black, 60 + 10, iPosition + 2);
            // The last row is drawn at y 770 and ends at 790.
            e.Graphics.DrawString(listviewReportViewer.Items[32].SubItems[1].Text, fntDetailBold, Brushes.Black, 470 + 60, iPosition + 2);           
            // Passes 1 to the preview's ViewTotalPage. HasMorePages is never set, so it stays
            // false and printing ends after this page.
            m_fmPrintPreviewForm.ViewTotalPage(1);
        }
    }
}
