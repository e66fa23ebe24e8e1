/*
 * Computes keyboard edits of a comma-separated decimal string with a fixed number of fraction
 * digits, without touching any control. Each call takes the current text and selection, updates
 * InputText and the caret PosText, and returns true when the caller should apply them. Integer
 * digits are inserted, with a lone leading zero replaced; fraction digits overwrite in place, so
 * the fraction length never changes.
 */
namespace PersonalBudgetPPC.UserControls
{
	using System;
	using System.Windows.Forms;

	internal class DecimalInput
	{
		private int m_iMaxLenIntegerPart = 10;
		private string m_strInputText = "0,0";
		private int m_iDecimalCount = 1;
		/// <summary>
		/// Set to 0 when the caret is at or before the comma and 1 when it is after it; recomputed
		/// on every call.
		/// </summary>
		private int m_iFlagPos = 0;
		private int m_iPosText = 0;

		public string InputText
		{
			get{ return m_strInputText; }
			set{ m_strInputText = value; }
		}

		public int PosText
		{
			get{ return m_iPosText; }
		}

		public int IntegerCount
		{
			get{ return m_iMaxLenIntegerPart; }
			set{ m_iMaxLenIntegerPart = value; }
		}

		public int DecimalCount
		{
			get{ return m_iDecimalCount; }
			set
			{ 
				// Resets the value to zero with the new fraction length; for example, 2 gives
				// "0,00".
				m_iDecimalCount = value;
				m_strInputText = "0,";
				for(int i=0; i<m_iDecimalCount; i++)
				{
					m_strInputText += "0";
				}
			}
		}

		public DecimalInput()
		{
			
		}

