/*
 * Tree node for one income article: it keeps the article's numeric ID and name beside the shown
 * text, so a selected node can be cast back to read its ID.
 */
using System.Windows.Forms;

namespace PersonalBudgetWin.Profits
{
    public class ArticleItem : TreeNode
    {
        #region Private propeties
        private int m_iArticleID = 0;
        private string m_strArticleName = "";
        #endregion

        #region Public properties
        public int ArticleID
        {
            get { return m_iArticleID; }
        }

        public string ArticleName
        {
            get { return m_strArticleName; }
        }
        #endregion

        #region Delegation
        public ArticleItem(int iArticleID, string strArticleName)
        {
            m_iArticleID = iArticleID;
            m_strArticleName = strArticleName;
            // The node shows only the name; the ID stays out of view until the node is selected.
            this.Text = m_strArticleName;
        }
        #endregion
    }
}
