/*
 * Collects the parameters for a dynamic report in a modal dialog: a business, an article within
 * it, and a report period with its detail period. Load fills the business combo from table 0 of
 * the main form's UserDatabase, then fills the article combo according to ReportType. A business
 * change refills the articles, and an article choice maps the combo index to an ID through a
 * parallel list. The period button copies values from DynReportPeriodForm. OK validates the inputs
 * and turns the two period codes into ReportPeriodType. ReportType must be set before the form is
 * shown, because Load reads it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections;

namespace PersonalBudgetWin.Reports.DynamicReports
{
	public class DynReportParamForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtDetailPeriod;
		private System.Windows.Forms.ComboBox cbBusiness;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelDetailPeriod;
		private System.Windows.Forms.TextBox txtPeriod;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbArticles;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnPeriod;

		/// <summary>
		/// Period and detail codes from the period dialog; they stay 0 until one is chosen, and OK
		/// combines them into m_iReportPeriodType.
		/// </summary>
		private int m_iReportPeriodCode;
		private int m_iDetailPeriodCode;
		public MainForm m_fmParent;
		/// <summary>
		/// Parallel to cbArticles.Items: the combo index i maps to the article ID at index i here,
		/// with -1 for the "all articles" entry, so both lists must change together.
		/// </summary>
		private ArrayList m_arrArticleID = new ArrayList();

		/// <summary>
		/// -1 means no business exists; Load stops early on it.
		/// </summary>
		private int m_iBusinessID = -1;
		private string m_strBusinessName = "";

		private int m_iArticleID = -1;
		private string m_strArticleName = "";

		private int m_iReportType;
		private int m_iReportPeriodType;

		private int m_iYear;
		private int m_iQuarter;
		private int m_iMonth;

		public DynReportParamForm(MainForm fmParent)
		{
			InitializeComponent();
			m_fmParent = fmParent;
		}

		#region Свободные ресурсы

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

		#endregion

		#region Код, автоматически созданный конструктором форм Windows

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(DynReportParamForm) );
			this.txtDetailPeriod = new System.Windows.Forms.TextBox();
			this.cbBusiness = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.labelDetailPeriod = new System.Windows.Forms.Label();
			this.txtPeriod = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbArticles = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnPeriod = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtDetailPeriod
			// 
			this.txtDetailPeriod.Location = new System.Drawing.Point( 13, 201 );
			this.txtDetailPeriod.Name = "txtDetailPeriod";
			this.txtDetailPeriod.ReadOnly = true;
			this.txtDetailPeriod.Size = new System.Drawing.Size( 96, 20 );
			this.txtDetailPeriod.TabIndex = 0;
			this.txtDetailPeriod.TabStop = false;
			// 
			// cbBusiness
			// 
			this.cbBusiness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBusiness.Location = new System.Drawing.Point( 12, 32 );
			this.cbBusiness.Name = "cbBusiness";
			this.cbBusiness.Size = new System.Drawing.Size( 236, 21 );
			this.cbBusiness.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point( 12, 9 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 236, 20 );
			this.label4.TabIndex = 0;
			this.label4.Text = "Деятельность:";
			// 
			// labelDetailPeriod
			// 
			this.labelDetailPeriod.Location = new System.Drawing.Point( 12, 178 );
			this.labelDetailPeriod.Name = "labelDetailPeriod";
			this.labelDetailPeriod.Size = new System.Drawing.Size( 132, 20 );
			this.labelDetailPeriod.TabIndex = 0;
			this.labelDetailPeriod.Text = "Период детализации:";
			// 
			// txtPeriod
			// 
			this.txtPeriod.Location = new System.Drawing.Point( 12, 147 );
			this.txtPeriod.Name = "txtPeriod";
			this.txtPeriod.ReadOnly = true;
			this.txtPeriod.Size = new System.Drawing.Size( 190, 20 );
			this.txtPeriod.TabIndex = 0;
			this.txtPeriod.TabStop = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point( 12, 124 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 236, 20 );
			this.label2.TabIndex = 0;
			this.label2.Text = "Период:";
			// 
			// cbArticles
			// 
			this.cbArticles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbArticles.Location = new System.Drawing.Point( 12, 87 );
			this.cbArticles.Name = "cbArticles";
			this.cbArticles.Size = new System.Drawing.Size( 236, 21 );
			this.cbArticles.TabIndex = 2;
			this.cbArticles.SelectedIndexChanged += new System.EventHandler( this.cbArticles_SelectedIndexChanged );
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 12, 64 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 236, 20 );
			this.label1.TabIndex = 0;
			this.label1.Text = "Статья:";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point( 280, 38 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Отмена";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point( 280, 9 );
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size( 75, 23 );
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
			// 
			// btnPeriod
			// 
			this.btnPeriod.Image = ( (System.Drawing.Image)(resources.GetObject( "btnPeriod.Image" )) );
			this.btnPeriod.Location = new System.Drawing.Point( 208, 147 );
			this.btnPeriod.Name = "btnPeriod";
			this.btnPeriod.Size = new System.Drawing.Size( 19, 20 );
			this.btnPeriod.TabIndex = 3;
			this.btnPeriod.UseVisualStyleBackColor = true;
			this.btnPeriod.Click += new System.EventHandler( this.btnPeriod_Click );
			// 
			// DynReportParamForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size( 367, 258 );
			this.Controls.Add( this.btnPeriod );
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.btnOK );
			this.Controls.Add( this.txtDetailPeriod );
			this.Controls.Add( this.cbBusiness );
			this.Controls.Add( this.label4 );
			this.Controls.Add( this.labelDetailPeriod );
			this.Controls.Add( this.txtPeriod );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.cbArticles );
			this.Controls.Add( this.label1 );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DynReportParamForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Динамический отчет - (Параметры)";
			this.Load += new System.EventHandler( this.DynReportParamForm_Load );
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion

		#region Общедоступные свойства

		/// <summary>
		/// Handled values in Load are 1 (all articles only), 2 (table 1) and 3 (table 3); any other
		/// value leaves the article list empty, so OK refuses.
		/// </summary>
		public int ReportType
		{
			get
			{
				return m_iReportType;
			}
			set
			{
				m_iReportType = value;
			}
		}

		public int BusinessID
		{
			get
			{
				return m_iBusinessID;
			}
		}

		public string BusinessName
		{
			get
			{
				return m_strBusinessName;
			}
		}

		public int ArticleID
		{
			get
			{
				return m_iArticleID;
			}
		}

		public string ArticleName
		{
			get
			{
				return m_strArticleName;
			}
		}

		/// <summary>
		/// Filled by btnOK_Click from the code pair; a pair without a mapping keeps whatever value
		/// was set before.
		/// </summary>
		public int ReportPeriodType
		{
			get
			{
				return m_iReportPeriodType;
			}
			set
			{
				m_iReportPeriodType = value;
			}
		}

		public int Year
		{
			get
			{
				return m_iYear;
			}
			set
			{
				m_iYear = value;
			}
		}

		public int Quarter
		{
			get
			{
				return m_iQuarter;
			}
			set
			{
				m_iQuarter = value;
			}
		}

		public int Month
		{
			get
			{
				return m_iMonth;
			}
			set
			{
				m_iMonth = value;
			}
		}

		#endregion

		#region Настройка диалоговы окон

		/// <summary>
		/// Relies on combo item order matching the row order of table 0, so the selected index also
		/// indexes the row whose column 0 holds the ID.
		/// </summary>
		private void SetBusinessList()
		{
			foreach( DataRow businessRow in MainForm.GetMainForm().UserDatabase.Tables[0].Rows )
			{
				cbBusiness.Items.Add( businessRow[1].ToString() );
			}
			if( cbBusiness.Items.Count != 0 )
			{
				cbBusiness.SelectedIndex = 0;
				m_iBusinessID = (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][0];
				m_strBusinessName = MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][1].ToString();
				return;
			}
			m_iBusinessID = -1;
			m_strBusinessName = "";
		}

		/// <summary>
		/// Keeps rows of table 1 whose column 2 equals the current business ID. For example,
		/// business 5 with articles 10 and 11 gives items [all, A, B] and IDs [-1, 10, 11];
		/// selecting index 0 fires cbArticles_SelectedIndexChanged, which sets m_iArticleID.
		/// </summary>
		private void SetProfitArticleList()
		{
			cbArticles.Items.Clear();
			m_arrArticleID.Clear();
			bool bAll = false;

			foreach( DataRow articleRow in MainForm.GetMainForm().UserDatabase.Tables[1].Rows )
			{
				if( m_iBusinessID == (int)articleRow[2] )
				{
					cbArticles.Items.Add( articleRow[1].ToString() );
					m_arrArticleID.Add( (int)articleRow[0] );
					bAll = true;
				}
			}

			if( bAll )
			{
				cbArticles.Items.Insert( 0, "Все статьи" );
				m_arrArticleID.Insert( 0, -1 );
			}
			if( cbArticles.Items.Count != 0 )
			{
				cbArticles.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Same as SetProfitArticleList but reads table 3.
		/// </summary>
		private void SetCostArticleList()
		{
			cbArticles.Items.Clear();
			m_arrArticleID.Clear();
			bool bAll = false;

			foreach( DataRow articleRow in MainForm.GetMainForm().UserDatabase.Tables[3].Rows )
			{
				if( m_iBusinessID == (int)articleRow[2] )
				{
					cbArticles.Items.Add( articleRow[1].ToString() );
					m_arrArticleID.Add( (int)articleRow[0] );
					bAll = true;
				}
			}

			if( bAll )
			{
				cbArticles.Items.Insert( 0, "Все статьи" );
				m_arrArticleID.Insert( 0, -1 );
			}
			if( cbArticles.Items.Count != 0 )
			{
				cbArticles.SelectedIndex = 0;
			}
		}

		#endregion

		#region Обработчики событий

		private void DynReportParamForm_Load(object sender, System.EventArgs e)
		{
			SetBusinessList();
			// With no businesses the article list stays empty and the business handler is never
			// attached, so OK reports a missing business.
			if( m_iBusinessID == -1 )
			{
				return;
			}
			switch( m_iReportType )
			{
				case 1:
				{
					cbArticles.Items.Add( "Все статьи" );
					m_arrArticleID.Add( -1 );
					break;
				}
				case 2:
				{
					SetProfitArticleList();
					break;
				}
				case 3:
				{
					SetCostArticleList();
					break;
				}
			}
			// For type 1 this selection fires the article handler, which sets m_iArticleID to -1.
			if( cbArticles.Items.Count != 0 )
			{
				cbArticles.SelectedIndex = 0;
			}
			// Attached only after the initial fill, so selecting index 0 in SetBusinessList does
			// not trigger a second refill.
			cbBusiness.SelectedIndexChanged += new System.EventHandler( this.cbBusiness_SelectedIndexChanged );
		}

		/// <summary>
		/// Re-reads ID and name from the row at the new index; type 1 keeps its single "all
		/// articles" entry, so it needs no refill.
		/// </summary>
		private void cbBusiness_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_iBusinessID = (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][0];
			m_strBusinessName = MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][1].ToString();
			switch( m_iReportType )
			{
				case 2:
				{
					SetProfitArticleList();
					break;
				}
				case 3:
				{
					SetCostArticleList();
					break;
				}
			}
		}

		private void btnPeriod_Click(object sender, System.EventArgs e)
		{
			DynReportPeriodForm ppForm = new DynReportPeriodForm();
			if( ppForm.ShowDialog() == DialogResult.Cancel )
			{
				// Cancelling leaves the previous period and its codes untouched.
				return;
			}
			txtPeriod.Text = ppForm.ReportPeriod;
			txtDetailPeriod.Text = ppForm.DetailPeriod;
			m_iReportPeriodCode = ppForm.ReportPeriodCode;
			m_iDetailPeriodCode = ppForm.DetailPeriodCode;
			m_iYear = ppForm.Year;
			m_iQuarter = ppForm.Quarter;
			m_iMonth = ppForm.Month;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if( cbBusiness.Items.Count == 0 )
			{
				MessageBox.Show( "Не выбран вид деятельности!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1 );
				// btnOK carries DialogResult.OK, so resetting it to None keeps the dialog open for
				// correction.
				this.DialogResult = DialogResult.None;
				cbBusiness.Focus();
				return;
			}
			if( cbArticles.Items.Count == 0 )
			{
				MessageBox.Show( "Не выбрана статья!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1 );
				this.DialogResult = DialogResult.None;
				cbArticles.Focus();
				return;
			}
			if( txtPeriod.Text == "" )
			{
				MessageBox.Show( "Не выбран период!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1 );
				this.DialogResult = DialogResult.None;
				btnPeriod.Focus();
				return;
			}
			// Mapping of (report, detail) codes: (0,0)→6, (0,1)→5, (1,1)→4, (1,2)→3, (2,2)→2,
			// (2,3)→1; for example report code 1 with detail 2 yields 3.
			if( (m_iReportPeriodCode == 0 ) && ( m_iDetailPeriodCode == 0 ) )
			{
				m_iReportPeriodType = 6;
			}
			if( (m_iReportPeriodCode == 0 ) && ( m_iDetailPeriodCode == 1 ) )
			{
				m_iReportPeriodType = 5;
			}
			if( (m_iReportPeriodCode == 1 ) && ( m_iDetailPeriodCode == 1 ) )
			{
				m_iReportPeriodType = 4;
			}
			if( (m_iReportPeriodCode == 1 ) && ( m_iDetailPeriodCode == 2 ) )
			{
				m_iReportPeriodType = 3;
			}
			if( (m_iReportPeriodCode == 2 ) && ( m_iDetailPeriodCode == 2 ) )
			{
				m_iReportPeriodType = 2;
			}
			if( (m_iReportPeriodCode == 2 ) && ( m_iDetailPeriodCode == 3 ) )
			{
				m_iReportPeriodType = 1;
			}
		}

		private void cbArticles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo index is used directly into m_arrArticleID, which is valid only while both
			// lists are the same length.
			m_iArticleID = (int)m_arrArticleID[cbArticles.SelectedIndex];
			m_strArticleName = cbArticles.SelectedItem.ToString();
		}

		#endregion
	}
}
