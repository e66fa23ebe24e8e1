/*
 * A dialog that collects one article name, either blank for a new article or prefilled for
 * editing, and returns it through ArticleName when it closes with DialogResult.OK. The caller sets
 * ArticleType, ArticleName and the open mode before showing it. Load then picks the label and
 * title, and DataChanged tells the caller whether the text was changed after loading.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Articles
{
	public class NewEditArticleForm : System.Windows.Forms.Form
	{
		private int m_iOpenMode;
		private int m_iArticleType;
		private String m_strArticleName = "";
		/// <summary>
		/// Set by every TextChanged. In edit mode Load clears it again, because filling the text
		/// box there raises TextChanged.
		/// </summary>
		private bool m_bIsDataChanged;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtArticleName;
		private System.Windows.Forms.Label labelArticleType;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.MenuItem MenuItem_OK;

		public int ArticleType
		{
			set 
			{
				this.m_iArticleType = value;
			}
		}
		public string ArticleName
		{
			get 
			{
				return this.m_strArticleName;
			}
			set 
			{
				this.m_strArticleName = value;
			}
		}
		public bool DataChanged
		{
			get
			{
				return this.m_bIsDataChanged;
			}
		}

		public NewEditArticleForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A value of 1 selects edit mode, which changes the title, prefills the text and tracks
		/// changes. Any other value keeps the new-article layout.
		/// </summary>
		public void SetOpenMode( int iMode )
		{
			this.m_iOpenMode = iMode;
		}

		private void NewEditArticleForm_Load(object sender, System.EventArgs e)
		{
			// Type 1 swaps in the expense label. Any other value keeps the income label set in
			// InitializeComponent.
			if ( this.m_iArticleType == 1 )
			{
				this.labelArticleType.Text = "Название статьи расходов:";
			}

			if ( this.m_iOpenMode == 1 )
			{
				this.Text = "Изменить статью";
				this.txtArticleName.Text = this.m_strArticleName;
				this.txtArticleName.SelectAll();
				this.m_bIsDataChanged = false;
			}
		}

		private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void MenuItem_OK_Click(object sender, System.EventArgs e)
		{
			// Answering No clears the flag and returns without setting DialogResult, so the dialog
			// stays open with the typed text. A second OK then skips the question and saves,
			// unless the text changes again.
			if ( (this.m_iOpenMode == 1) &&  (this.m_bIsDataChanged) )
			{
				if ( System.Windows.Forms.MessageBox.Show( "Статья была изменена. Сохранить изменения?", "Личный бюджет", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1 ) == System.Windows.Forms.DialogResult.No )
				{
					this.m_bIsDataChanged = false;
					return;
				}
			}

			// The trimmed name is stored before the check, so an entry of only spaces counts as
			// empty and the dialog stays open.
			this.m_strArticleName = this.txtArticleName.Text.Trim();
			if ( this.m_strArticleName == "" )
			{
				System.Windows.Forms.MessageBox.Show( "Не введено название статьи!", "Личный бюджет", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxDefaultButton.Button1 );
				return;
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void txtArticleName_TextChanged(object sender, System.EventArgs e)
		{
			this.m_bIsDataChanged = true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.txtArticleName = new System.Windows.Forms.TextBox();
			this.labelArticleType = new System.Windows.Forms.Label();
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
			this.MenuItem_OK = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// txtArticleName
			// 
			this.txtArticleName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtArticleName.Location = new System.Drawing.Point(3, 37);
			this.txtArticleName.MaxLength = 100;
			this.txtArticleName.Name = "txtArticleName";
			this.txtArticleName.Size = new System.Drawing.Size(234, 21);
			this.txtArticleName.TabIndex = 1;
			this.txtArticleName.TextChanged += new System.EventHandler(this.txtArticleName_TextChanged);
			// 
			// labelArticleType
			// 
			this.labelArticleType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelArticleType.Location = new System.Drawing.Point(3, 14);
			this.labelArticleType.Name = "labelArticleType";
			this.labelArticleType.Size = new System.Drawing.Size(234, 20);
			this.labelArticleType.Text = "Название статьи доходов:";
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
			// NewEditArticleForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.txtArticleName);
			this.Controls.Add(this.labelArticleType);
			this.Menu = this.menuMain;
			this.Name = "NewEditArticleForm";
			this.Text = "Новая статья";
			this.Load += new System.EventHandler(this.NewEditArticleForm_Load);
			this.ResumeLayout(false);
		}
	}
}
