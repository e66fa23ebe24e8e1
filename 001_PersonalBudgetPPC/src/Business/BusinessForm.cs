/*
 * Shows the activity list from the first table of the main form's user database as the children of
 * one root tree node. The user can add, rename and delete entries, or pick one when the form is in
 * select mode. Each child node's index is used directly as the row index in that table, so every
 * handler that changes rows also changes the tree in the same order, which keeps the two aligned.
 * A caller sets the open mode before showing the form. With mode 0 the Select menu stays off;
 * otherwise Select stores the chosen row's ID and name and closes with OK. Deletion is refused
 * while any income, expense, credit contract or currency conversion row refers to the activity's
 * ID.
 */
using System.Collections.Generic;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using PersonalBudgetPPC;

namespace PersonalBudgetPPC.Business
{
    public class BusinessForm : System.Windows.Forms.Form
    {
        #region Переменные и константы

        /// <summary>
        /// Open mode, read on load and on each selection: 0 means browse only, and any other value
        /// allows Select.
        /// </summary>
        private int m_iOpenMode = 0;
        /// <summary>
        /// Filled only by MenuItem_Select_Click from column 0 of the chosen row; it stays empty if
        /// the form is closed with Close.
        /// </summary>
        private string m_strBusinessID = "";
        private string m_strBusinessName = "";
        #endregion

        #region Открытие/закрытие формы ввода
        /// <summary>
        /// Конструктор
        /// </summary>
        public BusinessForm()
        {
            //
            // Требуется для поддержки конструктора форм Windows
            //
            InitializeComponent();            
        }

        /// <summary>
        /// Must be called before the form is shown, because BusinessForm_Load reads the mode once
        /// to set the Select item.
        /// </summary>
        public void SetOpenMode(int iMode)
        {
            m_iOpenMode = iMode;
        }
        #endregion
   
        #region Свойства
        /// <summary>
        /// ИД выбранной деятельности
        /// </summary>
        public string BusinessID
        {
            get { return m_strBusinessID; }
        }
        /// <summary>
        /// Название выбранной деятельности
        /// </summary>
        public string BusinessName
        {
            get { return m_strBusinessName; }
        }
        #endregion

        #region Обработка событий от пользователя

        #region Добавление списка деятельности
        /// <summary>
        /// Добавление начальных записей в список деятельности
        /// </summary>
        private void SetBusinessList()
        {
            // The root gets image 1 while the children keep the tree's default image 0, so the
            // header looks different from the entries.
            treeviewBusiness.Nodes[0].ImageIndex = 1;
            treeviewBusiness.Nodes[0].SelectedImageIndex = 1;
            // Adds one child per row, in row order; this order is what lets a node's Index double
            // as a row index in the other handlers.
            foreach (DataRow dr in MainForm.GetMainForm().UserDatabase.Tables[0].Rows)
            {
                treeviewBusiness.Nodes[0].Nodes.Add(dr[1].ToString());
            }
            treeviewBusiness.ExpandAll();
            // Starting on the root puts the controls into the root state through AfterSelect, with
            // edit, delete and Select off until an entry is picked.
            treeviewBusiness.SelectedNode = treeviewBusiness.Nodes[0];
        }        
        #endregion

        #region Загрузка формы
        private void BusinessForm_Load(object sender, EventArgs e)
        {
            // In browse mode Select is switched off here as well as in AfterSelect, so it stays
            // off whatever node is selected.
            if (m_iOpenMode == 0)
            {
                MenuItem_Select.Enabled = false;
            }
            // переходим в режим обработки
            Cursor.Current = Cursors.WaitCursor;
            // загружаем список деятельности
            SetBusinessList();
            // возвращаем обычный курсор
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Переключение записей в списке
        /// <summary>
        /// Переключение записей в списке деятельности
        /// </summary>
        private void treeviewBusiness_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The root is not a data row, so nothing that needs a row index may be enabled while
            // it is selected.
            if (treeviewBusiness.SelectedNode == treeviewBusiness.Nodes[0])
            {
                btnEditBusiness.Enabled = false;
                btnDelBusiness.Enabled = false;
                MenuItem_Select.Enabled = false;
            }
            else
            {
                btnEditBusiness.Enabled = true;
                btnDelBusiness.Enabled = true;
                if (m_iOpenMode == 0)
                {
                    MenuItem_Select.Enabled = false;
                }
                else
                {
                    MenuItem_Select.Enabled = true;
                }
            }
        }
        #endregion

