/*
 * Fills a tree with each business row from the user database as a top-level node and, under it,
 * the cost articles whose parent key matches that business. Business nodes get image 0, while
 * article nodes keep the tree's default image 1, and AfterSelect uses that index to enable Select
 * only on articles. Select opens a CostForm for the chosen article while this form stays open.
 * Close, or a database with no businesses, ends the form with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using PersonalBudgetPPC.BankAccounts;
using PersonalBudgetPPC.Profits;

namespace PersonalBudgetPPC.Costs
{
	public class SelectCostArticleForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Close;
		private System.Windows.Forms.MenuItem MenuItem_Select;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TreeView treeviewBusiness;
		private System.Windows.Forms.ImageList imagelistArticle;


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectCostArticleForm));
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Close = new System.Windows.Forms.MenuItem();
            this.MenuItem_Select = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.treeviewBusiness = new System.Windows.Forms.TreeView();
            this.imagelistArticle = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.MenuItems.Add(this.MenuItem_Close);
            this.menuMain.MenuItems.Add(this.MenuItem_Select);
            // 
            // MenuItem_Close
            // 
            this.MenuItem_Close.Text = "Закрыть";
            this.MenuItem_Close.Click += new System.EventHandler(this.MenuItem_Close_Click);
            // 
            // MenuItem_Select
            // 
            this.MenuItem_Select.Text = "Выбрать";
            this.MenuItem_Select.Click += new System.EventHandler(this.MenuItem_Select_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(234, 20);
            this.label1.Text = "Деятельность и статьи расходов:";
            // 
            // treeviewBusiness
            // 
            this.treeviewBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.treeviewBusiness.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.treeviewBusiness.ImageIndex = 1;
            this.treeviewBusiness.ImageList = this.imagelistArticle;
            this.treeviewBusiness.Location = new System.Drawing.Point(3, 27);
            this.treeviewBusiness.Name = "treeviewBusiness";
            this.treeviewBusiness.SelectedImageIndex = 1;
            this.treeviewBusiness.Size = new System.Drawing.Size(234, 238);
            this.treeviewBusiness.TabIndex = 1;
            this.treeviewBusiness.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeviewBusiness_AfterSelect);
            // 
            // imagelistArticle
            // 
            this.imagelistArticle.Images.Clear();
            this.imagelistArticle.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imagelistArticle.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            // 
            // SelectCostArticleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Text = "Расходы";
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.treeviewBusiness);
            this.Controls.Add(this.label1);
            this.Menu = this.menuMain;
            this.Name = "SelectCostArticleForm";
            this.Load += new System.EventHandler(this.SelectCostArticleForm_Load);
            this.ResumeLayout(false);

		}
		#endregion
		public SelectCostArticleForm()
		{
			InitializeComponent();
		}

        private void SetBusinessAndArticleList()
        {
            //выведем все виды деятельности и статьи расходов
            int iCount;
            int j;

            iCount = 0;
            // Business rows give their key in column 0 and their name in column 1. iCount follows
            // the index of the node just appended, because nodes are added in row order.
            foreach (DataRow rowB in MainForm.GetMainForm().UserDatabase.Tables[0].Rows)
            {
                treeviewBusiness.Nodes.Add(rowB[1].ToString());
                treeviewBusiness.Nodes[iCount].ImageIndex = 0;
                treeviewBusiness.Nodes[iCount].SelectedImageIndex = 0;                
                // Every article row is scanned for each business, so an article whose column 2
                // matches no business key never shows up.
                for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; j++)
                {
                    if ((int)rowB[0] == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][2])
                    {
                        // Article nodes are ArticleItem objects built from column 0 (ID) and
                        // column 1 (name), which lets MenuItem_Select_Click cast them back.
                        treeviewBusiness.Nodes[iCount].Nodes.Add(new ArticleItem((int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][0],

                               MainForm.GetMainForm().UserDatabase.Tables[3].Rows[j][1].ToString()));
                    }
                }
                iCount++;
            }
            // With no business rows, the form ends with Cancel before any node is selected.
            if (treeviewBusiness.Nodes.Count == 0)
            {
                MessageBox.Show("Отсутствуют виды деятельности и статьи расходов!",
                                    "Личный бюджет",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand,
                                        MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.Cancel;
                return;
            }
            // Starting on a business node (image 0) means Select stays disabled until an article
            // is picked.
            treeviewBusiness.SelectedNode = treeviewBusiness.Nodes[0];
        }

		private void SelectCostArticleForm_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
            SetBusinessAndArticleList();
			Cursor.Current = Cursors.Default;
		}

        private void treeviewBusiness_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeviewBusiness.SelectedNode.SelectedImageIndex == 0)
            {
                MenuItem_Select.Enabled = false;
            }
            else
            {
                MenuItem_Select.Enabled = true;
            }
        }


		private void MenuItem_Close_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void MenuItem_Select_Click(object sender, System.EventArgs e)
		{
			CostForm f = new CostForm();
            // Works only on article nodes, which have a business parent and are ArticleItem;
            // AfterSelect keeps Select disabled on any other node.
            f.BusinessName = treeviewBusiness.SelectedNode.Parent.Text;            
			f.ArticleID = ((ArticleItem) treeviewBusiness.SelectedNode).ArticleID;
			f.ArticleName = ((ArticleItem) treeviewBusiness.SelectedNode).ArticleName;			

            f.ShowDialog();
		}
		
	}
}
