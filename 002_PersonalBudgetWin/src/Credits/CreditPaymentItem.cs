/*
 * Wraps one credit payment as a ListView row. The constructor normalises the date and sum and
 * keeps the raw values for the read-only properties. It builds the visible columns as date, signed
 * sum, type label and description.
 */
using System;

namespace PersonalBudgetPPC.Credits
{
	/// <summary>
	/// Summary description for CreditPaymentItem.
	/// </summary>
	public class CreditPaymentItem : System.Windows.Forms.ListViewItem
	{
		int m_iPaymentType = 0;

		private string m_strPaymentID = "";
		private string m_strPaymentDate = "";
		private string m_strPaymentSum = "";
		private string m_strPaymentDescription = "";
		private string m_strBankAccountID = "";

		#region Повернення значення змінної класу
		public string PaymentID{ get{ return m_strPaymentID; }}
		public string PaymentDate{ get{ return m_strPaymentDate; }}
		public string PaymentSum{ get{ return m_strPaymentSum; }}
		public int PaymentType{ get{ return m_iPaymentType; }}
		public string PaymentDescription{ get{ return m_strPaymentDescription; }}
		public string BankAccountID{ get{ return m_strBankAccountID; }}
		#endregion

		/// <summary>
		/// constructor
		/// </summary>
		public CreditPaymentItem(string strPaymentID, string strPaymentDate, string strPaymentSum, int iPaymentType, 
			string strPaymentDescription, string strBankAccountID)
		{
			m_strPaymentID = strPaymentID;
				
			// The date is reparsed and stored in short date form, so PaymentDate returns the
			// reformatted text, not the input; an unparsable string throws here.
			m_strPaymentDate = Convert.ToDateTime(strPaymentDate).ToShortDateString();
			this.Text = m_strPaymentDate;

			m_strPaymentSum = MainForm.SetRound(Convert.ToDecimal(strPaymentSum), 2);
			m_iPaymentType = iPaymentType;
			// Only type 0 shows a positive sum; every other code, including unknown ones, gets a
			// leading minus.
			if (m_iPaymentType == 0)
				this.SubItems.Add(m_strPaymentSum);
			else
				this.SubItems.Add("-" + m_strPaymentSum);

			// A code other than 0, 1 or 2 adds no label, so the description moves into the third
			// column.
			switch(m_iPaymentType)
			{
				case 0:
					this.SubItems.Add("Выдача кредита");
					break;
				case 1:
					this.SubItems.Add("Тело кредита");
					break;
				case 2:
					this.SubItems.Add("Проценты");
					break;
			}

			m_strPaymentDescription = strPaymentDescription;
			this.SubItems.Add(m_strPaymentDescription);

			m_strBankAccountID = strBankAccountID;
		}
	}
}
