/*
 * A list row for one starting balance: it shows the date, the money store name, and the sum with
 * its currency abbreviation. It keeps the payment, account and currency IDs so a selected row can
 * be traced back.
 */
using System;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Money
{
    public class StartSaldoItem : ListViewItem
    {
        private string m_strPaymentID = "";
        private int m_iBankAccountID = -1;
        private int m_iCurrencyID;

        public StartSaldoItem(string strPaymentID,
            string strStartSaldoDate,
            string strMoneyStoreName,
            decimal fSaldoSum,
            int iBankAccountID,
            int iCurrencyID,
            string strCurrencyABR)
        {
            m_strPaymentID = strPaymentID;
            // Convert.ToDateTime parses using the current culture, and the result is shown in
            // short date form. A string it cannot parse throws here.
            Text = Convert.ToDateTime(strStartSaldoDate).ToShortDateString();
            SubItems.Add(strMoneyStoreName);
            // The third column is the sum passed through MainForm.SetRound with two decimals, then
            // a space and the abbreviation.
            SubItems.Add(MainForm.SetRound(fSaldoSum, 2) + " " + strCurrencyABR);

            m_iCurrencyID = iCurrencyID;
            m_iBankAccountID = iBankAccountID;
        }

        public string PaymentID
        {
            get
            {
                return m_strPaymentID;
            }
        }       

        public int CurrencyID
        {
            get
            {
                return m_iCurrencyID;
            }
        }

        public int BankAccountID
        {
            get
            {
                return m_iBankAccountID;
            }
        }        
    }
}
