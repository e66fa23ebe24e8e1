/*
 * Lets the user view, add, rename and delete profit and cost articles for one business picked from
 * a combo box. It works directly on the shared DataSet returned by
 * MainForm.GetMainForm().UserDatabase. Table 0 supplies the businesses, and tables 1 and 3 hold
 * profit and cost articles whose column 2 links them to a business ID. Tables 2 and 4 are scanned
 * at column 4 so that an article still in use cannot be deleted. Load fills the business list,
 * then both article lists, then calls the tab handler. Each add, edit or delete calls
 * AcceptChanges on the table at once and rebuilds the affected list from it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace PersonalBudgetWin.Articles
{
    /// <summary>
    /// The form's only state of its own is m_iBusinessID, the business whose articles are shown, or
    /// -1 when table 0 has no rows. Every list fill filters on it and every new article is tagged
    /// with it. One set of Edit and Delete buttons serves both tabs, so every list or tab change
    /// re-runs the same enabling logic.
    /// </summary>
    public class ArticleForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owns the image list and tooltip created with it, so disposing it in Dispose releases
        /// both.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl tabctrlArticles;
        private TabPage tabpageProfitArticles;
        private TabPage tabpageCostArticles;
        /// <summary>
        /// Items are added in the row order of table 0, so the selected index is also the row index
        /// in that table when the business ID is read.
        /// </summary>
        private ComboBox cbBusiness;
        private Label label1;
        private Button btnNewArticle;
        private Button btnEditArticle;
        private Button btnDelArticle;
        private Button btnClose;
        /// <summary>
        /// Filled only with ArticleItem instances, which the edit and delete handlers cast back to
        /// get the article ID and name. MultiSelect is off, so at most one item is selected at a
        /// time.
        /// </summary>
        private ListView listviewProfitArticles;
        private ColumnHeader clmnProfitArticleName;
        private ListView listviewCostArticles;
        private ColumnHeader clmnCostArticleName;
        /// <summary>
        /// Holds a single image, and every article item in both lists uses ImageIndex 0.
        /// </summary>
        private ImageList imagelistArticle;
        private ToolTip tooltipMain;

        // ID деятельности
        private int m_iBusinessID;

        protected override void Dispose(bool disposing)
        {
            // Child components are released only on the disposing path, not when called with
            // disposing false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Инициализация компонентов окна
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticleForm));
            this.tabctrlArticles = new System.Windows.Forms.TabControl();
            this.tabpageProfitArticles = new System.Windows.Forms.TabPage();
            this.listviewProfitArticles = new System.Windows.Forms.ListView();
            this.clmnProfitArticleName = new System.Windows.Forms.ColumnHeader();
            this.imagelistArticle = new System.Windows.Forms.ImageList(this.components);
            this.tabpageCostArticles = new System.Windows.Forms.TabPage();
            this.listviewCostArticles = new System.Windows.Forms.ListView();
            this.clmnCostArticleName = new System.Windows.Forms.ColumnHeader();
            this.cbBusiness = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNewArticle = new System.Windows.Forms.Button();
            this.btnEditArticle = new System.Windows.Forms.Button();
            this.btnDelArticle = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.tooltipMain = new System.Windows.Forms.ToolTip(this.components);
            this.tabctrlArticles.SuspendLayout();
            this.tabpageProfitArticles.SuspendLayout();
            this.tabpageCostArticles.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabctrlArticles
            // 
            this.tabctrlArticles.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabctrlArticles.Controls.Add(this.tabpageProfitArticles);
            this.tabctrlArticles.Controls.Add(this.tabpageCostArticles);
            this.tabctrlArticles.Location = new System.Drawing.Point(3, 50);
            this.tabctrlArticles.Name = "tabctrlArticles";
            this.tabctrlArticles.SelectedIndex = 0;
            this.tabctrlArticles.Size = new System.Drawing.Size(382, 346);
            this.tabctrlArticles.TabIndex = 2;
            this.tabctrlArticles.SelectedIndexChanged += new System.EventHandler(this.tabctrlArticles_SelectedIndexChanged);
            // 
            // tabpageProfitArticles
            // 
            this.tabpageProfitArticles.Controls.Add(this.listviewProfitArticles);
            this.tabpageProfitArticles.Location = new System.Drawing.Point(4, 4);
            this.tabpageProfitArticles.Name = "tabpageProfitArticles";
            this.tabpageProfitArticles.Padding = new System.Windows.Forms.Padding(3);
            this.tabpageProfitArticles.Size = new System.Drawing.Size(374, 320);
            this.tabpageProfitArticles.TabIndex = 0;
            this.tabpageProfitArticles.Text = "Статьи доходов";
            this.tabpageProfitArticles.UseVisualStyleBackColor = true;
            // 
            // listviewProfitArticles
            // 
            this.listviewProfitArticles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmnProfitArticleName});
            this.listviewProfitArticles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listviewProfitArticles.Font = new System.Drawing.Font("Tahoma", 8F);
            this.listviewProfitArticles.FullRowSelect = true;
            this.listviewProfitArticles.HideSelection = false;
            this.listviewProfitArticles.Location = new System.Drawing.Point(3, 3);
            this.listviewProfitArticles.MultiSelect = false;
            this.listviewProfitArticles.Name = "listviewProfitArticles";
            this.listviewProfitArticles.Size = new System.Drawing.Size(368, 314);
            this.listviewProfitArticles.SmallImageList = this.imagelistArticle;
            this.listviewProfitArticles.TabIndex = 1;
            this.listviewProfitArticles.UseCompatibleStateImageBehavior = false;
            this.listviewProfitArticles.View = System.Windows.Forms.View.Details;
            this.listviewProfitArticles.SelectedIndexChanged += new System.EventHandler(this.listviewProfitArticles_SelectedIndexChanged);
            // 
            // clmnProfitArticleName
            // 
            this.clmnProfitArticleName.Text = "Название статьи доходов";
            this.clmnProfitArticleName.Width = 362;
            // 
            // imagelistArticle
            // 
            this.imagelistArticle.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistArticle.ImageStream")));
            this.imagelistArticle.TransparentColor = System.Drawing.Color.Transparent;
            this.imagelistArticle.Images.SetKeyName(0, "cfolder.bmp");
            // 
            // tabpageCostArticles
            // 
            this.tabpageCostArticles.Controls.Add(this.listviewCostArticles);
            this.tabpageCostArticles.Location = new System.Drawing.Point(4, 4);
            this.tabpageCostArticles.Name = "tabpageCostArticles";
            this.tabpageCostArticles.Padding = new System.Windows.Forms.Padding(3);
            this.tabpageCostArticles.Size = new System.Drawing.Size(374, 320);
            this.tabpageCostArticles.TabIndex = 1;
            this.tabpageCostArticles.Text = "Статьи расходов";
            this.tabpageCostArticles.UseVisualStyleBackColor = true;
            // 
            // listviewCostArticles
            // 
            this.listviewCostArticles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmnCostArticleName});
            this.listviewCostArticles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listviewCostArticles.Font = new System.Drawing.Font("Tahoma", 8F);
            this.listviewCostArticles.FullRowSelect = true;
            this.listviewCostArticles.HideSelection = false;
            this.listviewCostArticles.Location = new System.Drawing.Point(3, 3);
            this.listviewCostArticles.MultiSelect = false;
            this.listviewCostArticles.Name = "listviewCostArticles";
            this.listviewCostArticles.Size = new System.Drawing.Size(368, 314);
            this.listviewCostArticles.SmallImageList = this.imagelistArticle;
            this.listviewCostArticles.TabIndex = 1;
            this.listviewCostArticles.UseCompatibleStateImageBehavior = false;
            this.listviewCostArticles.View = System.Windows.Forms.View.Details;
            this.listviewCostArticles.SelectedIndexChanged += new System.EventHandler(this.listviewCostArticles_SelectedIndexChanged);
            // 
            // clmnCostArticleName
            // 
            this.clmnCostArticleName.Text = "Название статьи расходов";
            this.clmnCostArticleName.Width = 362;
            // 
            // cbBusiness
            // 
            this.cbBusiness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBusiness.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cbBusiness.Location = new System.Drawing.Point(95, 15);
            this.cbBusiness.Name = "cbBusiness";
            this.cbBusiness.Size = new System.Drawing.Size(162, 21);
            this.cbBusiness.TabIndex = 1;
            this.cbBusiness.SelectedIndexChanged += new System.EventHandler(this.cbBusiness_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label1.Location = new System.Drawing.Point(5, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Деятельность:";
            // 
            // btnNewArticle
            // 
            this.btnNewArticle.BackColor = System.Drawing.SystemColors.Control;
            this.btnNewArticle.Image = ((System.Drawing.Image)(resources.GetObject("btnNewArticle.Image")));
            this.btnNewArticle.Location = new System.Drawing.Point(265, 7);
            this.btnNewArticle.Name = "btnNewArticle";
            this.btnNewArticle.Size = new System.Drawing.Size(36, 36);
            this.btnNewArticle.TabIndex = 3;
            this.btnNewArticle.UseVisualStyleBackColor = false;
            this.btnNewArticle.Click += new System.EventHandler(this.btnNewArticle_Click);
            // 
            // btnEditArticle
            // 
            this.btnEditArticle.Image = ((System.Drawing.Image)(resources.GetObject("btnEditArticle.Image")));
            this.btnEditArticle.Location = new System.Drawing.Point(307, 7);
            this.btnEditArticle.Name = "btnEditArticle";
            this.btnEditArticle.Size = new System.Drawing.Size(36, 36);
            this.btnEditArticle.TabIndex = 4;
            this.btnEditArticle.UseVisualStyleBackColor = true;
            this.btnEditArticle.Click += new System.EventHandler(this.btnEditArticle_Click);
            // 
            // btnDelArticle
            // 
            this.btnDelArticle.Image = ((System.Drawing.Image)(resources.GetObject("btnDelArticle.Image")));
            this.btnDelArticle.Location = new System.Drawing.Point(349, 7);
            this.btnDelArticle.Name = "btnDelArticle";
            this.btnDelArticle.Size = new System.Drawing.Size(36, 36);
            this.btnDelArticle.TabIndex = 5;
            this.btnDelArticle.UseVisualStyleBackColor = true;
            this.btnDelArticle.Click += new System.EventHandler(this.btnDelArticle_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(310, 402);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // ArticleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(390, 432);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDelArticle);
            this.Controls.Add(this.btnEditArticle);
            this.Controls.Add(this.btnNewArticle);
            this.Controls.Add(this.cbBusiness);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabctrlArticles);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArticleForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Статьи";
            this.Load += new System.EventHandler(this.ArticleForm_Load);
            this.tabctrlArticles.ResumeLayout(false);
            this.tabpageProfitArticles.ResumeLayout(false);
            this.tabpageCostArticles.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ArticleForm()
        {
            // Builds the controls only. No data is read until the Load event, so the shared
            // DataSet must already be filled when the form is shown.
            InitializeComponent();
        }

        /// <summary>
        /// Установка доступа к списку деятельности
        /// </summary>
        private void SetBusinessList()
        {
            // Adds names from column 1 in table row order, keeping combo indexes aligned with row
            // indexes of table 0.
            foreach (DataRow dtrow in MainForm.GetMainForm().UserDatabase.Tables[0].Rows)
            {
                cbBusiness.Items.Add(dtrow[1].ToString());
            }

            if (cbBusiness.Items.Count != 0)
            {
                // Moving SelectedIndex from -1 to 0 raises cbBusiness_SelectedIndexChanged, which
                // already sets m_iBusinessID and fills both lists. The next line assigns the same
                // ID again.
                cbBusiness.SelectedIndex = 0;
                m_iBusinessID = (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][0];
            }
            else
            {
                // -1 tells Load to skip filling the lists. With all three buttons disabled, no
                // add, edit or delete can run without a business to attach articles to.
                m_iBusinessID = -1; 
                btnNewArticle.Enabled = false;
                btnEditArticle.Enabled = false;
                btnDelArticle.Enabled = false;
            }
        }

        /// <summary>
        /// Заполнение списка статей доходов
        /// </summary>
        private void SetProfitArticleList()
        {
            // Clears first so that repeated calls after a business change, add, edit or delete
            // rebuild the list instead of appending to it.
            listviewProfitArticles.Items.Clear();

            foreach (DataRow dtrow in MainForm.GetMainForm().UserDatabase.Tables[1].Rows)
			{
                // Keeps only articles whose column 2 equals the current business ID. Column 0
                // becomes the item's ID and column 1 its name.
                if (m_iBusinessID == (int)dtrow[2])
                {
                    ArticleItem item = new ArticleItem((int)dtrow[0], dtrow[1].ToString());
                    item.ImageIndex = 0;
                    listviewProfitArticles.Items.Add(item);
                }
            }
            
            listviewProfitArticles.Focus();
            // Selecting item 0 raises the list's SelectedIndexChanged, which enables Edit and
            // Delete, so only the empty case has to disable them here. Because the buttons are
            // shared, whichever list is filled last decides their state until the tab handler
            // re-syncs them.
            if (listviewProfitArticles.Items.Count != 0)
                listviewProfitArticles.Items[0].Selected = true;
            else
            {
                btnEditArticle.Enabled = false;
                btnDelArticle.Enabled = false;
            }
        }

        /// <summary>
        /// Заполнение списка статей расходов
        /// </summary>
        private void SetCostArticleList()
        {
            // Same rebuild as the profit list, but from table 3.
            listviewCostArticles.Items.Clear();

            foreach (DataRow dtrow in MainForm.GetMainForm().UserDatabase.Tables[3].Rows)
            {
                if (m_iBusinessID == (int)dtrow[2])
                {
                    ArticleItem item = new ArticleItem((int)dtrow[0], dtrow[1].ToString());
                    item.ImageIndex = 0;
                    listviewCostArticles.Items.Add(item);
                }
            }

            listviewCostArticles.Focus();
            // An empty cost list disables the shared buttons even while the profit tab is visible.
            // Callers follow up with tabctrlArticles_SelectedIndexChanged to correct this.
            if (listviewCostArticles.Items.Count != 0)
                listviewCostArticles.Items[0].Selected = true;
            else
            {
                btnEditArticle.Enabled = false;
                btnDelArticle.Enabled = false;
            }
        }

        /// <summary>
        /// Загрузка окна для работы со списком статей
        /// </summary>
        private void ArticleForm_Load(object sender, System.EventArgs e)
        {
            // Установака подсказок кнопок
            tooltipMain.SetToolTip(btnNewArticle, "Новая статья");
            // Tooltips are set on every Load, before any data is read.
            tooltipMain.SetToolTip(btnEditArticle, "Изменить статью");
            tooltipMain.SetToolTip(btnDelArticle, "Удалить статью");

            SetBusinessList();
            // With no businesses the lists stay empty and the buttons stay disabled.
            if (m_iBusinessID == -1)
                return;

            SetProfitArticleList();
            SetCostArticleList();
            // Runs after both fills so the buttons reflect the selection in the visible tab, not
            // in the cost list filled last.
            tabctrlArticles_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Смена закладки со статьями
        /// </summary>
        private void tabctrlArticles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 is the profit tab and 1 the cost tab. The matching list is focused, and Edit
            // and Delete are enabled only when that list has a selection.
            if (tabctrlArticles.SelectedIndex == 0)
            {
                listviewProfitArticles.Focus();
                if (listviewProfitArticles.SelectedIndices.Count == 0)
                {
                    btnEditArticle.Enabled = false;
                    btnDelArticle.Enabled = false;
                }
                else
                {
                    btnEditArticle.Enabled = true;
                    btnDelArticle.Enabled = true;
                }
            }

            if (tabctrlArticles.SelectedIndex == 1)
            {
                listviewCostArticles.Focus();
                if (listviewCostArticles.SelectedIndices.Count == 0)
                {
                    btnEditArticle.Enabled = false;
                    btnDelArticle.Enabled = false;
                }
                else
                {
                    btnEditArticle.Enabled = true;
                    btnDelArticle.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Добавление новой статьи
        /// </summary>
        private void btnNewArticle_Click(object sender, System.EventArgs e)
        {
            // Open mode 0 is used here for adding, and mode 1 in btnEditArticle_Click for editing.
            NewEditArticleForm newArticle = new NewEditArticleForm();
            newArticle.SetOpenMode(0);

            // Any tab index other than 0 is handled as the cost tab.
            if (tabctrlArticles.SelectedIndex == 0)	// Статьи доходов
            {
                // Type 0 is passed for profit articles and 1 for cost articles.
                newArticle.ArticleType = 0;

                // Cancel returns before any row is created, so the table stays untouched.
                if (newArticle.ShowDialog() == DialogResult.Cancel)
                    return;

                // Добавление новой статьи
                DataRow dtRow = MainForm.GetMainForm().UserDatabase.Tables[1].NewRow();

                // Column 0, the ID, is not assigned here. Column 1 takes the entered name and
                // column 2 the current business, which is the column the list fills filter on.
                dtRow[1] = newArticle.ArticleName;
                dtRow[2] = m_iBusinessID;
                try
                {
                    // Rows.Add throws ConstraintException when the new row breaks a constraint on
                    // the table, such as a duplicate, and the row is then not added. AcceptChanges
                    // marks the added row unchanged.
                    MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Add(dtRow);
                    MainForm.GetMainForm().UserDatabase.Tables[1].AcceptChanges();
                }
                catch(System.Data.ConstraintException)
                {
                    MessageBox.Show("Ошибка! Такая статья доходов уже существует!", "Личный бюджет",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                catch(System.Exception)
                {
                    MessageBox.Show("Ошибка при добавлении статьи доходов!", "Личный бюджет",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Заполнение списка статей и выделение вновь введенной статьи
                SetProfitArticleList();
                // Rows.Add appends, so the last item built from table 1 for this business is the
                // new article. With MultiSelect off, selecting it replaces the selection of item 0
                // made by the refill.
                listviewProfitArticles.Items[listviewProfitArticles.Items.Count - 1].Selected = true;
            }
            else     // Статьи расходов
            {
                // Same sequence as the profit branch, run against table 3.
                newArticle.ArticleType = 1;

                if (newArticle.ShowDialog() == DialogResult.Cancel)
                    return;

                // Добавление новой статьи
                DataRow dtRow = MainForm.GetMainForm().UserDatabase.Tables[3].NewRow();

                dtRow[1] = newArticle.ArticleName;
                dtRow[2] = m_iBusinessID;
                try
                {
                    MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Add(dtRow);
                    MainForm.GetMainForm().UserDatabase.Tables[3].AcceptChanges();
                }
                catch(System.Data.ConstraintException)
                {
                    MessageBox.Show("Ошибка! Такая статья расходов уже существует!", "Личный бюджет",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                catch(System.Exception)
                {
                    MessageBox.Show("Ошибка при добавлении статьи расходов!", "Личный бюджет",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Заполнение списка статей и выделение вновь введенной статьи
                SetCostArticleList();
                // Selects the newly appended cost article, replacing the selection of item 0.
                listviewCostArticles.Items[listviewCostArticles.Items.Count - 1].Selected = true;
            }
        }

        /// <summary>
        /// Изменение статьи 
        /// </summary>
        private void btnEditArticle_Click(object sender, System.EventArgs e)
        {
            int iArticleID;
            // Position of the article in the table, found by ID below. Once rows are filtered by
            // business, list positions differ from table positions. For example, the second profit
            // item of business A may be row 3 of table 1 if rows of another business sit between
            // them.
            int iIndex = 0;
            int iSelIndex = 0;
            NewEditArticleForm newArticle = new NewEditArticleForm();
            newArticle.SetOpenMode(1);

            if (tabctrlArticles.SelectedIndex == 0)	// Статьи доходов
            {
                newArticle.ArticleType = 0;

                // Поиск массива статей доходов
                iSelIndex = listviewProfitArticles.SelectedIndices[0];
                // SelectedIndices[0] above needs a selection, and the Edit button is enabled only
                // while the visible list has one.
                iArticleID = ((ArticleItem)listviewProfitArticles.Items[iSelIndex]).ArticleID;
                newArticle.ArticleName = ((ArticleItem)listviewProfitArticles.Items[iSelIndex]).ArticleName;
                // Linear search for the row whose column 0 holds the ID. If no row matches, iIndex
                // keeps its initial 0.
                for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; i++)
                {
                    if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][0])
                    {
                        iIndex = i;
                        break;
                    }
                }

                if (newArticle.ShowDialog() == DialogResult.Cancel)
                    return;

                // DataChanged false means nothing was edited, so the table is not written and the
                // list keeps its current selection.
                if (newArticle.DataChanged == false)
                    return;

                try
                {
                    // Writing the new name can throw ConstraintException when it clashes with a
                    // constraint on the table, such as a duplicate name.
                    MainForm.GetMainForm().UserDatabase.Tables[1].Rows[iIndex][1] = newArticle.ArticleName;
                    MainForm.GetMainForm().UserDatabase.Tables[1].AcceptChanges();
                }
				catch(System.Data.ConstraintException)
				{
					MessageBox.Show("Ошибка! Такая статья доходов уже существует!", "Личный бюджет",
						MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return;
				}
                catch(System.Exception)
                {
                    MessageBox.Show("Ошибка при изменении статьи доходов!", "Личный бюджет",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Заполнение списка статей и выделение отредактированной статьи
                SetProfitArticleList();
                // The refill selects item 0, so the edited article is found again by ID to move
                // the selection back onto it.
                for (int i = 0; i < listviewProfitArticles.Items.Count; i++)
                {
                    if (((ArticleItem)listviewProfitArticles.Items[i]).ArticleID == iArticleID)
                    {
                        listviewProfitArticles.Items[i].Selected = true;
                        break;
                    }
                }
            }
            else	// Статьи расходов
            {
                newArticle.ArticleType = 1;

                // Поиск массива статей расходов
                iSelIndex = listviewCostArticles.SelectedIndices[0];
                iArticleID = ((ArticleItem)listviewCostArticles.Items[iSelIndex]).ArticleID;
                newArticle.ArticleName = ((ArticleItem)listviewCostArticles.Items[iSelIndex]).ArticleName;
                // Same ID-to-row search, this time in table 3.
                for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; i++)
                {
                    if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[i][0])
                    {
                        iIndex = i;
                        break;
                    }
                }

                if (newArticle.ShowDialog() == DialogResult.Cancel)
                    return;

                if (newArticle.DataChanged == false)
                    return;

                try
                {
                    // Same write and commit as the profit branch, against table 3.
                    MainForm.GetMainForm().UserDatabase.Tables[3].Rows[iIndex][1] = newArticle.ArticleName;
                    MainForm.GetMainForm().UserDatabase.Tables[3].AcceptChanges();
                }
				catch(System.Data.ConstraintException)
				{
					MessageBox.Show("Ошибка! Такая статья расходов уже существует!", "Личный бюджет",
						MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return;
				}
				catch(System.Exception)
                {
                    MessageBox.Show("Ошибка при изменении статьи расходов!", "Личный бюджет",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Заполнение списка статей и выделение отредактированной статьи
                SetCostArticleList();
                // Restores the selection on the edited cost article by its ID.
                for (int i = 0; i < listviewCostArticles.Items.Count; i++)
                {
                    if (((ArticleItem)listviewCostArticles.Items[i]).ArticleID == iArticleID)
                    {
                        listviewCostArticles.Items[i].Selected = true;
                        break;
                    }
                }
            }
		}

        /// <summary>
        /// Удаление статьи
        /// </summary>
        private void btnDelArticle_Click(object sender, System.EventArgs e)
        {
            int iArticleID;
            int iIndex = 0;
            int iSelIndex = 0;
            bool bArticleInUse;

            // Index 0 deletes a profit article. Any other index deletes a cost article.
            if (tabctrlArticles.SelectedIndex == 0)
            {
                // Поиск массива статей
                iSelIndex = listviewProfitArticles.SelectedIndices[0];
                iArticleID = ((ArticleItem)listviewProfitArticles.Items[iSelIndex]).ArticleID;
                // Finds the table row of the selected article by ID, since list and table
                // positions differ.
                for (int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; i++)
                {
                    if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][0])
                    {
                        iIndex = i;
                        break;
                    }
                }

                // Подтверждение удаления
                if (MessageBox.Show("Статья доходов '" + ((ArticleItem)listviewProfitArticles.Items[iSelIndex]).ArticleName + "' будет удалена. Продолжить?", 
                    "Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return;

                // Проверка на отсутствие записей с данной статьей
                bArticleInUse = false;
                // The check runs only after the user confirms. Deletion is refused while any row
                // of table 2 holds this article ID in column 4.
                for (int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; i++)
                {
                    if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][4])
                    {
                        bArticleInUse = true;
                        break;
                    }
                }

                if (bArticleInUse)
                {
                    MessageBox.Show("Ошибка при удалении статьи доходов! Статья содержит элементы доходов.", "Личный бюджет",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Удаление статьи
                try
                {
                    // Delete marks the row, and AcceptChanges then removes it from the table, so
                    // later rows move down one position.
                    MainForm.GetMainForm().UserDatabase.Tables[1].Rows[iIndex].Delete();
                    MainForm.GetMainForm().UserDatabase.Tables[1].AcceptChanges();
                }
                catch(System.Exception)
                {
                    MessageBox.Show("Ошибка при удалении статьи доходов!", "Личный бюджет",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Обновление списка статей
                SetProfitArticleList();
            }
            else
            {
                // Поиск массива статей
                iSelIndex = listviewCostArticles.SelectedIndices[0];
                iArticleID = ((ArticleItem)listviewCostArticles.Items[iSelIndex]).ArticleID;
				// Finds the cost article's row in table 3 by ID.
				for (int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; i++)
                {
					if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[i][0])
                    {
                        iIndex = i;
                        break;
                    }
                }

                // Подтверждение удаления
                if (MessageBox.Show("Статья расходов '" + ((ArticleItem)listviewCostArticles.Items[iSelIndex]).ArticleName + "' будет удалена. Продолжить?", 
                    "Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return;

                // Проверка на отсутствие записей с данной статьей
                bArticleInUse = false;
                // Deletion is refused while any row of table 4 holds this cost article ID in
                // column 4.
                for (int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; i++)
                {
                    if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[i][4])
                    {
                        bArticleInUse = true;
                        break;
                    }
                }

                if (bArticleInUse)
                {
                    MessageBox.Show("Ошибка при удалении статьи расходов! Статья содержит элементы расходов.", "Личный бюджет",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Удаление статьи
                try
                {
                    // Removes the cost article row for good once the change is accepted.
                    MainForm.GetMainForm().UserDatabase.Tables[3].Rows[iIndex].Delete();
                    MainForm.GetMainForm().UserDatabase.Tables[3].AcceptChanges();
                }
                catch(System.Exception)
                {
					MessageBox.Show("Ошибка при удалении статьи расходов!", "Личный бюджет",
						MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return;
                }

                // Обновление списка статей
                SetCostArticleList();
            }
        }

        /// <summary>
        /// Смена деятельности
        /// </summary>
        private void cbBusiness_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The combo index is a row index into table 0 because both were built in the same
            // order. Column 0 of that row gives the business ID.
            m_iBusinessID = (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][0];
            SetProfitArticleList();
            SetCostArticleList();
            // Re-syncs the shared buttons to the visible tab after both lists are rebuilt.
            tabctrlArticles_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Смена выделенной статьи в списке статей доходов
        /// </summary>
        private void listviewProfitArticles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Fires for the profit list even while the cost tab is visible, for example during a
            // refill. It can therefore set the shared buttons for a hidden list until the tab
            // handler runs again.
            if (listviewProfitArticles.SelectedIndices.Count == 0)
            {
                btnEditArticle.Enabled = false;
                btnDelArticle.Enabled = false;
            }
            else
            {
                btnEditArticle.Enabled = true;
                btnDelArticle.Enabled = true;
            }
        }

        /// <summary>
        /// Смена выделенной статьи в списке статей расходов
        /// </summary>
        private void listviewCostArticles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Same toggle for the cost list, with the same effect on the shared buttons when this
            // tab is hidden.
            if (listviewCostArticles.SelectedIndices.Count == 0)
            {
                btnEditArticle.Enabled = false;
                btnDelArticle.Enabled = false;
            }
            else
            {
                btnEditArticle.Enabled = true;
                btnDelArticle.Enabled = true;
            }
        }
    }
}
