/*
 * Wraps one transfer between two accounts as a ListView row with four columns: the short-form
 * date, the source account name, the target account name, and the sum rounded to two places
 * followed by the currency abbreviation. The ids and the date are set only in the constructor, and
 * the read-only properties expose them so code handling a selected row can find the payment and
 * the accounts involved.
 */
using System;
using System.Windows.Forms;

namespace PersonalBudgetWin.Money
{
	// класс для перевода средств между фин. хранилищами
    public class TransferMoneyItem : ListViewItem
    {
        private string m_strPaymentID = "";
        public string PaymentID
        {
            get
            {
                return m_strPaymentID;
            }
        }

        private string m_strTransferDate = "";
        public string TransferDate
        {
            get
            {
                return m_strTransferDate;
            }
        }

        private int m_iOutBankAccountID = 0;
        public int OutBankAccountID
        {
            get
            {
                return m_iOutBankAccountID;
            }
        }

        private int m_iInBankAccountID = 0;
        public int InBankAccountID
        {
            get
            {
                return m_iInBankAccountID;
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

        public TransferMoneyItem(string strPaymentID, string strTransferDate, 
            int iOutBankAccountID, string strOutBankAccountName, 
            int iInBankAccountID, string strInBankAccountName,
            int iCurrencyID, string strCurrencyABR, decimal fTransferSum)
        {				
            m_strPaymentID = strPaymentID;

            // The date is parsed once, and the same short-form text is stored in TransferDate and
            // shown as the row text, so the two always match; an unparsable string throws here.
            m_strTransferDate = Convert.ToDateTime(strTransferDate).ToShortDateString();
            this.Text = m_strTransferDate;

            m_iOutBankAccountID = iOutBankAccountID;
            this.SubItems.Add(strOutBankAccountName);

            m_iInBankAccountID = iInBankAccountID;
            this.SubItems.Add(strInBankAccountName);

            m_iCurrencyID = iCurrencyID;
            // The sum is kept only as display text; the decimal value itself is not stored on the
            // item.
            this.SubItems.Add(MainForm.SetRound(fTransferSum, 2) + " " + strCurrencyABR);
        }
    }
}
