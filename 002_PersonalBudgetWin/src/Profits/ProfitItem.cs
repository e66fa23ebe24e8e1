/*
 * List row for one income entry: it keeps the entry's table values as strings for the edit dialog
 * and shows date, sum with currency, and note in the three columns.
 */
using System;
using System.Windows.Forms;

namespace PersonalBudgetWin.Profits
{
    public class ProfitItem : ListViewItem
    {
        #region Private properties
        private string m_strProfitID = "";
        private string m_strProfitDate = "";
        private string m_strProfitSum = "";
        private string m_strProfitAddInfo = "";
        private string m_strCurrencyID = "";
        private string m_strCurrencyABR = "";
        private string m_strBankAccountID = "";
        #endregion

        #region Public properties
        public string ProfitID
        {
            get { return m_strProfitID; }
        }

        public string ProfitDate
        {
            get { return m_strProfitDate; }
        }

        public string ProfitSum
        {
            get { return m_strProfitSum; }
        }

        public string ProfitAddInfo
        {
            get { return m_strProfitAddInfo; }
        }

        public string CurrencyID
        {
            get { return m_strCurrencyID; }
        }

        public string CurrencyABR
        {
            get { return m_strCurrencyABR; }
        }

        public string BankAccountID
        {
            get { return m_strBankAccountID; }
        }
        #endregion

        #region Delegation
        /// <summary>
        /// The date is reduced to the current culture's short date, and that same text becomes the
        /// row label that SetProfitItemList parses back for sorting. The sum passes through
        /// MainForm.SetRound with 2 and is shown followed by the currency text. Sub-items are added
        /// in column order after the label. The account ID is kept but not shown; SetMoneyType
        /// reads it, with -1 meaning cash.
        /// </summary>
        public ProfitItem(string strProfitID, string strProfitDate, string strProfitSum, string strProfitAddInfo, string strCurrencyID, string strCurrencyABR, string strBankAccountID)
        {
            m_strProfitID = strProfitID;
            m_strProfitDate = Convert.ToDateTime(strProfitDate).ToShortDateString();
            this.Text = m_strProfitDate;
            m_strProfitSum = MainForm.SetRound(Convert.ToDecimal(strProfitSum), 2);
            m_strCurrencyID = strCurrencyID;
            m_strCurrencyABR = strCurrencyABR;
            this.SubItems.Add(m_strProfitSum + " " + strCurrencyABR);
            m_strProfitAddInfo = strProfitAddInfo;
            this.SubItems.Add(strProfitAddInfo);
            m_strBankAccountID = strBankAccountID;
        }
        #endregion
    }
}