        #region Добавление новой деятельности
        /// <summary>
        /// Добавление новой деятельности в список
        /// </summary>
        private void btnNewBusiness_Click(object sender, EventArgs e)
        {
            // Mode 0 opens the dialog for a new name; Cancel leaves both the table and the tree
            // untouched.
            NewEditBusinessForm newbusinessform = new NewEditBusinessForm();
            newbusinessform.SetOpenMode(0);
            if (newbusinessform.ShowDialog() == DialogResult.Cancel)
                return;
            // добавляем новую запись
            DataRow drNew = MainForm.GetMainForm().UserDatabase.Tables[0].NewRow();
            // Only the name column is filled; column 0 is left to the table's own setup.
            drNew[1] = newbusinessform.BusinessName;
            try
            {
                // A ConstraintException here is reported as a duplicate name and the row is not
                // kept, so the tree is not touched either.
                MainForm.GetMainForm().UserDatabase.Tables[0].Rows.Add(drNew);
                MainForm.GetMainForm().UserDatabase.Tables[0].AcceptChanges();
            }
            catch (System.Data.ConstraintException)
            {
                MessageBox.Show("Ошибка! Такая деятельность уже существует!", "Личный бюджет",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            catch (Exception)
            {
                MessageBox.Show("Ошибка при добавлении деятельности!", "Личный бюджет",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // переключаем фокус
            treeviewBusiness.Focus();
            // The node is appended only after the row is stored, so the new row and the new node
            // both sit at the end and their indexes match.
            treeviewBusiness.Nodes[0].Nodes.Add(drNew[1].ToString());
            // Selecting the new last child enables edit and delete for it through AfterSelect.
            treeviewBusiness.SelectedNode = treeviewBusiness.Nodes[0].Nodes[treeviewBusiness.Nodes[0].Nodes.Count - 1];
        }
        #endregion
        #region Редактирование деятельности
        /// <summary>
        /// Редактирование деятельности
        /// </summary>
        private void btnEditBusiness_Click(object sender, EventArgs e)
        {
            NewEditBusinessForm neweditbusinessform = new NewEditBusinessForm();
            neweditbusinessform.SetOpenMode(1);
            neweditbusinessform.BusinessName = treeviewBusiness.SelectedNode.Text;
            // The node index is the row index of the same activity in table 0.
            int iIndex = treeviewBusiness.SelectedNode.Index;
            if (neweditbusinessform.ShowDialog() == DialogResult.Cancel)
                return;
            // An unchanged name ends here, so no write and no constraint check happen.
            if(!neweditbusinessform.DataChanged)
                return;
            try
            {
                // Renaming to an existing name raises a ConstraintException, which is reported as
                // a duplicate; the node text is then left as it was.
                MainForm.GetMainForm().UserDatabase.Tables[0].Rows[iIndex][1] = neweditbusinessform.BusinessName;
                MainForm.GetMainForm().UserDatabase.Tables[0].AcceptChanges();
            }
            catch (System.Data.ConstraintException)
            {
                MessageBox.Show("Ошибка! Такая деятельность уже существует!", "Личный бюджет",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            catch (Exception)
            {
                MessageBox.Show("Ошибка при изменении деятельности!", "Личный бюджет",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // переключаем фокус
            treeviewBusiness.Focus();
            // The node text is updated only after the row has accepted the new name, keeping the
            // tree and the table in step.
            treeviewBusiness.SelectedNode.Text = neweditbusinessform.BusinessName;
        }
        #endregion

        #region Удаление деятельности из журнала
        /// <summary>
        /// Удаление деятельности из журнала
        /// </summary>
        private void btnDelBusiness_Click(object sender, EventArgs e)
        {
            int iIndex;
            int iBusinessID;
            bool bDel;

            iIndex = treeviewBusiness.SelectedNode.Index;
            // Column 0 is read as a boxed int; this ID is what the other tables store to refer to
            // the activity.
            iBusinessID = (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[iIndex][0];

            if (MessageBox.Show("Деятельность '" + treeviewBusiness.SelectedNode.Text + "' будет удалена. Продолжить?", 
                                "Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;
            // bDel is reused as a found-reference flag for each of the four scans below; any match
            // shows a message and stops before anything is deleted.
            bDel = false;
            // проверяем доходы
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[1].Rows.Count; i++)
            {
                // Income rows keep the activity ID in column 2.
                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[1].Rows[i][2])
                {
                    bDel = true;
                    break;
                }
            }
            if (bDel)
            {
                MessageBox.Show("Ошибка при удалении деятельности! Деятельность содержит статьи доходов.", "Личный бюджет",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            bDel = false;
            // проверяем расходы
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[3].Rows.Count; i++)
            {
                // Expense rows also keep it in column 2.
                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[3].Rows[i][2])
                {
                    bDel = true;
                    break;
                }
            }
            if (bDel)
            {
                MessageBox.Show("Ошибка при удалении деятельности! Деятельность содержит статьи расходов.", "Личный бюджет",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            bDel = false;
            // проверяем договора по кредиту
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; i++)
            {
                // Credit contract rows keep it in column 10.
                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][10])
                {
                    bDel = true;
                    break;
                }
            }
            if (bDel)
            {
                MessageBox.Show("Ошибка при удалении деятельности! Деятельность используется в кредитных договорах.", "Личный бюджет",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            bDel = false;
            // проверяем конвертацию валюты
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; i++)
            {
                // Currency conversion rows keep it in column 9.
                if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][9])
                {
                    bDel = true;
                    break;
                }
            }
            if (bDel)
            {
                MessageBox.Show("Ошибка при удалении деятельности! Деятельность используется при конвертации валюты.", "Личный бюджет",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // пробуем удалить
            try
            {
                // Delete followed by AcceptChanges removes the row from the collection, so every
                // later row moves down one index, just as the later nodes do once this node is
                // removed.
                MainForm.GetMainForm().UserDatabase.Tables[0].Rows[iIndex].Delete();
                MainForm.GetMainForm().UserDatabase.Tables[0].AcceptChanges();
            }
            catch (Exception)
            {
                MessageBox.Show("Ошибка при удалении деятельности!", "Личный бюджет",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
         
            // When the second-to-last entry is deleted, the last node is removed, added back by
            // its text and then selected. For example, with four entries and index 2 deleted, the
            // text of node 3 is saved, nodes 3 and 2 are removed, and the text is added back as
            // the third child, which is then selected. The tree order still matches the rows.
            if (iIndex == treeviewBusiness.Nodes[0].Nodes.Count - 2)
            {
                string strTmp = treeviewBusiness.Nodes[0].Nodes[iIndex + 1].Text;
                treeviewBusiness.Nodes[0].Nodes[iIndex + 1].Remove();
                treeviewBusiness.Nodes[0].Nodes[iIndex].Remove();
                treeviewBusiness.Nodes[0].Nodes.Add(strTmp);
                treeviewBusiness.SelectedNode = treeviewBusiness.Nodes[0].Nodes[treeviewBusiness.Nodes[0].Nodes.Count - 1];
            }
            else
            {
                // In every other case only the selected node is removed.
                treeviewBusiness.SelectedNode.Remove();
            }
        }
        #endregion
        #region Выбор деятельности
        /// <summary>
        /// Выбор деятельности
        /// </summary>
        private void MenuItem_Select_Click(object sender, EventArgs e)
        {
            // Reachable only while a child is selected in select mode; its index picks the row
            // whose ID, as text, and name are returned.
            int iIndex = treeviewBusiness.SelectedNode.Index;
            m_strBusinessID = MainForm.GetMainForm().UserDatabase.Tables[0].Rows[iIndex][0].ToString();
            m_strBusinessName = MainForm.GetMainForm().UserDatabase.Tables[0].Rows[iIndex][1].ToString();
            // Setting DialogResult closes the modal form and returns OK to the caller, which then
            // reads BusinessID and BusinessName.
            DialogResult = DialogResult.OK;
        }
        #endregion

        /// <summary>
        /// Закрытие окна журнала
        /// </summary>
        private void MenuItem_Close_Click(object sender, EventArgs e)
        {
            // Cancel leaves BusinessID and BusinessName empty.
            DialogResult = DialogResult.Cancel;
        }

        #endregion


        #region Поддержка конструктора Windows Form
        /// <summary>
        /// Обязательная переменная конструктора
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MainMenu menuMain;
        private TreeView treeviewBusiness;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Child components are released only on an explicit Dispose call, not on the finalizer
            // path.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Код, автоматически созданный конструктором Windows Forms

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Виды деятельности");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BusinessForm));
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Close = new System.Windows.Forms.MenuItem();
            this.MenuItem_Select = new System.Windows.Forms.MenuItem();
            this.treeviewBusiness = new System.Windows.Forms.TreeView();
            this.imagelistBusiness = new System.Windows.Forms.ImageList();
            this.btnNewBusiness = new System.Windows.Forms.Button();
            this.btnEditBusiness = new System.Windows.Forms.Button();
            this.btnDelBusiness = new System.Windows.Forms.Button();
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
            this.treeviewBusiness.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.treeviewBusiness.ImageIndex = 0;
            this.treeviewBusiness.ImageList = this.imagelistBusiness;
            this.treeviewBusiness.Location = new System.Drawing.Point(3, 3);
            this.treeviewBusiness.Name = "treeviewBusiness";
            treeNode2.Text = "Виды деятельности";
            this.treeviewBusiness.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2});
            this.treeviewBusiness.SelectedImageIndex = 0;
            this.treeviewBusiness.Size = new System.Drawing.Size(234, 236);
            this.treeviewBusiness.TabIndex = 0;
            this.treeviewBusiness.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeviewBusiness_AfterSelect);
            // 
            // imagelistBusiness
            // 
            this.imagelistBusiness.Images.Clear();
            this.imagelistBusiness.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imagelistBusiness.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            // 
            // btnNewBusiness
            // 
            this.btnNewBusiness.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnNewBusiness.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnNewBusiness.Location = new System.Drawing.Point(3, 245);
            this.btnNewBusiness.Name = "btnNewBusiness";
            this.btnNewBusiness.Size = new System.Drawing.Size(62, 20);
            this.btnNewBusiness.TabIndex = 1;
            this.btnNewBusiness.Text = "Новая...";
            this.btnNewBusiness.Click += new System.EventHandler(this.btnNewBusiness_Click);
            // 
            // btnEditBusiness
            // 
            this.btnEditBusiness.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnEditBusiness.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnEditBusiness.Location = new System.Drawing.Point(71, 245);
            this.btnEditBusiness.Name = "btnEditBusiness";
            this.btnEditBusiness.Size = new System.Drawing.Size(78, 20);
            this.btnEditBusiness.TabIndex = 2;
            this.btnEditBusiness.Text = "Изменить...";
            this.btnEditBusiness.Click += new System.EventHandler(this.btnEditBusiness_Click);
            // 
            // btnDelBusiness
            // 
            this.btnDelBusiness.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnDelBusiness.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnDelBusiness.Location = new System.Drawing.Point(155, 245);
            this.btnDelBusiness.Name = "btnDelBusiness";
            this.btnDelBusiness.Size = new System.Drawing.Size(68, 20);
            this.btnDelBusiness.TabIndex = 3;
            this.btnDelBusiness.Text = "Удалить";
            this.btnDelBusiness.Click += new System.EventHandler(this.btnDelBusiness_Click);
            // 
            // BusinessForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Text = "Деятельность";
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.btnDelBusiness);
            this.Controls.Add(this.btnEditBusiness);
            this.Controls.Add(this.btnNewBusiness);
            this.Controls.Add(this.treeviewBusiness);
            this.Menu = this.menuMain;
            this.Name = "BusinessForm";
            this.Load += new System.EventHandler(this.BusinessForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// These controls are built in InitializeComponent; the handlers above enable and disable
        /// the Select item and the buttons through these fields.
        /// </summary>
        private MenuItem MenuItem_Close;
        private Button btnNewBusiness;
        private Button btnEditBusiness;
        private Button btnDelBusiness;
        private MenuItem MenuItem_Select;
        private ImageList imagelistBusiness;
        #endregion
    }
}
