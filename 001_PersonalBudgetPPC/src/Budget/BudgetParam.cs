/*
 * Lets the user choose a business and a date period, then returns the choice to the caller through
 * properties. The caller sets StartDate and EndDate before showing the form. On load, those
 * strings seed the date pickers and the combo box is filled from the main form's first user table.
 * OK copies the selected row's ID and name and the picker texts back into the fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Data;

namespace PersonalBudgetPPC.Budget
{
	public class BudgetParamForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.MenuItem MenuItem_OK;
		private System.Windows.Forms.DateTimePicker datetimeStartDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbBusiness;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker datetimeEndDate;
		private System.Windows.Forms.Label label3;

		/// <summary>
		/// Set only by the OK handler; callers read them through the properties once the dialog
		/// returns.
		/// </summary>
		private int m_iBusinessID;
		private string m_strBusinessName = "";
		/// <summary>
		/// Used both ways: parsed into the picker on load, then overwritten with the picker text on
		/// OK.
		/// </summary>
		private string m_strStartDate = "";
		private string m_strEndDate = "";

		public BudgetParamForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.datetimeStartDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.cbBusiness = new System.Windows.Forms.ComboBox();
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
			// datetimeStartDate
			// 
			this.datetimeStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeStartDate.Location = new System.Drawing.Point(116, 64);
			this.datetimeStartDate.Name = "datetimeStartDate";
			this.datetimeStartDate.Size = new System.Drawing.Size(93, 22);
			this.datetimeStartDate.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 66);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(107, 20);
			this.label1.Text = "Начало периода:";
			// 
			// cbBusiness
			// 
			this.cbBusiness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBusiness.Location = new System.Drawing.Point(3, 28);
			this.cbBusiness.Name = "cbBusiness";
			this.cbBusiness.Size = new System.Drawing.Size(216, 22);
			this.cbBusiness.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 7);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(95, 18);
			this.label2.Text = "Деятельность:";
			// 
			// datetimeEndDate
			// 
			this.datetimeEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeEndDate.Location = new System.Drawing.Point(116, 96);
			this.datetimeEndDate.Name = "datetimeEndDate";
			this.datetimeEndDate.Size = new System.Drawing.Size(93, 22);
			this.datetimeEndDate.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(3, 98);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(107, 20);
			this.label3.Text = "Конец периода:";
			// 
			// BudgetParamForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.datetimeEndDate);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbBusiness);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.datetimeStartDate);
			this.Controls.Add(this.label1);
			this.Menu = this.menuMain;
			this.Name = "BudgetParamForm";
			this.Text = "Параметры бюджета";
			this.Load += new System.EventHandler(this.BudgetParamForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		public int BusinessID
		{
			get
			{
				return this.m_iBusinessID;
			}
		}

		public string BusinessName
		{
			get
			{
				return this.m_strBusinessName;
			}
		}

		public string StartDate
		{
			get
			{
				return this.m_strStartDate;
			}
			set
			{
				this.m_strStartDate = value;
			}
		}

		public string EndDate
		{
			get
			{
				return this.m_strEndDate;
			}
			set
			{
				this.m_strEndDate = value;
			}
		}

		#region Other methods
		private void SetBusinessList()
		{
			// Items are added in row order, so each combo index equals its row index, which the OK
			// handler relies on.
			foreach (DataRow row in MainForm.GetMainForm().UserDatabase.Tables[0].Rows)
			{
				this.cbBusiness.Items.Add(row[1].ToString());
			}

			// With no rows, OK is disabled, so the OK handler never indexes an empty table.
			if (this.cbBusiness.Items.Count == 0)
			{
				this.MenuItem_OK.Enabled = false;
			}
			else
			{
				this.cbBusiness.SelectedIndex = 0;
			}
		}
		#endregion

		private void BudgetParamForm_Load(object sender, System.EventArgs e)
		{
			// StartDate and EndDate must hold parsable date strings before the form loads.
			this.datetimeStartDate.Value = Convert.ToDateTime(this.m_strStartDate);
			this.datetimeEndDate.Value = Convert.ToDateTime(this.m_strEndDate);

			SetBusinessList();
		}

		private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void MenuItem_OK_Click(object sender, System.EventArgs e)
		{
			// Column 0 is cast to int and column 1 gives the name shown in the combo.
			this.m_iBusinessID = (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][0];
			this.m_strBusinessName = MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][1].ToString();
			this.m_strStartDate = this.datetimeStartDate.Text;
			this.m_strEndDate = this.datetimeEndDate.Text;

			// Only the date parts are compared, so a single-day period is accepted.
			if (datetimeStartDate.Value.Date > datetimeEndDate.Value.Date)
			{
				MessageBox.Show("Неверно выбран период!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				// DialogResult stays unset, so the form stays open even though the fields were
				// already overwritten.
				return;
			}

			this.DialogResult = DialogResult.OK;
		}
	}
}
