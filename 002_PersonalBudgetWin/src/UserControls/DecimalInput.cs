/*
 * Keeps a comma-separated decimal number as text, together with a caret position, and applies
 * single keystrokes to it so the string keeps the shape of integer digits, one comma and a fixed
 * run of decimal digits. SymbolKeyDown handles digits and the comma, and FuntionKeyDown handles
 * Escape and Backspace. Both first clear a non-empty selection through DelSelectText. Each call
 * takes the text and selection from the caller and stores the edited text in InputText and the new
 * caret in PosText, which the caller reads back after a true result. In the integer part digits
 * are inserted and a lone leading zero is replaced; in the decimal part digits overwrite in place
 * and deletions write zeros, so the decimal length does not change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PersonalBudgetWin.UserControls
{
    internal class DecimalInput
    {
        #region Fields

        /// <summary>
        /// Set by each key handler: 0 when the caret is at or before the comma, in the integer
        /// part, and 1 when it is after it, in the decimals.
        /// </summary>
        int m_iFlagPos;
        /// <summary>
        /// Caret index after the last edit; callers read it through PosText to place the selection
        /// again.
        /// </summary>
        int m_iPosText = 0;
        /// <summary>
        /// Limit on integer digits; typing in the integer part is refused once the comma sits at
        /// this index.
        /// </summary>
        private int m_iMaxLenIntegerPart = 10;
        /// <summary>
        /// Default value with one decimal digit, matching m_iDecimalCount; the comma is the
        /// separator every method searches for.
        /// </summary>
        private string m_strInputText = "0,0";
        private int m_iDecimalCount = 1;

        #endregion // Fields

        #region Properties
        public string InputText
        {
            get
            {
                return m_strInputText;
            }
            set
            {
                m_strInputText = value;
            }
        }

        public int PosText
        {
            get
            {
                return m_iPosText;
            }
        }

        public int IntegerCount
        {
            get
            {
                return m_iMaxLenIntegerPart;
            }

            set
            {
                m_iMaxLenIntegerPart = value;
            }
        }
        public int DecimalCount
        {
            get
            {
                return m_iDecimalCount;
            }

            set
            {
                m_iDecimalCount = value;
                // Resets the value to zero with the new number of decimals, e.g. 3 gives "0,000",
                // discarding whatever was entered before.
                m_strInputText = "0,";
                for (int iCount = 0; iCount < m_iDecimalCount; iCount++)
                {
                    m_strInputText += '0';
                }
            }
        }

        #endregion // Properties

        #region Constructor and destructor

        //  Constructor.
        public DecimalInput()
        {
        }

        #endregion // Constructor

        #region Other method

        /// <summary>
        /// Applies one typed character at the caret. Anything other than a digit or comma returns
        /// false with nothing stored. A true result can also come from a digit that leaves the text
        /// unchanged, e.g. "0" typed at caret 1 in "0,5".
        /// </summary>
        public bool SymbolKeyDown(string strText, int iSelStart,
                                  int iSelLen, string strSymbol)
        {
            if ((strSymbol != "0") &&
                (strSymbol != "1") &&
                (strSymbol != "2") &&
                (strSymbol != "3") &&
                (strSymbol != "4") &&
                (strSymbol != "5") &&
                (strSymbol != "6") &&
                (strSymbol != "7") &&
                (strSymbol != "8") &&
                (strSymbol != "9") &&
                (strSymbol != ","))
            {
                return false;
            }

            m_strInputText = strText;
            m_iPosText = iSelStart;

            // If the integer part is full and the position is inside it return false.
            if ((m_strInputText.IndexOf(",") == m_iMaxLenIntegerPart) &&
                (m_strInputText.IndexOf(",") >= m_iPosText))
            {
                return false;
            }

            // The selection is cleared first, so the typed character lands at the selection start.
            if (iSelLen > 0)
            {
                m_strInputText = DelSelectText(strText, iSelStart,
                                               iSelLen, out m_iPosText);
            }

            // If current is integer 
            if (m_strInputText.IndexOf(",") >= m_iPosText)
            {
                m_iFlagPos = 0;
            }
            else
            {
                m_iFlagPos = 1;
            }

            if (strSymbol == "0")
            {
                // In the integer part a zero is inserted only when the integer part is not the
                // lone "0", which keeps leading zeros out; at caret 0 the caret just steps past
                // the first digit.
                if (m_iFlagPos == 0)
                {
                    if (m_iPosText != 0)
                    {
                        if ((m_strInputText[0] != '0') ||
                            (m_strInputText.IndexOf(",") != 1))
                        {
                            m_strInputText = m_strInputText.Insert(m_iPosText, strSymbol);
                            m_iPosText++;
                        }

                    }
                    else
                        m_iPosText = 1;
                }
                else if (m_iPosText < m_strInputText.Length)
                {
                    m_strInputText = m_strInputText.Remove(m_iPosText, 1);
                    m_strInputText = m_strInputText.Insert(m_iPosText, strSymbol);
                    m_iPosText++;

                }
                return true;
            }
            else if ((strSymbol == "1") ||
                     (strSymbol == "2") ||
                     (strSymbol == "3") ||
                     (strSymbol == "4") ||
                     (strSymbol == "5") ||
                     (strSymbol == "6") ||
                     (strSymbol == "7") ||
                     (strSymbol == "8") ||
                     (strSymbol == "9"))
            {
                if (m_iFlagPos == 0)
                {
                    // A leading '0' stands for an integer part of just "0"; a digit typed on
                    // either side of it replaces it, e.g. "4" at caret 1 in "0,5" gives "4,5" with
                    // caret 1.
                    if (m_strInputText[0] == '0')
                    {
                        if ((m_iPosText == 0) || 
                            (m_iPosText == 1))
                        {
                            m_strInputText = strSymbol + m_strInputText.Remove(0, 1);
                            m_iPosText = 1;
                        }

                    }
                    else
                    {
                        m_strInputText = m_strInputText.Insert(m_iPosText, strSymbol);
                        m_iPosText++;
                    }
                }
                else if (m_iPosText < m_strInputText.Length)
                {
                    m_strInputText = m_strInputText.Remove(m_iPosText, 1);
                    m_strInputText = m_strInputText.Insert(m_iPosText, strSymbol);
                    m_iPosText++;

                }
                return true;
            }
            else if ((strSymbol == ",") &&
                     (m_strInputText.IndexOf(",") == m_iPosText))
            {
                m_iPosText++;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Treats Escape and Backspace alike as a backspace and returns true; other keys return
        /// false unchanged. Without a selection it decides the caret's side of the comma on the
        /// stored InputText, not on strText.
        /// </summary>
        public bool FuntionKeyDown(string strText, int iSelStart,
                                   int iSelLen, Keys key)
        {
            if ((key != Keys.Escape) &&
                (key != Keys.Back))
            {
                return false;
            }

            m_iPosText = iSelStart;

            if (iSelLen > 0)
            {
                // With a selection only the selected text is cleared; the character before it is
                // kept.
                m_strInputText = DelSelectText(strText, iSelStart, iSelLen,
                                               out m_iPosText);
                return true;
            }

            // If current is integer 
            if (m_strInputText.IndexOf(",") >= m_iPosText)
            {
                m_iFlagPos = 0;
            }
            else
            {
                m_iFlagPos = 1;
            }
            if ((key == Keys.Escape) || (key == Keys.Back))
            {
                if (m_iFlagPos == 0)
                {
                    if (m_iPosText > 0)
                    {
                        // Deleting the only integer digit puts "0" there and the caret at 0, so
                        // the integer part never becomes empty.
                        if ((m_strInputText.IndexOf(",") == 1) && (m_iPosText == 1))
                        {
                            m_strInputText = m_strInputText.Remove(0, 1);
                            m_strInputText = m_strInputText.Insert(0, "0");
                            m_iPosText = 0;
                        }
                        else
                        {
                            // The digit before the caret is removed; when the caret reaches the
                            // start, leading zeros are trimmed, e.g. "105,0" with caret 1 becomes
                            // "5,0", and a bare leading comma gets its "0" back.
                            m_strInputText = m_strInputText.Remove(m_iPosText - 1, 1);
                            m_iPosText -= 1;
                            if (m_iPosText == 0)
                            {
                                m_strInputText = m_strInputText.TrimStart(new char[] { '0' });
                                if (m_strInputText.IndexOf(",") == 0)
                                    m_strInputText = m_strInputText.Insert(0, "0");
                            }
                        }

                    }
                }
                else if ((m_strInputText.IndexOf(",") + 1) == m_iPosText)
                {
                    // Backspace right after the comma only moves the caret before it, so the comma
                    // cannot be deleted.
                    m_iPosText -= 1;
                }
                else
                {
                    // The decimal digit before the caret becomes '0', e.g. "12,34" with caret 5
                    // gives "12,30" and caret 4.
                    m_strInputText = m_strInputText.Remove(m_iPosText - 1, 1);
                    m_strInputText = m_strInputText.Insert(m_iPosText - 1, "0");
                    m_iPosText -= 1;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears the range from iStartPos for iLenSel characters and returns the new text; every
        /// path reports iStartPos as the new caret. Integer digits in the range are removed,
        /// decimal digits are replaced with zeros, and the comma is kept.
        /// </summary>
        private string DelSelectText(string strText, int iStartPos,
                                     int iLenSel, out int iNewStartPos)
        {
            string strInsertZero = "";
            int iIndexDec = strText.IndexOf(",");
            int iEndPos = iStartPos + iLenSel;

            iNewStartPos = 0;

            // Inside integer
            if (iEndPos <= iIndexDec)
            {
                // The whole selection lies before the comma, e.g. "123,45" with start 0 and length
                // 3 becomes ",45" and then "0,45".
                strText = strText.Remove(iStartPos, iLenSel);
                strText = strText.TrimStart('0');
                if ((iStartPos == 0) &&
                    (strText.IndexOf(",") == 0))
                {
                    strText = strText.Insert(0, "0");
                }
                iNewStartPos = iStartPos;
                return strText;
            }
            else if (iStartPos > iIndexDec)
            {
                // Inside decimals
                strText = strText.Remove(iStartPos, iLenSel);
                // Padding with as many zeros as were removed keeps the decimal count, e.g. "1,234"
                // with start 2 and length 2 gives "1,004".
                for (int iCount = 0; iCount < iLenSel; iCount++)
                {
                    strInsertZero += '0';
                }
                strText = strText.Insert(iStartPos, strInsertZero);
                iNewStartPos = iStartPos;
                return strText;
            }
            else if ((iStartPos <= iIndexDec) &&
                 (iIndexDec < iEndPos))
            {
                // The selection spans the comma: integer digits from the start up to the comma are
                // removed, and "0" is put back when that empties the integer part.
                if (iStartPos < iIndexDec)
                {
                    strText = strText.Remove(iStartPos, iIndexDec - iStartPos);
                    if (iStartPos == 0)
                    {
                        strText = strText.Insert(0, "0");
                    }
                }

                // Decimal digits covered by the selection are zeroed; the comma index is looked up
                // again because the integer removal shifted it. For example "12,34" with start 1
                // and length 3 gives "1,34" and then "1,04".
                if (iEndPos > (iIndexDec + 1))
                {
                    int iLenSelDec = iEndPos - (iIndexDec + 1);
                    iIndexDec = strText.IndexOf(",");
                    strText = strText.Remove(iIndexDec + 1, iLenSelDec);
                    for (int iCount = 0; iCount < iLenSelDec; iCount++)
                    {
                        strInsertZero += '0';
                    }
                    strText = strText.Insert(iIndexDec + 1, strInsertZero);
                }

            }

            iNewStartPos = iStartPos;
            return strText;
        }
        #endregion
    }
}
