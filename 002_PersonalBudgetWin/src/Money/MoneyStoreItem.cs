/*
 * Builds one ListView row for a money store, with its name as the text and, as the second column,
 * the balance passed through MainForm.SetRound with 2, then a space and the currency abbreviation.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PersonalBudgetWin.Money
{
  /// <summary>
  /// Item in the list of the money storages.
  /// </summary>
  public class MoneyStoreItem:ListViewItem
  {
    private int m_iCurrencyID;
    public int CurrencyID 
    {
      get { return m_iCurrencyID; }
    }
		
    private int m_iBankAccountID = -1;
    public int BankAccountID 
    {
      get { return m_iBankAccountID; }
    }

    public MoneyStoreItem(string strMoneyStoreName, decimal fSaldoSum, int iBankAccountID, int iCurrencyID, string strCurrencyABR)
    {
      Text = strMoneyStoreName;

      SubItems.Add(MainForm.SetRound(System.Convert.ToDecimal(fSaldoSum), 2) + " " + strCurrencyABR);

      // Only strictly negative balances turn red, while zero and positive ones keep the default
      // colour.
      if (fSaldoSum < 0)
      {
        ForeColor = System.Drawing.Color.Red;
      }
			
      m_iCurrencyID = iCurrencyID;
      m_iBankAccountID = iBankAccountID;
			
    }  
  }
}
