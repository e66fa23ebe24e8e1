/*
 * A modal dialog for entering or editing a bank's name and location. The caller sets BankName and
 * BankPlacement and calls SetOpenMode before showing the form. With mode 1, the Load handler
 * copies those values into the text boxes and retitles the window; any other mode leaves a blank
 * new-bank form. OK trims and checks both fields, writes them back to the same properties and
 * closes with DialogResult.OK. DataChanged reports whether either box was edited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Banks
{
	/// <summary>
	/// Summary description for NewEditBankForm.
	/// </summary>
	public class NewEditBankForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Mode 1 means editing an existing bank; every other value, including the default 0, is
		/// treated as a new entry.
		/// </summary>
		private int		m_iOpenMode;

		/// <summary>
		/// Set by either text box's TextChanged handler and cleared after the edit-mode fill, so it
		/// reflects user edits only.
		/// </summary>
		private bool	m_bIsDataChanged;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.MenuItem MenuItem_OK;
		private System.Windows.Forms.TextBox txtBankPlacement;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtBankName;
		private System.Windows.Forms.Label label1;

		private string	m_strBankName = "";
		private string	m_strBankPlacement = "";

		public NewEditBankForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        public string BankName
        {
            get
            {
                return m_strBankName;
            }
            set
            {
                m_strBankName		= value;
            }
        }

        public string BankPlacement
        {
            get
            {
                return m_strBankPlacement;
            }
            set
            {
                m_strBankPlacement	= value;
            }
        }

		public bool DataChanged
		{
			get
			{
				return m_bIsDataChanged;
			}
		}
		
		public void SetOpenMode(int iMode)
		{
			m_iOpenMode = iMode;
		}

		private void NewEditBankForm_Load(object sender, System.EventArgs e)
		{
			// ? режим формы
			if (m_iOpenMode == 1)	// изменение записи
			{
				this.Text			= "Изменить банк";
				txtBankName.Text	= m_strBankName;
				txtBankPlacement.Text = m_strBankPlacement;
				txtBankName.SelectAll();
				// Assigning the text boxes above raised TextChanged and set the flag, so it is
				// cleared here to count only later edits by the user.
				m_bIsDataChanged	= false;
			}
		}

		private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void MenuItem_OK_Click(object sender, System.EventArgs e)
		{
			// ? открыто в режиме изменения и надо сохранять изменения
			if (m_iOpenMode == 1	&&
				m_bIsDataChanged	&&
				MessageBox.Show
				(
				 "Изменение банка приведет к изменению во всех " +
				 "связанных операциях. Сохранить изменения?",
				 "Личный бюджет",
				 MessageBoxButtons.YesNo,
				 MessageBoxIcon.Exclamation,
				 MessageBoxDefaultButton.Button1
				) == DialogResult.No)
			{
				// Answering No keeps the dialog open without reading the fields. Clearing the flag
				// means a second OK skips the prompt and goes straight to validation.
				m_bIsDataChanged = false;
				return;
			}
			// ? название банка введено
			m_strBankName			= txtBankName.Text.Trim();
			// Because of the Trim, a name of only spaces such as "   " becomes empty and is
			// rejected, and the form stays open.
			if (m_strBankName == "")
			{
				MessageBox.Show("Не введено название банка!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			// ? расположение банка введено
			m_strBankPlacement		= txtBankPlacement.Text.Trim();
			if (m_strBankPlacement == "")
			{
				MessageBox.Show("Не введено расположение банка!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}

			// Reached only when both trimmed fields are non-empty; setting DialogResult closes the
			// modal dialog so the caller can read the properties.
			DialogResult			= DialogResult.OK;
		}

		private void txtBankName_TextChanged(object sender, System.EventArgs e)
		{
			m_bIsDataChanged		= true;
		}

		private void txtBankPlacement_TextChanged(object sender, System.EventArgs e)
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
			this.MenuItem_OK = new System.Windows.Forms.MenuItem();
			this.txtBankPlacement = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtBankName = new System.Windows.Forms.TextBox();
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
			// txtBankPlacement
			// 
			this.txtBankPlacement.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtBankPlacement.Location = new System.Drawing.Point(3, 101);
			this.txtBankPlacement.MaxLength = 100;
			this.txtBankPlacement.Name = "txtBankPlacement";
			this.txtBankPlacement.Size = new System.Drawing.Size(234, 21);
			this.txtBankPlacement.TabIndex = 2;
			this.txtBankPlacement.TextChanged += new System.EventHandler(this.txtBankPlacement_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 78);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(149, 20);
			this.label2.Text = "Расположение банка:";
			// 
			// txtBankName
			// 
			this.txtBankName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtBankName.Location = new System.Drawing.Point(3, 42);
			this.txtBankName.MaxLength = 100;
			this.txtBankName.Name = "txtBankName";
			this.txtBankName.Size = new System.Drawing.Size(234, 21);
			this.txtBankName.TabIndex = 1;
			this.txtBankName.TextChanged += new System.EventHandler(this.txtBankName_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(135, 20);
			this.label1.Text = "Название банка:";
			// 
			// NewEditBankForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.txtBankPlacement);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtBankName);
			this.Controls.Add(this.label1);
			this.Menu = this.menuMain;
			this.Name = "NewEditBankForm";
			this.Text = "Новый банк";
			this.Load += new System.EventHandler(this.NewEditBankForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
