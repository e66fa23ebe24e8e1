/*
 * Collects the parameters of a dynamic report in a modal dialog. The caller sets ReportType before
 * showing it; Load fills the business combo from UserDatabase table 0 and, depending on the report
 * type, the article combo from table 1 or table 3, filtered by business ID. The period is picked
 * in a nested DynReportPeriodForm, and its two codes are turned into ReportPeriodType on OK. After
 * DialogResult.OK the caller reads the IDs, names, period type, Year, Quarter and Month. Combo
 * indexes double as row or list indexes, so the selection handlers are where the IDs are taken.
 */
namespace PersonalBudgetPPC.Reports.DynamicReports
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.Data;
	using PersonalBudgetPPC.Reports;
	using Microsoft.WindowsCE.Forms;
	
	public class DynReportParamForm : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbArticles;
		private System.Windows.Forms.Button btnPeriod;
		private System.Windows.Forms.TextBox txtPeriod;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelDetailPeriod;
		private System.Windows.Forms.MenuItem MenuItem_OK;
		private System.Windows.Forms.ComboBox cbBusiness;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtDetailPeriod;

		private int m_iReportPeriodCode;
		private int m_iDetailPeriodCode;
		/// <summary>
		/// Kept parallel to cbArticles.Items: the ID at index i belongs to the entry at index i,
		/// and -1 stands for the leading all-articles entry. Both lists are cleared and filled
		/// together.
		/// </summary>
		private ArrayList m_arrArticleID = new ArrayList();
		public MainForm m_fmParent;
		
		private int m_iReportType;			
		/// <summary>
		/// Stays -1 when table 0 has no rows. Load then stops early and leaves the article combo
		/// empty, so OK refuses.
		/// </summary>
		private int m_iBusinessID = -1;
		private string m_strBusinessName = "";
		private int m_iArticleID = -1;
		private string m_strArticleName = "";
		private int m_iReportPeriodType;
		private int m_iYear;
		private int m_iQuarter;
		private int m_iMonth;

		/// <summary>
		/// Read by Load and cbBusiness_SelectedIndexChanged. 1 offers only the all-articles entry,
		/// 2 lists table 1 and 3 lists table 3; any other value leaves the article combo empty.
		/// </summary>
		public int ReportType
		{
			get{ return m_iReportType; }
			set{ m_iReportType = value; }
		}

		public int BusinessID
		{
			get{ return m_iBusinessID; }
		}

		public string BusinessName
		{
			get{ return m_strBusinessName; }
		}

		public int ArticleID
		{
			get{ return m_iArticleID; }
		}

		public string ArticleName
		{
			get{ return m_strArticleName; }
		}

		public int ReportPeriodType
		{
			get{ return m_iReportPeriodType; }
			set{ m_iReportPeriodType = value; }
		}

		public int Year
		{
			get{ return m_iYear; }
			set{ m_iYear = value; }
		}

		public int Quarter
		{
			get{ return m_iQuarter; }
			set{ m_iQuarter = value; }
		}

		public int Month
		{
			get{ return m_iMonth; }
			set{ m_iMonth = value; }
		}

		public DynReportParamForm(MainForm fmParent)
		{
			InitializeComponent();
			m_fmParent = fmParent;
		}

		/// <summary>
		/// Combo index equals row index in table 0, whose column 0 must hold a boxed int and column
		/// 1 the name. Setting SelectedIndex to 0 also raises cbBusiness_SelectedIndexChanged,
		/// which stores the same ID and name and rebuilds the article list before the lines below
		/// run.
		/// </summary>
		private void SetBusinessList()
		{
			foreach(DataRow dr in MainForm.GetMainForm().UserDatabase.Tables[0].Rows)
			{
				cbBusiness.Items.Add(dr[1].ToString());
			}
			if(cbBusiness.Items.Count != 0)
			{
				cbBusiness.SelectedIndex = 0;
				m_iBusinessID = (int) MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][0];
				m_strBusinessName = MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][1].ToString();
			}
			else
			{
				m_iBusinessID = -1;
				m_strBusinessName = "";
			}
		}

		private void SetProfitArticleList()
		{
			cbArticles.Items.Clear();
			m_arrArticleID.Clear();
			bool blnYes = false;
			
			foreach(DataRow dr in MainForm.GetMainForm().UserDatabase.Tables[1].Rows)
			{
				if(m_iBusinessID == (int) dr[2])
				{
					cbArticles.Items.Add(dr[1].ToString());
					m_arrArticleID.Add((int) dr[0]);
					blnYes = true;
				}
			}
			// The all-articles entry is added only when the business has at least one matching
			// row. With none, the combo stays empty and OK shows the missing-article message.
			if(blnYes)
			{
				cbArticles.Items.Insert(0, "Все статьи");
				m_arrArticleID.Insert(0, -1);
			}

			if(cbArticles.Items.Count != 0)
			{
				cbArticles.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Same as SetProfitArticleList, but filters table 3 on column 2.
		/// </summary>
		private void SetCostArticleList()
		{
			cbArticles.Items.Clear();
			m_arrArticleID.Clear();

			bool blnYes = false;

			foreach(DataRow dr in MainForm.GetMainForm().UserDatabase.Tables[3].Rows)
			{
				if(m_iBusinessID == (int) dr[2])
				{
					cbArticles.Items.Add(dr[1].ToString());
					m_arrArticleID.Add((int) dr[0]);
					blnYes = true;
				}
			}
			if(blnYes)
			{
				cbArticles.Items.Insert(0, "Все статьи");
				m_arrArticleID.Insert(0, -1);
			}

			if(cbArticles.Items.Count != 0)
			{
				cbArticles.SelectedIndex = 0;
			}
		}

		private void DynReportParamForm_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			SetBusinessList();
			if(m_iBusinessID == -1)
			{
				Cursor.Current = Cursors.Default;
				return;
			}
			
			switch (m_iReportType)
			{
				// Adds without clearing, so it relies on the combo still being empty at first
				// load.
				case 1:
				{
					cbArticles.Items.Add("Все статьи");
					m_arrArticleID.Add(-1);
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
			// For type 1 this first selection raises cbArticles_SelectedIndexChanged, which
			// records ArticleID -1. For types 2 and 3 the article list has already selected index
			// 0.
			if(cbArticles.Items.Count != 0)
				cbArticles.SelectedIndex = 0;

			Cursor.Current = Cursors.Default;
		}

		private void btnPeriod_Click(object sender, System.EventArgs e)
		{
			DynReportPeriodForm fmDynReportPeriod = new DynReportPeriodForm();
			// On Cancel the previous period text, codes, year, quarter and month stay as they
			// were.
			if(fmDynReportPeriod.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			txtPeriod.Text = fmDynReportPeriod.ReportPeriod;
			txtDetailPeriod.Text = fmDynReportPeriod.DetailPeriod;
			m_iReportPeriodCode = fmDynReportPeriod.ReportPeriodCode;
			m_iDetailPeriodCode = fmDynReportPeriod.DetailPeriodCode;

			m_iYear = fmDynReportPeriod.Year;
			m_iQuarter = fmDynReportPeriod.Quarter;
			m_iMonth = fmDynReportPeriod.Month;
		}

		private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void MenuItem_OK_Click(object sender, System.EventArgs e)
		{
			// Checks run in the order business, article, period; the first failure shows a message
			// and keeps the dialog open.
			if(cbBusiness.Items.Count == 0)
			{
				MessageBox.Show("Не выбран вид деятельности!", 
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, 
					MessageBoxDefaultButton.Button1);			
				return;
			}
			if(cbArticles.Items.Count == 0)
			{
				MessageBox.Show("Не выбрана статья!", 
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, 
					MessageBoxDefaultButton.Button1);			
				return;
			}
			if(txtPeriod.Text == "")
			{
				MessageBox.Show("Не выбран период!", 
					"Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, 
					MessageBoxDefaultButton.Button1);			
				return;
			}
			// m_iReportPeriodCode = 0/1/2 : m_iDetailPeriodCode = 0/1/2/3;
			if(m_iReportPeriodCode == 0 && m_iDetailPeriodCode == 0)
			{
				// Only six code pairs are mapped; for example, report code 1 with detail code 2
				// gives type 3. Any other pair leaves m_iReportPeriodType at its previous value.
				m_iReportPeriodType = 6;				
			}
			if(m_iReportPeriodCode == 0 && m_iDetailPeriodCode == 1)
			{
				m_iReportPeriodType = 5;				
			}
			if(m_iReportPeriodCode == 1 && m_iDetailPeriodCode == 1)
			{
				m_iReportPeriodType = 4;				
			}
			if(m_iReportPeriodCode == 1 && m_iDetailPeriodCode == 2)
			{
				m_iReportPeriodType = 3;				
			}
			if(m_iReportPeriodCode == 2 && m_iDetailPeriodCode == 2)
			{
				m_iReportPeriodType = 2;
			}
			if(m_iReportPeriodCode == 2 && m_iDetailPeriodCode == 3)
			{
				m_iReportPeriodType = 1;
			}
			this.DialogResult = DialogResult.OK;
		}

		private void cbBusiness_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index into table 0 is valid because the combo was filled from its rows in order.
			// Type 1 is not rebuilt, so it keeps its single all-articles entry.
			m_iBusinessID = (int) MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][0];
			m_strBusinessName = MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][1].ToString();
			switch (m_iReportType)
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

		private void cbArticles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reads the parallel ID list, so the all-articles entry yields -1.
			m_iArticleID = (int) m_arrArticleID[cbArticles.SelectedIndex];
			m_strArticleName = cbArticles.SelectedItem.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
			this.MenuItem_OK = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.cbArticles = new System.Windows.Forms.ComboBox();
			this.btnPeriod = new System.Windows.Forms.Button();
			this.txtPeriod = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.labelDetailPeriod = new System.Windows.Forms.Label();
			this.cbBusiness = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtDetailPeriod = new System.Windows.Forms.TextBox();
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
			this.MenuItem_OK.Text = "OK";
			this.MenuItem_OK.Click += new System.EventHandler(this.MenuItem_OK_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(2, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(236, 20);
			this.label1.Text = "Статья:";
			// 
			// cbArticles
			// 
			this.cbArticles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbArticles.Location = new System.Drawing.Point(2, 87);
			this.cbArticles.Name = "cbArticles";
			this.cbArticles.Size = new System.Drawing.Size(236, 22);
			this.cbArticles.TabIndex = 2;
			this.cbArticles.SelectedIndexChanged += new System.EventHandler(this.cbArticles_SelectedIndexChanged);
			// 
			// btnPeriod
			// 
			this.btnPeriod.Location = new System.Drawing.Point(194, 147);
			this.btnPeriod.Name = "btnPeriod";
			this.btnPeriod.Size = new System.Drawing.Size(22, 21);
			this.btnPeriod.TabIndex = 3;
			this.btnPeriod.Text = "...";
			this.btnPeriod.Click += new System.EventHandler(this.btnPeriod_Click);
			// 
			// txtPeriod
			// 
			this.txtPeriod.Location = new System.Drawing.Point(2, 147);
			this.txtPeriod.Name = "txtPeriod";
			this.txtPeriod.ReadOnly = true;
			this.txtPeriod.Size = new System.Drawing.Size(190, 21);
			this.txtPeriod.TabIndex = 0;
			this.txtPeriod.TabStop = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(2, 124);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(236, 20);
			this.label2.Text = "Период:";
			// 
			// labelDetailPeriod
			// 
			this.labelDetailPeriod.Location = new System.Drawing.Point(2, 178);
			this.labelDetailPeriod.Name = "labelDetailPeriod";
			this.labelDetailPeriod.Size = new System.Drawing.Size(132, 20);
			this.labelDetailPeriod.Text = "Период детализации:";
			// 
			// cbBusiness
			// 
			this.cbBusiness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBusiness.Location = new System.Drawing.Point(2, 32);
			this.cbBusiness.Name = "cbBusiness";
			this.cbBusiness.Size = new System.Drawing.Size(236, 22);
			this.cbBusiness.TabIndex = 1;
			this.cbBusiness.SelectedIndexChanged += new System.EventHandler(this.cbBusiness_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(2, 9);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(236, 20);
			this.label4.Text = "Деятельность:";
			// 
			// txtDetailPeriod
			// 
			this.txtDetailPeriod.Location = new System.Drawing.Point(3, 201);
			this.txtDetailPeriod.Name = "txtDetailPeriod";
			this.txtDetailPeriod.ReadOnly = true;
			this.txtDetailPeriod.Size = new System.Drawing.Size(96, 21);
			this.txtDetailPeriod.TabIndex = 0;
			this.txtDetailPeriod.TabStop = false;
			// 
			// DynReportParamForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.txtDetailPeriod);
			this.Controls.Add(this.cbBusiness);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.labelDetailPeriod);
			this.Controls.Add(this.btnPeriod);
			this.Controls.Add(this.txtPeriod);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbArticles);
			this.Controls.Add(this.label1);
			this.Menu = this.menuMain;
			this.Name = "DynReportParamForm";
			this.Text = "Параметры отчета";
			this.Load += new System.EventHandler(this.DynReportParamForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
