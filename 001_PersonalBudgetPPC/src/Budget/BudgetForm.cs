/*
 * Builds a read-only budget report for one business over a date period, with one tab per row of
 * table 5 of MainForm's UserDatabase. The caller sets BusinessID, BusinessName, StartDate and
 * EndDate through write-only properties before the form is shown; the Load handler then shows the
 * business and period and calls SetBudgetReport. That method creates a tab and a BudgetUserCtrl
 * per currency row, fills each control's list with a fixed 33-row layout, and computes cash
 * figures plus per-account cashless figures summed per currency. It then derives the top summary
 * rows by re-reading the cash and cashless rows' displayed text. Every value is written to a list
 * item by a fixed index, so the row layout and those index constants must change together.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Collections;

namespace PersonalBudgetPPC.Budget
{
    /// <summary>
    /// Keeps the report inputs in private fields set through the properties. The tab pages and
    /// their list contents are rebuilt from scratch each time SetBudgetReport runs.
    /// </summary>
    public class BudgetForm : Form
    {
        #region Declarations        

        /// <summary>
        /// Designer container, disposed in Dispose only when it is non-null. InitializeComponent
        /// never assigns it, so it stays null unless other code creates it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MainMenu menuMain;
        private MenuItem MenuItem_Close;
        private Label labelPeriod;
        /// <summary>
        /// Shows the business name only; it is read-only and skipped by tab navigation, so the user
        /// cannot edit the value the report was built for.
        /// </summary>
        private TextBox txtBusiness;
        private Label label1;
        /// <summary>
        /// Starts empty; SetBudgetReport adds one page per currency row. The page order must match
        /// the row order of table 5, because later loops index pages and currency rows with the
        /// same counter.
        /// </summary>
        private TabControl tabctrlBudget;
        /// <summary>
        /// Business filter compared with column 2 of tables 1 and 3, column 10 of table 8 and
        /// column 9 of table 10. If BusinessID is never set it stays 0, so only rows whose business
        /// column holds 0 are counted.
        /// </summary>
        private int m_iBusinessID = 0;
        

        /// <summary>
        /// Staging list of the tab pages created for the current report, one per table-5 row in row
        /// order. It is cleared at the start of SetBudgetReport so that pages from an earlier build
        /// are not added a second time.
        /// </summary>
        private ArrayList m_arrPage = new System.Collections.ArrayList();

        /// <summary>
        /// Shown in txtBusiness on load; it plays no part in filtering, which uses m_iBusinessID.
        /// </summary>
        private string m_strBusinessName = "";
        /// <summary>
        /// Period start kept as text. Convert.ToDateTime parses it under the current culture on
        /// every date comparison, so it must be parseable in that culture or SetBudgetReport throws
        /// FormatException. Rows dated before this day feed the opening balances.
        /// </summary>
        private string m_strStartDate = "";
        /// <summary>
        /// Period end as text, parsed the same way as the start date. Only the in-period checks use
        /// it, and those checks include both the start day and the end day.
        /// </summary>
        private string m_strEndDate = "";
        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Builds the controls only. The report itself is built in the Load handler, so properties
        /// set between construction and showing the form still take effect.
        /// </summary>
        public BudgetForm()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose call. The finalizer path
            // skips it, and base.Dispose still releases the form's own controls in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Initialize Component

        /// <summary>
        /// Lays out a 240x268 client area: the read-only business box and the period label sit at
        /// the top, and the tab control below is anchored on all four sides so it grows with the
        /// form. The close menu item and the Load handler are wired here. ControlBox is false, so
        /// the caption has no close box and the menu item closes the form instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Close = new System.Windows.Forms.MenuItem();
            this.labelPeriod = new System.Windows.Forms.Label();
            this.txtBusiness = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabctrlBudget = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.MenuItems.Add(this.MenuItem_Close);
            // 
            // MenuItem_Close
            // 
            this.MenuItem_Close.Text = "Закрыть";
            this.MenuItem_Close.Click += new System.EventHandler(this.MenuItem_Close_Click);
            // 
            // labelPeriod
            // 
            this.labelPeriod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelPeriod.Location = new System.Drawing.Point(3, 29);
            this.labelPeriod.Name = "labelPeriod";
            this.labelPeriod.Size = new System.Drawing.Size(234, 15);
            this.labelPeriod.Text = "Период:";
            // 
            // txtBusiness
            // 
            this.txtBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBusiness.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtBusiness.Location = new System.Drawing.Point(87, 5);
            this.txtBusiness.Name = "txtBusiness";
            this.txtBusiness.ReadOnly = true;
            this.txtBusiness.Size = new System.Drawing.Size(150, 19);
            this.txtBusiness.TabIndex = 0;
            this.txtBusiness.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 15);
            this.label1.Text = "Деятельность:";
            // 
            // tabctrlBudget
            // 
            this.tabctrlBudget.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabctrlBudget.Dock = System.Windows.Forms.DockStyle.None;
            this.tabctrlBudget.Location = new System.Drawing.Point(0, 51);
            this.tabctrlBudget.Name = "tabctrlBudget";
            this.tabctrlBudget.SelectedIndex = 0;
            this.tabctrlBudget.Size = new System.Drawing.Size(240, 214);
            this.tabctrlBudget.TabIndex = 1;
            // 
            // BudgetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.tabctrlBudget);
            this.Controls.Add(this.labelPeriod);
            this.Controls.Add(this.txtBusiness);
            this.Controls.Add(this.label1);
            this.Menu = this.menuMain;
            this.Name = "BudgetForm";
            this.Text = "Бюджет";
            this.Load += new System.EventHandler(this.BudgetForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        #region Properties

        /// <summary>
        /// Write-only. SetBudgetReport reads the value when the form loads, so it must be set
        /// before the form is shown. The private SetBudgetReport is called only from Load, so
        /// setting the value afterwards does not change the displayed report.
        /// </summary>
        public int BusinessID
        {   
            set
            {
                m_iBusinessID = value;
            }
        }

        /// <summary>
        /// Write-only text copied into txtBusiness in the Load handler. Set it before the form is
        /// shown.
        /// </summary>
        public string BusinessName
        {
            set
            {
                m_strBusinessName = value;
            }
        }

        /// <summary>
        /// Write-only. The string must parse with Convert.ToDateTime under the current culture,
        /// because every opening-balance and in-period test parses it again. It is also shown
        /// unchanged in the period label.
        /// </summary>
        public string StartDate
        {
            set
            {
                m_strStartDate = value;
            }
        }

        /// <summary>
        /// Write-only upper bound for the in-period tests, which include this day itself. The
        /// opening-balance tests never read it.
        /// </summary>
        public string EndDate
        {
            set
            {
                m_strEndDate = value;
            }
        }

        #endregion        

        /// <summary>
        /// Runs in five phases: rebuild one tab and BudgetUserCtrl per table-5 row; append the
        /// budget, cash and cashless list rows to every tab; compute cash figures per currency;
        /// compute cashless figures per account and sum them per currency; derive the budget rows
        /// from the cash and cashless rows. Every row value is read through direct casts, so
        /// integer columns must hold boxed int and amount columns boxed decimal. Any other stored
        /// type, including DBNull, throws InvalidCastException. The later phases depend on the row
        /// indexes fixed by the earlier ones.
        /// </summary>
        private void SetBudgetReport()
        {
            //clear all TabControl
            m_arrPage.Clear();
            // Removes the pages from an earlier build before new ones are added. Together with
            // clearing m_arrPage, this keeps tab i aligned with currency row i.
            tabctrlBudget.TabPages.Clear();

            //add tabpage
            foreach (DataRow dr_Currency in MainForm.GetMainForm().UserDatabase.Tables[5].Rows)
            {                
                // One page per table-5 row. Column 2 supplies the caption. Column 0, read later,
                // is the currency id that every amount filter matches.
                TabPage myTabPage = new TabPage();
                myTabPage.Text = dr_Currency[2].ToString();
                m_arrPage.Add(myTabPage);
            }

            // Each page receives exactly one control, so Controls[0] in every later access is that
            // BudgetUserCtrl. Putting another control ahead of it on a page would make every cast
            // below throw.
            for(int i = 0; i < m_arrPage.Count; i++)
            {
                //add BudgetUserCtrl to TabPage
                ((TabPage)m_arrPage[i]).Controls.Add(new BudgetUserCtrl());

                //add tab to tabcontrol
                tabctrlBudget.Controls.Add((TabPage)m_arrPage[i]);

                //dock to [i] tab usercontrol
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).Dock = DockStyle.Fill;
            }
            
            //итоговый бюджет
            for(int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
            {
                //'Итоговый бюджет'
                ListViewItem item4TempBudget = new ListViewItem();
                // Budget section, indexes 0 to 5 of each list: 0 header with an empty value, 1
                // opening, 2 inflow total, 3 outflow total, 4 closing, 5 blank separator. The
                // sections are appended in separate loops, so every tab gets all budget rows
                // before any cash rows. That ordering fixes the cash section at 6 and the cashless
                // section at 20.
                item4TempBudget.ForeColor = Color.Maroon;
                item4TempBudget.Text = "Итоговый бюджет";
                item4TempBudget.SubItems.Add("");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4TempBudget);

                //'Начало периода'
                ListViewItem item4BudgetInit = new ListViewItem();
                // Opening and closing rows use white on CornflowerBlue throughout the report.
                // Totals use MediumBlue on Gainsboro, and section headers use Maroon text. The
                // value cell starts as the literal '0,00' and is overwritten later.
                item4BudgetInit.BackColor = Color.CornflowerBlue;
                item4BudgetInit.ForeColor = Color.White;
                item4BudgetInit.Text = "Начало периода";
                item4BudgetInit.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4BudgetInit);

                //'Итоговый приход'
                ListViewItem item4BudgetCome = new ListViewItem();
                item4BudgetCome.BackColor = Color.Gainsboro;
                item4BudgetCome.ForeColor = Color.MediumBlue;
                item4BudgetCome.Text = "Итоговый приход";
                item4BudgetCome.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4BudgetCome);

                // Index 3. The final summary pass fills it with the sum of items 13 and 27.
                ListViewItem item4BudgetPay = new ListViewItem();
                item4BudgetPay.BackColor = Color.Gainsboro;
                item4BudgetPay.ForeColor = Color.MediumBlue;
                item4BudgetPay.Text = "Итоговый расход";
                item4BudgetPay.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4BudgetPay);

                //'Конец периода'
                ListViewItem item4FinalBudget = new ListViewItem();
                item4FinalBudget.BackColor = Color.CornflowerBlue;
                item4FinalBudget.ForeColor = Color.White;
                item4FinalBudget.Text = "Конец периода";
                item4FinalBudget.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4FinalBudget);

                // '---'
                ListViewItem dashline4BudgetEnd = new ListViewItem();
                // Blank separator at index 5. It is never written, but removing it would shift
                // every cash and cashless index by one.
                dashline4BudgetEnd.Text = "";
                dashline4BudgetEnd.SubItems.Add("");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(dashline4BudgetEnd);
            }

            //наличные средства
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
            {
                //'Наличные средства'
                ListViewItem item4TempCashMoney = new ListViewItem();
                // Cash section, indexes 6 to 19: 6 header, 7 opening, 8 inflow total, 9 to 12
                // inflow breakdown, 13 outflow total, 14 to 17 outflow breakdown, 18 closing, 19
                // separator. The constants in the cash computation and in the summary pass depend
                // on exactly this order.
                item4TempCashMoney.ForeColor = Color.Maroon;
                item4TempCashMoney.Text = "Наличные средства";
                item4TempCashMoney.SubItems.Add("");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4TempCashMoney);

                //'Начало периода'
                ListViewItem item4CashInit = new ListViewItem();
                item4CashInit.BackColor = Color.CornflowerBlue;
                item4CashInit.ForeColor = Color.White;
                item4CashInit.Text = "Начало периода";
                item4CashInit.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashInit);

                //'Приход'
                ListViewItem item4CashCome = new ListViewItem();
                item4CashCome.BackColor = Color.Gainsboro;
                item4CashCome.ForeColor = Color.MediumBlue;
                item4CashCome.Text = "Приход:";
                item4CashCome.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashCome);

                // The four inflow breakdown rows, indexes 9 to 12, are filled in this order from
                // table-2 income, flag-1 table-10 rows, flag-0 table-10 rows and type-0 table-9
                // rows. LemonChiffon marks cash breakdown rows, while the cashless section uses
                // LightCyan.
                ListViewItem item4CashCome_Income = new ListViewItem();
                item4CashCome_Income.BackColor = Color.LemonChiffon;   
                item4CashCome_Income.Text = "Доходы";
                item4CashCome_Income.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashCome_Income);

                ListViewItem item4CashCome_Buy = new ListViewItem();
                item4CashCome_Buy.BackColor = Color.LemonChiffon;   
                item4CashCome_Buy.Text = "Покупка валюты";
                item4CashCome_Buy.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashCome_Buy);

                ListViewItem item4CashCome_Conv = new ListViewItem();
                item4CashCome_Conv.BackColor = Color.LemonChiffon;   
                item4CashCome_Conv.Text = "Конвертация валюты";
                item4CashCome_Conv.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashCome_Conv);

                ListViewItem item4CashCome_LoansIncome = new ListViewItem();
                item4CashCome_LoansIncome.BackColor = Color.LemonChiffon;
                item4CashCome_LoansIncome.Text = "Получено кредитов";
                item4CashCome_LoansIncome.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashCome_LoansIncome);

                //'Расход'
                ListViewItem item4CashPay = new ListViewItem();
                item4CashPay.BackColor = Color.Gainsboro;
                item4CashPay.ForeColor = Color.MediumBlue;
                item4CashPay.Text = "Расход:";
                item4CashPay.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashPay);

                // The four outflow breakdown rows, indexes 14 to 17, are filled from table-4
                // spending, flag-0 table-10 rows, flag-1 table-10 rows and type-1 or type-2
                // table-9 rows.
                ListViewItem item4CashPay_Spending = new ListViewItem();
                item4CashPay_Spending.BackColor = Color.LemonChiffon;
                item4CashPay_Spending.Text = "Расходы";
                item4CashPay_Spending.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashPay_Spending);

                ListViewItem item4CashPay_Sell = new ListViewItem();
                item4CashPay_Sell.BackColor = Color.LemonChiffon;
                item4CashPay_Sell.Text = "Продажа валюты";
                item4CashPay_Sell.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashPay_Sell);

                ListViewItem item4CashPay_Conv = new ListViewItem();
                item4CashPay_Conv.BackColor = Color.LemonChiffon;   
                item4CashPay_Conv.Text = "Конвертация валюты";
                item4CashPay_Conv.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashPay_Conv);
                
                ListViewItem item4CashPay_LoansPayed = new ListViewItem();
                item4CashPay_LoansPayed.BackColor = Color.LemonChiffon;
                item4CashPay_LoansPayed.Text = "Погашено кредитов";
                item4CashPay_LoansPayed.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashPay_LoansPayed);

                //'Конец периода'
                ListViewItem item4FinalCash = new ListViewItem();
                item4FinalCash.BackColor = Color.CornflowerBlue;
                item4FinalCash.ForeColor = Color.White;
                item4FinalCash.Text = "Конец периода";
                item4FinalCash.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4FinalCash);

                // '---'
                ListViewItem dashline4CashEnd = new ListViewItem();
                // Separator at index 19, never written. It keeps the cashless section starting at
                // 20.
                dashline4CashEnd.Text = "";
                dashline4CashEnd.SubItems.Add("");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(dashline4CashEnd);
            }

            //безналичные средства
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
            {                
                //'Безналичные средства'
                ListViewItem item4TempCashlessMoney = new ListViewItem();
                // Cashless section, indexes 20 to 32. It has the same inner order as the cash
                // section but no trailing separator, so each list ends with 33 rows. That count
                // matches the length of dcCashlessSum, which is indexed by these positions.
                item4TempCashlessMoney.ForeColor = Color.Maroon;
                item4TempCashlessMoney.Text = "Безналичные средства";
                item4TempCashlessMoney.SubItems.Add("");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4TempCashlessMoney);

                //'Начало периода'
                ListViewItem item4CashlessInit = new ListViewItem();
                item4CashlessInit.BackColor = Color.CornflowerBlue;
                item4CashlessInit.ForeColor = Color.White;
                item4CashlessInit.Text = "Начало периода";
                item4CashlessInit.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashlessInit);

                //'Приход'
                ListViewItem item4CashlessCome = new ListViewItem();
                item4CashlessCome.BackColor = Color.Gainsboro;
                item4CashlessCome.ForeColor = Color.MediumBlue;
                item4CashlessCome.Text = "Приход:";
                item4CashlessCome.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashlessCome);

                // Indexes 23 to 26 receive cashless inflow parts in the same order as cash rows 9
                // to 12. Each value is the running sum over all accounts of the tab's currency.
                ListViewItem item4CashlessCome_Income = new ListViewItem();
                item4CashlessCome_Income.BackColor = Color.LightCyan;    
                item4CashlessCome_Income.Text = "Доходы";
                item4CashlessCome_Income.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashlessCome_Income);

                ListViewItem item4CashlessCome_Buy = new ListViewItem();
                item4CashlessCome_Buy.BackColor = Color.LightCyan;    
                item4CashlessCome_Buy.Text = "Покупка валюты";
                item4CashlessCome_Buy.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashlessCome_Buy);

                ListViewItem item4CashlessCome_Conv = new ListViewItem();
                item4CashlessCome_Conv.BackColor = Color.LightCyan;    
                item4CashlessCome_Conv.Text = "Конвертация валюты";
                item4CashlessCome_Conv.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashlessCome_Conv);
                
                ListViewItem item4CashlessCome_LoansIncome = new ListViewItem();
                item4CashlessCome_LoansIncome.BackColor = Color.LightCyan;
                item4CashlessCome_LoansIncome.Text = "Получено кредитов";
                item4CashlessCome_LoansIncome.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashlessCome_LoansIncome);

                //'Расход'
                ListViewItem item4CashlessPay = new ListViewItem();
                item4CashlessPay.BackColor = Color.Gainsboro;
                item4CashlessPay.ForeColor = Color.MediumBlue;
                item4CashlessPay.Text = "Расход:";
                item4CashlessPay.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashlessPay);

                ListViewItem item4CashlessPay_Spending = new ListViewItem();
                item4CashlessPay_Spending.BackColor = Color.LightCyan;    
                item4CashlessPay_Spending.Text = "Расходы";
                item4CashlessPay_Spending.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashlessPay_Spending);

                ListViewItem item4CashlessPay_Sell = new ListViewItem();
                item4CashlessPay_Sell.BackColor = Color.LightCyan;    
                item4CashlessPay_Sell.Text = "Продажа валюты";
                item4CashlessPay_Sell.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashlessPay_Sell);

                ListViewItem item4CashlessPay_Conv = new ListViewItem();
                item4CashlessPay_Conv.BackColor = Color.LightCyan;    
                item4CashlessPay_Conv.Text = "Конвертация валюты";
                item4CashlessPay_Conv.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashlessPay_Conv);
                
                // Index 31, the last outflow breakdown row, matching cash row 17. Item 32, the
                // cashless closing row, follows it.
                ListViewItem item4CashlessPay_LoansPayed = new ListViewItem();
                item4CashlessPay_LoansPayed.BackColor = Color.LightCyan;
                item4CashlessPay_LoansPayed.Text = "Погашено кредитов";
                item4CashlessPay_LoansPayed.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4CashlessPay_LoansPayed);

                //'Конец периода'
                ListViewItem item4FinalCashless = new ListViewItem();
                item4FinalCashless.BackColor = Color.CornflowerBlue;
                item4FinalCashless.ForeColor = Color.White;
                item4FinalCashless.Text = "Конец периода";
                item4FinalCashless.SubItems.Add("0,00");
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items.Add(item4FinalCashless);
            }
            
            //добавляем данные
           
            //таблица бюджета
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
            {
                //наличные средства
                int iManyTimesID = 0;
                // Currency id of this tab, read from column 0 of table 5. Every cash amount below
                // must carry this id in its own currency column.
                int iFoundCurrencyID = (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0];
                // All accumulators start at 0 for each currency, so a currency with no matching
                // rows shows 0 in every cash row, rounded by SetRound.
                decimal dcTempBudget = 0;
                decimal dcManyTimesBalanc = 0;
                decimal dcBudgetInit = 0;
                decimal dcBudgetEnd = 0;

                // Inflow parts of the opening cash balance. The same variables are reset and
                // reused for the in-period figures after the opening balance has been written.
                decimal dcIncome = 0;
                decimal dcLallocate = 0;
                decimal dcBcashExchange = 0;


                //'Доход'
                for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; j++)
                {
                    // Table-1 rows are filtered by business in column 2. Each matching row's id in
                    // column 0 links child rows in table 2 through column 4. The nested loops cost
                    // rows1 × rows2 comparisons for every currency.
                    if (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][2])
                    {
                        // iManyTimesID is shared by the income and spending walks and is simply
                        // overwritten by each parent row. It carries nothing between those walks.
                        iManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][0];
                        for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                        {
                            // A table-2 row counts as cash when its column 6 holds -1 rather than
                            // an account id. The cashless pass instead matches column 6 to an
                            // account from table 7. Column 5 must equal this tab's currency.
                            if ((iManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4]) &&
                                ((int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][6] == -1) &&
                                (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][5]))
                            {
                                //начало периода
                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                                {
                                    // Adds the amount from column 2. Only dates strictly before
                                    // the start day feed the opening balance. .Date drops the time
                                    // of day, so an entry at 10:00 on the start day is left for
                                    // the period figures instead.
                                    dcIncome += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                }
                            }
                        }
                    }
                }

                //'Перевод валюты'
                for (int l1 = 0; l1 < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; l1++)
                {
                    // Table-10 rows with flag column 2 equal to 1 count as a cash inflow when
                    // their column 5 is -1 and column 6 is this currency. The plain amount in
                    // column 7 is added. Column 9 ties the row to the business.
                    if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l1][2] == 1) &&
                        (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l1][9]) &&
                        ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l1][5] == -1) &&
                        (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l1][6]))
                    {
                        //начало периода
                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l1][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                        {
                            // Date values are turned into text and parsed back with
                            // Convert.ToDateTime, both under the current culture, before only
                            // their day parts are compared.
                            dcLallocate += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l1][7];
                        }
                    }
                }

                //'Обмен валюты без наличных'
                for (int l2 = 0; l2 < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; l2++)
                {
                    // The same inflow pair (columns 5 and 6) with flag 0 is summed separately,
                    // because these rows add a product rather than column 7 alone.
                    if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l2][2] == 0) &&
                        (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l2][9]) &&
                        ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l2][5] == -1) &&
                        (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l2][6]))
                    {
                        //начало периода
                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l2][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                        {
                            // For flag-0 inflows the amount is column 7 times column 8; for
                            // example, 100 and 0.5 add 50. The outflow side reverses this pairing:
                            // flag 0 adds column 7 alone and flag 1 adds the product.
                            dcBcashExchange += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l2][7] * (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l2][8];
                        }
                    }
                }

                //'Изменение остатка'
                for (int l3 = 0; l3 < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; l3++)
                {
                    // Table-8 rows belong to this business through column 10 and to this currency
                    // through column 4. Their id in column 0 links table-9 rows through column 6.
                    if ((m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[l3][10]) &&
                        (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[l3][4]))
                    {
                        // Only table-9 rows that point to this table-8 row are summed, so the
                        // business and currency checks above also cover the table-9 amounts.
                        int iActionID = (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[l3][0];
                        for (int l4 = 0; l4 < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; l4++)
                        {
                            // A table-9 row of type 0 in column 3 counts as an inflow; the payment
                            // loops take types 1 and 2. For cash, column 5 must be -1. The amount
                            // is read from column 2.
                            if (((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[l4][3] == 0) &&
                                ((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[l4][5] == -1) &&
                                (iActionID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[l4][6]))
                            {
                                //начало периода
                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[l4][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                                {
                                    dcManyTimesBalanc += (decimal)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[l4][2];
                                }
                            }
                        }
                    }
                }

                // Opening inflow total before the start day, for example 100 income + 50 from
                // transfers + 0 + 0 = 150. It is kept in dcTempBudget until the opening balance is
                // computed.
                dcTempBudget = dcIncome + dcLallocate + dcBcashExchange + dcManyTimesBalanc;
                
                // Outflow parts of the opening balance. They are reused, after a reset, for the
                // in-period outflows.
                decimal dcSpending = 0;
                decimal dcRtransfer = 0;
                decimal dcBcashExchangePay = 0;
                decimal dcManyTimesBalancPay = 0;

                //'Расходы'
                for (int m1 = 0; m1 < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; m1++)
                {
                    // Same parent and child walk as for income, but over tables 3 and 4. Table-4
                    // rows link through column 4 and are checked for -1 in column 6 and the
                    // currency in column 5, just as table 2 is.
                    if (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[m1][2])
                    {
                        iManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[m1][0];
                        for (int m2 = 0; m2 < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; m2++)
                        {
                            if ((iManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[m2][4]) && 
                                ((int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[m2][6] == -1) && 
                                (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[m2][5]))
                            {
                                //начало периода
                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[m2][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                                {
                                    // The spending amount comes from column 3 of table 4, whereas
                                    // table-2 income takes column 2.
                                    dcSpending += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[m2][3];
                                }
                            }
                        }
                    }
                }

                //'Перевод валюты'
                for (int n = 0; n < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; n++)
                {
                    // Cash outflow transfers match the column 3 and 4 pair (-1 and this currency),
                    // where inflows matched columns 5 and 6. One table-10 row can therefore count
                    // as an inflow for the currency in column 6 and as an outflow for the currency
                    // in column 4.
                    if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][2] == 0) &&
                        (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][9]) &&
                        ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][3] == -1) &&
                        (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][4]))
                    {
                        //начало периода
                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                        {
                            dcRtransfer += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][7];
                        }
                    }
                }

                //'Обмен валюты без наличных'
                for (int m3 = 0; m3 < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; m3++)
                {
                    // Flag-1 rows on the outflow pair add column 7 times column 8. This mirrors
                    // the inflow side, where flag 0 took the product.
                    if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[m3][2] == 1) &&
                        (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[m3][9]) &&
                        ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[m3][3] == -1) &&
                        (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[m3][4]))
                    {
                        //начало периода
                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[m3][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                        {
                            dcBcashExchangePay += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[m3][7] * (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[m3][8];
                        }
                    }
                }

                //'Изменение остатка'
                for (int m4 = 0; m4 < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; m4++)
                {
                    // Outflow balance changes reuse the table-8 business and currency filter from
                    // the inflow side.
                    if ((m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[m4][10]) &&
                        (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[m4][4]))
                    {
                        int ManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[m4][0];
                        for (int m5 = 0; m5 < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; m5++)
                        {
                            // Types 1 and 2 of table-9 column 3 are both taken as outflows and
                            // summed into one figure. Column 5 must still be -1 for the cash
                            // section.
                            if (((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[m5][3] == 1) || 
                                ((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[m5][3] == 2))
                            {
                                if (((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[m5][5] == -1) &&
                                    (ManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[m5][6]))
                                {
                                    //начало периода
                                    if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[m5][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                                    {
                                        dcManyTimesBalancPay += (decimal)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[m5][2];
                                    }
                                }
                            }
                        }
                    }
                }

                // Opening cash balance = opening inflows - opening outflows, written to item 7.
                // For example, 150 in and 30 out give 120. Every matching row dated before the
                // start day counts; there is no lower date bound.
                dcBudgetInit = dcTempBudget - (dcSpending + dcRtransfer + dcBcashExchangePay + dcManyTimesBalancPay);
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[7].SubItems[1].Text = MainForm.SetRound(dcBudgetInit, 2);

                // The reset is needed because the opening pass left its sums in these variables.
                // Without it, the in-period rows would show opening and period amounts added
                // together. dcBudgetInit keeps the opening balance for the closing line.
                dcIncome = 0;
                dcLallocate = 0;
                dcBcashExchange = 0;
                dcManyTimesBalanc = 0;

                //'Доход'
                for (int o1 = 0; o1 < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; o1++)
                {
                    if (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[o1][2])
                    {
                        iManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[o1][0];
                        for (int o2 = 0; o2 < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; o2++)
                        {
                            if ((iManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[o2][4]) &&
                                ((int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[o2][6] == -1) &&
                                (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[o2][5]))
                            {
                                //указанный период
                                if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[o2][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                                    (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[o2][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                                {
                                    // The in-period test includes both the start and the end day.
                                    // The summed income is written to item 9 once the loop ends.
                                    dcIncome += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[o2][2];
                                }
                            }
                        }
                    }
                }
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[9].SubItems[1].Text = MainForm.SetRound(dcIncome, 2);

                //'Перевод валюты'
                for (int q1 = 0; q1 < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; q1++)
                {
                    // The in-period version of the flag-1 inflow transfers. The result goes to
                    // item 10.
                    if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q1][2] == 1) &&
                        (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q1][9]) &&
                        ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q1][5] == -1) &&
                        (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q1][6]))
                    {
                        //указанный период
                        if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q1][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                            (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q1][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                        {
                            dcLallocate += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q1][7];
                        }
                    }
                }
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[10].SubItems[1].Text = MainForm.SetRound(dcLallocate, 2);

                //'Обмен валюты без наличных'
                for (int q2 = 0; q2 < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; q2++)
                {
                    // The in-period version of the flag-0 inflows, using column 7 times column 8.
                    // The result goes to item 11.
                    if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][2] == 0) &&
                        (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][9]) &&
                        ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][5] == -1) &&
                        (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][6]))
                    {
                        //указанный период
                        if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                            (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                        {
                            dcBcashExchange += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][7] * (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][8];
                        }
                    }
                }
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[11].SubItems[1].Text = MainForm.SetRound(dcBcashExchange, 2);

                //'Изменение остатка'
                for (int q3 = 0; q3 < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; q3++)
                {
                    // The in-period type-0 balance changes. The result goes to item 12.
                    if ((m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[q3][10]) &&
                        (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[q3][4]))
                    {
                        int ManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[q3][0];
                        for (int q4 = 0; q4 < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; q4++)
                        {
                            if (((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[q4][3] == 0) &&
                                ((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[q4][5] == -1) &&
                                (ManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[q4][6]))
                            {
                                //указанный период
                                if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[q4][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                                    (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[q4][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                                {
                                    dcManyTimesBalanc += (decimal)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[q4][2];
                                }
                            }
                        }
                    }
                }
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[12].SubItems[1].Text = MainForm.SetRound(dcManyTimesBalanc, 2);

                // Inflow total for the period, written to item 8. For example, income 40 + 0 + 0 +
                // 0 = 40.
                dcTempBudget = dcIncome + dcLallocate + dcBcashExchange + dcManyTimesBalanc;
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[8].SubItems[1].Text = MainForm.SetRound(dcTempBudget , 2);

                // Outflow sums are reset before the period pass for the same reason as the inflow
                // sums above.
                dcSpending = 0;
                dcRtransfer = 0;
                dcBcashExchangePay = 0;
                dcManyTimesBalancPay = 0;

                //'Расходы'
                for (int s1 = 0; s1 < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; s1++)
                {
                    // In-period spending from table 4, column 3. The result goes to item 14.
                    if (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[s1][2])
                    {
                        iManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[s1][0];
                        for (int s2 = 0; s2 < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; s2++)
                        {
                            if ((iManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[s2][4]) &&
                                ((int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[s2][6] == -1) &&
                                (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[s2][5]))
                            {
                                //указанный период
                                if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[s2][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                                    (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[s2][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                                {
                                    dcSpending += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[s2][3];
                                }
                            }
                        }
                    }
                }
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[14].SubItems[1].Text = MainForm.SetRound(dcSpending, 2);

                //'Перевод валюты'
                for (int t1 = 0; t1 < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; t1++)
                {
                    // In-period flag-0 outflow transfers on columns 3 and 4. The result goes to
                    // item 15.
                    if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t1][2] == 0) &&
                        (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t1][9]) &&
                        ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t1][3] == -1) &&
                        (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t1][4]))
                    {
                        //указанный период
                        if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t1][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                            (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t1][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                        {
                            dcRtransfer += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t1][7];
                        }
                    }
                }
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[15].SubItems[1].Text = MainForm.SetRound(dcRtransfer, 2);

                //'Обмен валюты без наличных'
                for (int t2 = 0; t2 < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; t2++)
                {
                    // In-period flag-1 outflows, using column 7 times column 8. The result goes to
                    // item 16.
                    if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][2] == 1) &&
                        (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][9]) &&
                        ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][3] == -1) &&
                        (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][4]))
                    {
                        //указанный период
                        if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                            (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                        {
                            dcBcashExchangePay += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][7] * (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][8];
                        }
                    }
                }
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[16].SubItems[1].Text = MainForm.SetRound(dcBcashExchangePay, 2);

                //'Изменение остатка'
                for (int t3 = 0; t3 < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; t3++)
                {
                    if ((m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[t3][10]) &&
                        (iFoundCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[t3][4]))
                    {
                        int ManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[t3][0];
                        for (int t4 = 0; t4 < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; t4++)
                        {
                            // In-period type-1 and type-2 balance changes. The result goes to item
                            // 17.
                            if (((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][3] == 1) ||
                                ((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][3] == 2))
                            {
                                if (((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][5] == -1) &&
                                    (ManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][6]))
                                {
                                    //указанный период
                                    if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                                        (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                                    {
                                        dcManyTimesBalancPay += (decimal)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][2];
                                    }
                                }
                            }
                        }
                    }
                }
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[17].SubItems[1].Text = MainForm.SetRound(dcManyTimesBalancPay, 2);

                // dcTempBudget is reused for the outflow total, item 13. The inflow total it held
                // is already in item 8, and the closing line below works from the individual parts
                // instead.
                dcTempBudget = dcSpending + dcRtransfer + dcBcashExchangePay + dcManyTimesBalancPay;
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[13].SubItems[1].Text = MainForm.SetRound(dcTempBudget , 2);

                // Closing cash balance, item 18: the opening balance plus each in-period inflow
                // part minus each outflow part. Continuing the example, 120 + 40 - 10 = 150.
                dcBudgetEnd = dcBudgetInit + dcIncome + dcLallocate + dcBcashExchange + dcManyTimesBalanc - dcSpending - dcRtransfer - dcBcashExchangePay - dcManyTimesBalancPay;
                ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[18].SubItems[1].Text = MainForm.SetRound(dcBudgetEnd , 2);
            }

            //безналичные средства
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
            {
                // Cashless pass: for each currency, every table-7 account of that currency is
                // walked, and that account's figures are added into running per-row sums.
                int iManyTimesID = 0;
                decimal dcTempBudget = 0;
                decimal dcTempPay = 0;
                decimal dcCashInit = 0;
                decimal dcCashEnd = 0;
                // Indexed by list position: slot 21 holds the opening sum, 22 and 27 the totals,
                // 23 to 26 and 28 to 31 the parts, and 32 the closing sum. Slots 0 to 20 are never
                // touched. A new array per currency keeps sums from one tab out of another.
                decimal[] dcCashlessSum = new decimal[33]; //суммы строк по всем безналичным счетам валюты

                // If no table-7 row carries this currency, none of items 21 to 32 is written, and
                // they keep their '0,00' placeholders into the summary pass.
                for (int c = 0; c < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; c++)
                {
                    // A table-7 row belongs to this tab when its column 3 equals the currency id
                    // in column 0 of table 5.
                    if ((int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0] == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[c][3])
                    {
                        // The account id from column 0 is matched against table-2 and table-4
                        // column 6, table-10 columns 3 and 5, and table-9 column 5.
                        int iAccountID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[c][0];

                        // Declared inside the account loop, so every account starts from 0. Only
                        // dcCashlessSum carries values from one account to the next.
                        decimal dcIncome = 0;
                        decimal dcLallocate = 0;
                        decimal dcBcashExchange = 0;
                        decimal dcManyTimesBalanc = 0;
                        decimal dcSpending = 0;
                        decimal dcRtransfer = 0;
                        decimal dcBcashExchangePay = 0;
                        decimal dcManyTimesBalancPay = 0;

                        //'Доход'
                        for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; j++)
                        {
                            if (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][2])
                            {
                                iManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[j][0];
                                for (int k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; k++)
                                {
                                    // Cashless income matches on business, parent link and account
                                    // only. Unlike the cash pass, no separate currency column is
                                    // checked, since the account's currency was already checked
                                    // against table 7.
                                    if ((iManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][4]) &&
                                        (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][6]))
                                    {
                                        //начало периода
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                                        {
                                            dcIncome += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[k][2];
                                        }
                                    }
                                }
                            }
                        }

                        //'Перевод валюты'
                        for (int l = 0; l < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; l++)
                        {
                            // Flag-1 transfers whose column 5 equals this account count as its
                            // inflow, adding column 7. Column 6 is not compared here.
                            if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l][2] == 1) &&
                                (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l][9]) &&
                                (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l][5]))
                            {
                                //начало периода
                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                                {
                                    dcLallocate += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l][7];
                                }
                            }
                        }

                        //'Обмен валюты без наличных'
                        for (int l = 0; l < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; l++)
                        {
                            // Flag-0 transfers into this account, matched on column 5, add column
                            // 7 times column 8, as on the cash side.
                            if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l][2] == 0) &&
                                (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l][9]) &&
                                (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l][5]))
                            {
                                //начало периода
                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                                {
                                    dcBcashExchange += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l][7] * (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[l][8];
                                }
                            }
                        }

                        //'Изменение остатка'
                        for (int l = 0; l < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; l++)
                        {
                            // Table 8 is still filtered by business and by this tab's currency.
                            // The account is then matched on table-9 column 5 instead of -1.
                            if ((m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[l][10]) &&
                                ((int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0] == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[l][4]))
                            {
                                int ManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[l][0];
                                for (int m = 0; m < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; m++)
                                {
                                    if (((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[m][3] == 0) &&
                                        (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[m][5]) &&
                                        (ManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[m][6]))
                                    {
                                        //начало периода
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[m][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                                        {
                                            dcManyTimesBalanc += (decimal)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[m][2];
                                        }
                                    }
                                }
                            }
                        }

                        // Opening inflow for this account alone. dcTempBudget is reassigned, not
                        // added to, for each account.
                        dcTempBudget = dcIncome + dcLallocate + dcBcashExchange + dcManyTimesBalanc;

                        //'Расходы'
                        for (int m = 0; m < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; m++)
                        {
                            if (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[m][2])
                            {
                                iManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[m][0];
                                for (int n = 0; n < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; n++)
                                {
                                    // Spending for this account comes from table-4 rows whose
                                    // column 6 equals the account id, with the amount in column 3.
                                    if ((iManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[n][4]) && 
                                        (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[n][6]))
                                    {
                                        //начало периода
                                        if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[n][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                                        {
                                            dcSpending += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[n][3];
                                        }
                                    }
                                }
                            }
                        }

                        //'Перевод валюты'
                        for (int n = 0; n < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; n++)
                        {
                            // Outflow transfers match the account on column 3, mirroring the cash
                            // side's use of columns 3 and 4 for outflows.
                            if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][2] == 0) &&
                                (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][9]) &&
                                (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][3]))
                            {
                                //начало периода
                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                                {
                                    dcRtransfer += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][7];
                                }
                            }
                        }

                        //'Обмен валюты без наличных'
                        for (int n = 0; n < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; n++)
                        {
                            // Flag-1 outflows from this account add column 7 times column 8.
                            if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][2] == 1) &&
                                 (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][9]) &&
                                 (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][3]))
                            {
                                //начало периода
                                if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                                {
                                    dcBcashExchangePay += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][7] * (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[n][8];
                                }
                            }
                        }

                        //'Изменение остатка'
                        for (int n = 0; n < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; n++)
                        {
                            // Outflow balance changes reuse the business and currency filter on
                            // table 8 and then match the account on table-9 column 5.
                            if ((m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[n][10]) &&
                                ((int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0] == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[n][4]))
                            {
                                int ManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[n][0];
                                for (int o = 0; o < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; o++)
                                {
                                    if (((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[o][3] == 1) || 
                                        ((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[o][3] == 2))
                                    {
                                        if ((iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[o][5]) &&
                                            (ManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[o][6]))
                                        {
                                            //начало периода
                                            if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[o][1].ToString()).Date < Convert.ToDateTime(m_strStartDate).Date)
                                            {
                                                dcManyTimesBalancPay += (decimal)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[o][2];
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Opening outflow for this account. dcCashInit is that account's opening
                        // balance and is kept for its closing figure.
                        dcTempPay = dcSpending + dcRtransfer + dcBcashExchangePay + dcManyTimesBalancPay;
                        // Item 21 shows the running opening sum over the accounts processed so
                        // far. Because the += sits inside the call, the new total is what SetRound
                        // receives. With accounts at 200 and -50, item 21 reads 200 after the
                        // first and 150 after the second.
                        dcCashInit = dcTempBudget - dcTempPay; 
                        ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[21].SubItems[1].Text = MainForm.SetRound(dcCashlessSum[21] += dcCashInit, 2);

                        // Resets this account's inflow parts before its in-period pass, so opening
                        // amounts do not leak into items 23 to 26.
                        dcIncome = 0;
                        dcLallocate = 0;
                        dcBcashExchange = 0;
                        dcManyTimesBalanc = 0;

                        //'Доход'
                        for (int o1 = 0; o1 < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; o1++)
                        {
                            if (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[o1][2])
                            {
                                iManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[o1][0];
                                for (int o2 = 0; o2 < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; o2++)
                                {
                                    // In-period income for this account, inclusive of both end
                                    // days. It is added into slot 23, and item 23 is rewritten
                                    // with the new sum.
                                    if ((iManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[o2][4]) &&
                                        (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[o2][6]))
                                    {
                                        //указанный период
                                        if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[o2][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                                            (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[o2][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                                        {
                                            dcIncome += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[o2][2];
                                        }
                                    }
                                }
                            }
                        }
                        ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[23].SubItems[1].Text = MainForm.SetRound(dcCashlessSum[23] += dcIncome, 2);

                        //'Перевод валюты'
                        for (int q1 = 0; q1 < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; q1++)
                        {
                            // In-period flag-1 transfers into this account, added into item 24.
                            if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q1][2] == 1) &&
                                (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q1][9]) &&
                                (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q1][5]))
                            {
                                //указанный период
                                if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q1][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                                    (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q1][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                                {
                                    dcLallocate += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q1][7];
                                }
                            }
                        }
                        ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[24].SubItems[1].Text = MainForm.SetRound(dcCashlessSum[24] += dcLallocate, 2);

                        //'Обмен валюты без наличных'
                        for (int q2 = 0; q2 < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; q2++)
                        {
                            // In-period flag-0 transfers into this account, added as a product
                            // into item 25.
                            if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][2] == 0) &&
                                (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][9]) &&
                                (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][5]))
                            {
                                //указанный период
                                if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                                    (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                                {
                                    dcBcashExchange += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][7] * (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[q2][8];
                                }
                            }
                        }
                        ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[25].SubItems[1].Text = MainForm.SetRound(dcCashlessSum[25] += dcBcashExchange, 2);

                        //'Изменение остатка'
                        for (int q3 = 0; q3 < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; q3++)
                        {
                            // In-period type-0 balance changes for this account, added into item
                            // 26.
                            if ((m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[q3][10]) &&
                                ((int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0] == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[q3][4]))
                            {
                                int ManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[q3][0];
                                for (int q4 = 0; q4 < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; q4++)
                                {
                                    if (((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[q4][3] == 0) &&
                                        (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[q4][5]) &&
                                        (ManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[q4][6]))
                                    {
                                        //указанный период
                                        if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[q4][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                                            (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[q4][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                                        {
                                            dcManyTimesBalanc += (decimal)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[q4][2];
                                        }
                                    }
                                }
                            }
                        }
                        ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[26].SubItems[1].Text = MainForm.SetRound(dcCashlessSum[26] += dcManyTimesBalanc, 2);

                        // Period inflow total for this account, added into item 22. dcTempBudget
                        // now holds period inflow, and the closing line below uses it that way.
                        dcTempBudget = dcIncome + dcLallocate + dcBcashExchange + dcManyTimesBalanc;
                        ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[22].SubItems[1].Text = MainForm.SetRound(dcCashlessSum[22] += dcTempBudget , 2);

                        // Resets this account's outflow parts; their opening values are already
                        // folded into dcTempPay and dcCashInit.
                        dcSpending = 0;
                        dcRtransfer = 0;
                        dcBcashExchangePay = 0;
                        dcManyTimesBalancPay = 0;

                        //'Расходы'
                        for (int s1 = 0; s1 < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; s1++)
                        {
                            if (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[s1][2])
                            {
                                iManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[s1][0];
                                for (int s2 = 0; s2 < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; s2++)
                                {
                                    // In-period spending charged to this account, added into item
                                    // 28.
                                    if ((iManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[s2][4]) &&
                                        (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[s2][6]))
                                    {
                                        //указанный период
                                        if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[s2][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                                            (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[s2][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                                        {
                                            dcSpending += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[s2][3];
                                        }
                                    }
                                }
                            }
                        }
                        ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[28].SubItems[1].Text = MainForm.SetRound(dcCashlessSum[28] += dcSpending, 2);

                        //'Перевод валюты'
                        for (int t1 = 0; t1 < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; t1++)
                        {
                            // In-period flag-0 transfers out of this account, added into item 29.
                            if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t1][2] == 0) &&
                                (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t1][9]) &&
                                (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t1][3]))
                            {
                                //указанный период
                                if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t1][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                                    (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t1][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                                {
                                    dcRtransfer += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t1][7];
                                }
                            }
                        }
                        ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[29].SubItems[1].Text = MainForm.SetRound(dcCashlessSum[29] += dcRtransfer, 2);

                        //'Обмен валюты без наличных'
                        for (int t2 = 0; t2 < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; t2++)
                        {
                            // In-period flag-1 outflows from this account, added as a product into
                            // item 30.
                            if (((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][2] == 1) &&
                                (m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][9]) &&
                                (iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][3]))
                            {
                                //указанный период
                                if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                                    (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                                {
                                    dcBcashExchangePay += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][7] * (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[t2][8];
                                }
                            }
                        }
                        ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[30].SubItems[1].Text = MainForm.SetRound(dcCashlessSum[30] += dcBcashExchangePay, 2);

                        //'Изменение остатка'
                        for (int t3 = 0; t3 < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; t3++)
                        {
                            if ((m_iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[t3][10]) &&
                                ((int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0] == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[t3][4]))
                            {
                                int ManyTimesID = (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[t3][0];
                                for (int t4 = 0; t4 < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; t4++)
                                {
                                    if (((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][3] == 1) ||
                                        ((int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][3] == 2))
                                    {
                                        // In-period type-1 and type-2 changes on this account,
                                        // added into item 31.
                                        if ((iAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][5]) &&
                                            (ManyTimesID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][6]))
                                        {
                                            //указанный период
                                            if ((Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate).Date) &&
                                                (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate).Date))
                                            {
                                                dcManyTimesBalancPay += (decimal)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[t4][2];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[31].SubItems[1].Text = MainForm.SetRound(dcCashlessSum[31] += dcManyTimesBalancPay, 2);

                        // Period outflow total for this account, added into item 27.
                        dcTempPay = dcSpending + dcRtransfer + dcBcashExchangePay + dcManyTimesBalancPay;
                        ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[27].SubItems[1].Text = MainForm.SetRound(dcCashlessSum[27] += dcTempPay , 2);

                        // Closing balance for this account from its own opening plus period inflow
                        // minus period outflow, added into item 32. For example, an opening of 150
                        // with 40 in and 10 out adds 180.
                        dcCashEnd = dcCashInit + dcTempBudget - dcTempPay;
                        ((BudgetUserCtrl)tabctrlBudget.TabPages[i].Controls[0]).BudgetDetail.Items[32].SubItems[1].Text = MainForm.SetRound(dcCashlessSum[32] += dcCashEnd , 2);
                    }
                }
            }

            //итоговый бюджет
            decimal dcCashless_Init = 0;
            // Declared outside the block but assigned fresh for each tab inside it, so no tab's
            // values are carried into the next.
            decimal dcCashless_Income = 0;
            decimal dcCashless_Sell = 0;
            decimal dcCashless_MBConv = 0;

            {
                // These hold the displayed texts read back from the cash and cashless rows, not
                // the decimals computed earlier.
                string str_Cashless_Init = "";
                string str_Cashless_Income = "";
                string str_Cashless_Sell = "";
                string str_Cashless_MBConv = "";
                string str_Cashless_Loans = "";

                string str_Cashless_Spending = "";
                string str_Cashless_Buy = "";
                string str_Cashless_BcashConv = "";

                // Summary pass: each tab's budget rows are its cash row plus the cashless row at
                // the matching position: 1 = 7 + 21 (opening), 2 = 8 + 22 (inflow), 3 = 13 + 27
                // (outflow), 4 = 18 + 32 (closing). The pairing is fixed by the indexes read
                // below.
                for (int m = 0; m < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; m++)
                {
                    // Reads the cash opening, inflow total, outflow total and closing texts, items
                    // 7, 8, 13 and 18.
                    str_Cashless_Init = ((BudgetUserCtrl)tabctrlBudget.TabPages[m].Controls[0]).BudgetDetail.Items[7].SubItems[1].Text;
                    str_Cashless_Income = ((BudgetUserCtrl)tabctrlBudget.TabPages[m].Controls[0]).BudgetDetail.Items[8].SubItems[1].Text;
                    str_Cashless_Sell = ((BudgetUserCtrl)tabctrlBudget.TabPages[m].Controls[0]).BudgetDetail.Items[13].SubItems[1].Text;
                    str_Cashless_MBConv = ((BudgetUserCtrl)tabctrlBudget.TabPages[m].Controls[0]).BudgetDetail.Items[18].SubItems[1].Text;
                    str_Cashless_Loans = ((BudgetUserCtrl)tabctrlBudget.TabPages[m].Controls[0]).BudgetDetail.Items[21].SubItems[1].Text;

                    // Reads the cashless inflow total, outflow total and closing texts, items 22,
                    // 27 and 32. The cashless opening, item 21, was read just above.
                    str_Cashless_Spending = ((BudgetUserCtrl)tabctrlBudget.TabPages[m].Controls[0]).BudgetDetail.Items[22].SubItems[1].Text;
                    str_Cashless_Buy = ((BudgetUserCtrl)tabctrlBudget.TabPages[m].Controls[0]).BudgetDetail.Items[27].SubItems[1].Text;
                    str_Cashless_BcashConv = ((BudgetUserCtrl)tabctrlBudget.TabPages[m].Controls[0]).BudgetDetail.Items[32].SubItems[1].Text;

                    // When the current culture uses '.' as the decimal separator, commas are
                    // turned into dots, so text such as the untouched placeholder '0,00' parses as
                    // 0.00. In any other culture the text is parsed unchanged by
                    // Convert.ToDecimal.
                    if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                    {
                        str_Cashless_Init = str_Cashless_Init.Replace(",", ".");
                        str_Cashless_Income = str_Cashless_Income.Replace(",", ".");
                        str_Cashless_Sell = str_Cashless_Sell.Replace(",", ".");
                        str_Cashless_MBConv = str_Cashless_MBConv.Replace(",", ".");
                        str_Cashless_Loans = str_Cashless_Loans.Replace(",", ".");
                        str_Cashless_Spending = str_Cashless_Spending.Replace(",", ".");

                        str_Cashless_Buy = str_Cashless_Buy.Replace(",", ".");
                        str_Cashless_BcashConv = str_Cashless_BcashConv.Replace(",", ".");
                    }

                    // Opening summary. For example, a cash opening of 120 and a cashless opening
                    // of 150 give 270 in item 1.
                    dcCashless_Init = Convert.ToDecimal(str_Cashless_Init) + Convert.ToDecimal(str_Cashless_Loans);
                    // Inflow summary for item 2: cash item 8 plus cashless item 22.
                    dcCashless_Income = Convert.ToDecimal(str_Cashless_Income) + Convert.ToDecimal(str_Cashless_Spending);
                    // Outflow summary for item 3: cash item 13 plus cashless item 27.
                    dcCashless_Sell = Convert.ToDecimal(str_Cashless_Sell) + Convert.ToDecimal(str_Cashless_Buy);
                    // Closing summary for item 4: cash item 18 plus cashless item 32. Each total
                    // carries whatever rounding SetRound applied to the two texts it adds.
                    dcCashless_MBConv = Convert.ToDecimal(str_Cashless_MBConv) + Convert.ToDecimal(str_Cashless_BcashConv);

                    ((BudgetUserCtrl)tabctrlBudget.TabPages[m].Controls[0]).BudgetDetail.Items[1].SubItems[1].Text = MainForm.SetRound(dcCashless_Init , 2);
                    ((BudgetUserCtrl)tabctrlBudget.TabPages[m].Controls[0]).BudgetDetail.Items[2].SubItems[1].Text = MainForm.SetRound(dcCashless_Income , 2);
                    ((BudgetUserCtrl)tabctrlBudget.TabPages[m].Controls[0]).BudgetDetail.Items[3].SubItems[1].Text = MainForm.SetRound(dcCashless_Sell , 2);
                    ((BudgetUserCtrl)tabctrlBudget.TabPages[m].Controls[0]).BudgetDetail.Items[4].SubItems[1].Text = MainForm.SetRound(dcCashless_MBConv , 2);
                }
            }
        }

        /// <summary>
        /// Runs once when the form first loads. It relies on the properties having been set
        /// beforehand, because it is the only caller of SetBudgetReport.
        /// </summary>
        private void BudgetForm_Load(object sender, EventArgs e)
        {
            //display business
            txtBusiness.Text = m_strBusinessName;
            // Shows the start and end strings exactly as the caller set them, without
            // reformatting.
            labelPeriod.Text = "Период: " + m_strStartDate + " - " + m_strEndDate;

            // The wait cursor covers the whole synchronous build, which scans the tables several
            // times for each currency and each account.
            Cursor.Current = Cursors.WaitCursor;
            SetBudgetReport();
            Cursor.Current = Cursors.Default;
        }
        
        #region "Button Events"
        /// <summary>
        /// Closes the form through the menu, which serves as the close control since ControlBox is
        /// false.
        /// </summary>
        private void MenuItem_Close_Click(object sender, EventArgs e)
        {
            // If the form was shown with ShowDialog, setting DialogResult ends the dialog and the
            // caller receives Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
