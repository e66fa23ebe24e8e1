/*
 * Wraps one details-view ListView, docked to fill the control, with a budget-article column and a
 * sum column. Callers reach the list through BudgetDetail to add rows, and the constructor
 * re-splits the column widths after the layout is built.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace PersonalBudgetWin.Budget
{
    public class BudgetUserCtrl : UserControl
    {
        private IContainer components;
        private ListView listviewBudgetDetail;
        private ColumnHeader clmnBudgetArticles;
        private ColumnHeader clmnSum;

        public ListView BudgetDetail
        {
            get
            {
                return this.listviewBudgetDetail;
            }
        }

        public BudgetUserCtrl()
        {
            this.InitializeComponent();
            // Integer division splits the width two-thirds to one-third. At the designer width of
            // 490, 490 / 3 = 163, so column 0 gets 326 and column 1 gets 161, for 487 in total.
            this.listviewBudgetDetail.Columns[0].Width = this.listviewBudgetDetail.Width / 3 * 2;
            this.listviewBudgetDetail.Columns[1].Width = this.listviewBudgetDetail.Width / 3 - 2;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listviewBudgetDetail = new ListView();
            this.clmnBudgetArticles = new ColumnHeader();
            this.clmnSum = new ColumnHeader();
            base.SuspendLayout();
            this.listviewBudgetDetail.Columns.AddRange(new ColumnHeader[]
            {
                this.clmnBudgetArticles,
                this.clmnSum 
            });
            this.listviewBudgetDetail.Dock = DockStyle.Fill;
            this.listviewBudgetDetail.Font = new Font("Tahoma", 8f);
            this.listviewBudgetDetail.FullRowSelect = true;
            this.listviewBudgetDetail.HideSelection = false;
            this.listviewBudgetDetail.Location = new Point(0, 0);
            this.listviewBudgetDetail.MultiSelect = false;
            this.listviewBudgetDetail.Name = "listviewBudgetDetail";
            this.listviewBudgetDetail.Size = new Size(490, 483);
            this.listviewBudgetDetail.TabIndex = 1;
            this.listviewBudgetDetail.UseCompatibleStateImageBehavior = false;
            this.listviewBudgetDetail.View = View.Details;
            this.clmnBudgetArticles.Text = "Статья бюджета";
            this.clmnBudgetArticles.Width = 324;
            this.clmnSum.Text = "Сумма";
            this.clmnSum.Width = 128;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.listviewBudgetDetail);
            base.Name = "BudgetUserCtrl";
            base.Size = new Size(490, 483);
            base.ResumeLayout(false);
        }
    }
}
