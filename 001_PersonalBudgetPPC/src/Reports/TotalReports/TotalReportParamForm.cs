/*
 * Collects the parameters for a total report: a business, one of its articles (or all of them) and
 * a period. The caller sets ReportType before the form loads. On load the business combo is filled
 * from the business table of the main form's UserDatabase, and the first business is selected. The
 * article combo is then filled from the profit or cost article table, depending on the report
 * type, with a parallel list of article IDs. The period comes from a TotalReportPeriodForm dialog.
 * OK sets DialogResult only after all three are chosen, and the caller then reads the properties.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.Common;

namespace PersonalBudgetPPC.Reports.TotalReports
{
	// Номера таблиц базы данных (порядок добавления в MainForm.CreateDatabase)
	enum EnumTables { tableBusiness = 0, tableProfitArticle = 1, tableCostArticle = 3 }
	// Типы итоговых отчетов (ReportTypesForm)
	enum EnumReportTypes { ProfitCostReport = 4, CostProfitReport = 5 }

	/// <summary>
	/// Форма ввода параметров итогового отчета
	/// </summary>
	public class TotalReportParamForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		#region  Объявление компонентов
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbArticles;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtPeriod;
		private System.Windows.Forms.Button btnPeriod;
		private System.Windows.Forms.MenuItem MenuItem_OK;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbBusiness;
		public MainForm m_fmParent;
		#endregion

		#region  Переменные
		/// <summary>
		/// Compared with EnumReportTypes values 4 and 5. Any other value, including this default 0,
		/// leaves the article combo empty.
		/// </summary>
		private int m_iReportType = 0;
		private int m_iReportPeriodCode = 0;
		private int	m_iYear;
		private int m_iQuarter;
		private int m_iMonth;
		private System.DateTime m_dtStartPeriodDate;
		private System.DateTime m_dtEndPeriodDate;
		/// <summary>
		/// Parallel to cbArticles.Items: the entry at index k is the article ID shown at combo
		/// index k. -1 stands for the "all articles" entry.
		/// </summary>
		private ArrayList m_arrArticleID = new ArrayList();
		/// <summary>
		/// -1 means no business is available. Load checks this to skip filling articles.
		/// </summary>
		private int m_iBusinessID = -1;
		private string m_strBusinessName = "";
		private int m_iArticleID = -1;
		private string m_strArticleName = "";
		#endregion

		#region  Свойства
		/// <summary>
		/// Must be set before the form is shown, because Load reads it once to choose the article
		/// table.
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

		/// <summary>
		/// -1 when "all articles" is selected or when no article was ever selected.
		/// </summary>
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
		/// The period setters store values only and leave txtPeriod empty, so OK still requires the
		/// period dialog to be accepted.
		/// </summary>
		public int ReportPeriodCode
		{
			get
			{
				return m_iReportPeriodCode;
			}
			set
			{
				m_iReportPeriodCode = value;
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

		public DateTime StartPeriodDate
		{
			get
			{
				return m_dtStartPeriodDate;
			}
			set
			{
				m_dtStartPeriodDate = value;
			}
		}

		public DateTime EndPeriodDate
		{
			get
			{
				return m_dtEndPeriodDate;
			}
			set
			{
				m_dtEndPeriodDate = value;
			}
		}
		#endregion

		/// <summary>
		/// The parent is kept only to pass to the period dialog. Database reads go through
		/// MainForm.GetMainForm().
		/// </summary>
		public TotalReportParamForm(MainForm fmParent)
		{
			//
			// Требуемый метод для поддержки конструктора
			//
			InitializeComponent();
			//
			// Установка родительской Form
			//
			m_fmParent = fmParent;
		}

		/// <summary>
		/// Освободить все используемые ресурсы.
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			#region  Инициализация компонентов
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
			this.MenuItem_OK = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.cbArticles = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtPeriod = new System.Windows.Forms.TextBox();
			this.btnPeriod = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.cbBusiness = new System.Windows.Forms.ComboBox();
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
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(2, 124);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(236, 20);
			this.label2.Text = "Период:";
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
			// btnPeriod
			// 
			this.btnPeriod.Location = new System.Drawing.Point(194, 147);
			this.btnPeriod.Name = "btnPeriod";
			this.btnPeriod.Size = new System.Drawing.Size(22, 21);
			this.btnPeriod.TabIndex = 3;
			this.btnPeriod.Text = "...";
			this.btnPeriod.Click += new System.EventHandler(this.btnPeriod_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(2, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(236, 20);
			this.label3.Text = "Деятельность:";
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
			// TotalReportParamForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.cbBusiness);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnPeriod);
			this.Controls.Add(this.txtPeriod);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbArticles);
			this.Controls.Add(this.label1);
			this.Menu = this.menuMain;
			this.Name = "TotalReportParamForm";
			this.Text = "Параметры отчета";
			this.Load += new System.EventHandler(this.TotalReportParamForm_Load);
			this.ResumeLayout(false);
			#endregion
		}


		/// <summary>
		/// Заполнение ComboBox видов деятельности
		/// </summary>
		private void SetBusinessList()
		{
			// Items are added in table row order, so a combo index equals the row index used to
			// read the ID in column 0.
			foreach (DataRow dr in MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableBusiness].Rows)
			{
				cbBusiness.Items.Add(dr[1].ToString());
			}

			if (cbBusiness.Items.Count != 0)
			{
				// Setting SelectedIndex raises SelectedIndexChanged, so
				// cbBusiness_SelectedIndexChanged stores the same ID and name and fills the
				// article list here as well.
				cbBusiness.SelectedIndex = 0;
				m_iBusinessID = (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableBusiness].Rows[cbBusiness.SelectedIndex][0];
				m_strBusinessName = MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableBusiness].Rows[cbBusiness.SelectedIndex][1].ToString();
			}
			else
			{
				// Reached when the business table has no rows. Load then returns without filling
				// articles.
				m_iBusinessID = -1;
				m_strBusinessName = "";
			}
		}

		/// <summary>
		/// Заполнение ComboBox статей доходов
		/// </summary>
		private void SetProfitArticleList()
		{
			// Both collections are cleared together so combo indexes and the ID list stay aligned.
			cbArticles.Items.Clear();
			m_arrArticleID.Clear();

			bool isOk = false;
			foreach (DataRow dr in MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableProfitArticle].Rows)
			{
				// Column 2 of an article row holds the ID of the business that owns it. Only
				// matching rows are listed.
				if (m_iBusinessID == (int)dr[2])
				{
					cbArticles.Items.Add(dr[1].ToString());
					m_arrArticleID.Add((int)dr[0]);
					isOk = true;
				}
			}

			// The "all articles" entry is added only when at least one article matched, so a
			// business without articles leaves the combo empty.
			if (isOk)
			{
				cbArticles.Items.Insert(0, "Все статьи");
				m_arrArticleID.Insert(0, -1);
			}

			if (cbArticles.Items.Count != 0)
			{
				// This raises cbArticles_SelectedIndexChanged, which sets ArticleID to -1 for the
				// "all articles" entry.
				cbArticles.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Заполнение ComboBox статей расходов
		/// </summary>
		private void SetCostArticleList()
		{
			cbArticles.Items.Clear();
			m_arrArticleID.Clear();

			bool isOk = false;
			// Same steps as SetProfitArticleList, but reads the cost article table.
			foreach (DataRow dr in MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCostArticle].Rows)
			{
				if (m_iBusinessID == (int)dr[2])
				{
					cbArticles.Items.Add(dr[1].ToString());
					m_arrArticleID.Add((int)dr[0]);
					isOk = true;
				}
			}

			if (isOk)
			{
				cbArticles.Items.Insert(0, "Все статьи");
				m_arrArticleID.Insert(0, -1);
			}

			if ((int)cbArticles.Items.Count != 0)
			{
				cbArticles.SelectedIndex = 0;
			}
		}

		private void TotalReportParamForm_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			SetBusinessList();
			// With no business there is nothing to filter articles by, so the article combo stays
			// empty.
			if (m_iBusinessID == -1)
			{
				Cursor.Current = Cursors.Default;
				return;
			}

			// ReportType values other than the two cases leave the article list unfilled, and OK
			// then reports that no article is chosen.
			switch (m_iReportType)
			{
				case (int)EnumReportTypes.ProfitCostReport:
					SetProfitArticleList();
					break;

				case (int)EnumReportTypes.CostProfitReport:
					SetCostArticleList();
					break;
			}

			Cursor.Current = Cursors.Default;
		}

		private void btnPeriod_Click(object sender, System.EventArgs e)
		{
			TotalReportPeriodForm TotalReportPeriodForm = new TotalReportPeriodForm(m_fmParent);

			// On Cancel the previously chosen period and its fields are kept unchanged.
			if (TotalReportPeriodForm.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			// The period text also serves as the "period chosen" flag checked by
			// MenuItem_OK_Click.
			txtPeriod.Text = TotalReportPeriodForm.ReportPeriod;
			m_iReportPeriodCode = TotalReportPeriodForm.ReportPeriodCode;
			m_iYear = TotalReportPeriodForm.Year;
			m_iQuarter = TotalReportPeriodForm.Quarter;
			m_iMonth = TotalReportPeriodForm.Month;
			m_dtStartPeriodDate = TotalReportPeriodForm.StartPeriodDate;
			m_dtEndPeriodDate = TotalReportPeriodForm.EndPeriodDate;
		}

		private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the form when it is shown modally.
			this.DialogResult = DialogResult.Cancel;
		}

		private void MenuItem_OK_Click(object sender, System.EventArgs e)
		{
			// The checks run in screen order, business, article, then period, and the first
			// failure stops with a message.
			if (cbBusiness.Items.Count == 0)
			{
				MessageBox.Show("Не выбран вид деятельности!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}

			if (cbArticles.Items.Count == 0)
			{
				MessageBox.Show("Не выбрана статья!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}

			if (txtPeriod.Text == "")
			{
				MessageBox.Show("Не выбран период!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}

			this.DialogResult = DialogResult.OK;
		}

		private void cbBusiness_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo index is used directly as the business table row index, which holds
			// because SetBusinessList adds rows in order.
			m_iBusinessID = (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableBusiness].Rows[cbBusiness.SelectedIndex][0];
			m_strBusinessName = MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableBusiness].Rows[cbBusiness.SelectedIndex][1].ToString();

			switch (m_iReportType)
			{
				case (int)EnumReportTypes.ProfitCostReport:
					SetProfitArticleList();
					break;

				case (int)EnumReportTypes.CostProfitReport:
					SetCostArticleList();
					break;
			}
		}

		private void cbArticles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The ID comes from the parallel list. With articles 10 and 12, the IDs are [-1, 10,
			// 12], so selecting index 2 gives ArticleID 12 and index 0 gives -1.
			m_iArticleID = (int)m_arrArticleID[cbArticles.SelectedIndex];
			m_strArticleName = cbArticles.SelectedItem.ToString();
		}
	}
}
