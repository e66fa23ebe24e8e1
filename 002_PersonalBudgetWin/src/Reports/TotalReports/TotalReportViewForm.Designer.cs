namespace PersonalBudgetPPC.Reports.TotalReports
{
    public partial class TotalReportViewForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabctrlReport = new System.Windows.Forms.TabControl();
            this.labelBusiness = new System.Windows.Forms.Label();
            this.labelPeriod = new System.Windows.Forms.Label();
            this.txtBusiness = new System.Windows.Forms.TextBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.printdocReport = new System.Drawing.Printing.PrintDocument();
            this.SuspendLayout();
            // 
            // tabctrlReport
            // 
            this.tabctrlReport.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabctrlReport.Location = new System.Drawing.Point(6, 67);
            this.tabctrlReport.Name = "tabctrlReport";
            this.tabctrlReport.SelectedIndex = 0;
            this.tabctrlReport.Size = new System.Drawing.Size(557, 430);
            this.tabctrlReport.TabIndex = 1;
            this.tabctrlReport.SelectedIndexChanged += new System.EventHandler(this.tabctrlReport_SelectedIndexChanged);
            // 
            // labelBusiness
            // 
            this.labelBusiness.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelBusiness.Location = new System.Drawing.Point(9, 13);
            this.labelBusiness.Name = "labelBusiness";
            this.labelBusiness.Size = new System.Drawing.Size(88, 16);
            this.labelBusiness.TabIndex = 0;
            this.labelBusiness.Text = "Деятельность:";
            // 
            // labelPeriod
            // 
            this.labelPeriod.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelPeriod.Location = new System.Drawing.Point(9, 41);
            this.labelPeriod.Name = "labelPeriod";
            this.labelPeriod.Size = new System.Drawing.Size(313, 16);
            this.labelPeriod.TabIndex = 0;
            this.labelPeriod.Text = "Период:";
            // 
            // txtBusiness
            // 
            this.txtBusiness.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtBusiness.Location = new System.Drawing.Point(101, 10);
            this.txtBusiness.Name = "txtBusiness";
            this.txtBusiness.ReadOnly = true;
            this.txtBusiness.Size = new System.Drawing.Size(307, 20);
            this.txtBusiness.TabIndex = 0;
            this.txtBusiness.TabStop = false;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(333, 38);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Печать...";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(488, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // printdocReport
            // 
            this.printdocReport.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printdocReport_PrintPage);
            // 
            // TotalReportViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(570, 501);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.tabctrlReport);
            this.Controls.Add(this.labelBusiness);
            this.Controls.Add(this.labelPeriod);
            this.Controls.Add(this.txtBusiness);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TotalReportViewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Итоговый отчет";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TotalReportViewForm_FormClosing);
            this.Load += new System.EventHandler(this.TotalReportViewForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabctrlReport;
        private System.Windows.Forms.Label labelBusiness;
        private System.Windows.Forms.Label labelPeriod;
        private System.Windows.Forms.TextBox txtBusiness;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnClose;
        private System.Drawing.Printing.PrintDocument printdocReport;
    }
}