		public bool SymbolKeyDown(string strText, int iSelStart, int iSelLen, string strSymbol)
		{
			if(strSymbol != "0" && strSymbol != "1" && strSymbol != "2" && strSymbol != "3" && 
				strSymbol != "4" && strSymbol != "5" && strSymbol != "6" && strSymbol != "7" && 
				strSymbol != "8" && strSymbol != "9" && strSymbol != ",")
			{
				return false;
			}

			m_strInputText = strText;
			m_iPosText = iSelStart;

			// This length check runs before any selection is removed, so a selection inside a full
			// integer part is rejected too.
			if(m_strInputText.IndexOf(",") == m_iMaxLenIntegerPart && m_strInputText.IndexOf(",") >= m_iPosText)
			{
				return false;
			}

			if(iSelLen > 0)
			{
				m_strInputText = DelSelectText(strText, iSelStart, iSelLen, out m_iPosText);
			}

			if(m_strInputText.IndexOf(",") >= m_iPosText)
			{
				m_iFlagPos = 0;
			}
			else
			{
				m_iFlagPos = 1;
			}

			// At caret 0 a zero only moves the caret past the first digit. Elsewhere it is skipped
			// when the integer part is just "0", so "0,00" never becomes "00,00".
			if(strSymbol == "0")
			{
				if(m_iFlagPos == 0)
				{
					if(m_iPosText != 0)
					{
						if(m_strInputText[0] != '0' || m_strInputText.IndexOf(",") != 1)
						{
							m_strInputText = m_strInputText.Insert(m_iPosText, "0");
							m_iPosText++;
						}					
					}
					else
					{
						m_iPosText = 1;
					}
				}
				else
				{
					if(m_iPosText < m_strInputText.Length)
					{
						m_strInputText = m_strInputText.Remove(m_iPosText, 1);
						m_strInputText = m_strInputText.Insert(m_iPosText, "0");
						m_iPosText++;
					}
				}
				return true;
			}
			if(strSymbol == "1" || strSymbol == "2" || strSymbol == "3" || strSymbol == "4" ||
				strSymbol == "5" || strSymbol == "6" || strSymbol == "7" || strSymbol == "8" ||
				strSymbol == "9")
			{
				if(m_iFlagPos == 0) // есди до запятой
				{
					// Example: "0,00" with caret 0 and key 5 gives "5,00" with caret 1.
					if(m_strInputText[0] == '0')
					{
						if(m_iPosText == 0 || m_iPosText == 1)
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
				else
				{
					// Example: "12,50" with caret 3 and key 7 gives "12,70" with caret 4. At the
					// end of the text nothing changes, but true is still returned.
					if(m_iPosText < m_strInputText.Length)
					{
						m_strInputText = m_strInputText.Remove(m_iPosText, 1);
						m_strInputText = m_strInputText.Insert(m_iPosText, strSymbol);
						m_iPosText++;
					}
				}
				return true;
			}

			// A comma never inserts; it only steps the caret over the existing comma when the
			// caret is right before it.
			if(strSymbol == "," && (m_strInputText.IndexOf(",") == m_iPosText))
			{
				m_iPosText++;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Escape and Back both act as backspace. They work on the stored InputText, and strText is
		/// used only when a selection is deleted.
		/// </summary>
		public bool FuntionKeyDown(string strText, int iSelStart, int iSelLen, Keys key)
		{
			if(key != System.Windows.Forms.Keys.Escape && key != System.Windows.Forms.Keys.Back)						
			{
				return false;
			}

			m_iPosText = iSelStart;

			if(iSelLen > 0)
			{
				m_strInputText = DelSelectText(strText, iSelStart, iSelLen, out m_iPosText);
				return true;
			}

			if(m_strInputText.IndexOf(",") >= m_iPosText)
			{
				m_iFlagPos = 0;
			}
			else
			{
				m_iFlagPos = 1;
			}

			if(key == System.Windows.Forms.Keys.Escape || key == System.Windows.Forms.Keys.Back)
			{
				if(m_iFlagPos == 0) // если до запятой
				{
					if(m_iPosText > 0)
					{
						// A single integer digit is replaced by 0 instead of being removed; for
						// example, "5,00" with caret 1 gives "0,00" with caret 0.
						if(m_strInputText.IndexOf(",") == 1 && m_iPosText == 1)
						{
							m_strInputText = m_strInputText.Remove(0, 1);
							m_strInputText = m_strInputText.Insert(0, "0");
							m_iPosText = 0;
						}
						else
						{	
							m_strInputText = m_strInputText.Remove(m_iPosText - 1, 1);
							m_iPosText--;
							// Deleting the first digit can expose leading zeros. For example,
							// "105,0" with caret 1 gives "05,0", which is trimmed to "5,0"; a bare
							// leading comma gets its 0 back.
							if(m_iPosText == 0)
							{
								m_strInputText = m_strInputText.TrimStart(new char[] {'0'});
								if(m_strInputText.IndexOf(",") == 0)
									m_strInputText = m_strInputText.Insert(0, "0");
							}
						}
					}					
				}
				else // если после запятой
				{
					// Right after the comma the caret only steps back. Otherwise the previous
					// fraction digit becomes 0; for example, "12,57" with caret 5 gives "12,50"
					// with caret 4.
					if(m_strInputText.IndexOf(",") + 1 == m_iPosText)
					{
						m_iPosText--;
					}
					else
					{
						m_strInputText = m_strInputText.Remove(m_iPosText - 1, 1);
						m_strInputText = m_strInputText.Insert(m_iPosText - 1, "0");
						m_iPosText--;
					}					
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Removes a selection according to where it lies relative to the comma. Integer-only
		/// selections are cut and leading zeros trimmed; fraction-only selections are overwritten
		/// with zeros; spanning selections get both treatments. For example, "123,45" selected from
		/// 1 to 5 gives "1,05". The new caret is always the selection start.
		/// </summary>
		private string DelSelectText(string strText, int iStartPos, int iLenSel, out int iNewStartPos)
		{
			string insText = "";
			int iPosSim = strText.IndexOf(",");
			int iEndSelPos = iStartPos + iLenSel;
			iNewStartPos = 0;
			
			if(iEndSelPos <= iPosSim)
			{
				strText = strText.Remove(iStartPos, iLenSel);
				strText = strText.TrimStart('0');
				if(iStartPos == 0 && strText.IndexOf(",") == 0)
				{
					strText = strText.Insert(0, "0");
				}
				iNewStartPos = iStartPos;
				return strText;
			}

			if(iStartPos > iPosSim)
			{
				strText = strText.Remove(iStartPos, iLenSel);
				for(int i=0; i<iLenSel; i++)
				{
					insText += "0";
				}
				strText = strText.Insert(iStartPos, insText);
				iNewStartPos = iStartPos;
				return strText;
			}
			if(iStartPos <= iPosSim && iPosSim < iEndSelPos)
			{
				if(iStartPos < iPosSim)
				{
					strText = strText.Remove(iStartPos, iPosSim - iStartPos);
					if(iStartPos == 0)
					{
						strText = strText.Insert(0, "0");
					}
				}
				if(iEndSelPos > iPosSim + 1)
				{
					int iLenSelAfter = iEndSelPos - (iPosSim + 1);
					iPosSim = strText.IndexOf(",");
					strText = strText.Remove(iPosSim + 1, iLenSelAfter);					
					for(int i=0; i<iLenSelAfter; i++)
					{
						insText += "0";
					}
					strText = strText.Insert(iPosSim + 1, insText);
				}
			}
			iNewStartPos = iStartPos;
			return strText;
		}
	}
}
