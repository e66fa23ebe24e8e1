using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace PersonalBudgetPPC.Rolls
{
    partial class RollForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtBusiness;
        private System.Windows.Forms.Label labelBusiness;
        private System.Windows.Forms.TabControl tabctrlRoll;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ToolTip tooltipMain;
        private System.Drawing.Printing.PrintDocument printdocReport;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RollForm));
            this.txtBusiness = new System.Windows.Forms.TextBox();
            this.labelBusiness = new System.Windows.Forms.Label();
            this.tabctrlRoll = new System.Windows.Forms.TabControl();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.tooltipMain = new System.Windows.Forms.ToolTip(this.components);
            this.printdocReport = new System.Drawing.Printing.PrintDocument();
            this.SuspendLayout();
            // 
            // txtBusiness
            // 
            this.txtBusiness.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtBusiness.Location = new System.Drawing.Point(97, 12);
            this.txtBusiness.Name = "txtBusiness";
            this.txtBusiness.ReadOnly = true;
            this.txtBusiness.Size = new System.Drawing.Size(303, 20);
            this.txtBusiness.TabIndex = 0;
            this.txtBusiness.TabStop = false;
            // 
            // labelBusiness
            // 
            this.labelBusiness.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelBusiness.Location = new System.Drawing.Point(4, 15);
            this.labelBusiness.Name = "labelBusiness";
            this.labelBusiness.Size = new System.Drawing.Size(87, 16);
            this.labelBusiness.TabIndex = 0;
            this.labelBusiness.Text = "Деятельность:";
            // 
            // tabctrlRoll
            // 
            this.tabctrlRoll.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabctrlRoll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabctrlRoll.Location = new System.Drawing.Point(2, 47);
            this.tabctrlRoll.Name = "tabctrlRoll";
            this.tabctrlRoll.SelectedIndex = 0;
            this.tabctrlRoll.Size = new System.Drawing.Size(700, 396);
            this.tabctrlRoll.TabIndex = 1;
            this.tabctrlRoll.SelectedIndexChanged += new System.EventHandler(this.tabctrlRoll_SelectedIndexChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(406, 10);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Печать...";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdate.Image")));
            this.btnUpdate.Location = new System.Drawing.Point(663, 6);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(39, 31);
            this.btnUpdate.TabIndex = 3;
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // printdocReport
            // 
            this.printdocReport.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printdocReport_PrintPage);
            // 
            // RollForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 446);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.tabctrlRoll);
            this.Controls.Add(this.txtBusiness);
            this.Controls.Add(this.labelBusiness);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(712, 473);
            this.Name = "RollForm";
            this.Text = "Журнал";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RollForm_FormClosing);
            this.Load += new System.EventHandler(this.RollForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
