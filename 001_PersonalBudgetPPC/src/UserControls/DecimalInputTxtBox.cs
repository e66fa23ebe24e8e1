/*
 * Puts DecimalInput behind a TextBox. Key presses, and Escape or Back on key-up, are passed with
 * the current selection to the engine; an accepted result is written back through Text, and the
 * caret moves to PosText. The Text setter copies every value into the engine first, so the engine
 * and the box hold the same string.
 */
namespace PersonalBudgetPPC.UserControls
{
	using System.Windows.Forms;
	using System.Drawing;

	public class DecimalInputTxtBox : TextBox 
	{
		private DecimalInput m_clDecimalInput = new DecimalInput();

		public int IntegerCount
		{
			get{ return m_clDecimalInput.IntegerCount; }
			set
			{
				m_clDecimalInput.IntegerCount = value;
				// Values below 10 are raised to 10, so 5 becomes 10.
				if(m_clDecimalInput.IntegerCount < 10)
				{
					m_clDecimalInput.IntegerCount = 10;
				}
			}
		}

		public int DecimalCount
		{
			get{ return m_clDecimalInput.DecimalCount; }
			set
			{
				m_clDecimalInput.DecimalCount = value;
				this.Text = m_clDecimalInput.InputText;
			}
		}

		public override string Text
		{
			set 
			{
				m_clDecimalInput.InputText = value;
				base.Text = m_clDecimalInput.InputText;
			}
			get{ return base.Text; }
		}

		public DecimalInputTxtBox()
		{
			InitializeComponent();
			this.Text = m_clDecimalInput.InputText;			
		}

		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			// When ReadOnly is set, keys go to the base TextBox unchanged.
			if(this.ReadOnly)
			{
				base.OnKeyUp(e);
				return;
			}

			// The engine's InputText matches base.Text because every assignment goes through the
			// overridden Text setter.
			if(m_clDecimalInput.FuntionKeyDown(m_clDecimalInput.InputText,
				this.SelectionStart,
				this.SelectionLength,
				e.KeyCode))
			{
				this.Text = m_clDecimalInput.InputText;
				this.SelectionStart = m_clDecimalInput.PosText;
				this.SelectionLength = 0;
			}
			if (e.KeyCode == System.Windows.Forms.Keys.Right || e.KeyCode == System.Windows.Forms.Keys.Left)
			{

			}
			else
			{
				e.Handled = true;	
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if(this.ReadOnly)
			{
				base.OnKeyPress(e);
				return;
			}

			if(m_clDecimalInput.SymbolKeyDown(m_clDecimalInput.InputText,
				this.SelectionStart,
				this.SelectionLength,
				e.KeyChar.ToString()))
			{
					this.Text = m_clDecimalInput.InputText;
					this.SelectionStart = m_clDecimalInput.PosText;
					this.SelectionLength = 0;
			}
			// Every key press is marked handled whatever the engine returned, so the TextBox never
			// inserts characters itself.
			e.Handled = true;
		}
	}
}
