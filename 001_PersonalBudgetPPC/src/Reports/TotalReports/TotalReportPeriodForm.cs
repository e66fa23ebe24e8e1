/*
 * A modal dialog lets the user pick a report period: a whole year, a quarter of a year, a month of
 * a year, or an explicit start and end date. On load it fills the three year lists from 2006 up to
 * the later of 2020 and the current year, preselects today's year, quarter and month, and seeds
 * the date pickers from the parent form's PeriodRollsStore. The radio-button click handlers enable
 * only the inputs for the chosen mode. OK turns the selection into a display string, a numeric
 * mode code and the matching year, quarter, month or dates, exposes them through properties, and
 * closes the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Reports.TotalReports
{
	public class TotalReportPeriodForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radbtnYear;
		private System.Windows.Forms.RadioButton radbtnQuarter;
		private System.Windows.Forms.ComboBox cbQuarter;
		private System.Windows.Forms.ComboBox cbYear;
		private System.Windows.Forms.ComboBox cbQuarterYear;
		private System.Windows.Forms.RadioButton radbtnMonth;
		private System.Windows.Forms.ComboBox cbMonth;
		private System.Windows.Forms.ComboBox cbMonthYear;
		private System.Windows.Forms.RadioButton radbtnPeriod;
		private System.Windows.Forms.DateTimePicker datetimeStartDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker datetimeEndDate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.MenuItem MenuItem_OK;

		/// <summary>
		/// The parent form's PeriodRollsStore supplies the default start and end dates shown in the
		/// range pickers.
		/// </summary>
		public MainForm m_fmParent;
		private string m_strReportPeriod = "";
		/// <summary>
		/// Mode chosen on OK: 0 year, 1 quarter, 2 month, 3 date range.
		/// </summary>
		private int m_iReportPeriodCode;

		/// <summary>
		/// Only the fields for the chosen mode are written on OK; the rest keep earlier values, or
		/// 0 if never set.
		/// </summary>
		private int m_iYear;
		private int m_iQuarter;
		private int m_iMonth;

		private System.DateTime m_dtStartPeriodDate;
		private System.DateTime m_dtEndPeriodDate;

		public TotalReportPeriodForm(MainForm fmParent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_fmParent = fmParent;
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
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
			this.MenuItem_OK = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.radbtnYear = new System.Windows.Forms.RadioButton();
			this.radbtnQuarter = new System.Windows.Forms.RadioButton();
			this.cbQuarter = new System.Windows.Forms.ComboBox();
			this.cbYear = new System.Windows.Forms.ComboBox();
			this.cbQuarterYear = new System.Windows.Forms.ComboBox();
			this.radbtnMonth = new System.Windows.Forms.RadioButton();
			this.cbMonth = new System.Windows.Forms.ComboBox();
			this.cbMonthYear = new System.Windows.Forms.ComboBox();
			this.radbtnPeriod = new System.Windows.Forms.RadioButton();
			this.datetimeStartDate = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.datetimeEndDate = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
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
			this.radbtnYear.Click += new System.EventHandler(this.radbtnYear_Click);
			// 
			// radbtnQuarter
			// 
			this.radbtnQuarter.Location = new System.Drawing.Point(2, 69);
			this.radbtnQuarter.Name = "radbtnQuarter";
			this.radbtnQuarter.Size = new System.Drawing.Size(80, 20);
			this.radbtnQuarter.TabIndex = 3;
			this.radbtnQuarter.Text = "Квартал:";
			this.radbtnQuarter.Click += new System.EventHandler(this.radbtnQuarter_Click);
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
			// cbYear
			// 
			this.cbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbYear.Location = new System.Drawing.Point(86, 37);
			this.cbYear.Name = "cbYear";
			this.cbYear.Size = new System.Drawing.Size(63, 22);
			this.cbYear.TabIndex = 2;
			// 
			// cbQuarterYear
			// 
			this.cbQuarterYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbQuarterYear.Location = new System.Drawing.Point(175, 69);
			this.cbQuarterYear.Name = "cbQuarterYear";
			this.cbQuarterYear.Size = new System.Drawing.Size(63, 22);
			this.cbQuarterYear.TabIndex = 5;
			// 
			// radbtnMonth
			// 
			this.radbtnMonth.Location = new System.Drawing.Point(2, 102);
			this.radbtnMonth.Name = "radbtnMonth";
			this.radbtnMonth.Size = new System.Drawing.Size(80, 20);
			this.radbtnMonth.TabIndex = 6;
			this.radbtnMonth.Text = "Месяц:";
			this.radbtnMonth.Click += new System.EventHandler(this.radbtnMonth_Click);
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
			// radbtnPeriod
			// 
			this.radbtnPeriod.Location = new System.Drawing.Point(2, 137);
			this.radbtnPeriod.Name = "radbtnPeriod";
			this.radbtnPeriod.Size = new System.Drawing.Size(135, 20);
			this.radbtnPeriod.TabIndex = 9;
			this.radbtnPeriod.Text = "Заданный период:";
			this.radbtnPeriod.Click += new System.EventHandler(this.radbtnPeriod_Click);
			// 
			// datetimeStartDate
			// 
			this.datetimeStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeStartDate.Location = new System.Drawing.Point(86, 163);
			this.datetimeStartDate.Name = "datetimeStartDate";
			this.datetimeStartDate.Size = new System.Drawing.Size(98, 22);
			this.datetimeStartDate.TabIndex = 10;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(26, 165);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(54, 20);
			this.label2.Text = "Начало:";
			// 
			// datetimeEndDate
			// 
			this.datetimeEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeEndDate.Location = new System.Drawing.Point(86, 191);
			this.datetimeEndDate.Name = "datetimeEndDate";
			this.datetimeEndDate.Size = new System.Drawing.Size(98, 22);
			this.datetimeEndDate.TabIndex = 11;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(26, 193);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 20);
			this.label3.Text = "Конец:";
			// 
			// TotalReportPeriodForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.datetimeEndDate);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.datetimeStartDate);
			this.Controls.Add(this.radbtnPeriod);
			this.Controls.Add(this.cbMonthYear);
			this.Controls.Add(this.cbMonth);
			this.Controls.Add(this.radbtnMonth);
			this.Controls.Add(this.cbQuarterYear);
			this.Controls.Add(this.cbYear);
			this.Controls.Add(this.cbQuarter);
			this.Controls.Add(this.radbtnQuarter);
			this.Controls.Add(this.radbtnYear);
			this.Controls.Add(this.label1);
			this.Menu = this.menuMain;
			this.Name = "TotalReportPeriodForm";
			this.Text = "Период отчета";
			this.Load += new System.EventHandler(this.TotalReportPeriodForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Human-readable period text built on OK, such as "2024 год".
		/// </summary>
		public string ReportPeriod
		{
			get { return m_strReportPeriod; }
		}

		public int ReportPeriodCode
		{
			get { return m_iReportPeriodCode; }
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

		/// <summary>
		/// Written on OK only in date-range mode (code 3); the setter allows outside code to
		/// overwrite it.
		/// </summary>
		public System.DateTime StartPeriodDate
		{
			get { return m_dtStartPeriodDate; }
			set { m_dtStartPeriodDate = value; }
		}

		public System.DateTime EndPeriodDate
		{
			get { return m_dtEndPeriodDate; }
			set { m_dtEndPeriodDate = value; }
		}
		#endregion

		#region EventHandlers

		private void TotalReportPeriodForm_Load(object sender, System.EventArgs e)
		{
			// Math.Max keeps the list running at least through 2020, so in 2018 each year list
			// holds 2006–2020, 15 items.
			int iLastYear = Math.Max(2020, DateTime.Today.Year);
			for (int i=2006; i<=iLastYear; i++)
			{
				cbYear.Items.Add(i);
				cbQuarterYear.Items.Add(i);
				cbMonthYear.Items.Add(i);
			}
		
			datetimeStartDate.Value = Convert.ToDateTime(m_fmParent.PeriodRollsStore.TotalReportStartDate);
			datetimeEndDate.Value = Convert.ToDateTime(m_fmParent.PeriodRollsStore.TotalReportEndDate);
			
			// The list starts at 2006 with one entry per year, so the index is the year minus
			// 2006; 2024 maps to index 18.
			cbYear.SelectedIndex = DateTime.Today.Year - 2006;

			// Maps the current month to a zero-based quarter index; August falls in the third
			// group and selects index 2, "3 квартал".
			switch (DateTime.Today.Month)
			{
				case 1:	case 2: case 3:
					cbQuarter.SelectedIndex = 0;
					break;
				case 4:	case 5: case 6:
					cbQuarter.SelectedIndex = 1;
					break;
				case 7:	case 8: case 9:
					cbQuarter.SelectedIndex = 2;
					break;
				case 10:case 11: case 12:
					cbQuarter.SelectedIndex = 3;
					break;
			}

			cbQuarterYear.SelectedIndex = DateTime.Today.Year - 2006;
			// cbMonth lists January to December at indexes 0 to 11, hence month minus 1.
			cbMonth.SelectedIndex = DateTime.Today.Month - 1;
			cbMonthYear.SelectedIndex = DateTime.Today.Year - 2006;
		}


		/// <summary>
		/// The designer checks radbtnYear, but no handler runs on load, so every input starts
		/// enabled until a radio button is clicked.
		/// </summary>
		private void radbtnYear_Click(object sender, System.EventArgs e)
		{
			cbYear.Enabled = true;
			cbQuarter.Enabled = false;
			cbQuarterYear.Enabled = false;
			cbMonth.Enabled = false;
			cbMonthYear.Enabled = false;
			label2.Enabled = false;
			label3.Enabled = false;
			datetimeStartDate.Enabled = false;
			datetimeEndDate.Enabled = false;
		}

		private void radbtnQuarter_Click(object sender, System.EventArgs e)
		{
			cbYear.Enabled = false;
			cbQuarter.Enabled = true;
			cbQuarterYear.Enabled = true;
			cbMonth.Enabled = false;
			cbMonthYear.Enabled = false;
			label2.Enabled = false;
			label3.Enabled = false;
			datetimeStartDate.Enabled = false;
			datetimeEndDate.Enabled = false;
		}

		private void radbtnMonth_Click(object sender, System.EventArgs e)
		{
			cbYear.Enabled = false;
			cbQuarter.Enabled = false;
			cbQuarterYear.Enabled = false;
			cbMonth.Enabled = true;
			cbMonthYear.Enabled = true;
			label2.Enabled = false;
			label3.Enabled = false;
			datetimeStartDate.Enabled = false;
			datetimeEndDate.Enabled = false;
		}

		private void radbtnPeriod_Click(object sender, System.EventArgs e)
		{
			cbYear.Enabled = false;
			cbQuarter.Enabled = false;
			cbQuarterYear.Enabled = false;
			cbMonth.Enabled = false;
			cbMonthYear.Enabled = false;
			label2.Enabled = true;
			label3.Enabled = true;
			datetimeStartDate.Enabled = true;
			datetimeEndDate.Enabled = true;
		}

		private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal dialog without changing any result field.
			this.DialogResult = DialogResult.Cancel;
		}

		private void MenuItem_OK_Click(object sender, System.EventArgs e)
		{
			// The radio buttons are mutually exclusive, so exactly one of the following blocks
			// runs.
			if (radbtnYear.Checked)
			{
				// The items are the ints added in Load; ToString and then ToInt32 recover the
				// year.
				m_strReportPeriod = cbYear.SelectedItem.ToString() + " год";
				m_iReportPeriodCode = 0;
				m_iYear = System.Convert.ToInt32(cbYear.SelectedItem.ToString());
			}
			
			if (radbtnQuarter.Checked)
			{
				m_strReportPeriod = cbQuarter.SelectedItem.ToString() + " " + 
					cbQuarterYear.SelectedItem.ToString() + " года";
				m_iReportPeriodCode = 1;
				// Quarter is the index plus 1, so "3 квартал" at index 2 gives 3.
				m_iQuarter = cbQuarter.SelectedIndex + 1;
				m_iYear = System.Convert.ToInt32(cbQuarterYear.SelectedItem.ToString());
			}

			if (radbtnMonth.Checked)
			{
				m_strReportPeriod = cbMonth.SelectedItem.ToString() + " " + 
					cbMonthYear.SelectedItem.ToString() + " года";
				m_iReportPeriodCode = 2;
				m_iMonth = cbMonth.SelectedIndex + 1;
				m_iYear = System.Convert.ToInt32(cbMonthYear.SelectedItem.ToString());
			}

			if (radbtnPeriod.Checked)
			{
				// ToShortDateString follows the current culture's short date format.
				m_strReportPeriod = datetimeStartDate.Value.ToShortDateString() + " - " +
					datetimeEndDate.Value.ToShortDateString();
				m_iReportPeriodCode = 3;
				m_dtStartPeriodDate = datetimeStartDate.Value;
				m_dtEndPeriodDate = datetimeEndDate.Value;

				// Only the date parts are compared, so a single-day range (start equals end) is
				// accepted.
				if (m_dtStartPeriodDate.Date > m_dtEndPeriodDate.Date)
				{
                    MessageBox.Show("Неверно выбран период!",
						"Личный бюджет",
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand,
						MessageBoxDefaultButton.Button1);
					// Returning without setting DialogResult keeps the dialog open so the dates
					// can be corrected; the text, code and date fields have already been
					// overwritten.
					return;
				}
			}
			// Setting DialogResult to OK closes the modal dialog, after which the caller reads the
			// properties.
			this.DialogResult = DialogResult.OK;
		}

		#endregion


	}
}
