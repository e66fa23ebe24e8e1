namespace PersonalBudgetPPC.Reports.DynamicReports
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	/// <summary>
	/// Holds one details-view list docked to fill. Callers add columns and rows through
	/// ReportDetail.
	/// </summary>
	public class DynReportUserCtrl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listviewReportDetail;			

		/// <summary>
		/// Returns the inner ListView itself, so changes show directly in the control.
		/// </summary>
		public ListView ReportDetail
		{
			get{ return listviewReportDetail; }
		}

		public DynReportUserCtrl()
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
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.listviewReportDetail = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// listviewReportDetail
			// 
			this.listviewReportDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listviewReportDetail.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listviewReportDetail.FullRowSelect = true;
			this.listviewReportDetail.Location = new System.Drawing.Point(0, 0);
			this.listviewReportDetail.Name = "listviewReportDetail";
			this.listviewReportDetail.Size = new System.Drawing.Size(240, 268);
			this.listviewReportDetail.TabIndex = 1;
			this.listviewReportDetail.View = System.Windows.Forms.View.Details;
			// 
			// DynReportUserCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.listviewReportDetail);
			this.Name = "DynReportUserCtrl";
			this.Size = new System.Drawing.Size(240, 268);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
