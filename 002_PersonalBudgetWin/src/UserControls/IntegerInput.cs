/*
 * Computes the result of a keystroke in an integer field of at most IntegerCount digits that keeps
 * no leading zero. The caller passes the text, caret and selection; on true the new text and caret
 * are in InputText and PosText, and on false the key is not handled.
 */
using System;
using System.Windows.Forms;

namespace PersonalBudgetWin.UserControls {
class IntegerInput {
	#region class properties...
	private int    m_iMaxLenInteger = 9;
	private int	   m_iPosText;
	private string m_strInputText = "0";
	#endregion

	#region class methods...
	public int PosText {
		get {
			return m_iPosText;
		}
	}

	public string InputText {
		get {
			return m_strInputText;
		}

		set {
			m_strInputText = value;
		}
	}

	public int IntegerCount {
		get {
			return m_iMaxLenInteger;
		}

		set {
			m_iMaxLenInteger = value;
		}
	}
	#endregion

	#region class methods...
	public IntegerInput() {
	}

	/// <summary>
	/// The length check runs before the selection is removed, so a full field rejects digits even
	/// over a selection. A zero is inserted only off the start and when the text doesn't begin with
	/// 0. A digit 1–9 replaces a leading 0 when the caret is at 0 or 1, e.g. "0" plus "7" gives
	/// "7"; otherwise it is inserted, e.g. "12", caret 1, "3" gives "132", caret 2.
	/// </summary>
	public bool SymbolKeyDown(string strText, int iSelStart, int iSelLen, string strSymbol) {
		/* this key is number ? */
		if(strSymbol != "0" && strSymbol != "1" && strSymbol != "2" && strSymbol != "3" && strSymbol != "4" &&
		   strSymbol != "5" && strSymbol != "6" && strSymbol != "7" && strSymbol != "8" && strSymbol != "9") {
			return false;
		}

		m_strInputText = strText;
		m_iPosText = iSelStart;

		/* is buffer full ? */
		if(m_strInputText.Length >= m_iMaxLenInteger) {
			return false;
		}

		/* is text selected ? */
		if(iSelLen > 0) {
			m_strInputText = DelSelectText(strText, iSelStart, iSelLen, out m_iPosText);
		}

		/* if number - zero */
		if(strSymbol == "0") {
			if(m_iPosText != 0) {
				if(m_strInputText[0] != '0') {
					m_strInputText = m_strInputText.Insert(m_iPosText, strSymbol);
					m_iPosText++;
				}
			}
			else {
				m_iPosText = 1;
			}

			return true;
		}

		/* 1, 2, 3, 4, 5, 6, 7, 8 or 9 */
		if(strSymbol == "1" || strSymbol == "2" || strSymbol == "3" || strSymbol == "4" || strSymbol == "5" ||
		   strSymbol == "6" || strSymbol == "7" || strSymbol == "8" || strSymbol == "9") {
			if(m_strInputText[0] == '0') {
				if(m_iPosText == 0 || m_iPosText == 1) {
					m_strInputText = strSymbol + m_strInputText.Remove(0, 1);
					m_iPosText = 1;
				}
			}
			else {
				m_strInputText = m_strInputText.Insert(m_iPosText, strSymbol);
				m_iPosText++;
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Without a selection it edits the stored InputText, not strText. Backspace at caret 1 drops
	/// the first digit and any leading zeros, e.g. "105" gives "5", or "0" if nothing is left;
	/// elsewhere it removes the digit before the caret; at caret 0 nothing changes.
	/// </summary>
	public bool FuntionKeyDown(string strText, int iSelStart, int iSelLen, Keys key) {
		if(key != Keys.Escape && key != Keys.Back) {
			return false;
		}

		m_iPosText = iSelStart;

		/* is text selected ? */
		if(iSelLen > 0) {
			m_strInputText = DelSelectText(strText, iSelStart, iSelLen, out m_iPosText);
			return true;
		}

		/* is escape or backspace ? */
		if(key == Keys.Escape || key == Keys.Back) {
			if(m_iPosText > 0) {
				if(m_iPosText == 1) {
					if(m_strInputText.Length == 1) {
						m_strInputText = m_strInputText.Remove(0, 1);
						m_strInputText = m_strInputText.Insert(0, "0");
					}
					else {
						m_strInputText = m_strInputText.Remove(0, 1).TrimStart(new char[] {'0'});
						if(m_strInputText == "") {
							m_strInputText = "0";
						}
					}

					m_iPosText = 0;
				}
				else {
					m_strInputText = m_strInputText.Remove(m_iPosText-1, 1);
					m_iPosText--;
				}
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Removes the selection and leading zeros, e.g. "1005" minus the "1" gives "5"; an empty
	/// result becomes "0" only when the selection began at 0.
	/// </summary>
	private string DelSelectText(string strText, int iStartPos, int iLenSel, out int iNewStartPos) {
		/* deleting of selected text */
		iNewStartPos = 0;

		strText = strText.Remove(iStartPos, iLenSel);
		strText = strText.TrimStart(new char[] {'0'});

		if(iStartPos == 0 && strText == "") {
			strText = strText.Insert(0, "0");
		}

		iNewStartPos = iStartPos;
		return strText;
	}
	#endregion
}
}
