/*
 * A list-view row that carries a roll entry's ID text, article ID and name, and bank account ID as
 * read-only values. The constructor only stores them and sets no Text or sub-items, so the row
 * displays nothing until a caller fills its columns.
 */
using System.Windows.Forms;

namespace PersonalBudgetWin.Rolls
{
    public class RollItem : ListViewItem 
    {
        int m_iArticleID;
        int m_iBankAccountID;

        string m_strRollItemID = "";
        string m_strArticleName = "";

        public string RollItemID
        {
            get { return m_strRollItemID; }
        }

        public int ArticleID
        {
            get { return m_iArticleID; }
        }

        public string ArticleName
        {
            get { return m_strArticleName; }
        }

        public int BankAccountID
        {
            get { return m_iBankAccountID; }
        }

        public RollItem(string strRollItemID, 
            int iArticleID, string strArticleName, int iBankAccountID)
        {
            m_strRollItemID = strRollItemID;
            m_iArticleID = iArticleID;
            m_strArticleName = strArticleName;
            m_iBankAccountID = iBankAccountID;
        }
    }
}
