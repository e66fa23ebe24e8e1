/*
 * Turns one record of string values into a ListView row for a details view. The constructor copies
 * every argument into a field exposed by a read-only getter, and fills four visible cells: the
 * short date as the item text, then DogovorNumber, Bank and CurrencyABR as sub-items. The date,
 * sum and percent are reformatted on the way in, so their getters return the reformatted values
 * rather than the strings passed. The remaining IDs and texts are kept as given and are not
 * displayed.
 */
namespace PersonalBudgetPPC.Credits
{
	using System;
	using System.Windows.Forms;
	using Microsoft.WindowsCE.Forms;

	public class CreditDogovorItem : ListViewItem
	{
		private string m_strDogovorID = "";
		private string m_strDogovorDate = "";
		private string m_strDogovorNumber = "";
		private string m_strBankID = "";
		private string m_strBank = "";
		private string m_strCurrencyID = "";
		private string m_strCurrencyABR = "";
		private string m_strCreditPeriod = "";
		private string m_strMonthDayPayment = "";
		private string m_strCreditSum = "";
		private string m_strCreditPercent = "";
		private string m_strCreditDescription = "";
		private string m_strBusinessID = "";
		private string m_strBusinessName = "";

        public string DogovorID
		{
			get{ return m_strDogovorID; }
		}

		public string DogovorDate
		{
			get{ return m_strDogovorDate; }
		}

		public string DogovorNumber
		{
			get{ return m_strDogovorNumber; }
		}

		public string BankID
		{
			get{ return m_strBankID; }
		}

		public string Bank
		{
			get{ return m_strBank; }
		}

		public string CurrencyID
		{
			get{ return m_strCurrencyID; }
		}

		public string CurrencyABR
		{
			get{ return m_strCurrencyABR; }
		}

		public string CreditPeriod
		{
			get{ return m_strCreditPeriod; }
		}

		public string MonthDayPayment
		{
			get{ return m_strMonthDayPayment; }
		}

		public string CreditSum
		{
			get{ return m_strCreditSum; }
		}

		public string CreditPercent
		{
			get{ return m_strCreditPercent; }
		}

		public string CreditDescription
		{
			get{ return m_strCreditDescription; }
		}

		public string BusinessID
		{
			get{ return m_strBusinessID; }
		}

		public string BusinessName
		{
			get{ return m_strBusinessName; }
		}

		public CreditDogovorItem(string strDogovorID, string strDogovorDate, string strDogovorNumber,
			string strBankID, string strBank, string strCurrencyID, string strCurrencyABR,
			string strCreditPeriod, string strMonthDayPayment, string strCreditSum,
			string strCreditPercent, string strCreditDescription, string strBusinessID,
			string strBusinessName)
		{
			m_strDogovorID = strDogovorID;
			// Parsing and ToShortDateString both follow the current culture, and an unparsable
			// string throws FormatException, so the item is never built.
			m_strDogovorDate = Convert.ToDateTime(strDogovorDate).ToShortDateString();
			this.Text = m_strDogovorDate;

			m_strDogovorNumber = strDogovorNumber;
			// Sub-item order fixes the column order: index 1 is the number, 2 the bank and 3 the
			// currency abbreviation, after the date in index 0.
			this.SubItems.Add(strDogovorNumber);

			m_strBankID = strBankID;
			m_strBank = strBank;
			this.SubItems.Add(strBank);

			m_strCurrencyID = strCurrencyID;
			m_strCurrencyABR = strCurrencyABR;
			this.SubItems.Add(strCurrencyABR);

			m_strCreditPeriod = strCreditPeriod;
			m_strMonthDayPayment = strMonthDayPayment;

			// Sum and percent are parsed as decimal in the current culture, and unparsable input
			// throws. Each is kept as the string MainForm.SetRound returns for argument 2 and is
			// not shown as a column.
			m_strCreditSum = MainForm.SetRound(Convert.ToDecimal(strCreditSum), 2);
			m_strCreditPercent = MainForm.SetRound(Convert.ToDecimal(strCreditPercent), 2);
			m_strCreditDescription = strCreditDescription;
			m_strBusinessID = strBusinessID;
			m_strBusinessName = strBusinessName;
		}
	}
}
