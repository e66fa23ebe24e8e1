/*
 * Wraps one start balance as a ListView row showing the date in short form, the money store name,
 * and the sum rounded to two places with the currency abbreviation appended. The payment id, bank
 * account id and currency id are kept so code handling a selected row can read them back.
 */
using System;
using System.Windows.Forms;

namespace PersonalBudgetWin.Money
{
	// класс для стартового баланса
    public class StartSaldoItem : ListViewItem
    {
        private string m_strPaymentID = "";
        public string PaymentID
        {
            get
            {
                return m_strPaymentID;
            }		 
        }

        private int m_iBankAccountID = -1;
        public int BankAccountID
        {
            get
            {
                return m_iBankAccountID;
            }
        }

        private int m_iCurrencyID = 0;
        public int CurrencyID
        {
            get
            {
                return m_iCurrencyID;
            }
        }		

        public StartSaldoItem(string strPaymentID, string strStartSaldoDate, string strMoneyStoreName, decimal fSaldoSum, int iBankAccountID, int iCurrencyID, string strCurrencyABR)
        {
            m_strPaymentID = strPaymentID;

            // The date string is parsed and reformatted, so text that Convert.ToDateTime cannot
            // read throws here.
            this.Text = Convert.ToDateTime(strStartSaldoDate).ToShortDateString();
            this.SubItems.Add(strMoneyStoreName);
            this.SubItems.Add(MainForm.SetRound(fSaldoSum, 2) + " " + strCurrencyABR);

            m_iCurrencyID = iCurrencyID;

            m_iBankAccountID = iBankAccountID;
        }		
    }
}
