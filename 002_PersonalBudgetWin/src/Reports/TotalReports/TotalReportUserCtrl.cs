namespace PersonalBudgetPPC.Reports.TotalReports
{
	using System.Windows.Forms;

	/// <summary>
	/// Закладка итогового отчета в одной валюте: список статей (как в динамическом отчете) и итоговая сумма
	/// </summary>
	public class TotalReportUserCtrl : PersonalBudgetPPC.Reports.DynamicReports.DynReportUserCtrl
	{
		private System.Windows.Forms.Label labelTotalSum;

		/// <summary>
		/// Exposed so the report form can write the "Итого" line into this label and hide it when a
		/// single article is shown.
		/// </summary>
		public Label TotalSum
		{
			get{ return labelTotalSum; }
		}

		public TotalReportUserCtrl()
		{
			this.labelTotalSum = new System.Windows.Forms.Label();
			// Docked to the bottom under the inherited article list, which the form later docks to
			// fill each currency tab.
			this.labelTotalSum.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelTotalSum.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTotalSum.Name = "labelTotalSum";
			this.labelTotalSum.Size = new System.Drawing.Size(240, 20);
			this.Controls.Add(this.labelTotalSum);
			this.Name = "TotalReportUserCtrl";
		}
	}
}
