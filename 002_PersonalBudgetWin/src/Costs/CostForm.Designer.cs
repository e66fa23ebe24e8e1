namespace PersonalBudgetWin.Costs {
partial class CostForm {
	private System.ComponentModel.IContainer components;

	protected override void Dispose(bool disposing) {
		if(disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostForm));
		System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Статьи расходов", 0, 0);
		this.imagelistArticles = new System.Windows.Forms.ImageList(this.components);
		this.tooltipMain = new System.Windows.Forms.ToolTip(this.components);
		this.btnUpdate = new System.Windows.Forms.Button();
		this.btnPeriod = new System.Windows.Forms.Button();
		this.btnDelCost = new System.Windows.Forms.Button();
		this.btnEditCost = new System.Windows.Forms.Button();
		this.btnNewCost = new System.Windows.Forms.Button();
		this.cbBusiness = new System.Windows.Forms.ComboBox();
		this.label1 = new System.Windows.Forms.Label();
		this.splitContainer1 = new System.Windows.Forms.SplitContainer();
		this.treeviewCostArticles = new System.Windows.Forms.TreeView();
		this.lbMoney = new System.Windows.Forms.ListBox();
		this.listviewCostItems = new System.Windows.Forms.ListView();
		this.clmnCostDate = new System.Windows.Forms.ColumnHeader();
		this.clmnCostName = new System.Windows.Forms.ColumnHeader();
		this.clmnCostSum = new System.Windows.Forms.ColumnHeader();
		this.splitContainer1.Panel1.SuspendLayout();
		this.splitContainer1.Panel2.SuspendLayout();
		this.splitContainer1.SuspendLayout();
		this.SuspendLayout();
		//
		// imagelistArticles
		//
		this.imagelistArticles.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistArticles.ImageStream")));
		this.imagelistArticles.TransparentColor = System.Drawing.Color.Transparent;
		this.imagelistArticles.Images.SetKeyName(0, "root.bmp");
		this.imagelistArticles.Images.SetKeyName(1, "ofolder.bmp");
		this.imagelistArticles.Images.SetKeyName(2, "cfolder.bmp");
		//
		// btnUpdate
		//
		this.btnUpdate.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdate.Image")));
		this.btnUpdate.Location = new System.Drawing.Point(443, 8);
		this.btnUpdate.Name = "btnUpdate";
		this.btnUpdate.Size = new System.Drawing.Size(36, 36);
		this.btnUpdate.TabIndex = 6;
		this.btnUpdate.UseVisualStyleBackColor = true;
		this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
		//
		// btnPeriod
		//
		this.btnPeriod.Image = ((System.Drawing.Image)(resources.GetObject("btnPeriod.Image")));
		this.btnPeriod.Location = new System.Drawing.Point(391, 8);
		this.btnPeriod.Name = "btnPeriod";
		this.btnPeriod.Size = new System.Drawing.Size(36, 36);
		this.btnPeriod.TabIndex = 5;
		this.btnPeriod.UseVisualStyleBackColor = true;
		this.btnPeriod.Click += new System.EventHandler(this.btnPeriod_Click);
		//
		// btnDelCost
		//
		this.btnDelCost.Image = ((System.Drawing.Image)(resources.GetObject("btnDelCost.Image")));
		this.btnDelCost.Location = new System.Drawing.Point(349, 8);
		this.btnDelCost.Name = "btnDelCost";
		this.btnDelCost.Size = new System.Drawing.Size(36, 36);
		this.btnDelCost.TabIndex = 4;
		this.btnDelCost.UseVisualStyleBackColor = true;
		this.btnDelCost.Click += new System.EventHandler(this.btnDelCost_Click);
		//
		// btnEditCost
		//
		this.btnEditCost.Image = ((System.Drawing.Image)(resources.GetObject("btnEditCost.Image")));
		this.btnEditCost.Location = new System.Drawing.Point(307, 8);
		this.btnEditCost.Name = "btnEditCost";
		this.btnEditCost.Size = new System.Drawing.Size(36, 36);
		this.btnEditCost.TabIndex = 3;
		this.btnEditCost.UseVisualStyleBackColor = true;
		this.btnEditCost.Click += new System.EventHandler(this.btnEditCost_Click);
		//
		// btnNewCost
		//
		this.btnNewCost.BackColor = System.Drawing.SystemColors.Control;
		this.btnNewCost.Image = ((System.Drawing.Image)(resources.GetObject("btnNewCost.Image")));
		this.btnNewCost.Location = new System.Drawing.Point(265, 8);
		this.btnNewCost.Name = "btnNewCost";
		this.btnNewCost.Size = new System.Drawing.Size(36, 36);
		this.btnNewCost.TabIndex = 2;
		this.btnNewCost.UseVisualStyleBackColor = false;
		this.btnNewCost.Click += new System.EventHandler(this.btnNewCost_Click);
		//
		// cbBusiness
		//
		this.cbBusiness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbBusiness.Font = new System.Drawing.Font("Tahoma", 8F);
		this.cbBusiness.Location = new System.Drawing.Point(95, 16);
		this.cbBusiness.Name = "cbBusiness";
		this.cbBusiness.Size = new System.Drawing.Size(162, 21);
		this.cbBusiness.TabIndex = 1;
		this.cbBusiness.SelectedIndexChanged += new System.EventHandler(this.cbBusiness_SelectedIndexChanged);
		//
		// label1
		//
		this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
		this.label1.Location = new System.Drawing.Point(5, 18);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(86, 18);
		this.label1.TabIndex = 0;
		this.label1.Text = "Деятельность:";
		//
		// splitContainer1
		//
		this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		this.splitContainer1.Location = new System.Drawing.Point(4, 50);
		this.splitContainer1.Name = "splitContainer1";
		//
		// splitContainer1.Panel1
		//
		this.splitContainer1.Panel1.Controls.Add(this.treeviewCostArticles);
		//
		// splitContainer1.Panel2
		//
		this.splitContainer1.Panel2.Controls.Add(this.lbMoney);
		this.splitContainer1.Panel2.Controls.Add(this.listviewCostItems);
		this.splitContainer1.Size = new System.Drawing.Size(695, 390);
		this.splitContainer1.SplitterDistance = 239;
		this.splitContainer1.TabIndex = 7;
		//
		// treeviewCostArticles
		//
		this.treeviewCostArticles.Dock = System.Windows.Forms.DockStyle.Fill;
		this.treeviewCostArticles.ImageIndex = 2;
		this.treeviewCostArticles.ImageList = this.imagelistArticles;
		this.treeviewCostArticles.Indent = 20;
		this.treeviewCostArticles.Location = new System.Drawing.Point(0, 0);
		this.treeviewCostArticles.Name = "treeviewCostArticles";
		treeNode1.ImageIndex = 0;
		treeNode1.Name = "Node0";
		treeNode1.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		treeNode1.SelectedImageIndex = 0;
		treeNode1.Text = "Статьи расходов";
		this.treeviewCostArticles.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
		treeNode1});
		this.treeviewCostArticles.SelectedImageIndex = 1;
		this.treeviewCostArticles.Size = new System.Drawing.Size(239, 390);
		this.treeviewCostArticles.TabIndex = 0;
		this.treeviewCostArticles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeviewCostArticles_AfterSelect);
		//
		// lbMoney
		//
		this.lbMoney.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		this.lbMoney.BackColor = System.Drawing.SystemColors.Control;
		this.lbMoney.ForeColor = System.Drawing.Color.MediumBlue;
		this.lbMoney.FormattingEnabled = true;
		this.lbMoney.Location = new System.Drawing.Point(0, 295);
		this.lbMoney.Name = "lbMoney";
		this.lbMoney.Size = new System.Drawing.Size(452, 95);
		this.lbMoney.TabIndex = 1;
		//
		// listviewCostItems
		//
		this.listviewCostItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		this.listviewCostItems.BackColor = System.Drawing.SystemColors.Window;
		this.listviewCostItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
		this.clmnCostDate,
		this.clmnCostName,
		this.clmnCostSum});
		this.listviewCostItems.ForeColor = System.Drawing.SystemColors.WindowText;
		this.listviewCostItems.FullRowSelect = true;
		this.listviewCostItems.GridLines = true;
		this.listviewCostItems.HideSelection = false;
		this.listviewCostItems.Location = new System.Drawing.Point(0, 0);
		this.listviewCostItems.MultiSelect = false;
		this.listviewCostItems.Name = "listviewCostItems";
		this.listviewCostItems.Size = new System.Drawing.Size(452, 289);
		this.listviewCostItems.TabIndex = 0;
		this.listviewCostItems.UseCompatibleStateImageBehavior = false;
		this.listviewCostItems.View = System.Windows.Forms.View.Details;
		this.listviewCostItems.SelectedIndexChanged += new System.EventHandler(this.listviewCostItems_SelectedIndexChanged);
		//
		// clmnCostDate
		//
		this.clmnCostDate.Text = "Дата";
		this.clmnCostDate.Width = 112;
		//
		// clmnCostName
		//
		this.clmnCostName.Text = "Наименование";
		this.clmnCostName.Width = 100;
		//
		// clmnCostSum
		//
		this.clmnCostSum.Text = "Сумма расхода";
		this.clmnCostSum.Width = 114;
		//
		// CostForm
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(704, 446);
		this.Controls.Add(this.splitContainer1);
		this.Controls.Add(this.btnUpdate);
		this.Controls.Add(this.btnPeriod);
		this.Controls.Add(this.btnDelCost);
		this.Controls.Add(this.btnEditCost);
		this.Controls.Add(this.btnNewCost);
		this.Controls.Add(this.cbBusiness);
		this.Controls.Add(this.label1);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.MinimumSize = new System.Drawing.Size(712, 473);
		this.Name = "CostForm";
		this.Text = "Расходы";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CostForm_FormClosing);
		this.Load += new System.EventHandler(this.CostForm_Load);
		this.splitContainer1.Panel1.ResumeLayout(false);
		this.splitContainer1.Panel2.ResumeLayout(false);
		this.splitContainer1.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	#endregion

	private System.Windows.Forms.ImageList imagelistArticles;
	private System.Windows.Forms.ToolTip tooltipMain;
	private System.Windows.Forms.Button btnUpdate;
	private System.Windows.Forms.Button btnPeriod;
	private System.Windows.Forms.Button btnDelCost;
	private System.Windows.Forms.Button btnEditCost;
	private System.Windows.Forms.Button btnNewCost;
	private System.Windows.Forms.ComboBox cbBusiness;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.SplitContainer splitContainer1;
	private System.Windows.Forms.TreeView treeviewCostArticles;
	private System.Windows.Forms.ListBox lbMoney;
	private System.Windows.Forms.ListView listviewCostItems;
	private System.Windows.Forms.ColumnHeader clmnCostDate;
	private System.Windows.Forms.ColumnHeader clmnCostName;
	private System.Windows.Forms.ColumnHeader clmnCostSum;
}
}
