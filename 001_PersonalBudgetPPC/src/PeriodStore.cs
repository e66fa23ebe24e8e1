namespace PersonalBudgetPPC
{
    using System;

    public class PeriodStore
    {
        private string m_strStartProfitRollDate = "";
        private string m_strEndProfitRollDate = "";
        private string m_strStartCostRollDate = "";
        private string m_strEndCostRollDate = "";
        private string m_strStartProfitDate = "";
        private string m_strEndProfitDate = "";
        private string m_strStartCostDate = "";
        private string m_strEndCostDate = "";
        private string m_strStartCashOperationsDate = "";
        private string m_strEndCashOperationsDate = "";
        private string m_strStartBankAccountOperationsDate = "";
        private string m_strEndBankAccountOperationsDate = "";
        private string m_strStartSaleCurrencyRollDate = "";
        private string m_strEndSaleCurrencyRollDate = "";
        private string m_strStartBuyCurrencyRollDate = "";
        private string m_strEndBuyCurrencyRollDate = "";
        private string m_strStartCreditPaymentRollDate = "";
        private string m_strEndCreditPaymentRollDate = "";
        private string m_strStartTransferMoneyBankAccountRollDate = "";
        private string m_strEndTransferMoneyBankAccountRollDate = "";
        private string m_strStartBudgetDate = "";
        private string m_strEndBudgetDate = "";
        private string m_strTotalReportStartDate = "";
        private string m_strTotalReportEndDate = "";

        public PeriodStore()
        {
            DateTime now = DateTime.Now;
            DateTime monthStart = new DateTime(now.Year, DateTime.Now.Month, 1);
            DateTime monthEnd = monthStart.AddMonths(1).Subtract(new TimeSpan(1, 0, 0, 0));
            this.m_strStartProfitRollDate = monthStart.ToShortDateString();
            this.m_strEndProfitRollDate = monthEnd.ToShortDateString();
            this.m_strStartCostRollDate = monthStart.ToShortDateString();
            this.m_strEndCostRollDate = monthEnd.ToShortDateString();
            this.m_strStartProfitDate = monthStart.ToShortDateString();
            this.m_strEndProfitDate = monthEnd.ToShortDateString();
            this.m_strStartCostDate = monthStart.ToShortDateString();
            this.m_strEndCostDate = monthEnd.ToShortDateString();
            this.m_strStartCashOperationsDate = monthStart.ToShortDateString();
            this.m_strEndCashOperationsDate = monthEnd.ToShortDateString();
            this.m_strStartBankAccountOperationsDate = monthStart.ToShortDateString();
            this.m_strEndBankAccountOperationsDate = monthEnd.ToShortDateString();
            this.m_strStartSaleCurrencyRollDate = monthStart.ToShortDateString();
            this.m_strEndSaleCurrencyRollDate = monthEnd.ToShortDateString();
            this.m_strStartBuyCurrencyRollDate = monthStart.ToShortDateString();
            this.m_strEndBuyCurrencyRollDate = monthEnd.ToShortDateString();
            this.m_strStartCreditPaymentRollDate = monthStart.ToShortDateString();
            this.m_strEndCreditPaymentRollDate = monthEnd.ToShortDateString();
            this.m_strStartTransferMoneyBankAccountRollDate = monthStart.ToShortDateString();
            this.m_strEndTransferMoneyBankAccountRollDate = monthEnd.ToShortDateString();
            this.m_strStartBudgetDate = monthStart.ToShortDateString();
            this.m_strEndBudgetDate = monthEnd.ToShortDateString();
            this.m_strTotalReportStartDate = monthStart.ToShortDateString();
            this.m_strTotalReportEndDate = monthEnd.ToShortDateString();
        }

        public string EndBankAccountOperationsDate
        {
            get
            {
                return this.m_strEndBankAccountOperationsDate;
            }
            set
            {
                this.m_strEndBankAccountOperationsDate = value;
            }
        }

        public string EndBudgetDate
        {
            get
            {
                return this.m_strEndBudgetDate;
            }
            set
            {
                this.m_strEndBudgetDate = value;
            }
        }

        public string EndBuyCurrencyRollDate
        {
            get
            {
                return this.m_strEndBuyCurrencyRollDate;
            }
            set
            {
                this.m_strEndBuyCurrencyRollDate = value;
            }
        }

        public string EndCashOperationsDate
        {
            get
            {
                return this.m_strEndCashOperationsDate;
            }
            set
            {
                this.m_strEndCashOperationsDate = value;
            }
        }

        public string EndCostDate
        {
            get
            {
                return this.m_strEndCostDate;
            }
            set
            {
                this.m_strEndCostDate = value;
            }
        }

        public string EndCostRollDate
        {
            get
            {
                return this.m_strEndCostRollDate;
            }
            set
            {
                this.m_strEndCostRollDate = value;
            }
        }

        public string EndCreditPaymentRollDate
        {
            get
            {
                return this.m_strEndCreditPaymentRollDate;
            }
            set
            {
                this.m_strEndCreditPaymentRollDate = value;
            }
        }

        public string EndProfitDate
        {
            get
            {
                return this.m_strEndProfitDate;
            }
            set
            {
                this.m_strEndProfitDate = value;
            }
        }

        public string EndProfitRollDate
        {
            get
            {
                return this.m_strEndProfitRollDate;
            }
            set
            {
                this.m_strEndProfitRollDate = value;
            }
        }

        public string EndSaleCurrencyRollDate
        {
            get
            {
                return this.m_strEndSaleCurrencyRollDate;
            }
            set
            {
                this.m_strEndSaleCurrencyRollDate = value;
            }
        }

        public string EndTransferMoneyBankAccountRollDate
        {
            get
            {
                return this.m_strEndTransferMoneyBankAccountRollDate;
            }
            set
            {
                this.m_strEndTransferMoneyBankAccountRollDate = value;
            }
        }

        public string StartBankAccountOperationsDate
        {
            get
            {
                return this.m_strStartBankAccountOperationsDate;
            }
            set
            {
                this.m_strStartBankAccountOperationsDate = value;
            }
        }

        public string StartBudgetDate
        {
            get
            {
                return this.m_strStartBudgetDate;
            }
            set
            {
                this.m_strStartBudgetDate = value;
            }
        }

        public string StartBuyCurrencyRollDate
        {
            get
            {
                return this.m_strStartBuyCurrencyRollDate;
            }
            set
            {
                this.m_strStartBuyCurrencyRollDate = value;
            }
        }

        public string StartCashOperationsDate
        {
            get
            {
                return this.m_strStartCashOperationsDate;
            }
            set
            {
                this.m_strStartCashOperationsDate = value;
            }
        }

        public string StartCostDate
        {
            get
            {
                return this.m_strStartCostDate;
            }
            set
            {
                this.m_strStartCostDate = value;
            }
        }

        public string StartCostRollDate
        {
            get
            {
                return this.m_strStartCostRollDate;
            }
            set
            {
                this.m_strStartCostRollDate = value;
            }
        }

        public string StartCreditPaymentRollDate
        {
            get
            {
                return this.m_strStartCreditPaymentRollDate;
            }
            set
            {
                this.m_strStartCreditPaymentRollDate = value;
            }
        }

        public string StartProfitDate
        {
            get
            {
                return this.m_strStartProfitDate;
            }
            set
            {
                this.m_strStartProfitDate = value;
            }
        }

        public string StartProfitRollDate
        {
            get
            {
                return this.m_strStartProfitRollDate;
            }
            set
            {
                this.m_strStartProfitRollDate = value;
            }
        }

        public string StartSaleCurrencyRollDate
        {
            get
            {
                return this.m_strStartSaleCurrencyRollDate;
            }
            set
            {
                this.m_strStartSaleCurrencyRollDate = value;
            }
        }

        public string StartTransferMoneyBankAccountRollDate
        {
            get
            {
                return this.m_strStartTransferMoneyBankAccountRollDate;
            }
            set
            {
                this.m_strStartTransferMoneyBankAccountRollDate = value;
            }
        }

        public string TotalReportEndDate
        {
            get
            {
                return this.m_strTotalReportEndDate;
            }
            set
            {
                this.m_strTotalReportEndDate = value;
            }
        }

        public string TotalReportStartDate
        {
            get
            {
                return this.m_strTotalReportStartDate;
            }
            set
            {
                this.m_strTotalReportStartDate = value;
            }
        }
    }
}
