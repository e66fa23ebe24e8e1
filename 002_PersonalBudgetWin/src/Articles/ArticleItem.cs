/*
 * A ListView row that carries an article's table ID and name, so the form can map a selected row
 * back to its data row.
 */
using System.Windows.Forms;

namespace PersonalBudgetWin.Articles
{
    /// <summary>
    /// Элемент для списка статей
    /// </summary>
    public class ArticleItem : ListViewItem
    {
        private int m_iArticleID;
        public int ArticleID	// ID статьи
        {
            get
            {
                return m_iArticleID;
            }
        }

        private string m_strArticleName = "";
        public string ArticleName	// Название статьи
        {
            get
            {
                return m_strArticleName;
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ArticleItem(int iArticleID, string strArticleName)
        {
            // Создание нового элемента
            m_iArticleID = iArticleID;
            m_strArticleName = strArticleName;
            // The name is shown as the item's text. Both values are fixed at construction, since
            // the properties have no setters.
            Text = m_strArticleName;
        }
    }
}
