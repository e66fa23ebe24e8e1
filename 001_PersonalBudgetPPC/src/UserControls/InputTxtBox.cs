/*
 * Provides a text box that accepts only whole numbers, with IntegerInput keeping the working text
 * and caret position. OnKeyPress passes characters to SymbolKeyDown, and OnKeyUp passes Escape and
 * Backspace to FuntionKeyDown. When either returns true, the control copies InputText into its
 * Text and moves the caret to PosText. Key events are marked handled so that the base TextBox
 * never edits the text itself; only Left and Right reach it on key-up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC.UserControls
{
    public class IntegerInputTxtBox : TextBox
    {
        private IntegerInput m_clIntegerInput = new IntegerInput();

        /// <summary>
        /// Values below 9 are raised to 9, so setting 5 gives a limit of 9 digits while 12 stays
        /// 12.
        /// </summary>
        public int IntegerCount				
		{
			get
			{
				return m_clIntegerInput.IntegerCount;
			}
			set
			{
                m_clIntegerInput.IntegerCount = value;
				if ( m_clIntegerInput.IntegerCount < 9 )
				{
                    m_clIntegerInput.IntegerCount = 9;
				}
			}
		}

		/// <summary>
		/// The setter stores the value in IntegerInput without checking it, then displays what
		/// IntegerInput holds, so later key handling starts from the assigned text.
		/// </summary>
		public override string Text
		{
			set 
			{ 
                m_clIntegerInput.InputText = value;
                base.Text = m_clIntegerInput.InputText;
			}
			get
			{
				return base.Text;
			}
		}

		public IntegerInputTxtBox()
		{
			InitializeComponent();
            Text = m_clIntegerInput.InputText;
		}
		private void InitializeComponent()
		{
            this.BackColor = SystemColors.Window;
        }
		
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			if ( this.ReadOnly )
			{
				base.OnKeyUp (e);
				return;
			}
            // The current InputText, not the control's Text, is passed as the source string,
            // together with the selection, so both must agree.
            if (m_clIntegerInput.FuntionKeyDown(   m_clIntegerInput.InputText,
                                                        this.SelectionStart,
                                                        this.SelectionLength,
                                                        e.KeyCode))
			{
                Text = m_clIntegerInput.InputText;
                this.SelectionStart = m_clIntegerInput.PosText;
				this.SelectionLength = 0;
			}
            // Every key except the arrows is marked handled, which leaves caret movement to the
            // base control.
            if (e.KeyCode != System.Windows.Forms.Keys.Right && e.KeyCode != System.Windows.Forms.Keys.Left)
            {
                e.Handled = true;
            }
        }

		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			if ( this.ReadOnly )
			{
				base.OnKeyPress (e);
				return;
			}
            // Non-digits make SymbolKeyDown return false, and e.Handled is still set, so they are
            // dropped without changing the text.
            if (m_clIntegerInput.SymbolKeyDown( m_clIntegerInput.InputText,
                                                     this.SelectionStart,
                                                     this.SelectionLength,
                                                     e.KeyChar.ToString()))
			{
                Text = m_clIntegerInput.InputText;
                this.SelectionStart = m_clIntegerInput.PosText;
				this.SelectionLength = 0;
			}            
            e.Handled = true;
		}
    }

    /// <summary>
    /// Holds the digit string and caret position that the text box edits. It starts as "0" with a
    /// limit of 9 digits and keeps a single leading zero only when the value is zero.
    /// </summary>
    internal class IntegerInput
    {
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
                return m_iMaxLenInteger;
			}
			set
			{
                m_iMaxLenInteger = value;
			}
		}

        private int m_iMaxLenInteger = 9;
        private string m_strInputText = "0";
        private int m_iPosText;
        public IntegerInput()
        {
        }

        /// <summary>
        /// Inserts a digit at iSelStart after deleting any selection and returns true when the box
        /// should refresh. Examples: "0" with caret at 1 and key '5' gives "5" with caret at 1.
        /// "12" with caret at 1 and key '3' gives "132" with caret at 2.
        /// </summary>
        public bool SymbolKeyDown(string strText, int iSelStart, int iSelLen, string strSymbol)
        {
            if ( strSymbol != "0" &&
                 strSymbol != "1" &&
                 strSymbol != "2" &&
                 strSymbol != "3" &&
                 strSymbol != "4" &&
                 strSymbol != "5" &&
                 strSymbol != "6" &&
                 strSymbol != "7" &&
                 strSymbol != "8" &&
                 strSymbol != "9" 
               )
            {
                return false;
            }
            m_strInputText = strText; 
            m_iPosText = iSelStart;

            // The limit is measured on the text as passed in, before any selected part is deleted.
            if (m_strInputText.Length >= m_iMaxLenInteger)
            {
                return false;
            }
            if (iSelLen > 0)
            {
                m_strInputText = DelSelectText(strText, iSelStart, iSelLen, out m_iPosText);
            }
            
            // Zero is inserted only when the text does not begin with '0'. For example, "12" with
            // caret at 2 gives "120", while "0" stays "0". At position 0 the text is unchanged and
            // the caret moves to 1.
            if (strSymbol == "0")
            {
                if (m_iPosText != 0)
                {
                    if (m_strInputText[0] != '0')
                    {
                        m_strInputText = m_strInputText.Insert(m_iPosText, "0");
                        m_iPosText++;
                    }
                }
                else
                {
                    //если длина строки была нулевая ( выделение части строки )
                    m_iPosText = 1;
                }
                return true;
            }
            if (strSymbol == "1" ||
                 strSymbol == "2" ||
                 strSymbol == "3" ||
                 strSymbol == "4" ||
                 strSymbol == "5" ||
                 strSymbol == "6" ||
                 strSymbol == "7" ||
                 strSymbol == "8" ||
                 strSymbol == "9" 
               )
            {
                // A leading '0' is replaced by the digit only when the caret is at 0 or 1.
                // Otherwise the text is unchanged, but true is still returned.
                if (m_strInputText[0] == '0')
                {
                    if (m_iPosText == 0 || m_iPosText == 1)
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
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles Escape and Backspace the same way: delete the selection if there is one, or else
        /// the digit left of the caret. It returns true for both keys even when nothing was
        /// removed.
        /// </summary>
        public bool FuntionKeyDown(string strText, int iSelStart, int iSelLen, System.Windows.Forms.Keys key)
        {
            if (key != System.Windows.Forms.Keys.Escape && key != System.Windows.Forms.Keys.Back)
            {
                return false;
            } 
            m_iPosText = iSelStart; 
            
            if (iSelLen > 0)
            {
                m_strInputText = DelSelectText(strText, iSelStart, iSelLen, out m_iPosText);
                return true; 
            }

            if (key == System.Windows.Forms.Keys.Escape)
            {
                // At caret 0 nothing is deleted. For example, "105" with caret at 1 becomes "05",
                // is trimmed to "5", and the caret goes to 0.
                if (m_iPosText > 0)
                {
                    //если перед положением курсора есть цифры - удалим, удаление цифры всегда слева!!!
                    if (m_iPosText == 1)
                    {
                        if (m_strInputText.Length == 1)
                        {
                            //если строка состояла из единственной цифры и курсор был на первой позиции - необходимо ее обнулить
                            m_strInputText = m_strInputText.Remove(0, 1);
                            m_strInputText = m_strInputText.Insert(0, "0");
                        }
                        else
                        {
                            m_strInputText = m_strInputText.Remove(0, 1).TrimStart(new char[] { '0' });
                            if (m_strInputText == "")
                            {
                                m_strInputText = "0";
                            }
                        }
                        //корректировка позиции курсора
                        m_iPosText = 0;
                    }
                    else
                    {
                        // Caret beyond 1 removes the digit before it, for example "123" with caret
                        // at 3 gives "12" with caret at 2.
                        m_strInputText = m_strInputText.Remove(m_iPosText - 1, 1);
                        m_iPosText--;
                    }
                }
                return true;
            }
            if (key == System.Windows.Forms.Keys.Back)
            {
                if (m_iPosText > 0)
                {
                    //если перед положением курсора есть цифры - удалим, удаление цифры всегда слева!!!
                    if (m_iPosText == 1)
                    {
                        if (m_strInputText.Length == 1)
                        {
                            //если строка состояла из единственной цифры и курсор был на первой позиции - необходимо ее обнулить
                            m_strInputText = m_strInputText.Remove(0, 1);
                            m_strInputText = m_strInputText.Insert(0, "0");
                        }
                        else
                        {
                            m_strInputText = m_strInputText.Remove(0, 1).TrimStart(new char[] { '0' });
                            if (m_strInputText == "")
                            {
                                m_strInputText = "0";
                            }
                        }
                        //корректировка позиции курсора
                        m_iPosText = 0;
                    }
                    else
                    {
                        m_strInputText = m_strInputText.Remove(m_iPosText - 1, 1);
                        m_iPosText--;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the selection and strips leading zeros. The caret keeps iStartPos even when
        /// zeros were stripped. Example: "1203" with 2 chars selected from 0 gives "3" at 0.
        /// Emptying the text from position 0 gives "0".
        /// </summary>
        private string DelSelectText(string strText, int iStartPos, int iLenSel, out int iNewStartPos)
        {
            iNewStartPos = 0;
            strText = strText.Remove(iStartPos, iLenSel);

            strText = strText.TrimStart(new char[] { '0' });
            if (iStartPos == 0 && strText == "")
            {
                strText = strText.Insert(0, "0");
            }
            iNewStartPos = iStartPos;
            return strText; 
        }
    }
}
