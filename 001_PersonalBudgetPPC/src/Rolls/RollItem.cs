/*
 * A ListViewItem for a journal row that also carries the entry ID, the article ID and name, and
 * the bank account ID. These values are fixed at construction and are read-only afterwards.
 */
using System.Windows.Forms;

namespace PersonalBudgetPPC.Rolls
{
	/// <summary>
	/// Элемент журнала доходов и расходов
	/// </summary>
	public class RollItem : System.Windows.Forms.ListViewItem
	{
		#region  Переменные
		private string				m_strRollItemID = "";
		private int					m_iArticleID = 0;
		private string				m_strArticleName = "";
		private int					m_iBankAccountID = 0;
		#endregion

		#region  Свойства
		public string RollItemID
		{
			get
			{
				return m_strRollItemID;
			}
		}
		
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

		public int BankAccountID
		{
			get
			{
				return m_iBankAccountID;
			}
		}
		#endregion

		/// <summary>
		/// Only the extra fields are set here. The caller fills Text and the subitems after
		/// construction.
		/// </summary>
		public RollItem(string strRollItemID, int iArticleID, string strArticleName, int iBankAccountID)
		{
			m_strRollItemID = strRollItemID;
			m_iArticleID = iArticleID;
			m_strArticleName = strArticleName;
			m_iBankAccountID = iBankAccountID;
		}
	}
}
