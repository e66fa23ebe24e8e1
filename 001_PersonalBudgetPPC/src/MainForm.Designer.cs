using PersonalBudgetPPC.Articles;
using PersonalBudgetPPC.Banks;
using PersonalBudgetPPC.BankAccounts;
using PersonalBudgetPPC.Budget;
using PersonalBudgetPPC.Business;
using PersonalBudgetPPC.Costs;
using PersonalBudgetPPC.Credits;
using PersonalBudgetPPC.Currency;
using PersonalBudgetPPC.Profits;
using PersonalBudgetPPC.ProgramSettings;
using PersonalBudgetPPC.Reports.DynamicReports;
using PersonalBudgetPPC.Reports.TotalReports;
using PersonalBudgetPPC.Rolls;
using System.Windows.Forms;
using PersonalBudgetPPC.Money;
using PersonalBudgetPPC.CurrencyConvert;

namespace PersonalBudgetPPC
{
	partial class MainForm
	{
        private System.ComponentModel.IContainer components;
        System.Windows.Forms.MainMenu menuMain;
        MenuItem MenuItem_Operations;
        private MenuItem MenuItem_Profit;
        private MenuItem MenuItem_Cost;
        private MenuItem MenuItem_Budget;
        private MenuItem MenuItem_CreditDogovor;
        private MenuItem MenuItem_Business;
        private MenuItem MenuItem_CreditPayment;
        private MenuItem MenuItem_Menu;
        private MenuItem MenuItem_Parts;
        private MenuItem MenuItem_Currency;
        private MenuItem MenuItem_Bank;
        private MenuItem MenuItem_BankAccount;
        private MenuItem MenuItem_Report;
        private MenuItem menuItem1;
        private MenuItem MenuItem_Exit;
        private MenuItem menuItem3;
        private MenuItem MenuItem_About;
        private MenuItem MenuItem_Articles;
        private MenuItem menuItem4;
        private MenuItem menuItem5;
        private MenuItem MenuItem_CurrencyConvert;
        private MenuItem MenuItem_SaldoMoney;
        private MenuItem MenuItem_TransferMoney;
        private MenuItem menuItem6;
        private MenuItem MenuItem_Rolls;
        private MenuItem MenuItem_ProfitRoll;
        private MenuItem MenuItem_CostRoll;
        private MenuItem menuItem7;
        private MenuItem MenuItem_Settings;
        private MenuItem menuItem8;
        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Button btnProfit;
        private System.Windows.Forms.Button btnCost;
        private System.Windows.Forms.Button btnBudget;
        private System.Windows.Forms.Button btnReport;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Operations = new System.Windows.Forms.MenuItem();
            this.MenuItem_Business = new System.Windows.Forms.MenuItem();
            this.MenuItem_Articles = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.MenuItem_Profit = new System.Windows.Forms.MenuItem();
            this.MenuItem_Cost = new System.Windows.Forms.MenuItem();
            this.MenuItem_Rolls = new System.Windows.Forms.MenuItem();
            this.MenuItem_ProfitRoll = new System.Windows.Forms.MenuItem();
            this.MenuItem_CostRoll = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.MenuItem_SaldoMoney = new System.Windows.Forms.MenuItem();
            this.MenuItem_TransferMoney = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.MenuItem_CreditDogovor = new System.Windows.Forms.MenuItem();
            this.MenuItem_CreditPayment = new System.Windows.Forms.MenuItem();
            this.MenuItem_CurrencyConvert = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.MenuItem_Budget = new System.Windows.Forms.MenuItem();
            this.MenuItem_Menu = new System.Windows.Forms.MenuItem();
            this.MenuItem_Parts = new System.Windows.Forms.MenuItem();
            this.MenuItem_Currency = new System.Windows.Forms.MenuItem();
            this.MenuItem_Bank = new System.Windows.Forms.MenuItem();
            this.MenuItem_BankAccount = new System.Windows.Forms.MenuItem();
            this.MenuItem_Report = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.MenuItem_Settings = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.MenuItem_About = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.MenuItem_Exit = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.btnProfit = new System.Windows.Forms.Button();
            this.btnCost = new System.Windows.Forms.Button();
            this.btnBudget = new System.Windows.Forms.Button();
            this.btnReport = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.MenuItems.Add(this.MenuItem_Operations);
            this.menuMain.MenuItems.Add(this.MenuItem_Menu);
            // 
            // MenuItem_Operations
            // 
            this.MenuItem_Operations.MenuItems.Add(this.MenuItem_Business);
            this.MenuItem_Operations.MenuItems.Add(this.MenuItem_Articles);
            this.MenuItem_Operations.MenuItems.Add(this.menuItem4);
            this.MenuItem_Operations.MenuItems.Add(this.MenuItem_Profit);
            this.MenuItem_Operations.MenuItems.Add(this.MenuItem_Cost);
            this.MenuItem_Operations.MenuItems.Add(this.MenuItem_Rolls);
            this.MenuItem_Operations.MenuItems.Add(this.menuItem5);
            this.MenuItem_Operations.MenuItems.Add(this.MenuItem_SaldoMoney);
            this.MenuItem_Operations.MenuItems.Add(this.MenuItem_TransferMoney);
            this.MenuItem_Operations.MenuItems.Add(this.menuItem6);
            this.MenuItem_Operations.MenuItems.Add(this.MenuItem_CreditDogovor);
            this.MenuItem_Operations.MenuItems.Add(this.MenuItem_CreditPayment);
            this.MenuItem_Operations.MenuItems.Add(this.MenuItem_CurrencyConvert);
            this.MenuItem_Operations.MenuItems.Add(this.menuItem7);
            this.MenuItem_Operations.MenuItems.Add(this.MenuItem_Budget);
            this.MenuItem_Operations.Text = "Операции";
            // 
            // MenuItem_Business
            // 
            this.MenuItem_Business.Text = "Деятельность";
            this.MenuItem_Business.Click += new System.EventHandler(this.MenuItem_Business_Click);
            // 
            // MenuItem_Articles
            // 
            this.MenuItem_Articles.Text = "Статьи доходов и расходов";
            this.MenuItem_Articles.Click += new System.EventHandler(this.MenuItem_Articles_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // MenuItem_Profit
            // 
            this.MenuItem_Profit.Text = "Доходы";
            this.MenuItem_Profit.Click += new System.EventHandler(this.MenuItem_Profit_Click);
            // 
            // MenuItem_Cost
            // 
            this.MenuItem_Cost.Text = "Расходы";
            this.MenuItem_Cost.Click += new System.EventHandler(this.MenuItem_Cost_Click);
            // 
            // MenuItem_Rolls
            // 
            this.MenuItem_Rolls.MenuItems.Add(this.MenuItem_ProfitRoll);
            this.MenuItem_Rolls.MenuItems.Add(this.MenuItem_CostRoll);
            this.MenuItem_Rolls.Text = "Журналы";
            // 
            // MenuItem_ProfitRoll
            // 
            this.MenuItem_ProfitRoll.Text = "Журнал доходов";
            this.MenuItem_ProfitRoll.Click += new System.EventHandler(this.MenuItem_ProfitRoll_Click);
            // 
            // MenuItem_CostRoll
            // 
            this.MenuItem_CostRoll.Text = "Журнал расходов";
            this.MenuItem_CostRoll.Click += new System.EventHandler(this.MenuItem_CostRoll_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // MenuItem_SaldoMoney
            // 
            this.MenuItem_SaldoMoney.Text = "Денежные средства";
            this.MenuItem_SaldoMoney.Click += new System.EventHandler(this.MenuItem_SaldoMoney_Click);
            // 
            // MenuItem_TransferMoney
            // 
            this.MenuItem_TransferMoney.Text = "Перевод денежных средств";
            this.MenuItem_TransferMoney.Click += new System.EventHandler(this.MenuItem_TransferMoney_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "-";
            // 
            // MenuItem_CreditDogovor
            // 
            this.MenuItem_CreditDogovor.Text = "Кредитные договора";
            this.MenuItem_CreditDogovor.Click += new System.EventHandler(this.MenuItem_CreditDogovor_Click);
            // 
            // MenuItem_CreditPayment
            // 
            this.MenuItem_CreditPayment.Text = "Кредитные платежи";
            this.MenuItem_CreditPayment.Click += new System.EventHandler(this.MenuItem_CreditPayment_Click);
            // 
            // MenuItem_CurrencyConvert
            // 
            this.MenuItem_CurrencyConvert.Text = "Конвертация валюты";
            this.MenuItem_CurrencyConvert.Click += new System.EventHandler(this.MenuItem_CurrencyConvert_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "-";
            // 
            // MenuItem_Budget
            // 
            this.MenuItem_Budget.Text = "Бюджет...";
            this.MenuItem_Budget.Click += new System.EventHandler(this.MenuItem_Budget_Click);
            // 
            // MenuItem_Menu
            // 
            this.MenuItem_Menu.MenuItems.Add(this.MenuItem_Parts);
            this.MenuItem_Menu.MenuItems.Add(this.MenuItem_Report);
            this.MenuItem_Menu.MenuItems.Add(this.menuItem3);
            this.MenuItem_Menu.MenuItems.Add(this.MenuItem_Settings);
            this.MenuItem_Menu.MenuItems.Add(this.menuItem8);
            this.MenuItem_Menu.MenuItems.Add(this.MenuItem_About);
            this.MenuItem_Menu.MenuItems.Add(this.menuItem1);
            this.MenuItem_Menu.MenuItems.Add(this.MenuItem_Exit);
            this.MenuItem_Menu.Text = "Меню";
            // 
            // MenuItem_Parts
            // 
            this.MenuItem_Parts.MenuItems.Add(this.MenuItem_Currency);
            this.MenuItem_Parts.MenuItems.Add(this.MenuItem_Bank);
            this.MenuItem_Parts.MenuItems.Add(this.MenuItem_BankAccount);
            this.MenuItem_Parts.Text = "Справочники";
            // 
            // MenuItem_Currency
            // 
            this.MenuItem_Currency.Text = "Валюты";
            this.MenuItem_Currency.Click += new System.EventHandler(this.MenuItem_Currency_Click);
            // 
            // MenuItem_Bank
            // 
            this.MenuItem_Bank.Text = "Банки";
            this.MenuItem_Bank.Click += new System.EventHandler(this.MenuItem_Bank_Click);
            // 
            // MenuItem_BankAccount
            // 
            this.MenuItem_BankAccount.Text = "Банковские счета";
            this.MenuItem_BankAccount.Click += new System.EventHandler(this.MenuItem_BankAccount_Click);
            // 
            // MenuItem_Report
            // 
            this.MenuItem_Report.Text = "Отчеты...";
            this.MenuItem_Report.Click += new System.EventHandler(this.MenuItem_Report_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // MenuItem_Settings
            // 
            this.MenuItem_Settings.Text = "Настройки...";
            this.MenuItem_Settings.Click += new System.EventHandler(this.MenuItem_Settings_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "-";
            // 
            // MenuItem_About
            // 
            this.MenuItem_About.Text = "О программе";
            this.MenuItem_About.Click += new System.EventHandler(this.MenuItem_About_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // MenuItem_Exit
            // 
            this.MenuItem_Exit.Text = "Выход";
            this.MenuItem_Exit.Click += new System.EventHandler(this.MenuItem_Exit_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(3, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(234, 27);
            this.label1.Text = "Личный бюджет";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnProfit
            // 
            this.btnProfit.BackColor = System.Drawing.Color.LightGray;
            this.btnProfit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btnProfit.Location = new System.Drawing.Point(34, 114);
            this.btnProfit.Name = "btnProfit";
            this.btnProfit.Size = new System.Drawing.Size(72, 31);
            this.btnProfit.TabIndex = 1;
            this.btnProfit.Text = "Доходы";
            this.btnProfit.Click += new System.EventHandler(this.MenuItem_Profit_Click);
            // 
            // btnCost
            // 
            this.btnCost.BackColor = System.Drawing.Color.LightGray;
            this.btnCost.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btnCost.Location = new System.Drawing.Point(134, 114);
            this.btnCost.Name = "btnCost";
            this.btnCost.Size = new System.Drawing.Size(72, 31);
            this.btnCost.TabIndex = 2;
            this.btnCost.Text = "Расходы";
            this.btnCost.Click += new System.EventHandler(this.MenuItem_Cost_Click);
            // 
            // btnBudget
            // 
            this.btnBudget.BackColor = System.Drawing.Color.LightGray;
            this.btnBudget.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btnBudget.Location = new System.Drawing.Point(34, 214);
            this.btnBudget.Name = "btnBudget";
            this.btnBudget.Size = new System.Drawing.Size(72, 31);
            this.btnBudget.TabIndex = 3;
            this.btnBudget.Text = "Бюджет";
            this.btnBudget.Click += new System.EventHandler(this.MenuItem_Budget_Click);
            // 
            // btnReport
            // 
            this.btnReport.BackColor = System.Drawing.Color.LightGray;
            this.btnReport.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btnReport.Location = new System.Drawing.Point(134, 214);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(72, 31);
            this.btnReport.TabIndex = 4;
            this.btnReport.Text = "Отчеты";
            this.btnReport.Click += new System.EventHandler(this.MenuItem_Report_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(34, 156);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(71, 55);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(34, 56);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(71, 55);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(134, 156);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(71, 55);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(134, 56);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(71, 55);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.btnBudget);
            this.Controls.Add(this.btnCost);
            this.Controls.Add(this.btnProfit);
            this.Controls.Add(this.label1);
            this.Menu = this.menuMain;
            this.Name = "MainForm";
            this.Text = "Личный бюджет";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);

        }
	}
}
