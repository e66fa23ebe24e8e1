namespace PersonalBudgetPPC.Reports.TotalReports
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Закладка итогового отчета в одной валюте: список статей и итоговая сумма
	/// </summary>
	public class TotalReportUserCtrl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listviewReportDetail;
		private System.Windows.Forms.Label labelTotalSum;

		public ListView ReportDetail
		{
			get{ return listviewReportDetail; }
		}

		public Label TotalSum
		{
			get{ return labelTotalSum; }
		}

		public TotalReportUserCtrl()
		{
			InitializeComponent();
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
			this.listviewReportDetail = new System.Windows.Forms.ListView();
			this.labelTotalSum = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// listviewReportDetail
			// 
			this.listviewReportDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listviewReportDetail.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listviewReportDetail.FullRowSelect = true;
			this.listviewReportDetail.Location = new System.Drawing.Point(0, 0);
			this.listviewReportDetail.Name = "listviewReportDetail";
			this.listviewReportDetail.Size = new System.Drawing.Size(240, 248);
			this.listviewReportDetail.TabIndex = 1;
			this.listviewReportDetail.View = System.Windows.Forms.View.Details;
			// 
			// labelTotalSum
			// 
			this.labelTotalSum.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelTotalSum.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTotalSum.Location = new System.Drawing.Point(0, 248);
			this.labelTotalSum.Name = "labelTotalSum";
			this.labelTotalSum.Size = new System.Drawing.Size(240, 20);
			// 
			// TotalReportUserCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.listviewReportDetail);
			this.Controls.Add(this.labelTotalSum);
			this.Name = "TotalReportUserCtrl";
			this.Size = new System.Drawing.Size(240, 268);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
