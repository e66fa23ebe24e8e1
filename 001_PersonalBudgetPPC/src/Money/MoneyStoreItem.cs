/*
 * List row holding a money store's name, its amount formatted by MainForm.SetRound to 2 places
 * plus a currency abbreviation, and the account and currency ids that SaldoMoneyForm reads back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Money
{
	public class MoneyStoreItem : ListViewItem
	{
		int m_iBankAccountID = -1;
		int m_iCurrencyID;

		public MoneyStoreItem(string strMoneyStoreName, decimal fSaldoSum, int iBankAccountID, int iCurrencyID, string strCurrencyABR)
		{
			this.Text = strMoneyStoreName;
			SubItems.Add(MainForm.SetRound(Convert.ToDecimal(fSaldoSum), 2) + " " + strCurrencyABR);
			// Zero keeps the default color; only a negative amount turns red.
			if (fSaldoSum < 0)
			{
				ForeColor = Color.Red;
			}
			this.m_iCurrencyID = iCurrencyID;
			this.m_iBankAccountID = iBankAccountID;
		}

		public int CurrencyID
		{
			get { return this.m_iCurrencyID; }
		}

		public int BankAccountID
		{
			get { return this.m_iBankAccountID; }
		}
	}
}
