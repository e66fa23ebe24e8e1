/*
 * Represents one currency sale as a ListView row whose fields are all filled once, in the
 * constructor. The sale date becomes the item text, and three sub-items follow in column order:
 * sold sum with its currency abbreviation, sale rate, and converted sum with its abbreviation. The
 * getters hand back the formatted strings built there rather than the raw arguments. The account,
 * currency and business IDs stay hidden from the list and are kept only for code that reads the
 * item.
 */
using System;
using System.Windows.Forms;

namespace PersonalBudgetPPC.CurrencyConvert
{
    public class SaleCurrencyItem : ListViewItem
    {
        private string m_strConvertID = "";
        private string m_strConvertDate = "";
        private string m_strOutBankAccountID = "";
        private string m_strInBankAccountID = "";
        private string m_strSaleCurrencySum = "";
        private string m_strSaleCurrencyID = "";
        private string m_strSaleCurrencyABR = "";
        /// <summary>
        /// Sale rate, kept to four places by MainForm.SetRound while both sums keep two.
        /// </summary>
        private string m_strSaleKurs = "";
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

        public string SaleCurrencySum
        {
            get
            {
                return m_strSaleCurrencySum;
            }
        }

        public string SaleCurrencyID
        {
            get
            {
                return m_strSaleCurrencyID;
            }
        }

        public string SaleCurrencyABR
        {
            get
            {
                return m_strSaleCurrencyABR;
            }
        }

        public string SaleKurs
        {
            get
            {
                return m_strSaleKurs;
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
        /// All twelve arguments are strings. The date and the three amounts go through Convert in
        /// the current culture, so unparseable text throws FormatException before the item exists.
        /// </summary>
        public SaleCurrencyItem(string strConvertID, string strConvertDate, string strOutBankAccountID, string strInBankAccountID,
                                string strSaleCurrencySum, string strSaleCurrencyID, string strSaleCurrencyABR, string strSaleKurs,
                                string strConvertSum, string strConvertCurrencyID, string strConvertCurrencyABR, string strBusinessID)
        {
            m_strConvertID = strConvertID;
            // Parsing and re-printing as a short date drops any time part from the stored value.
            m_strConvertDate = Convert.ToDateTime(strConvertDate).ToShortDateString();
            this.Text = m_strConvertDate;

            // Each amount is parsed to decimal and passed to MainForm.SetRound with its number of
            // places: two for each sum, four for the rate.
            m_strSaleCurrencySum = MainForm.SetRound(Convert.ToDecimal(strSaleCurrencySum), 2);
            m_strSaleKurs = MainForm.SetRound(Convert.ToDecimal(strSaleKurs), 4);
            m_strConvertSum = MainForm.SetRound(Convert.ToDecimal(strConvertSum), 2);

            m_strSaleCurrencyID = strSaleCurrencyID;
            m_strSaleCurrencyABR = strSaleCurrencyABR;
            // The order of these SubItems.Add calls sets the columns after the date: sold sum,
            // rate, converted sum. Each sum is joined to its abbreviation with a single space.
            this.SubItems.Add((m_strSaleCurrencySum + " " + strSaleCurrencyABR));
            this.SubItems.Add(m_strSaleKurs);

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
