/*
 * Dialog for entering a currency's name and abbreviation, used both to add a currency and to edit
 * one. Before showing it, the caller calls SetOpenMode and, when editing, sets CurrencyName and
 * CurrencyABR. In edit mode, Load copies those values into the text boxes. OK trims both fields
 * and requires each to be non-empty before closing, and the caller then reads the results back
 * from the same properties. DataChanged reports whether either text box was edited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Currency
{
	/// <summary>
	/// Форма добавления и изменения валюты.
	/// </summary>
	public class NewEditCurrencyForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only the value 1 switches to edit mode; any other value keeps the add title and empty
		/// fields.
		/// </summary>
		private int		m_iOpenMode;

		private bool	m_bIsDataChanged;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.MenuItem MenuItem_OK;
		private System.Windows.Forms.TextBox txtCurrencyABR;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtCurrencyName;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// These hold the values supplied for editing and, after OK, the trimmed values the user
		/// entered.
		/// </summary>
		private string	m_strCurrencyName = "";
		private string	m_strCurrencyABR = "";

		public NewEditCurrencyForm()
		{
			InitializeComponent();
		}

		public string CurrencyName
		{
			get
			{
				return m_strCurrencyName;
			}
			set
			{
				m_strCurrencyName	= value;
			}
		}

		public string CurrencyABR
		{
			get
			{
				return m_strCurrencyABR;
			}
			set
			{
				m_strCurrencyABR	= value;
			}
		}

		public bool DataChanged
		{
			get
			{
				return m_bIsDataChanged;
			}
		}

		/// <summary>
		/// Режим открытия формы: 0 - добавить; 1 - изменить.
		/// </summary>
		public void SetOpenMode(int iMode)
		{
			m_iOpenMode = iMode;
		}

		private void NewEditCurrencyForm_Load(object sender, System.EventArgs e)
		{
			// ? режим формы
			if (m_iOpenMode == 1)	// изменение записи
			{
				this.Text			= "Изменить валюту";
				txtCurrencyName.Text = m_strCurrencyName;
				txtCurrencyABR.Text	= m_strCurrencyABR;
				txtCurrencyName.SelectAll();
				// Filling the text boxes above raises TextChanged, which sets the flag, so it is
				// cleared here to count only the user's own edits.
				m_bIsDataChanged	= false;
			}
		}

		private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void MenuItem_OK_Click(object sender, System.EventArgs e)
		{
			// ? название валюты введено
			m_strCurrencyName		= txtCurrencyName.Text.Trim();
			// Input made only of spaces trims to "" and is rejected. The return leaves
			// DialogResult unset, so the dialog stays open.
			if (m_strCurrencyName == "")
			{
				MessageBox.Show("Не введено название валюты!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			// ? сокращение валюты введено
			m_strCurrencyABR		= txtCurrencyABR.Text.Trim();
			if (m_strCurrencyABR == "")
			{
				MessageBox.Show("Не введено сокращение валюты!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}

			DialogResult			= DialogResult.OK;
		}

		/// <summary>
		/// Both text boxes share this handler.
		/// </summary>
		private void txtCurrency_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged		= true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
			this.MenuItem_OK = new System.Windows.Forms.MenuItem();
			this.txtCurrencyABR = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtCurrencyName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.MenuItems.Add(this.MenuItem_Cancel);
			this.menuMain.MenuItems.Add(this.MenuItem_OK);
			// 
			// MenuItem_Cancel
			// 
			this.MenuItem_Cancel.Text = "Отмена";
			this.MenuItem_Cancel.Click += new System.EventHandler(this.MenuItem_Cancel_Click);
			// 
			// MenuItem_OK
			// 
			this.MenuItem_OK.Text = "ОК";
			this.MenuItem_OK.Click += new System.EventHandler(this.MenuItem_OK_Click);
			// 
			// txtCurrencyABR
			// 
			this.txtCurrencyABR.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtCurrencyABR.Location = new System.Drawing.Point(3, 101);
			this.txtCurrencyABR.MaxLength = 10;
			this.txtCurrencyABR.Name = "txtCurrencyABR";
			this.txtCurrencyABR.Size = new System.Drawing.Size(234, 21);
			this.txtCurrencyABR.TabIndex = 2;
			this.txtCurrencyABR.TextChanged += new System.EventHandler(this.txtCurrency_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 78);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(149, 20);
			this.label2.Text = "Сокращение:";
			// 
			// txtCurrencyName
			// 
			this.txtCurrencyName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtCurrencyName.Location = new System.Drawing.Point(3, 42);
			this.txtCurrencyName.MaxLength = 100;
			this.txtCurrencyName.Name = "txtCurrencyName";
			this.txtCurrencyName.Size = new System.Drawing.Size(234, 21);
			this.txtCurrencyName.TabIndex = 1;
			this.txtCurrencyName.TextChanged += new System.EventHandler(this.txtCurrency_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(135, 20);
			this.label1.Text = "Название валюты:";
			// 
			// NewEditCurrencyForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.txtCurrencyABR);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtCurrencyName);
			this.Controls.Add(this.label1);
			this.Menu = this.menuMain;
			this.Name = "NewEditCurrencyForm";
			this.Text = "Новая валюта";
			this.Load += new System.EventHandler(this.NewEditCurrencyForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
