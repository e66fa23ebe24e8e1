/*
 * Shows the businesses from the user database as top-level tree nodes, each with its profit
 * articles as child nodes, and lets the user open a profit entry form for a chosen article. On
 * load the tree is built under a wait cursor. Selecting the first node then runs the selection
 * handler, which enables Select only for nodes not marked as businesses. Select copies the
 * business name, article id and article name into a new ProfitForm and shows it modally, and this
 * dialog stays open afterward.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace PersonalBudgetPPC.Profits
{
	public class SelectProfitArticleForm : System.Windows.Forms.Form
	{
		#region Method
    /// <summary>
    /// Builds the tree with a nested scan. For each business row in Tables[0], every row of
    /// Tables[1] whose column 2 equals the business id (column 0) becomes an ArticleItem child,
    /// with its id from column 0 and its name from column 1. The cost therefore grows with
    /// businesses times articles.
    /// </summary>
    private void SetBusinessAndArticleList()
    {
      //
      // Получение списка видов деятельности и статей доходов
      //
      int iID = 0;


      // Виды деятельности
      foreach (DataRow row in MainForm.GetMainForm().UserDatabase.Tables[0].Rows)
      {
        // Добавляем в treeview вид деятельности
        treeviewBusiness.Nodes.Add(row[1].ToString());
        // iID matches the index of the node just added because nodes are appended in row order.
        // Image 0 is what marks a business node for the selection handler.
        treeviewBusiness.Nodes[iID].ImageIndex = 0;		
        treeviewBusiness.Nodes[iID].SelectedImageIndex = 0;

        // Добавляем статьи к виду деятельности
        for (int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; i++)
				{
					if ((int)row[0] == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][2])
					{			
						treeviewBusiness.Nodes[iID].Nodes.Add(new ArticleItem((int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][0], 
						            MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][1].ToString()));
					}
				}
        iID++;
      }

      // With no businesses the dialog reports it and sets Cancel, which ends the modal dialog.
      if (treeviewBusiness.Nodes.Count == 0)
      {
        MessageBox.Show("Отсутствуют виды деятельности и статьи доходов!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
        DialogResult = DialogResult.Cancel;
        return;
      }

      // Selecting a node raises AfterSelect, and the first node is a business, so Select starts
      // disabled.
      treeviewBusiness.SelectedNode = treeviewBusiness.Nodes[0];        
    }
		#endregion Method

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Close;
    private System.Windows.Forms.TreeView treeviewBusiness;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ImageList imagelistArticle;
    private System.Windows.Forms.MenuItem MenuItem_Select;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectProfitArticleForm));
      this.menuMain = new System.Windows.Forms.MainMenu();
      this.MenuItem_Close = new System.Windows.Forms.MenuItem();
      this.MenuItem_Select = new System.Windows.Forms.MenuItem();
      this.treeviewBusiness = new System.Windows.Forms.TreeView();
      this.imagelistArticle = new System.Windows.Forms.ImageList();
      this.label1 = new System.Windows.Forms.Label();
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
      // label1
      // 
      this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.label1.BackColor = System.Drawing.Color.Gainsboro;
      this.label1.Location = new System.Drawing.Point(3, 4);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(234, 20);
      this.label1.Text = "Деятельность и статьи доходов:";
      // 
      // SelectProfitArticleForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.Color.Gainsboro;
      this.Text = "Доходы";
      this.ClientSize = new System.Drawing.Size(240, 268);
      this.ControlBox = false;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.treeviewBusiness);
      this.Menu = this.menuMain;
      this.Name = "SelectProfitArticleForm";
      this.Load += new System.EventHandler(this.SelectProfitArticleForm_Load);
      this.ResumeLayout(false);

		}
		#endregion

		public SelectProfitArticleForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
    private void SelectProfitArticleForm_Load(object sender, System.EventArgs e)
    {
      //
      // Загрузка формы
      // 
      //
      // Устанавливаем курсор ожидания
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

      // Получаем список статей доходов
      SetBusinessAndArticleList();		

      //Возвращаем курсор
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
    }
    private void treeviewBusiness_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      // Business nodes are given SelectedImageIndex 0 when built, and any other node is taken as
      // an article.
      if (treeviewBusiness.SelectedNode.SelectedImageIndex == 0)
      {
        // Вид деятельности
        MenuItem_Select.Enabled = false;
        return;
      }

      MenuItem_Select.Enabled = true;
    }
    private void MenuItem_Close_Click(object sender, System.EventArgs e)
    {
      //
      // Закрыть форму
      // 
      DialogResult = DialogResult.Cancel;
    }

    private void MenuItem_Select_Click(object sender, System.EventArgs e)
    {
      //
      // Выбор статьи доходов для регистрации дохода
      //
      ProfitForm frmProfit = new ProfitForm();

      // The casts assume the selected node is an ArticleItem with a parent business. This holds
      // because Select is enabled only when the selection is not a business node.
      frmProfit.BusinessName = treeviewBusiness.SelectedNode.Parent.Text;
      frmProfit.ArticleID    = ((ArticleItem)treeviewBusiness.SelectedNode).ArticleID;
      frmProfit.ArticleName  = ((ArticleItem)treeviewBusiness.SelectedNode).ArticleName;
      frmProfit.ShowDialog();
    }
  }
}
