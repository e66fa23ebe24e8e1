/*
 * Tree node for one article that keeps its numeric ID and name and shows the name as the node
 * text.
 */
using System.Windows.Forms;

namespace PersonalBudgetPPC.Profits
{
	public class ArticleItem : System.Windows.Forms.TreeNode
	{
		private int m_iArticleID;

		public int ArticleID		
		{
			get
			{
				return m_iArticleID;
			}
		}	

		public string ArticleName 		
		{
			get
			{
				return m_strArticleName;
			}
		}

		private string m_strArticleName = "";

		public ArticleItem(int iArticleID, string strArticleName)
		{
			m_iArticleID = iArticleID;
			m_strArticleName = strArticleName;
			
			Text = m_strArticleName;
		}
	}
}
