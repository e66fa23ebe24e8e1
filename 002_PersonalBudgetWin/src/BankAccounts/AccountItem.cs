/*
 * Wraps one bank account as a ListView row whose values are fixed at construction and exposed
 * read-only.
 */
using System.Windows.Forms;

namespace PersonalBudgetPPC.BankAccounts
{
  /// <summary>
  /// Item in the list of the bank accounts.
  /// </summary>
  public class AccountItem : ListViewItem
  {
    public string AccountID 
    {
      get { return m_strAccountID; }
    }

    private string m_strAccountID = "";

    public string AccountName
    {
      get { return m_strAccountName; }
    }

    private string m_strAccountName = "";

    public string AccountNumber
    {
      get { return m_strAccountNumber; }
    }
    private string m_strAccountNumber = "";

    public string CurrencyID
    {
      get { return m_strCurrencyID; }
    }

    private string m_strCurrencyID = "";

    public string CurrencyABR
    {
      get { return m_strCurrencyABR; }
    }
    private string m_strCurrencyABR = "";
    
    /// <summary>
    /// Fills the visible columns from the arguments, while both IDs are kept only as properties and
    /// are not shown.
    /// </summary>
    public AccountItem(string strAccountID, string strAccountName, string strAccountNumber, string strCurrencyID, string strCurrencyABR)
    {  
      m_strAccountID = strAccountID;
      
      m_strAccountName = strAccountName;
      Text = m_strAccountName;

      m_strAccountNumber = strAccountNumber;
      // Sub-items follow the item text in Add order, so the account number becomes the second
      // column and the currency abbreviation the third.
      SubItems.Add(m_strAccountNumber);
      
      m_strCurrencyID = strCurrencyID;
      m_strCurrencyABR = strCurrencyABR;
      SubItems.Add(m_strCurrencyABR);
    }
  }
}
