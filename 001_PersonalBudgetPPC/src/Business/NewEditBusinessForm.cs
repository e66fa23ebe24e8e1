/*
 * A modal dialog for entering or editing one business-activity name. The caller sets BusinessName
 * and calls SetOpenMode before showing it. Mode 1 fills the text box and retitles the form, while
 * other values show an empty form. OK trims the text, rejects an empty result, stores it in
 * BusinessName and closes with DialogResult.OK. DataChanged tells whether the box was edited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Business
{
	/// <summary>
	/// Summary description for NewBusinessForm.
	/// </summary>
	public class NewEditBusinessForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtBusinessName;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.MenuItem MenuItem_OK;

        private string	m_strBusinessName = "";


        /// <summary>
        /// 1 selects edit mode in both the Load handler and the OK confirmation; the default 0
        /// means a new entry.
        /// </summary>
        private int		m_iOpenMode;

        private bool	m_bIsDataChanged;

        public NewEditBusinessForm()
        {
            InitializeComponent();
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
			this.label2 = new System.Windows.Forms.Label();
			this.txtBusinessName = new System.Windows.Forms.TextBox();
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
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 14);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(161, 20);
			this.label2.Text = "Название деятельности:";
			// 
			// txtBusinessName
			// 
			this.txtBusinessName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtBusinessName.Location = new System.Drawing.Point(3, 37);
			this.txtBusinessName.MaxLength = 50;
			this.txtBusinessName.Name = "txtBusinessName";
			this.txtBusinessName.Size = new System.Drawing.Size(234, 21);
			this.txtBusinessName.TabIndex = 1;
			this.txtBusinessName.TextChanged += new System.EventHandler(this.txtBusinessName_TextChanged);
			// 
			// NewEditBusinessForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.txtBusinessName);
			this.Controls.Add(this.label2);
			this.Menu = this.menuMain;
			this.Name = "NewEditBusinessForm";
			this.Text = "Новая деятельность";
			this.Load += new System.EventHandler(this.NewEditBusinessForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

        public string BusinessName
        {
            get
            {
                return m_strBusinessName;
            }
            set
            {
                m_strBusinessName	= value;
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

        private void NewEditBusinessForm_Load(object sender, System.EventArgs e)
        {
            // ? режим формы
            if (m_iOpenMode == 1)	// изменение записи
            {
                this.Text			= "Изменить деятельность";
                txtBusinessName.Text = m_strBusinessName;
                txtBusinessName.SelectAll();
                // Filling the text box above fired TextChanged, so the flag is reset to ignore
                // that programmatic change.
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
            if (m_iOpenMode == 1 && m_bIsDataChanged == true && MessageBox.Show("Деятельность была изменена. Сохранить изменения?", "Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                // Declining the save prompt keeps the form open and clears the flag, so a second
                // OK skips the prompt and validates normally.
                m_bIsDataChanged = false;
                return;
            }
			// ? название деятельности введено
            m_strBusinessName		= txtBusinessName.Text.Trim();
			// A name of only spaces trims to empty and is rejected without closing the form.
			if (m_strBusinessName == "")
            {
				MessageBox.Show("Не введено название деятельности!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // Setting DialogResult closes the modal dialog; the caller then reads BusinessName.
            DialogResult			= DialogResult.OK;
        }

        private void txtBusinessName_TextChanged(object sender, System.EventArgs e)
        {
            m_bIsDataChanged		= true;
        }
    }
}
