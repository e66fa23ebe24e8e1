/*
 * A TextBox that restricts editing to a comma-separated decimal number by routing keystrokes
 * through a DecimalInput instance. OnKeyPress hands typed characters and OnKeyUp hands released
 * Escape and Backspace to it, passing its stored InputText and the current selection, and then
 * copies the resulting text and caret back into the box. The Text setter also writes into that
 * instance, so both copies match after each assignment through it. When ReadOnly is set, keys go
 * to the base TextBox handlers unchanged.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace PersonalBudgetWin.UserControls
{
    // The DecimalInputTxtBox control, inherits from the Windows TextBox control.    
    public class DecimalInputTxtBox : System.Windows.Forms.TextBox
    {
        #region Fields

        // Required designer variable.
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the text the key handlers edit; they pass its InputText, not base.Text, as the
        /// current value.
        /// </summary>
        private DecimalInput m_clDecimalInput = new DecimalInput();

        #endregion // Fields

        #region Properties

        public int IntegerCount
        {
            get
            {
                return m_clDecimalInput.IntegerCount;
            }

            set
            {
                // Values below 10 are raised to 10, e.g. 6 becomes 10.
                m_clDecimalInput.IntegerCount = value;
                if (m_clDecimalInput.IntegerCount < 10)
                {
                    m_clDecimalInput.IntegerCount = 10;
                }
            }
        }

        public int DecimalCount
        {
            get
            {
                return m_clDecimalInput.DecimalCount;
            }

            set
            {
                // Changing the decimal count resets the shown value to zero with that many
                // decimals.
                m_clDecimalInput.DecimalCount = value;
                this.Text = m_clDecimalInput.InputText;
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Storing the value in InputText first keeps the handler's copy in step with what
                // is shown.
                m_clDecimalInput.InputText = value;
                base.Text = m_clDecimalInput.InputText;
            }
        }
        #endregion // Properties

        #region Constructor and destructor

        //  Constructor, calls the required designer method.
        public DecimalInputTxtBox()
        {
            InitializeComponent();
            // Shows the default "0,0" from DecimalInput as soon as the control exists.
            this.Text = m_clDecimalInput.InputText;
        }

        #endregion

        #region Other method

        //  Passes the released function key (escape or backspace)
        //  to the decimal input handler and updates the text.
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (ReadOnly == true)
            {
                // Calls the parent OnKeyUp.
                base.OnKeyUp(e);
                return;
            }

            // Backspace is acted on when the key is released; its KeyPress of '\b' is refused by
            // SymbolKeyDown and marked handled in OnKeyPress, so the TextBox does not delete a
            // character by itself.
            if (m_clDecimalInput.FuntionKeyDown(m_clDecimalInput.InputText,
                                                this.SelectionStart,
                                                this.SelectionLength,
                                                e.KeyCode) == true)
            {
                this.Text = m_clDecimalInput.InputText;
                this.SelectionStart = m_clDecimalInput.PosText;
                this.SelectionLength = 0;
            }

            // Left and Right stay unhandled and every other released key is marked handled;
            // base.OnKeyUp is not called on this path, so KeyUp subscribers are not raised while
            // editable.
            if ((e.KeyCode != Keys.Right) && (e.KeyCode != Keys.Left))
            {
                e.Handled = true;
            }
        }

        //  Processes a decimal character typed by the user.
        protected override void OnKeyPress(KeyPressEventArgs e)
        {

            if (ReadOnly == true)
            {
                // Calls the parent OnKeyPress.
                base.OnKeyPress(e);
                return;
            }

            if (m_clDecimalInput.SymbolKeyDown(m_clDecimalInput.InputText, 
                                               this.SelectionStart,
                                               this.SelectionLength,
                                               e.KeyChar.ToString()) == true)
            {
                this.Text = m_clDecimalInput.InputText;
                this.SelectionStart = m_clDecimalInput.PosText;
                this.SelectionLength = 0;
            }
            // Marking every press handled stops the TextBox from inserting the character itself,
            // so only DecimalInput changes the text; base.OnKeyPress is skipped, so KeyPress
            // subscribers are not raised either.
            e.Handled = true;
        }


        /// <summary>
        /// The designer container is disposed only on an explicit Dispose call, not from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // If disposing equals true, dispose all managed 
            //  and unmanaged resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Call base class implementation.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            // 
            // components
            // 
            this.components = new System.ComponentModel.Container();

            // 
            // DecimalInputTxtBox
            // 
            this.BackColor = SystemColors.Window;
        }
        #endregion

    }
}
