/*
 * Defines two UI item types that carry record data alongside what they display. ArticleItem is a
 * tree node that keeps an article's numeric ID and shows its name. CostItem is a details-view list
 * row with three columns: the date, the cost name, and the sum followed by the currency
 * abbreviation. The cost ID, currency ID and bank account ID are not displayed, but callers can
 * read them back from a selected item.
 */
using System;
using System.Windows.Forms;

namespace PersonalBudgetWin.Costs
{
    /// <summary>
    /// A tree node that keeps the article ID next to its label, so a selected node can be mapped
    /// back to its record.
    /// </summary>
    public class ArticleItem : TreeNode
    {
        int m_iArticleID;

        string m_strArticleName = "";

        public int ArticleID
        {
            get { return m_iArticleID; }
        }

        public string ArticleName
        {
            get { return m_strArticleName; }
        }

        public ArticleItem(int iArticleID, string strArticleName)
        {
            m_iArticleID = iArticleID;
            m_strArticleName = strArticleName;
            // The node label is the article name, so the name and the label always match.
            Text = m_strArticleName;
        }
    }

    public class CostItem : ListViewItem  
    {
        string m_strCostID = "";
        string m_strCostDate = "";
        string m_strCostName = "";
        string m_strCostSum = "";
        string m_strCurrencyID = "";
        string m_strCurrencyABR = "";
        string m_strBankAccountID = "";

        public string CostID 
        { 
            get { return m_strCostID; } 
        }

        public string CostDate
        {
            get { return m_strCostDate; }
        }

        public string CostName
        {
            get { return m_strCostName; }
        }

        public string CostSum
        {
            get { return m_strCostSum; }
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
        
        public CostItem(string strCostID, string strCostDate, string strCostName, string strCostSum, 
            string strCurrencyID, string strCurrencyABR, string strBankAccountID)
        {
            m_strCostID = strCostID;
            
            // Normalises the date to the current culture's short form and uses it as the first
            // column. Convert.ToDateTime throws a FormatException for text it cannot parse as a
            // date.
            m_strCostDate = Convert.ToDateTime(strCostDate).ToShortDateString();
            Text = m_strCostDate;

            m_strCostName = strCostName;
            SubItems.Add(strCostName);

            // The sum text is parsed to a decimal and passed to MainForm.SetRound with 2, and the
            // returned string is stored. An unparsable sum throws before the item is built.
            m_strCostSum = MainForm.SetRound(Convert.ToDecimal(strCostSum), 2);

            m_strCurrencyID = strCurrencyID;
            m_strCurrencyABR = strCurrencyABR;
            // The third column joins the sum and the abbreviation with one space, for example
            // "250" and "USD" give "250 USD".
            SubItems.Add(m_strCostSum + " " + strCurrencyABR);
            
            m_strBankAccountID = strBankAccountID;
        }
    }
}
