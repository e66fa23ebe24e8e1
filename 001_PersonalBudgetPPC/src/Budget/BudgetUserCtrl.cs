/*
 * Wraps a docked two-column details ListView and lets the user switch its column widths from a
 * context menu. The constructor sizes the columns to two thirds and one third of the list width.
 * The menu handler alternates between widths fitted to the longest texts and those proportions,
 * keeping the current mode only in the menu item's caption.
 */
namespace PersonalBudgetPPC.Budget
{
	public class BudgetUserCtrl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ListView listviewBudgetDetail;

		private System.Windows.Forms.ColumnHeader clmnBudgetArticles;

		private System.Windows.Forms.ColumnHeader clmnSum;

		private System.Windows.Forms.ContextMenu contextmenuMain;

		private System.Windows.Forms.MenuItem MenuItem_ColSize;

		/// <summary>
		/// Pixel width assumed per character when a column is fitted to its longest text.
		/// </summary>
		private int m_iFontListViewSize = 8;

		public System.Windows.Forms.ListView BudgetDetail
		{
			get
			{
				return this.listviewBudgetDetail;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.listviewBudgetDetail = new System.Windows.Forms.ListView();
			this.clmnBudgetArticles = new System.Windows.Forms.ColumnHeader();
			this.clmnSum = new System.Windows.Forms.ColumnHeader();
			this.contextmenuMain = new System.Windows.Forms.ContextMenu();
			this.MenuItem_ColSize = new System.Windows.Forms.MenuItem();
			base.SuspendLayout();
			this.listviewBudgetDetail.Columns.Add(this.clmnBudgetArticles);
			this.listviewBudgetDetail.Columns.Add(this.clmnSum);
			this.listviewBudgetDetail.ContextMenu = this.contextmenuMain;
			this.listviewBudgetDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listviewBudgetDetail.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Regular);
			this.listviewBudgetDetail.FullRowSelect = true;
			this.listviewBudgetDetail.Location = new System.Drawing.Point(0, 0);
			this.listviewBudgetDetail.Name = "listviewBudgetDetail";
			this.listviewBudgetDetail.Size = new System.Drawing.Size(240, 268);
			this.listviewBudgetDetail.TabIndex = 0;
			this.listviewBudgetDetail.View = System.Windows.Forms.View.Details;
			this.clmnBudgetArticles.Text = "Статья бюджета";
			this.clmnBudgetArticles.Width = 170;
			this.clmnSum.Text = "Сумма";
			this.clmnSum.Width = 65;
			this.contextmenuMain.MenuItems.Add(this.MenuItem_ColSize);
			this.MenuItem_ColSize.Text = "Колонки - Расширить";
			this.MenuItem_ColSize.Click += new System.EventHandler(this.MenuItem_ColSize_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			base.Controls.Add(this.listviewBudgetDetail);
			base.Name = "BudgetUserCtrl";
			base.Size = new System.Drawing.Size(240, 268);
			base.ResumeLayout(false);
		}

		public BudgetUserCtrl()
		{
			this.InitializeComponent();
			// Integer division: a 240-pixel-wide list gives columns of 160 and 78 pixels.
			this.listviewBudgetDetail.Columns[0].Width = this.listviewBudgetDetail.Width / 3 * 2;
			this.listviewBudgetDetail.Columns[1].Width = this.listviewBudgetDetail.Width / 3 - 2;
		}

		private void MenuItem_ColSize_Click(object sender, System.EventArgs e)
		{
			int maxArticleLength = 0;
			int maxSumLength = 0;
			// The caption is the only mode flag. With no items the caption still flips, but the
			// widths stay as they were.
			if (this.MenuItem_ColSize.Text == "Колонки - Расширить")
			{
				this.MenuItem_ColSize.Text = "Колонки - Оригинальные";
				if (this.listviewBudgetDetail.Items.Count == 0)
				{
					return;
				}
				for (int i = 0; i < this.listviewBudgetDetail.Items.Count; i++)
				{
					// Rows whose first or second cell is empty are ignored, and every item must
					// have a second cell because SubItems[1] is read directly.
					if (this.listviewBudgetDetail.Items[i].Text.Length != 0 && this.listviewBudgetDetail.Items[i].SubItems[1].Text.Length != 0)
					{
						if (this.listviewBudgetDetail.Items[i].SubItems[0].Text.Length > maxArticleLength)
						{
							maxArticleLength = this.listviewBudgetDetail.Items[i].SubItems[0].Text.Length;
						}
						if (this.listviewBudgetDetail.Items[i].SubItems[1].Text.Length > maxSumLength)
						{
							maxSumLength = this.listviewBudgetDetail.Items[i].SubItems[1].Text.Length;
						}
					}
				}
				// A column only grows beyond its proportional share. With width 240, a
				// 25-character longest name gives 200 > 160, so column 0 becomes 200. An
				// 8-character longest sum gives 64 < 78, so column 1 keeps 78.
				if (maxArticleLength * this.m_iFontListViewSize > this.listviewBudgetDetail.Width / 3 * 2)
				{
					this.listviewBudgetDetail.Columns[0].Width = this.m_iFontListViewSize * maxArticleLength;
				}
				else
				{
					this.listviewBudgetDetail.Columns[0].Width = this.listviewBudgetDetail.Width / 3 * 2;
				}
				if (maxSumLength * this.m_iFontListViewSize > this.listviewBudgetDetail.Width / 3 - 2)
				{
					this.listviewBudgetDetail.Columns[1].Width = this.m_iFontListViewSize * maxSumLength;
					return;
				}
				this.listviewBudgetDetail.Columns[1].Width = this.listviewBudgetDetail.Width / 3 - 2;
				return;
			}
			else
			{
				this.MenuItem_ColSize.Text = "Колонки - Расширить";
				this.listviewBudgetDetail.Columns[0].Width = this.listviewBudgetDetail.Width / 3 * 2;
				this.listviewBudgetDetail.Columns[1].Width = this.listviewBudgetDetail.Width / 3 - 2;
			}
		}
	}
}
