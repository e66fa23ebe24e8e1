/*
 * Provides the list-view row for a credit agreement. The row shows four columns: date, number,
 * bank and currency, in the same order as the columns of the agreements list in CreditDogovorForm.
 * Period, payment day, sum, percent, description and the business ID and name are kept only as
 * read-only values. The form reads them to fill its detail box, to pre-fill the edit dialog and to
 * hand the chosen agreement back to its caller.
 */
using System;
using System.Windows.Forms;


namespace PersonalBudgetWin.Credits
{
    /// <summary>
    /// Each value is stored as text exactly as the form received it. The exceptions are the date,
    /// which is normalised to the short date form, and the sum and percent, which pass through
    /// MainForm.SetRound.
    /// </summary>
    public class CreditDogovorItem : ListViewItem 
    {
        /// <summary>
        /// Both the IDs and the display texts of the bank, currency and business are kept. The list
        /// shows the names, while saving back to the table needs the IDs.
        /// </summary>
        string m_strDogovorID = "";
        string m_strDogovorDate = "";
        string m_strDogovorNumber = "";
        string m_strBankID = "";
        string m_strBank = "";
        string m_strCurrencyID = "";
        string m_strCurrencyABR = "";
        string m_strCreditPeriod = "";
        string m_strMonthDayPayment = "";
        string m_strCreditSum = "";
        string m_strCreditPercent = "";
        string m_strCreditDescription = "";
        string m_strBusinessID = "";
        string m_strBusinessName = "";

        public string DogovorID
        {
            get { return m_strDogovorID; }
        }

        public string DogovorDate
        {
            get { return m_strDogovorDate; }
        }

        public string DogovorNumber
        {
            get { return m_strDogovorNumber; }
        }

        public string BankID
        {
            get { return m_strBankID; }
        }

        public string Bank
        {
            get { return m_strBank; }
        }

        public string CurrencyID
        {
            get { return m_strCurrencyID; }
        }

        public string CurrencyABR
        {
            get { return m_strCurrencyABR; }
        }

        public string CreditPeriod
        {
            get { return m_strCreditPeriod; }
        }

        public string MonthDayPayment
        {
            get { return m_strMonthDayPayment; }
        }

        public string CreditSum
        {
            get { return m_strCreditSum; }
        }

        public string CreditPercent
        {
            get { return m_strCreditPercent; }
        }

        public string CreditDescription
        {
            get { return m_strCreditDescription; }
        }

        public string BusinessID
        {
            get { return m_strBusinessID; }
        }

        public string BusinessName
        {
            get { return m_strBusinessName; }
        }
        
        public CreditDogovorItem(string strDogovorID, string strDogovorDate, string strDogovorNumber, 
           string strBankID, string strBank,
           string strCurrencyID, string strCurrencyABR, 
           string strCreditPeriod, string strMonthDayPayment, 
           string strCreditSum, string strCreditPercent, 
           string strCreditDescription, string strBusinessID, string strBusinessName
           )
        {
            m_strDogovorID = strDogovorID;

            // Re-parsing the date and formatting it in the current culture's short form makes it
            // comparable. CreditDogovorForm parses this text back with Convert.ToDateTime to sort
            // rows by date, so the round trip must hold in the same culture.
            m_strDogovorDate = Convert.ToDateTime(strDogovorDate).ToShortDateString();
            Text =  m_strDogovorDate;

            m_strDogovorNumber = strDogovorNumber;
            // The sub-items are added in column order: number, then bank, then currency, after the
            // date in Text. Reordering these calls would shift values under the wrong headers.
            SubItems.Add(strDogovorNumber);

			m_strBankID = strBankID;
			m_strBank = strBank;
			// The bank sub-item shows the display name resolved by the caller, not the ID.
			SubItems.Add(strBank);

			m_strCurrencyID = strCurrencyID;
            m_strCurrencyABR = strCurrencyABR;
            SubItems.Add(strCurrencyABR);

			m_strCreditPeriod = strCreditPeriod;
            m_strMonthDayPayment = strMonthDayPayment;
            // The sum and percent are parsed as decimals before SetRound. Text that is not a
            // decimal in the current culture throws a FormatException here.
            m_strCreditSum = MainForm.SetRound(Convert.ToDecimal(strCreditSum), 2);
            m_strCreditPercent = MainForm.SetRound(Convert.ToDecimal(strCreditPercent), 2);

            m_strCreditDescription = strCreditDescription;
			m_strBusinessID = strBusinessID;
			m_strBusinessName = strBusinessName;

        }
    }
}
