/*
 * Holds one expense record as a list view row. The date in short form is the item text, followed
 * by sub-items for the name and for the rounded sum joined to the currency abbreviation. The IDs
 * of the expense, currency and bank account are kept only in fields and exposed through read-only
 * properties, so a handler that reads a selected row gets them without another lookup.
 */
using System;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Costs
{
    public class CostItem : ListViewItem
    {
        /// <summary>
        /// Raw ID as passed in; it is not shown in any column.
        /// </summary>
        private string      m_strCostID = "";
        private string      m_strCostDate = "";
        private string      m_strCostName = "";
        private string      m_strCostSum = "";
        private string      m_strCurrencyID = "";
        private string      m_strCurrencyABR = "";
        private string      m_strBankAccountID = "";

        #region Класс данных расхода
        /// <summary>
        /// Конструктор
        /// </summary>
        public CostItem(string strCostID, string strCostDate, string strCostName,
                        string strCostSum, string strCurrencyID, string strCurrencyABR,
                        string strBankAccountID)
        {
            m_strCostID = strCostID;
            // The input is parsed with Convert.ToDateTime and reformatted, so an unparseable date
            // string throws here and the item is never built.
            m_strCostDate = Convert.ToDateTime(strCostDate).ToShortDateString();
            Text = m_strCostDate;
            m_strCostName = strCostName;
            SubItems.Add(strCostName);
            // The sum is parsed to decimal and passed to MainForm.SetRound with 2; the same
            // resulting string feeds both CostSum and the displayed column.
            m_strCostSum = MainForm.SetRound(Convert.ToDecimal(strCostSum), 2);
            m_strCurrencyID = strCurrencyID;
            m_strCurrencyABR = strCurrencyABR;
            // Column order is fixed by the Add calls: the text is the date, then comes the name,
            // then the sum and the abbreviation separated by one space.
            SubItems.Add(m_strCostSum + " " + strCurrencyABR);
            m_strBankAccountID = strBankAccountID;
        }
        #endregion

        #region Свойства статьи
        /// <summary>
        /// ИД расхода(свойство)
        /// </summary>
        public string CostID
        {
            get 
            { 
                return m_strCostID;
            }
        }
        /// <summary>
        /// Дата статьи расходов(свойство)
        /// </summary>
        public string CostDate
        {
            get 
            { 
                return m_strCostDate;
            }
        }
        /// <summary>
        /// Название статьи расходов(свойство)
        /// </summary>
        public string CostName
        {
            get
            {
                return m_strCostName;
            }
        }
        /// <summary>
        /// Сумма статьи расходов(свойство)
        /// </summary>
        public string CostSum
        {
            get
            {
                return m_strCostSum;
            }
        }
        /// <summary>
        /// ИД валюты(свойство)
        /// </summary>
        public string CurrencyID
        {
            get
            {
                return m_strCurrencyID;
            }
        }
        /// <summary>
        /// Аббревиатура валюты(свойство)
        /// </summary>
        public string CurrencyABR
        {
            get
            {
                return m_strCurrencyABR;
            }
        }
        /// <summary>
        /// Банковский счет(свойство)
        /// </summary>
        public string BankAccountID
        {
            get
            {
                return m_strBankAccountID;
            }
        }
        #endregion
    }
}
