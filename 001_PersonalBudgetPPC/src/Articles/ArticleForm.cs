/*
 * A Windows Forms screen for managing income and expense articles belonging to one business, all
 * held in the shared DataSet exposed as MainForm.GetMainForm().UserDatabase. On load it fills the
 * business combo from table 0, then fills two filtered list views: income articles from table 1
 * and expense articles from table 3, both matched on column 2 against m_iBusinessID. The menu's
 * new, edit and delete handlers work on whichever tab is selected: they write to the matching
 * table, call AcceptChanges, and then rebuild the list. The list and tab selection handlers keep
 * Edit and Delete enabled only while a row is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Articles
{
	public class ArticleForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container for designer components; Dispose releases it along with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Everything else is set up in the Load handler rather than here, because it reads from
		/// the main form's database.
		/// </summary>
		public ArticleForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, not during finalization.
			if( disposing )
			{
				if(components != null)
				   components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticleForm));
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Close = new System.Windows.Forms.MenuItem();
			this.MenuItem_Menu = new System.Windows.Forms.MenuItem();
			this.MenuItem_NewArticle = new System.Windows.Forms.MenuItem();
			this.MenuItem_EditArticle = new System.Windows.Forms.MenuItem();
			this.MenuItem_DelArticle = new System.Windows.Forms.MenuItem();
			this.tabctrlArticles = new System.Windows.Forms.TabControl();
			this.tabpageProfitArticles = new System.Windows.Forms.TabPage();
			this.listviewProfitArticles = new System.Windows.Forms.ListView();
			this.clmnProfitArticleName = new System.Windows.Forms.ColumnHeader();
			this.imagelistArticle = new System.Windows.Forms.ImageList();
			this.tabpageCostArticles = new System.Windows.Forms.TabPage();
			this.listviewCostArticles = new System.Windows.Forms.ListView();
			this.clmnCostArticleName = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.cbBusiness = new System.Windows.Forms.ComboBox();
			this.tabctrlArticles.SuspendLayout();
			this.tabpageProfitArticles.SuspendLayout();
			this.tabpageCostArticles.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.MenuItems.Add(this.MenuItem_Close);
			this.menuMain.MenuItems.Add(this.MenuItem_Menu);
			// 
			// MenuItem_Close
			// 
			this.MenuItem_Close.Text = "Закрыть";
			this.MenuItem_Close.Click += new System.EventHandler(this.MenuItem_Close_Click);
			// 
			// MenuItem_Menu
			// 
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_NewArticle);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_EditArticle);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_DelArticle);
			this.MenuItem_Menu.Text = "Меню";
			// 
			// MenuItem_NewArticle
			// 
			this.MenuItem_NewArticle.Text = "Новая...";
			this.MenuItem_NewArticle.Click += new System.EventHandler(this.MenuItem_NewArticle_Click);
			// 
			// MenuItem_EditArticle
			// 
			this.MenuItem_EditArticle.Text = "Изменить...";
			this.MenuItem_EditArticle.Click += new System.EventHandler(this.MenuItem_EditArticle_Click);
			// 
			// MenuItem_DelArticle
			// 
			this.MenuItem_DelArticle.Text = "Удалить";
			this.MenuItem_DelArticle.Click += new System.EventHandler(this.MenuItem_DelArticle_Click);
			// 
			// tabctrlArticles
			// 
			this.tabctrlArticles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabctrlArticles.Controls.Add(this.tabpageProfitArticles);
			this.tabctrlArticles.Controls.Add(this.tabpageCostArticles);
			this.tabctrlArticles.Dock = System.Windows.Forms.DockStyle.None;
			this.tabctrlArticles.Location = new System.Drawing.Point(0, 28);
			this.tabctrlArticles.Name = "tabctrlArticles";
			this.tabctrlArticles.SelectedIndex = 0;
			this.tabctrlArticles.Size = new System.Drawing.Size(240, 239);
			this.tabctrlArticles.TabIndex = 1;
			this.tabctrlArticles.SelectedIndexChanged += new System.EventHandler(this.tabctrlArticles_SelectedIndexChanged);
			// 
			// tabpageProfitArticles
			// 
			this.tabpageProfitArticles.BackColor = System.Drawing.Color.Gainsboro;
			this.tabpageProfitArticles.Controls.Add(this.listviewProfitArticles);
			this.tabpageProfitArticles.Location = new System.Drawing.Point(0, 0);
			this.tabpageProfitArticles.Name = "tabpageProfitArticles";
			this.tabpageProfitArticles.Size = new System.Drawing.Size(240, 216);
			this.tabpageProfitArticles.Text = "Статьи доходов";
			// 
			// listviewProfitArticles
			// 
			this.listviewProfitArticles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listviewProfitArticles.Columns.Add(this.clmnProfitArticleName);
			this.listviewProfitArticles.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listviewProfitArticles.FullRowSelect = true;
			this.listviewProfitArticles.Location = new System.Drawing.Point(3, 3);
			this.listviewProfitArticles.Name = "listviewProfitArticles";
			this.listviewProfitArticles.MultiSelect = false;
			this.listviewProfitArticles.Size = new System.Drawing.Size(234, 210);
			this.listviewProfitArticles.SmallImageList = this.imagelistArticle;
			this.listviewProfitArticles.TabIndex = 1;
			this.listviewProfitArticles.View = System.Windows.Forms.View.Details;
			this.listviewProfitArticles.SelectedIndexChanged += new System.EventHandler(this.listviewProfitArticles_SelectedIndexChanged);
			// 
			// clmnProfitArticleName
			// 
			this.clmnProfitArticleName.Text = "Название статьи доходов";
			this.clmnProfitArticleName.Width = 229;
			// 
			// imagelistArticle
			// 
			this.imagelistArticle.Images.Clear();
			this.imagelistArticle.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			// 
			// tabpageCostArticles
			// 
			this.tabpageCostArticles.BackColor = System.Drawing.Color.Gainsboro;
			this.tabpageCostArticles.Controls.Add(this.listviewCostArticles);
			this.tabpageCostArticles.Location = new System.Drawing.Point(0, 0);
			this.tabpageCostArticles.Name = "tabpageCostArticles";
			this.tabpageCostArticles.Size = new System.Drawing.Size(240, 216);
			this.tabpageCostArticles.Text = "Статьи расходов";
			// 
			// listviewCostArticles
			// 
			this.listviewCostArticles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listviewCostArticles.Columns.Add(this.clmnCostArticleName);
			this.listviewCostArticles.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listviewCostArticles.FullRowSelect = true;
			this.listviewCostArticles.Location = new System.Drawing.Point(3, 3);
			this.listviewCostArticles.Name = "listviewCostArticles";
			this.listviewCostArticles.MultiSelect = false;
			this.listviewCostArticles.Size = new System.Drawing.Size(234, 210);
			this.listviewCostArticles.SmallImageList = this.imagelistArticle;
			this.listviewCostArticles.TabIndex = 1;
			this.listviewCostArticles.View = System.Windows.Forms.View.Details;
			this.listviewCostArticles.SelectedIndexChanged += new System.EventHandler(this.listviewCostArticles_SelectedIndexChanged);
			// 
			// clmnCostArticleName
			// 
			this.clmnCostArticleName.Text = "Название статьи расходов";
			this.clmnCostArticleName.Width = 229;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(83, 18);
			this.label1.Text = "Деятельность:";
			// 
			// cbBusiness
			// 
			this.cbBusiness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbBusiness.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cbBusiness.Location = new System.Drawing.Point(84, 3);
			this.cbBusiness.Name = "cbBusiness";
			this.cbBusiness.Size = new System.Drawing.Size(153, 20);
			this.cbBusiness.TabIndex = 0;
			this.cbBusiness.SelectedIndexChanged += new System.EventHandler(this.cbBusiness_SelectedIndexChanged);
			// 
			// ArticleForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Text = "Статьи";
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.cbBusiness);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tabctrlArticles);
			this.Menu = this.menuMain;
			this.Name = "ArticleForm";
			this.Load += new System.EventHandler(this.ArticleForm_Load);
			this.tabctrlArticles.ResumeLayout(false);
			this.tabpageProfitArticles.ResumeLayout(false);
			this.tabpageCostArticles.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Close;
		private System.Windows.Forms.TabControl tabctrlArticles;
		private System.Windows.Forms.TabPage tabpageProfitArticles;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbBusiness;
		private System.Windows.Forms.TabPage tabpageCostArticles;
		private System.Windows.Forms.MenuItem MenuItem_Menu;
		private System.Windows.Forms.MenuItem MenuItem_NewArticle;
		private System.Windows.Forms.MenuItem MenuItem_EditArticle;
		private System.Windows.Forms.MenuItem MenuItem_DelArticle;
		private System.Windows.Forms.ListView listviewCostArticles;
		private System.Windows.Forms.ColumnHeader clmnCostArticleName;
		private System.Windows.Forms.ListView listviewProfitArticles;
		private System.Windows.Forms.ColumnHeader clmnProfitArticleName;
		private System.Windows.Forms.ImageList imagelistArticle;

		/// <summary>
		/// Id (column 0 of table 0) of the business whose articles are shown, or -1 when table 0
		/// has no rows. It is read by both list builders and written into new article rows.
		/// </summary>
		private int m_iBusinessID;

		/// <summary>
		/// Fills the combo in table 0 row order, so combo index N always corresponds to Rows[N] of
		/// table 0. cbBusiness_SelectedIndexChanged depends on that when it maps an index back to
		/// an id.
		/// </summary>
		private void SetBusinessList()
		{
			foreach(DataRow row in MainForm.GetMainForm().UserDatabase.Tables[0].Rows)
			{
				cbBusiness.Items.Add(row[1].ToString());
			}

			// Setting SelectedIndex already raises cbBusiness_SelectedIndexChanged, which sets the
			// id and builds both lists. The explicit assignment below repeats the same lookup for
			// index 0.
			if(cbBusiness.Items.Count > 0)
			{
				cbBusiness.SelectedIndex = 0;
				m_iBusinessID = (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][0];
			}
			else
			{
				// With no businesses, the -1 marker makes ArticleForm_Load stop early. All three
				// article actions are disabled, since a new article would have no business to
				// belong to.
				m_iBusinessID = -1;
				MenuItem_NewArticle.Enabled = false;
				MenuItem_EditArticle.Enabled = false;
				MenuItem_DelArticle.Enabled = false;
			}
		}

		/// <summary>
		/// Rebuilds the income list from scratch, keeping only table 1 rows whose column 2 equals
		/// m_iBusinessID. Each item carries the row id (column 0) and name (column 1). The list
		/// therefore holds a filtered subset in table order, and its indexes do not match table row
		/// indexes.
		/// </summary>
		private void SetProfitArticleList()
		{
			listviewProfitArticles.Items.Clear();

			foreach(DataRow row in MainForm.GetMainForm().UserDatabase.Tables[1].Rows)
			{
				// Example: if m_iBusinessID is 5, rows (10,"Salary",5) and (11,"Rent",8) yield
				// only the "Salary" item.
				if(m_iBusinessID == (int)row[2])
				{
					ArticleItem article = new ArticleItem((int)row[0], row[1].ToString());
					article.ImageIndex = 0;
					listviewProfitArticles.Items.Add(article);
				}
			}

			listviewProfitArticles.Focus();

			// Selecting the first item raises the list's SelectedIndexChanged, which re-enables
			// Edit and Delete. An empty list leaves nothing selected.
			if(listviewProfitArticles.Items.Count > 0)
			{
				listviewProfitArticles.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Same as SetProfitArticleList, but reads expense articles from table 3 into the expense
		/// list.
		/// </summary>
		private void SetCostArticleList()
		{
			listviewCostArticles.Items.Clear();

			foreach(DataRow row in MainForm.GetMainForm().UserDatabase.Tables[3].Rows)
			{
				if(m_iBusinessID == (int)row[2])
				{
					ArticleItem article = new ArticleItem((int)row[0], row[1].ToString());
					article.ImageIndex = 0;
					listviewCostArticles.Items.Add(article);
				}
			}

			listviewCostArticles.Focus();

			if(listviewCostArticles.Items.Count > 0)
			{
				listviewCostArticles.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// The wait cursor is reset to default on both the early return and the normal path.
		/// </summary>
		private void ArticleForm_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			SetBusinessList();

			if(m_iBusinessID == -1)
			{
				Cursor.Current = Cursors.Default;

				return;
			}

			SetProfitArticleList();
			SetCostArticleList();

			// Called by hand so the menu state reflects the initially selected tab after both
			// lists are filled.
			this.tabctrlArticles_SelectedIndexChanged(sender, e);

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Moves focus to the visible tab's list and enables Edit and Delete only when that list
		/// has a selection. The list handlers below cover only changes within a list, while this
		/// one covers tab switches.
		/// </summary>
		private void tabctrlArticles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		    if(tabctrlArticles.SelectedIndex == 0)
			{
				listviewProfitArticles.Focus();

				if(listviewProfitArticles.SelectedIndices.Count == 0)
				{
					MenuItem_EditArticle.Enabled = false;
					MenuItem_DelArticle.Enabled = false;
				}
				else
				{
					MenuItem_EditArticle.Enabled = true;
					MenuItem_DelArticle.Enabled = true;
				}
			}
			else if(tabctrlArticles.SelectedIndex == 1)
			{
				listviewCostArticles.Focus();

				if(listviewCostArticles.SelectedIndices.Count == 0)
				{
					MenuItem_EditArticle.Enabled = false;
					MenuItem_DelArticle.Enabled = false;
				}
				else
				{
					MenuItem_EditArticle.Enabled = true;
					MenuItem_DelArticle.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Setting DialogResult closes a modally shown form with Cancel.
		/// </summary>
		private void MenuItem_Close_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Opens the article dialog and, unless it is cancelled, appends a row with the entered
		/// name and the current business id to table 1 or table 3, depending on the tab.
		/// </summary>
		private void MenuItem_NewArticle_Click(object sender, System.EventArgs e)
		{
			NewEditArticleForm articleForm = new NewEditArticleForm();
			articleForm.SetOpenMode(0);

			if(tabctrlArticles.SelectedIndex == 0)
			{
				articleForm.ArticleType = 0;

				if(articleForm.ShowDialog() == DialogResult.Cancel)
					return;

				DataRow newRow = MainForm.GetMainForm().UserDatabase.Tables[1].NewRow();
				newRow[1] = articleForm.ArticleName;
				newRow[2] = m_iBusinessID;

				try
				{
					MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Add(newRow);
					// AcceptChanges commits the new row in the DataSet at once. A
					// ConstraintException raised here or by Rows.Add is reported as a duplicate
					// name, and any other exception as a general add error. Either way the method
					// returns without refreshing the list.
					MainForm.GetMainForm().UserDatabase.Tables[1].AcceptChanges();
				}

				catch(ConstraintException)
				{
					MessageBox.Show("Ошибка! Такая статья доходов уже существует!", 
						"Личный бюджет", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Stop,
						MessageBoxDefaultButton.Button1);

					return;
				}

				catch
				{
					MessageBox.Show("Ошибка при добавлении статьи доходов!", 
						"Личный бюджет", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Stop,
						MessageBoxDefaultButton.Button1);

					return;
				}

				SetProfitArticleList();

				// Rows.Add appends to the end of the table and the list is rebuilt in table order,
				// so the new row, which carries the current business id, is the list's last item.
				listviewProfitArticles.Items[listviewProfitArticles.Items.Count - 1].Selected = true;
			}
			else
			{
				articleForm.ArticleType = 1;
				
				if(articleForm.ShowDialog() == DialogResult.Cancel)
					return;

				DataRow newRow = MainForm.GetMainForm().UserDatabase.Tables[3].NewRow();
				newRow[1] = articleForm.ArticleName;
				newRow[2] = m_iBusinessID;

				try
				{
					MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Add(newRow);
					MainForm.GetMainForm().UserDatabase.Tables[3].AcceptChanges();
				}

				catch(ConstraintException)
				{
					MessageBox.Show("Ошибка! Такая статья расходов уже существует!", 
						"Личный бюджет", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Stop,
						MessageBoxDefaultButton.Button1);

					return;
				}

				catch
				{
					MessageBox.Show("Ошибка при добавлении статьи расходов!", 
						"Личный бюджет", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Stop,
						MessageBoxDefaultButton.Button1);

					return;
				}

				SetCostArticleList();

				listviewCostArticles.Items[listviewCostArticles.Items.Count - 1].Selected = true;
			}
		}

		/// <summary>
		/// Edits the name of the selected article on the current tab. The article id is taken from
		/// the list item, and the matching table row index is found by searching column 0 of the
		/// table, because list indexes refer to the filtered subset. Example: list item 1 may be
		/// table row 3.
		/// </summary>
		private void MenuItem_EditArticle_Click(object sender, System.EventArgs e)
		{
			// index stays 0 when no table row has the id.
			int index = 0;
			int article_id = 0, new_index = 0;
			NewEditArticleForm articleForm = new NewEditArticleForm();
			articleForm.SetOpenMode(1);
			
			if(tabctrlArticles.SelectedIndex == 0)
			{
				articleForm.ArticleType = 0;

				new_index = listviewProfitArticles.SelectedIndices[0];
				article_id = ((ArticleItem)listviewProfitArticles.Items[new_index]).ArticleID;
				articleForm.ArticleName = ((ArticleItem)listviewProfitArticles.Items[new_index]).ArticleName;

				for(int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; i ++)
				{
					if(article_id == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][0])
					{
						index = i;

						break;
					}
				}

				if(articleForm.ShowDialog() == DialogResult.Cancel)
					return;

				// The table is left untouched when the dialog reports no change.
				if(articleForm.DataChanged == false)
					return;

				try
				{
					// Writing the column and calling AcceptChanges commits the rename. A
					// ConstraintException is shown as a duplicate name.
					MainForm.GetMainForm().UserDatabase.Tables[1].Rows[index][1] = articleForm.ArticleName;
					MainForm.GetMainForm().UserDatabase.Tables[1].AcceptChanges();
				}

				catch(ConstraintException)
				{
					MessageBox.Show("Ошибка! Такая статья доходов уже существует!", 
						"Личный бюджет", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Stop,
						MessageBoxDefaultButton.Button1);

					return;
				}

				catch
				{
					MessageBox.Show("Ошибка при изменении статьи доходов!", 
						"Личный бюджет", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Stop,
						MessageBoxDefaultButton.Button1);

					return;
				}

				// The rebuild reselects item 0, so the edited article is then found again by id
				// and selected as well.
				SetProfitArticleList();

				for(int i = 0; i < listviewProfitArticles.Items.Count; i ++)
				{
					if(((ArticleItem)listviewProfitArticles.Items[i]).ArticleID == article_id)
					{
						listviewProfitArticles.Items[i].Selected = true;

						break;
					}
				}
			}
			else
			{
				articleForm.ArticleType = 1;

				new_index = listviewCostArticles.SelectedIndices[0];
				article_id = ((ArticleItem)listviewCostArticles.Items[new_index]).ArticleID;
				articleForm.ArticleName = ((ArticleItem)listviewCostArticles.Items[new_index]).ArticleName;

				for(int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; i ++)
				{
					if(article_id == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[i][0])
					{
						index = i;

						break;
					}
				}

				if(articleForm.ShowDialog() == DialogResult.Cancel)
					return;

				if(articleForm.DataChanged == false)
					return;

				try
				{
					MainForm.GetMainForm().UserDatabase.Tables[3].Rows[index][1] = articleForm.ArticleName;
					MainForm.GetMainForm().UserDatabase.Tables[3].AcceptChanges();
				}

				catch(ConstraintException)
				{
					MessageBox.Show("Ошибка! Такая статья расходов уже существует!", 
						"Личный бюджет", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Stop,
						MessageBoxDefaultButton.Button1);

					return;
				}

				catch
				{
					MessageBox.Show("Ошибка при изменении статьи расходов!", 
						"Личный бюджет", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Stop,
						MessageBoxDefaultButton.Button1);

					return;
				}

				SetCostArticleList();

				for(int i = 0; i < listviewCostArticles.Items.Count; i ++)
				{
					if(((ArticleItem)listviewCostArticles.Items[i]).ArticleID == article_id)
					{
						listviewCostArticles.Items[i].Selected = true;

						break;
					}
				}
			}
		}

		/// <summary>
		/// Deletes the selected article after the user confirms. The delete is refused when any row
		/// in the related table (table 2 for income, table 4 for expense) still refers to the
		/// article id through column 4.
		/// </summary>
		private void MenuItem_DelArticle_Click(object sender, System.EventArgs e)
		{
			int article_id, new_index = 0;
			int index = 0;
			bool contains = false;

			if(tabctrlArticles.SelectedIndex == 0)
			{
				new_index = listviewProfitArticles.SelectedIndices[0];
				article_id = ((ArticleItem)listviewProfitArticles.Items[new_index]).ArticleID;

				for(int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; i ++)
				{
					if(article_id == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][0])
					{
						index = i;

						break;
					}
				}

				// The confirmation is asked before the reference check, so a referenced article is
				// rejected only after the user answers Yes.
				if(MessageBox.Show("Статья доходов '" + ((ArticleItem)listviewProfitArticles.Items[new_index]).ArticleName + "' будет удалена. Продолжить?",
					"Личный бюджет",
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1) == DialogResult.No)
					return;

				for(int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; i ++)
				{
					if(article_id == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][4])
					{
						contains = true;

						break;
					}
				}
				
				if(contains)
				{
					MessageBox.Show("Ошибка при удалении статьи доходов! Статья содержит элементы доходов.", 
						"Личный бюджет", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Stop,
						MessageBoxDefaultButton.Button1);

					return;
				}

				try
				{
					// Delete marks the row, and AcceptChanges then removes it from the table for
					// good.
					MainForm.GetMainForm().UserDatabase.Tables[1].Rows[index].Delete();
					MainForm.GetMainForm().UserDatabase.Tables[1].AcceptChanges();
				}

				catch
				{
					MessageBox.Show("Ошибка при удалении статьи доходов!", 
						"Личный бюджет", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Stop,
						MessageBoxDefaultButton.Button1);

					return;
				}

				// The rebuild selects the first remaining item, if there is one. The deleted
				// item's position is not kept.
				SetProfitArticleList();
			}
			else
			{
				new_index = listviewCostArticles.SelectedIndices[0];
				article_id = ((ArticleItem)listviewCostArticles.Items[new_index]).ArticleID;

				for(int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; i ++)
				{
					if(article_id == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[i][0])
					{
						index = i;

						break;
					}
				}

				if(MessageBox.Show("Статья расходов '" + ((ArticleItem)listviewCostArticles.Items[new_index]).ArticleName + "' будет удалена. Продолжить?",
					"Личный бюджет",
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1) == DialogResult.No)
					return;

				// Expense articles are checked against column 4 of table 4, in the same way as
				// income articles against table 2.
				for(int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; i ++)
				{
					if(article_id == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[i][4])
					{
						contains = true;

						break;
					}
				}
				
				if(contains)
				{
					MessageBox.Show("Ошибка при удалении статьи расходов! Статья содержит элементы расходов.", 
						"Личный бюджет", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Stop,
						MessageBoxDefaultButton.Button1);

					return;
				}

				try
				{
					MainForm.GetMainForm().UserDatabase.Tables[3].Rows[index].Delete();
					MainForm.GetMainForm().UserDatabase.Tables[3].AcceptChanges();
				}

				catch
				{
					MessageBox.Show("Ошибка при удалении статьи расходов!", 
						"Личный бюджет", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Stop,
						MessageBoxDefaultButton.Button1);

					return;
				}

				SetCostArticleList();
			}
		}

		/// <summary>
		/// Maps the combo index to a business id through the same row order used when the combo was
		/// filled. It then rebuilds both lists and refreshes the menu state for the visible tab.
		/// </summary>
		private void cbBusiness_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_iBusinessID = (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][0];
			SetProfitArticleList();
			SetCostArticleList();
			tabctrlArticles_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Changing the selection, including clearing it during Items.Clear, switches Edit and
		/// Delete on or off even when this list is on the tab that is not shown.
		/// </summary>
		private void listviewProfitArticles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listviewProfitArticles.SelectedIndices.Count == 0)
			{
				MenuItem_EditArticle.Enabled = false;
				MenuItem_DelArticle.Enabled = false;
			}
			else
			{
				MenuItem_EditArticle.Enabled = true;
				MenuItem_DelArticle.Enabled = true;
			}
		}

		/// <summary>
		/// Mirrors the income list handler for the expense list.
		/// </summary>
		private void listviewCostArticles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listviewCostArticles.SelectedIndices.Count == 0)
			{
				MenuItem_EditArticle.Enabled = false;
				MenuItem_DelArticle.Enabled = false;
			}
			else
			{
				MenuItem_EditArticle.Enabled = true;
				MenuItem_DelArticle.Enabled = true;
			}
		}
	}
}
