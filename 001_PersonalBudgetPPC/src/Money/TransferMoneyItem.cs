/*
 * A list row for one transfer between two bank accounts. The columns are the date, the source
 * account, the destination account, and the sum with its currency abbreviation. The payment ID,
 * both account IDs and the currency ID are kept beside the shown text, so a selected row can be
 * matched to its record.
 */
using System;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Money
{
    public class TransferMoneyItem : ListViewItem
    {
        private string m_strPaymentID = "";
        private string m_strTransferDate = "";
        private int m_iOutBankAccountID;
        private int m_iInBankAccountID;
        private int m_iCurrencyID;

        public TransferMoneyItem(string strPaymentID,
            string strTransferDate,
            int iOutBankAccountID,
            string strOutBankAccountName,
            int iInBankAccountID,
            string strInBankAccountName,
            int iCurrencyID,
            string strCurrencyABR,
            decimal fTransferSum)
        {
            m_strPaymentID = strPaymentID;
            // The date is stored already reformatted as the current culture's short date, not as
            // the original string. An unparseable string throws here.
            m_strTransferDate = Convert.ToDateTime(strTransferDate).ToShortDateString();
            Text = m_strTransferDate;
            m_iOutBankAccountID = iOutBankAccountID;
            SubItems.Add(strOutBankAccountName);
            m_iInBankAccountID = iInBankAccountID;
            SubItems.Add(strInBankAccountName);
            m_iCurrencyID = iCurrencyID;
            // The sum is passed through MainForm.SetRound with two decimals, and the abbreviation
            // follows after a space.
            SubItems.Add(MainForm.SetRound(fTransferSum, 2) + " " + strCurrencyABR);
        }

        public string PaymentID
        {
            get
            {
                return m_strPaymentID;
            }
        }

        /// <summary>
        /// This returns the reformatted short date, the same text as the first column.
        /// </summary>
        public string TransferDate
        {
            get
            {
                return m_strTransferDate;
            }
        }

        /// <summary>
        /// The source account ID pairs with the second column, and InBankAccountID pairs with the
        /// third.
        /// </summary>
        public int OutBankAccountID
        {
            get
            {
                return m_iOutBankAccountID;
            }
        }

        public int InBankAccountID
        {
            get
            {
                return m_iInBankAccountID;
            }
        }        

        public int CurrencyID
        {
            get
            {
                return m_iCurrencyID;
            }
        }
    }
}
