/*
 * A list view row holding an article's numeric ID and name, displaying only the name.
 */
using System.Windows.Forms;

namespace PersonalBudgetPPC.Articles
{
	public class ArticleItem : ListViewItem
	{
		private int m_iArticleID = 0;
		public int ArticleID { get {return m_iArticleID;} }

		public string ArticleName { get {return m_strArticleName;} }
		private string m_strArticleName = "";

		public ArticleItem(int iArticleID, string strArticleName) : base()
		{
			m_iArticleID = iArticleID;
			m_strArticleName = strArticleName;
			// The ID is not shown; callers read it back through ArticleID.
			this.Text = m_strArticleName;
		}
	}
}
