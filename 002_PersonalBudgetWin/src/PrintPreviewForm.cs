/*
 * Previews a document handed in by another form, with zoom presets, a page-count status line and a
 * button that prints to the printer. An opening form stores itself in one of the public owner
 * fields. When the preview closes, each non-null owner has its preview reference cleared and its
 * print button re-enabled, so it can open a new preview. SetPrintDocument has to run before
 * printing, since the print handler uses the control's Document directly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PersonalBudgetPPC {
    public class PrintPreviewForm : Form {
        private IContainer components;
        private ToolStrip toolstripPreviewDocument;
        private ToolStripButton toostripbtnPrint;
		private ToolStripSplitButton toolStripSplitBtnZoom;
		private ToolStripMenuItem toolStripMenuItem_75;
		private ToolStripMenuItem toolStripMenuItem_100;
		private ToolStripMenuItem toolStripMenuItem_150;
		private ToolStripMenuItem toolStripMenuItem_200;
        private PrintPreviewControl printpreviewctrlPreviewDocument;
        private StatusStrip statusstripPreviewDocument;
        private ToolStripStatusLabel toolStripStatusLabel_TotalPage;
		private ToolStripStatusLabel toolStripStatusLabel_Zoom;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog;

	/// <summary>
	/// These are back-references to the forms that can open this preview, and only the non-null
	/// ones are touched on closing.
	/// </summary>
	public	Rolls.RollForm    		m_fmRollForm;
	public	Budget.BudgetForm			m_fmBudgetForm;
	public	Credits.CreditPaymentForm	    m_fmCreditPaymentForm;
	public	CurrencyConvert.CurrencyConvertForm	m_fmCurrencyConvertForm;
	public	Reports.TotalReports.TotalReportViewForm	m_fmTotalReportViewForm;
	public	Reports.DynamicReports.DynReportViewForm	m_fmDynReportViewForm;
	
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonalBudgetPPC.PrintPreviewForm));
			this.toolstripPreviewDocument = new System.Windows.Forms.ToolStrip();
			this.toostripbtnPrint = new System.Windows.Forms.ToolStripButton();
			this.toolStripSplitBtnZoom = new System.Windows.Forms.ToolStripSplitButton();
			this.toolStripMenuItem_75 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_100 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_150 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_200 = new System.Windows.Forms.ToolStripMenuItem();
			this.printpreviewctrlPreviewDocument = new System.Windows.Forms.PrintPreviewControl();
			this.statusstripPreviewDocument = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel_TotalPage = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_Zoom = new System.Windows.Forms.ToolStripStatusLabel();
			this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
			this.toolstripPreviewDocument.SuspendLayout();
			this.statusstripPreviewDocument.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolstripPreviewDocument
			// 
			this.toolstripPreviewDocument.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolstripPreviewDocument.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toostripbtnPrint,
            this.toolStripSplitBtnZoom});
			this.toolstripPreviewDocument.Location = new System.Drawing.Point(0, 0);
			this.toolstripPreviewDocument.Name = "toolstripPreviewDocument";
			this.toolstripPreviewDocument.Size = new System.Drawing.Size(541, 39);
			this.toolstripPreviewDocument.TabIndex = 0;
			// 
			// toostripbtnPrint
			// 
			this.toostripbtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toostripbtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("toostripbtnPrint.Image")));
			this.toostripbtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toostripbtnPrint.Name = "toostripbtnPrint";
			this.toostripbtnPrint.Size = new System.Drawing.Size(36, 36);
			this.toostripbtnPrint.ToolTipText = "Печать";
			this.toostripbtnPrint.Click += new System.EventHandler(this.toostripbtnPrint_Click);
			// 
			// toolStripSplitBtnZoom
			// 
			this.toolStripSplitBtnZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSplitBtnZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_75,
            this.toolStripMenuItem_100,
            this.toolStripMenuItem_150,
            this.toolStripMenuItem_200});
			this.toolStripSplitBtnZoom.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitBtnZoom.Image")));
			this.toolStripSplitBtnZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSplitBtnZoom.Name = "toolStripSplitBtnZoom";
			this.toolStripSplitBtnZoom.Size = new System.Drawing.Size(48, 36);
			this.toolStripSplitBtnZoom.Text = "toolStripSplitButton1";
			this.toolStripSplitBtnZoom.ToolTipText = "Масштаб просмотра";
			// 
			// toolStripMenuItem_75
			// 
			this.toolStripMenuItem_75.Name = "toolStripMenuItem_75";
			this.toolStripMenuItem_75.Size = new System.Drawing.Size(117, 22);
			this.toolStripMenuItem_75.Text = "75 %";
			this.toolStripMenuItem_75.Click += new System.EventHandler(this.toolStripMenuItem_75_Click);
			// 
			// toolStripMenuItem_100
			// 
			this.toolStripMenuItem_100.Name = "toolStripMenuItem_100";
			this.toolStripMenuItem_100.Size = new System.Drawing.Size(117, 22);
			this.toolStripMenuItem_100.Text = "100 %";
			this.toolStripMenuItem_100.Click += new System.EventHandler(this.toolStripMenuItem_100_Click);
			// 
			// toolStripMenuItem_150
			// 
			this.toolStripMenuItem_150.Name = "toolStripMenuItem_150";
			this.toolStripMenuItem_150.Size = new System.Drawing.Size(117, 22);
			this.toolStripMenuItem_150.Text = "150 %";
			this.toolStripMenuItem_150.Click += new System.EventHandler(this.toolStripMenuItem_150_Click);
			// 
			// toolStripMenuItem_200
			// 
			this.toolStripMenuItem_200.Name = "toolStripMenuItem_200";
			this.toolStripMenuItem_200.Size = new System.Drawing.Size(117, 22);
			this.toolStripMenuItem_200.Text = "200 %";
			this.toolStripMenuItem_200.Click += new System.EventHandler(this.toolStripMenuItem_200_Click);
			// 
			// printpreviewctrlPreviewDocument
			// 
			this.printpreviewctrlPreviewDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.printpreviewctrlPreviewDocument.Location = new System.Drawing.Point(0, 39);
			this.printpreviewctrlPreviewDocument.Name = "printpreviewctrlPreviewDocument";
			this.printpreviewctrlPreviewDocument.Size = new System.Drawing.Size(541, 343);
			this.printpreviewctrlPreviewDocument.TabIndex = 1;
			// 
			// statusstripPreviewDocument
			// 
			this.statusstripPreviewDocument.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_TotalPage,
            this.toolStripStatusLabel_Zoom});
			this.statusstripPreviewDocument.Location = new System.Drawing.Point(0, 385);
			this.statusstripPreviewDocument.Name = "statusstripPreviewDocument";
			this.statusstripPreviewDocument.Size = new System.Drawing.Size(541, 25);
			this.statusstripPreviewDocument.SizingGrip = false;
			this.statusstripPreviewDocument.TabIndex = 2;
			this.statusstripPreviewDocument.Text = "statusStrip1";
			// 
			// toolStripStatusLabel_TotalPage
			// 
			this.toolStripStatusLabel_TotalPage.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.toolStripStatusLabel_TotalPage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.toolStripStatusLabel_TotalPage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripStatusLabel_TotalPage.Image")));
			this.toolStripStatusLabel_TotalPage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripStatusLabel_TotalPage.Name = "toolStripStatusLabel_TotalPage";
			this.toolStripStatusLabel_TotalPage.Size = new System.Drawing.Size(263, 20);
			this.toolStripStatusLabel_TotalPage.Spring = true;
			this.toolStripStatusLabel_TotalPage.Text = "Всего страниц:";
			this.toolStripStatusLabel_TotalPage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripStatusLabel_Zoom
			// 
			this.toolStripStatusLabel_Zoom.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.toolStripStatusLabel_Zoom.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.toolStripStatusLabel_Zoom.Image = ((System.Drawing.Image)(resources.GetObject("toolStripStatusLabel_Zoom.Image")));
			this.toolStripStatusLabel_Zoom.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripStatusLabel_Zoom.Name = "toolStripStatusLabel_Zoom";
			this.toolStripStatusLabel_Zoom.Size = new System.Drawing.Size(263, 20);
			this.toolStripStatusLabel_Zoom.Spring = true;
			this.toolStripStatusLabel_Zoom.Text = "Масштаб просмотра:";
			this.toolStripStatusLabel_Zoom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PrintPreviewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(541, 410);
			this.Controls.Add(this.statusstripPreviewDocument);
			this.Controls.Add(this.printpreviewctrlPreviewDocument);
			this.Controls.Add(this.toolstripPreviewDocument);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PrintPreviewForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Предварительный просмотр";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintPreviewForm_FormClosing);
			this.Load += new System.EventHandler(this.PrintPreviewForm_Load);
			this.toolstripPreviewDocument.ResumeLayout(false);
			this.toolstripPreviewDocument.PerformLayout();
			this.statusstripPreviewDocument.ResumeLayout(false);
			this.statusstripPreviewDocument.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        /// <summary>
        /// This is write-only: the value becomes the control's Rows, the number of pages stacked
        /// vertically, so 3 shows three pages one above another.
        /// </summary>
        public int TotalPage{
            set{printpreviewctrlPreviewDocument.Rows = value;}
        }

        public void SetPrintDocument(System.Drawing.Printing.PrintDocument document)
        {
            printpreviewctrlPreviewDocument.Document = document;
        }

        /// <summary>
        /// This changes only the status text; the number of pages on screen is set through
        /// TotalPage.
        /// </summary>
        public void ViewTotalPage(int iPageCount) {
            toolStripStatusLabel_TotalPage.Text = "Всего страниц: " + iPageCount.ToString();
        }        

		public PrintPreviewForm()
        {
			InitializeComponent();
		}
        
        /// <summary>
        /// Setting Zoom turns off the control's auto-zoom, so the preview opens at actual size and
        /// matches the 100 % status text.
        /// </summary>
        private void PrintPreviewForm_Load(object sender, System.EventArgs e)
        {
            printpreviewctrlPreviewDocument.Zoom = 1.0;
            toolStripStatusLabel_Zoom.Text = "Масштаб просмотра: 100 %";
        }

        /// <summary>
        /// This forces portrait on the document's default page settings before printing.
        /// </summary>
        private void toostripbtnPrint_Click(object sender, System.EventArgs e) {
            printpreviewctrlPreviewDocument.Document.DefaultPageSettings.Landscape = false;
            // после просмотра документ печатал бы снова в просмотр: печать на принтер
            printpreviewctrlPreviewDocument.Document.PrintController = new System.Drawing.Printing.StandardPrintController();
            printpreviewctrlPreviewDocument.Document.Print();
        }

        /// <summary>
        /// Each preset sets Zoom as a fraction of actual size, 0.75 here for 75 %, and writes the
        /// same percentage into the status label.
        /// </summary>
        private void toolStripMenuItem_75_Click(object sender, System.EventArgs e) {
            printpreviewctrlPreviewDocument.Zoom = 0.75;
            toolStripStatusLabel_Zoom.Text = "Масштаб просмотра: 75 %";
        }

        private void toolStripMenuItem_100_Click(object sender, System.EventArgs e) {
            printpreviewctrlPreviewDocument.Zoom = 1.0;
            toolStripStatusLabel_Zoom.Text = "Масштаб просмотра: 100 %";
        }

        private void toolStripMenuItem_150_Click(object sender, System.EventArgs e) {
            printpreviewctrlPreviewDocument.Zoom = 1.50;
            toolStripStatusLabel_Zoom.Text = "Масштаб просмотра: 150 %";
        }

        private void toolStripMenuItem_200_Click(object sender, System.EventArgs e) {
            printpreviewctrlPreviewDocument.Zoom = 2.0;
            toolStripStatusLabel_Zoom.Text = "Масштаб просмотра: 200 %";
        }

        /// <summary>
        /// This runs on every close, including the close box. For a budget form that set
        /// m_fmBudgetForm, its m_fmPrintPreviewForm becomes null and its print button is enabled
        /// again.
        /// </summary>
        private void PrintPreviewForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
			if(m_fmRollForm != null){
                m_fmRollForm.m_fmPrintPreviewForm = null;
                m_fmRollForm.SetPrintBtnState(true);
            }

			if(m_fmBudgetForm != null){
                m_fmBudgetForm.m_fmPrintPreviewForm = null;
                m_fmBudgetForm.SetPrintBtnState(true);
            }
			
			if(m_fmCreditPaymentForm != null){
                m_fmCreditPaymentForm.m_fmPrintPreviewForm = null;
                m_fmCreditPaymentForm.SetPrintBtnState(true);
            }
			
			if(m_fmCurrencyConvertForm != null){
                m_fmCurrencyConvertForm.m_fmPrintPreviewForm = null;
                m_fmCurrencyConvertForm.SetPrintBtnState(true);
            }
			
			if(m_fmTotalReportViewForm != null){
                m_fmTotalReportViewForm.m_fmPrintPreviewForm = null;
                m_fmTotalReportViewForm.SetPrintBtnState(true);
            }
			
			if(m_fmDynReportViewForm != null){
                m_fmDynReportViewForm.m_fmPrintPreviewForm = null;
                m_fmDynReportViewForm.SetPrintBtnState(true);
            }
        }
    }
}
