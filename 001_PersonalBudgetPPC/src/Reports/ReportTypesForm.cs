/*
 * Lets the user pick one of five report types from a fixed combo. OK stores the selected index
 * plus one in ReportType, so the first entry is 1 and the fifth is 5; Cancel leaves ReportType
 * unchanged.
 */
namespace PersonalBudgetPPC.Reports
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Microsoft.WindowsCE.Forms;
	
	public class ReportTypesForm : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbReportTypes;
		private System.Windows.Forms.MenuItem MenuItem_OK;

		private int m_iReportType;

		public int ReportType
		{
			get{ return m_iReportType; }
			set{ m_iReportType = value; }
		}

		public ReportTypesForm()
		{
			InitializeComponent();
		}

		private void ReportTypesForm_Load(object sender, System.EventArgs e)
		{
			// Selecting index 0 at load means OK never sees -1, so ReportType stays within 1 to 5.
			cbReportTypes.SelectedIndex = 0;
		}

		private void MenuItem_OK_Click(object sender, System.EventArgs e)
		{
			// Values 1 to 3 are the same numbers that DynReportParamForm's Load switches on.
			m_iReportType = cbReportTypes.SelectedIndex + 1;
			this.DialogResult = DialogResult.OK;
		}

		private void MenuItem_Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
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
		
		private void InitializeComponent()
		{
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
			this.MenuItem_OK = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.cbReportTypes = new System.Windows.Forms.ComboBox();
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
			this.label1.Location = new System.Drawing.Point(2, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(236, 20);
			this.label1.Text = "Тип отчета:";
			// 
			// cbReportTypes
			// 
			this.cbReportTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbReportTypes.Items.Add("Динамика доходов и расходов");
			this.cbReportTypes.Items.Add("Динамика доходов");
			this.cbReportTypes.Items.Add("Динамика расходов");
			this.cbReportTypes.Items.Add("Итоговые доходы");
			this.cbReportTypes.Items.Add("Итоговые расходы");
			this.cbReportTypes.Location = new System.Drawing.Point(2, 36);
			this.cbReportTypes.Name = "cbReportTypes";
			this.cbReportTypes.Size = new System.Drawing.Size(236, 22);
			this.cbReportTypes.TabIndex = 1;
			// 
			// ReportTypesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.cbReportTypes);
			this.Controls.Add(this.label1);
			this.Menu = this.menuMain;
			this.Name = "ReportTypesForm";
			this.Text = "Отчеты";
			this.Load += new System.EventHandler(this.ReportTypesForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
