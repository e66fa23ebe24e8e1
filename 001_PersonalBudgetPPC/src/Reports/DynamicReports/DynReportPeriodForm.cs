/*
 * Dialog for choosing a dynamic report's period (a year, a quarter of a year, or a month of a
 * year) and a detail period one or two steps finer. The radio buttons call SetDetailPeriodList,
 * which enables only the matching combo boxes and refills the detail list. OK turns the selections
 * into codes, a caption and year/quarter/month numbers. The caller reads these through the
 * read-only properties after the dialog returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Reports.DynamicReports
{
	/// <summary>
	/// Форма выбора периода и периода детализации динамического отчета
	/// </summary>
	public class DynReportPeriodForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.MenuItem MenuItem_OK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radbtnYear;
		private System.Windows.Forms.RadioButton radbtnQuarter;
		private System.Windows.Forms.RadioButton radbtnMonth;
		private System.Windows.Forms.ComboBox cbYear;
		private System.Windows.Forms.ComboBox cbQuarter;
		private System.Windows.Forms.ComboBox cbQuarterYear;
		private System.Windows.Forms.ComboBox cbMonth;
		private System.Windows.Forms.ComboBox cbMonthYear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbDetailPeriod;

		// Названия периодов детализации по их кодам
		private string[] m_arrDetailPeriod = { "Квартал", "Месяц", "Декада", "День" };

		private string m_strReportPeriod = "";
		private string m_strDetailPeriod = "";
		/// <summary>
		/// The detail code indexes m_arrDetailPeriod, from 0 for quarter to 3 for day.
		/// </summary>
		private int m_iReportPeriodCode;
		private int m_iDetailPeriodCode;

		/// <summary>
		/// OK writes only the fields for the chosen period, so after a month report m_iQuarter
		/// keeps its previous value, which is 0 on a new form.
		/// </summary>
		private int m_iYear;
		private int m_iQuarter;
		private int m_iMonth;

		public DynReportPeriodForm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
			this.MenuItem_OK = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.radbtnYear = new System.Windows.Forms.RadioButton();
			this.radbtnQuarter = new System.Windows.Forms.RadioButton();
			this.radbtnMonth = new System.Windows.Forms.RadioButton();
			this.cbYear = new System.Windows.Forms.ComboBox();
			this.cbQuarter = new System.Windows.Forms.ComboBox();
			this.cbQuarterYear = new System.Windows.Forms.ComboBox();
			this.cbMonth = new System.Windows.Forms.ComboBox();
			this.cbMonthYear = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbDetailPeriod = new System.Windows.Forms.ComboBox();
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
			this.label1.Location = new System.Drawing.Point(2, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(236, 20);
			this.label1.Text = "Период:";
			// 
			// radbtnYear
			// 
			this.radbtnYear.Checked = true;
			this.radbtnYear.Location = new System.Drawing.Point(2, 39);
			this.radbtnYear.Name = "radbtnYear";
			this.radbtnYear.Size = new System.Drawing.Size(63, 20);
			this.radbtnYear.TabIndex = 1;
			this.radbtnYear.Text = "Год:";
			this.radbtnYear.CheckedChanged += new System.EventHandler(this.radbtnPeriod_CheckedChanged);
			// 
			// radbtnQuarter
			// 
			this.radbtnQuarter.Location = new System.Drawing.Point(2, 69);
			this.radbtnQuarter.Name = "radbtnQuarter";
			this.radbtnQuarter.Size = new System.Drawing.Size(80, 20);
			this.radbtnQuarter.TabIndex = 3;
			this.radbtnQuarter.Text = "Квартал:";
			this.radbtnQuarter.CheckedChanged += new System.EventHandler(this.radbtnPeriod_CheckedChanged);
			// 
			// radbtnMonth
			// 
			this.radbtnMonth.Location = new System.Drawing.Point(2, 102);
			this.radbtnMonth.Name = "radbtnMonth";
			this.radbtnMonth.Size = new System.Drawing.Size(80, 20);
			this.radbtnMonth.TabIndex = 6;
			this.radbtnMonth.Text = "Месяц:";
			this.radbtnMonth.CheckedChanged += new System.EventHandler(this.radbtnPeriod_CheckedChanged);
			// 
			// cbYear
			// 
			this.cbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbYear.Location = new System.Drawing.Point(86, 37);
			this.cbYear.Name = "cbYear";
			this.cbYear.Size = new System.Drawing.Size(63, 22);
			this.cbYear.TabIndex = 2;
			// 
			// cbQuarter
			// 
			this.cbQuarter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbQuarter.Items.Add("1 квартал");
			this.cbQuarter.Items.Add("2 квартал");
			this.cbQuarter.Items.Add("3 квартал");
			this.cbQuarter.Items.Add("4 квартал");
			this.cbQuarter.Location = new System.Drawing.Point(86, 69);
			this.cbQuarter.Name = "cbQuarter";
			this.cbQuarter.Size = new System.Drawing.Size(83, 22);
			this.cbQuarter.TabIndex = 4;
			// 
			// cbQuarterYear
			// 
			this.cbQuarterYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbQuarterYear.Location = new System.Drawing.Point(175, 69);
			this.cbQuarterYear.Name = "cbQuarterYear";
			this.cbQuarterYear.Size = new System.Drawing.Size(63, 22);
			this.cbQuarterYear.TabIndex = 5;
			// 
			// cbMonth
			// 
			this.cbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMonth.Items.Add("январь");
			this.cbMonth.Items.Add("февраль");
			this.cbMonth.Items.Add("март");
			this.cbMonth.Items.Add("апрель");
			this.cbMonth.Items.Add("май");
			this.cbMonth.Items.Add("июнь");
			this.cbMonth.Items.Add("июль");
			this.cbMonth.Items.Add("август");
			this.cbMonth.Items.Add("сентябрь");
			this.cbMonth.Items.Add("октябрь");
			this.cbMonth.Items.Add("ноябрь");
			this.cbMonth.Items.Add("декабрь");
			this.cbMonth.Location = new System.Drawing.Point(86, 102);
			this.cbMonth.Name = "cbMonth";
			this.cbMonth.Size = new System.Drawing.Size(83, 22);
			this.cbMonth.TabIndex = 7;
			// 
			// cbMonthYear
			// 
			this.cbMonthYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMonthYear.Location = new System.Drawing.Point(175, 102);
			this.cbMonthYear.Name = "cbMonthYear";
			this.cbMonthYear.Size = new System.Drawing.Size(63, 22);
			this.cbMonthYear.TabIndex = 8;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(2, 140);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(236, 20);
			this.label2.Text = "Период детализации:";
			// 
			// cbDetailPeriod
			// 
			this.cbDetailPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDetailPeriod.Location = new System.Drawing.Point(86, 163);
			this.cbDetailPeriod.Name = "cbDetailPeriod";
			this.cbDetailPeriod.Size = new System.Drawing.Size(83, 22);
			this.cbDetailPeriod.TabIndex = 9;
			// 
			// DynReportPeriodForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.cbDetailPeriod);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbMonthYear);
			this.Controls.Add(this.cbMonth);
			this.Controls.Add(this.cbQuarterYear);
			this.Controls.Add(this.cbQuarter);
			this.Controls.Add(this.cbYear);
			this.Controls.Add(this.radbtnMonth);
			this.Controls.Add(this.radbtnQuarter);
			this.Controls.Add(this.radbtnYear);
			this.Controls.Add(this.label1);
			this.Menu = this.menuMain;
			this.Name = "DynReportPeriodForm";
			this.Text = "Период отчета";
			this.Load += new System.EventHandler(this.DynReportPeriodForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties
		public string ReportPeriod
		{
			get { return m_strReportPeriod; }
		}

		public string DetailPeriod
		{
			get { return m_strDetailPeriod; }
		}

		public int ReportPeriodCode
		{
			get { return m_iReportPeriodCode; }
		}

		public int DetailPeriodCode
		{
			get { return m_iDetailPeriodCode; }
		}

		public int Year
		{
			get { return m_iYear; }
		}

		public int Quarter
		{
			get { return m_iQuarter; }
		}

		public int Month
		{
			get { return m_iMonth; }
		}
		#endregion

		#region EventHandlers

		private void DynReportPeriodForm_Load(object sender, System.EventArgs e)
		{
			// The year lists run from 2006 to the later of 2020 and the current year, so a year's
			// index is year - 2006; for example, 2024 is index 18.
			int iLastYear = Math.Max(2020, DateTime.Today.Year);
			for (int i=2006; i<=iLastYear; i++)
			{
				cbYear.Items.Add(i);
				cbQuarterYear.Items.Add(i);
				cbMonthYear.Items.Add(i);
			}
			cbYear.SelectedIndex = DateTime.Today.Year - 2006;
			// Integer division maps months to quarter indexes: August gives (8-1)/3 = 2, the third
			// quarter.
			cbQuarter.SelectedIndex = (DateTime.Today.Month - 1) / 3;
			cbQuarterYear.SelectedIndex = DateTime.Today.Year - 2006;
			cbMonth.SelectedIndex = DateTime.Today.Month - 1;
			cbMonthYear.SelectedIndex = DateTime.Today.Year - 2006;

			// InitializeComponent checks the year button before it attaches CheckedChanged, so no
			// handler has run yet. This call sets the enabled states and the first detail list.
			SetDetailPeriodList();
		}

		/// <summary>
		/// Код выбранного периода отчета: 0 - год, 1 - квартал, 2 - месяц
		/// </summary>
		private int GetReportPeriodCode()
		{
			if (radbtnQuarter.Checked)
				return 1;
			if (radbtnMonth.Checked)
				return 2;
			return 0;
		}

		/// <summary>
		/// Периоды детализации, допустимые для периода отчета:
		/// год - кварталы, месяцы; квартал - месяцы, декады; месяц - декады, дни
		/// </summary>
		private void SetDetailPeriodList()
		{
			// The detail list is a window of two entries starting at the report code. For example,
			// month (2) gives "Декада" and "День", and code+1 never goes past index 3.
			int iReportPeriodCode = GetReportPeriodCode();
			cbYear.Enabled = (iReportPeriodCode == 0);
			cbQuarter.Enabled = cbQuarterYear.Enabled = (iReportPeriodCode == 1);
			cbMonth.Enabled = cbMonthYear.Enabled = (iReportPeriodCode == 2);

			cbDetailPeriod.Items.Clear();
			cbDetailPeriod.Items.Add(m_arrDetailPeriod[iReportPeriodCode]);
			cbDetailPeriod.Items.Add(m_arrDetailPeriod[iReportPeriodCode + 1]);
			cbDetailPeriod.SelectedIndex = 0;
		}

		private void radbtnPeriod_CheckedChanged(object sender, System.EventArgs e)
		{
			// Switching buttons raises CheckedChanged on both the cleared and the newly checked
			// button, so filtering on Checked rebuilds the list only once.
			if (((RadioButton)sender).Checked)
			{
				SetDetailPeriodList();
			}
		}

		private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void MenuItem_OK_Click(object sender, System.EventArgs e)
		{
			m_iReportPeriodCode = GetReportPeriodCode();
			// The list starts at the report code, so adding the selected index gives the array
			// index: a quarter report (1) with "Декада" (index 1) gives 2.
			m_iDetailPeriodCode = m_iReportPeriodCode + cbDetailPeriod.SelectedIndex;
			m_strDetailPeriod = cbDetailPeriod.SelectedItem.ToString();

			if (m_iReportPeriodCode == 0)
			{
				m_strReportPeriod = cbYear.SelectedItem.ToString() + " год";
				// Years were added as ints, so the text converts straight back to the year number.
				m_iYear = System.Convert.ToInt32(cbYear.SelectedItem.ToString());
			}

			if (m_iReportPeriodCode == 1)
			{
				m_strReportPeriod = cbQuarter.SelectedItem.ToString() + " " + 
					cbQuarterYear.SelectedItem.ToString() + " года";
				// The combo index 0–3 becomes quarter 1–4; for months, 0–11 becomes 1–12.
				m_iQuarter = cbQuarter.SelectedIndex + 1;
				m_iYear = System.Convert.ToInt32(cbQuarterYear.SelectedItem.ToString());
			}

			if (m_iReportPeriodCode == 2)
			{
				m_strReportPeriod = cbMonth.SelectedItem.ToString() + " " + 
					cbMonthYear.SelectedItem.ToString() + " года";
				m_iMonth = cbMonth.SelectedIndex + 1;
				m_iYear = System.Convert.ToInt32(cbMonthYear.SelectedItem.ToString());
			}
			this.DialogResult = DialogResult.OK;
		}

		#endregion
	}
}
