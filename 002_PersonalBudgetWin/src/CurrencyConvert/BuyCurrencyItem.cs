/*
 * Represents one currency purchase as a ListView row. The constructor parses and formats the raw
 * string values, shows the date as the item text, and adds three sub-items in column order: bought
 * sum with its currency abbreviation, rate, and converted sum with its abbreviation. The fields
 * are set only in the constructor, so the getters return the formatted values rather than the
 * strings passed in. The account, currency and business IDs are stored for callers and are not
 * displayed.
 */
using System;
using System.Windows.Forms;

namespace PersonalBudgetPPC.CurrencyConvert
{
    public class BuyCurrencyItem : ListViewItem
    {
        private string m_strConvertID = "";
        private string m_strConvertDate = "";
        private string m_strOutBankAccountID = "";
        private string m_strInBankAccountID = "";
        private string m_strBuyCurrencySum = "";
        private string m_strBuyCurrencyID = "";
        private string m_strBuyCurrencyABR = "";
        /// <summary>
        /// Purchase rate, kept to four places by MainForm.SetRound, unlike the two-place sums.
        /// </summary>
        private string m_strBuyKurs = "";
        private string m_strConvertSum = "";
        private string m_strConvertCurrencyID = "";
        private string m_strConvertCurrencyABR = "";
        private string m_strBusinessID = "";

        public string ConvertID
        {
            get
            {
                return m_strConvertID;
            }
        }

        public string ConvertDate
        {
            get
            {
                return m_strConvertDate;
            }
        }

        public string OutBankAccountID
        {
            get
            {
                return m_strOutBankAccountID;
            }
        }

        public string InBankAccountID
        {
            get
            {
                return m_strInBankAccountID;
            }
        }

        public string BuyCurrencySum
        {
            get
            {
                return m_strBuyCurrencySum;
            }
        }

        public string BuyCurrencyID
        {
            get
            {
                return m_strBuyCurrencyID;
            }
        }

        public string BuyCurrencyABR
        {
            get
            {
                return m_strBuyCurrencyABR;
            }
        }

        public string BuyKurs
        {
            get
            {
                return m_strBuyKurs;
            }
        }

        public string ConvertSum
        {
            get
            {
                return m_strConvertSum;
            }
        }

        public string ConvertCurrencyID
        {
            get
            {
                return m_strConvertCurrencyID;
            }
        }

        public string ConvertCurrencyABR
        {
            get
            {
                return m_strConvertCurrencyABR;
            }
        }

        public string BusinessID
        {
            get
            {
                return m_strBusinessID;
            }
        }

        /// <summary>
        /// Every argument is a string. The date and the three numbers are parsed with Convert in
        /// the current culture, so text that does not parse throws FormatException and no item is
        /// created.
        /// </summary>
        public BuyCurrencyItem(string strConvertID, string strConvertDate, string strOutBankAccountID, string strInBankAccountID,
                                string strBuyCurrencySum, string strBuyCurrencyID, string strBuyCurrencyABR, string strBuyKurs,
                                string strConvertSum, string strConvertCurrencyID, string strConvertCurrencyABR, string strBusinessID)
        {
            m_strConvertID = strConvertID;
            // Re-formatted to the culture's short date form, so a stored value with a time part
            // shows only the date.
            m_strConvertDate = Convert.ToDateTime(strConvertDate).ToShortDateString();
            this.Text = m_strConvertDate;

            // Each amount is parsed to decimal and passed to MainForm.SetRound with the number of
            // places to keep: two for the sums, four for the rate.
            m_strBuyCurrencySum = MainForm.SetRound(Convert.ToDecimal(strBuyCurrencySum), 2);
            m_strBuyKurs = MainForm.SetRound(Convert.ToDecimal(strBuyKurs), 4);
            m_strConvertSum = MainForm.SetRound(Convert.ToDecimal(strConvertSum), 2);

            m_strBuyCurrencyID = strBuyCurrencyID;
            m_strBuyCurrencyABR = strBuyCurrencyABR;
            // Sub-item order fixes the columns: date text, then bought sum, rate, and converted
            // sum. Each sum is followed by a space and its currency abbreviation.
            this.SubItems.Add((m_strBuyCurrencySum + " " + strBuyCurrencyABR));
            this.SubItems.Add(m_strBuyKurs);
            
            m_strConvertCurrencyID = strConvertCurrencyID;
            m_strConvertCurrencyABR = strConvertCurrencyABR;
            this.SubItems.Add((m_strConvertSum + " " + strConvertCurrencyABR));

            // The two account IDs and the business ID are stored as passed, with no parsing.
            m_strOutBankAccountID = strOutBankAccountID;
            m_strInBankAccountID = strInBankAccountID;
            m_strBusinessID = strBusinessID;
        }
    }
}
