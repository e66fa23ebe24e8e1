/*
 * List row for one profit record. The item text is the date rewritten as a short date string,
 * followed by a subitem with the sum from MainForm.SetRound to 2 places plus the currency
 * abbreviation, and one with the extra info. Every value, including the ids, is kept as a string
 * and exposed read-only.
 */
using System;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Profits
{
	public class ProfitItem : ListViewItem
	{
		string m_strProfitID = "";
		string m_strProfitDate = "";
		string m_strProfitSum = "";
		string m_strProfitAddInfo = "";
		string m_strCurrencyID = "";
		string m_strCurrencyABR = "";
		string m_strBankAccountID = "";

		public ProfitItem(string strProfitID, string strProfitDate, string strProfitSum,
											string strProfitAddInfo, string strCurrencyID, string strCurrencyABR, string strBankAccountID)
		{
			this.m_strProfitID = strProfitID;
			// Convert.ToDateTime throws on a date string it cannot parse, and ProfitDate returns
			// this reformatted text rather than the input.
			this.m_strProfitDate = Convert.ToDateTime(strProfitDate).ToShortDateString();
			this.Text = this.m_strProfitDate;

			this.m_strProfitSum = MainForm.SetRound(Convert.ToDecimal(strProfitSum), 2);
			this.m_strCurrencyID = strCurrencyID;
			this.m_strCurrencyABR = strCurrencyABR;
			SubItems.Add(this.m_strProfitSum + " " + strCurrencyABR);

			this.m_strProfitAddInfo = strProfitAddInfo;
			SubItems.Add(strProfitAddInfo);
			this.m_strBankAccountID = strBankAccountID;
		}

		public string ProfitID
		{
			get
			{ return this.m_strProfitID; }
		}

		public string ProfitDate
		{
			get
			{ return this.m_strProfitDate; }
		}

		public string ProfitSum
		{
			get
			{ return this.m_strProfitSum; }
		}

		public string ProfitAddInfo
		{
			get
			{ return this.m_strProfitAddInfo; }
		}

		public string CurrencyID
		{
			get
			{ return this.m_strCurrencyID; }
		}

		public string CurrencyABR
		{
			get
			{ return this.m_strCurrencyABR; }
		}

		public string BankAccountID
		{
			get
			{ return this.m_strBankAccountID; }
		}
	}
}
