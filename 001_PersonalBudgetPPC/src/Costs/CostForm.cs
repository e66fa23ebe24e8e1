/*
 * Shows the expense records of one article that fall within a chosen date period, and lets the
 * user add, edit and delete them in the user database held by MainForm. The caller sets ArticleID,
 * ArticleName and BusinessName before the form loads. Load reads the saved period and calls
 * SetCostItems, which rebuilds the date-sorted list. Selecting a row runs SetMoneyType, which
 * shows the payment source and leaves the bank account fields set for the edit handler. Each add,
 * edit or delete commits table 4 with AcceptChanges and then rebuilds the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace PersonalBudgetPPC.Costs
{
	public class CostForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Close;
		private System.Windows.Forms.MenuItem MenuItem_Menu;
		private System.Windows.Forms.ColumnHeader clmnCostSum;
		private System.Windows.Forms.ColumnHeader clmnCostDate;
		private System.Windows.Forms.ColumnHeader clmnCostName;
		private System.Windows.Forms.Label labelPeriod;
		private System.Windows.Forms.ListBox lbMoney;
		private System.Windows.Forms.ListView listviewCostItems;
		private System.Windows.Forms.TextBox txtCostArticle;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtBusiness;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MenuItem MenuItem_NewCost;
		private System.Windows.Forms.MenuItem MenuItem_EditCost;
		private System.Windows.Forms.MenuItem MenuItem_DelCost;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem MenuItem_Period;
		private System.Windows.Forms.ContextMenu contextmenuListView;
		private System.Windows.Forms.MenuItem MenuItem_ColSize;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem MenuItem_SaldoMoney;

		/// <summary>
		/// The period bounds are kept as date strings. They are parsed with Convert.ToDateTime on
		/// each rebuild and written back to PeriodRollsStore when the user changes them.
		/// </summary>
		private String m_strRollStartDate;
		private String m_strRollEndDate;

		/// <summary>
		/// SetMoneyType fills this for the selected row, and the edit handler reads it to prefill
		/// the account. A value of -1 means cash.
		/// </summary>
		private int m_iBankAccountID;
		private string m_strBankAccountName;
		private string m_strBankAccountNumber;
		private int m_iBankID;
		private string m_strBankName;
		private string m_strBankPlacement;

		/// <summary>
		/// Matched against column 4 of table 4 to pick this form's rows, and written into that
		/// column for new rows.
		/// </summary>
		private int m_iArticleID;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Close = new System.Windows.Forms.MenuItem();
			this.MenuItem_Menu = new System.Windows.Forms.MenuItem();
			this.MenuItem_NewCost = new System.Windows.Forms.MenuItem();
			this.MenuItem_EditCost = new System.Windows.Forms.MenuItem();
			this.MenuItem_DelCost = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.MenuItem_Period = new System.Windows.Forms.MenuItem();
			this.clmnCostSum = new System.Windows.Forms.ColumnHeader();
			this.clmnCostDate = new System.Windows.Forms.ColumnHeader();
			this.clmnCostName = new System.Windows.Forms.ColumnHeader();
			this.labelPeriod = new System.Windows.Forms.Label();
			this.lbMoney = new System.Windows.Forms.ListBox();
			this.listviewCostItems = new System.Windows.Forms.ListView();
			this.contextmenuListView = new System.Windows.Forms.ContextMenu();
			this.MenuItem_ColSize = new System.Windows.Forms.MenuItem();
			this.txtCostArticle = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtBusiness = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.MenuItem_SaldoMoney = new System.Windows.Forms.MenuItem();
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
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_NewCost);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_EditCost);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_DelCost);
			this.MenuItem_Menu.MenuItems.Add(this.menuItem1);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_Period);
			this.MenuItem_Menu.MenuItems.Add(this.menuItem2);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_SaldoMoney);
			this.MenuItem_Menu.Text = "Меню";
			// 
			// MenuItem_NewCost
			// 
			this.MenuItem_NewCost.Text = "Новый...";
			this.MenuItem_NewCost.Click += new System.EventHandler(this.MenuItem_NewCost_Click);
			// 
			// MenuItem_EditCost
			// 
			this.MenuItem_EditCost.Text = "Изменить...";
			this.MenuItem_EditCost.Click += new System.EventHandler(this.MenuItem_EditCost_Click);
			// 
			// MenuItem_DelCost
			// 
			this.MenuItem_DelCost.Text = "Удалить";
			this.MenuItem_DelCost.Click += new System.EventHandler(this.MenuItem_DelCost_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "-";
			// 
			// MenuItem_Period
			// 
			this.MenuItem_Period.Text = "Период...";
			this.MenuItem_Period.Click += new System.EventHandler(this.MenuItem_Period_Click);
			// 
			// clmnCostSum
			// 
			this.clmnCostSum.Text = "Сумма";
			this.clmnCostSum.Width = 65;
			// 
			// clmnCostDate
			// 
			this.clmnCostDate.Text = "Дата";
			this.clmnCostDate.Width = 63;
			// 
			// clmnCostName
			// 
			this.clmnCostName.Text = "Наименование";
			this.clmnCostName.Width = 102;
			// 
			// labelPeriod
			// 
			this.labelPeriod.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelPeriod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelPeriod.Location = new System.Drawing.Point(3, 54);
			this.labelPeriod.Name = "labelPeriod";
			this.labelPeriod.Size = new System.Drawing.Size(234, 15);
			this.labelPeriod.Text = "Период:";
			// 
			// lbMoney
			// 
			this.lbMoney.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lbMoney.BackColor = System.Drawing.Color.Gainsboro;
			this.lbMoney.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbMoney.ForeColor = System.Drawing.Color.MediumBlue;
			this.lbMoney.Location = new System.Drawing.Point(3, 210);
			this.lbMoney.Name = "lbMoney";
			this.lbMoney.Size = new System.Drawing.Size(234, 54);
			this.lbMoney.TabIndex = 2;
			// 
			// listviewCostItems
			// 
			this.listviewCostItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.listviewCostItems.Columns.Add(this.clmnCostDate);
			this.listviewCostItems.Columns.Add(this.clmnCostName);
			this.listviewCostItems.Columns.Add(this.clmnCostSum);
			this.listviewCostItems.ContextMenu = this.contextmenuListView;
			this.listviewCostItems.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listviewCostItems.FullRowSelect = true;
			this.listviewCostItems.Location = new System.Drawing.Point(3, 73);
			this.listviewCostItems.Name = "listviewCostItems";
			this.listviewCostItems.MultiSelect = false;
			this.listviewCostItems.Size = new System.Drawing.Size(234, 138);
			this.listviewCostItems.TabIndex = 1;
			this.listviewCostItems.View = System.Windows.Forms.View.Details;
			this.listviewCostItems.SelectedIndexChanged += new System.EventHandler(this.listviewCostItems_SelectedIndexChanged);
			// 
			// contextmenuListView
			// 
			this.contextmenuListView.MenuItems.Add(this.MenuItem_ColSize);
			// 
			// MenuItem_ColSize
			// 
			this.MenuItem_ColSize.Text = "Колонки - Расширить";
			this.MenuItem_ColSize.Click += new System.EventHandler(this.MenuItem_ColSize_Click);
			// 
			// txtCostArticle
			// 
			this.txtCostArticle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtCostArticle.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtCostArticle.Location = new System.Drawing.Point(52, 30);
			this.txtCostArticle.Name = "txtCostArticle";
			this.txtCostArticle.ReadOnly = true;
			this.txtCostArticle.Size = new System.Drawing.Size(185, 19);
			this.txtCostArticle.TabIndex = 0;
			this.txtCostArticle.TabStop = false;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(3, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 15);
			this.label2.Text = "Статья:";
			// 
			// txtBusiness
			// 
			this.txtBusiness.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtBusiness.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtBusiness.Location = new System.Drawing.Point(87, 6);
			this.txtBusiness.Name = "txtBusiness";
			this.txtBusiness.ReadOnly = true;
			this.txtBusiness.Size = new System.Drawing.Size(150, 19);
			this.txtBusiness.TabIndex = 0;
			this.txtBusiness.TabStop = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(3, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(78, 15);
			this.label1.Text = "Деятельность:";
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "-";
			// 
			// MenuItem_SaldoMoney
			// 
			this.MenuItem_SaldoMoney.Text = "Денежные средства";
			this.MenuItem_SaldoMoney.Click += new System.EventHandler(this.MenuItem_SaldoMoney_Click);
			// 
			// CostForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Text = "Расходы";
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.labelPeriod);
			this.Controls.Add(this.lbMoney);
			this.Controls.Add(this.listviewCostItems);
			this.Controls.Add(this.txtCostArticle);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtBusiness);
			this.Controls.Add(this.label1);
			this.Menu = this.menuMain;
			this.Name = "CostForm";
			this.Load += new System.EventHandler(this.CostForm_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// A rough pixel width per character, used when widening columns to fit their longest text.
		/// </summary>
		private int m_iFontListViewSize = 8;

		public CostForm()
		{
			//
			// Required for Windows Forms Designer support
			//
			InitializeComponent();
		}

		public string BusinessName
		{
			set 
			{
				this.txtBusiness.Text = value;
			}
		}
		public int ArticleID
		{
			set 
			{
				this.m_iArticleID = value;
			}
		}
		public string ArticleName
		{
			set 
			{
				this.txtCostArticle.Text = value;
			}
		}

		/// <summary>
		/// Rebuilds the list from table 4. It keeps rows whose article matches and whose column 1
		/// date lies within the period, with both ends included. Each kept row gets its currency
		/// abbreviation from table 5. It is then inserted before the first listed item with a
		/// strictly later date, so the list is ascending and rows with equal dates keep table
		/// order. Example: with items dated the 3rd and the 9th, a row dated the 5th goes to index
		/// 1, and a second row dated the 9th goes after the existing one.
		/// </summary>
		private void SetCostItems()
		{
			bool isInsert = false; 
			CostItem newCostItem;

			string strCostCurrencyABR = "";
		
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;		
			this.labelPeriod.Text = "Период: " + this.m_strRollStartDate + " - " + this.m_strRollEndDate;
			this.listviewCostItems.Items.Clear();	

			int i=0, j=0;

			// Columns read from table 4 are 0 for the ID, 1 the date, 2 the name, 3 the sum, 4 the
			// article, 5 the currency and 6 the bank account.
			foreach( DataRow row in MainForm.GetMainForm().UserDatabase.Tables[4].Rows )
			{
				if ( this.m_iArticleID == (int)row[4] )
				{
					DateTime costItemStart = Convert.ToDateTime( row[1].ToString() );
					if ( costItemStart.Date >= (Convert.ToDateTime( this.m_strRollStartDate ).Date) )
					{
						DateTime costItemEnd = Convert.ToDateTime( row[1].ToString() );
						if ( costItemEnd.Date <= (Convert.ToDateTime( this.m_strRollEndDate ).Date) )
						{
							for( i=0; i<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++ )
							{
								if ( (int)row[5] == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0] )
								{
									strCostCurrencyABR = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString();
									break;
								}
							}

							newCostItem = new CostItem( row[0].ToString(), row[1].ToString(), row[2].ToString(), row[3].ToString(), row[5].ToString(), strCostCurrencyABR, row[6].ToString() );
							isInsert = false;
							if ( this.listviewCostItems.Items.Count > 0 )
							{
								for ( j=0; j<this.listviewCostItems.Items.Count; j++ )
								{
									DateTime costItemItemStart = Convert.ToDateTime( newCostItem.CostDate );
									if ( costItemItemStart.Date < (Convert.ToDateTime( this.listviewCostItems.Items[j].Text).Date) )
									{
										this.listviewCostItems.Items.Insert( j, newCostItem );
										isInsert = true;
										break;
									}
								}
							}
							if ( !(isInsert) )
							{
								this.listviewCostItems.Items.Add( newCostItem );
							}
						}
					}
				}
			}

			// Selecting the first item raises SelectedIndexChanged, which fills the payment box.
			// When the list is empty, the edit and delete commands are turned off instead.
			if ( this.listviewCostItems.Items.Count != 0 )
			{
				this.listviewCostItems.Items[0].Selected = true;
				this.MenuItem_EditCost.Enabled = true;
				this.MenuItem_DelCost.Enabled = true;
			}
			else
			{
				this.MenuItem_EditCost.Enabled = false;
				this.MenuItem_DelCost.Enabled = false;
			}
		
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Reads the bank account ID of the selected item, so at least one item must be selected. A
		/// value of -1 lists cash. Any other value finds the account in table 7 by its ID, then
		/// finds that account's bank in table 6 through column 4. It lists the account name, the
		/// account number, and the bank with its placement.
		/// </summary>
		private void SetMoneyType()
		{
			this.lbMoney.Items.Clear();
		
			this.m_iBankAccountID = Convert.ToInt32( ((CostItem)this.listviewCostItems.Items[this.listviewCostItems.SelectedIndices[0]]).BankAccountID );
			if ( this.m_iBankAccountID == -1 )
			{
				this.lbMoney.Items.Add( "Наличные средства" );
			}
			else
			{
				for ( int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++ )
				{
					if ( this.m_iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0] )
					{
						this.m_strBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
						this.m_strBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
						this.m_iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];

						for ( int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++ )
						{
							if ( this.m_iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0] )
							{
								this.m_strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
								this.m_strBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
								break;
							}
						}
						break;
					}
				}

				this.lbMoney.Items.Add( "Банковский счет <" + this.m_strBankAccountName + ">" );
				this.lbMoney.Items.Add( "Номер счета: " + this.m_strBankAccountNumber );
				this.lbMoney.Items.Add( "Банк: " + this.m_strBankName + " (" + this.m_strBankPlacement + ")" );
			}
		}

		private void CostForm_Load(object sender, System.EventArgs e)
		{		
			// Splits the width into thirds with offsets so that the name column is widest. At a
			// width of 234 this gives widths of 58, 101 and 73.
			this.listviewCostItems.Columns[0].Width = this.listviewCostItems.Width/3 - 20;
			this.listviewCostItems.Columns[1].Width = this.listviewCostItems.Width/3 + 23;
			this.listviewCostItems.Columns[2].Width = this.listviewCostItems.Width/3 - 5;

			// The period lives in PeriodRollsStore, so a later opening of this form starts from
			// the last period chosen.
			this.m_strRollStartDate = MainForm.GetMainForm().PeriodRollsStore.StartCostRollDate;
			this.m_strRollEndDate = MainForm.GetMainForm().PeriodRollsStore.EndCostRollDate;
			this.SetCostItems();
		}

		private void MenuItem_Close_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void listviewCostItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With nothing selected, the payment box is emptied and the item commands are
			// disabled, so edit and delete cannot be chosen without a selection.
			if ( this.listviewCostItems.SelectedIndices.Count == 0 )
			{
				this.lbMoney.Items.Clear();
				this.MenuItem_EditCost.Enabled = false;
				this.MenuItem_DelCost.Enabled = false;
			}
			else
			{
				this.MenuItem_EditCost.Enabled = true;
				this.MenuItem_DelCost.Enabled = true;

				this.SetMoneyType();
			}
		}

		private void MenuItem_Period_Click(object sender, System.EventArgs e)
		{
			PeriodForm wndPeriodForm = new PeriodForm();

			wndPeriodForm.StartDate = this.m_strRollStartDate;
			wndPeriodForm.EndDate = this.m_strRollEndDate;
			// Cancel leaves both the form's period and the stored period unchanged.
			if ( wndPeriodForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
			{
				return;
			}

			this.m_strRollStartDate = wndPeriodForm.StartDate;
			this.m_strRollEndDate = wndPeriodForm.EndDate;
			
			// Stored back so that the next opening of this form uses the same period.
			MainForm.GetMainForm().PeriodRollsStore.StartCostRollDate = this.m_strRollStartDate;
			MainForm.GetMainForm().PeriodRollsStore.EndCostRollDate = this.m_strRollEndDate;

			this.SetCostItems();
		}

		/// <summary>
		/// Builds a new table 4 row from the dialog's strings: date, name, sum, this form's
		/// article, currency, and the bank account or -1 for cash. Column 0 is not set here. After
		/// the commit, the list is rebuilt.
		/// </summary>
		private void MenuItem_NewCost_Click(object sender, System.EventArgs e)
		{
			NewEditCostItemForm wndCostItemForm  = new NewEditCostItemForm();

			wndCostItemForm.SetOpenMode( 0 );
			if ( wndCostItemForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
			{
				return;
			}
			
			DataRow newRow = MainForm.GetMainForm().UserDatabase.Tables[4].NewRow();
			newRow[1] = Convert.ToDateTime( wndCostItemForm.CostDate );
			newRow[2] = wndCostItemForm.CostName;
			newRow[3] = Convert.ToDecimal( wndCostItemForm.CostSum ); 
			newRow[4] = this.m_iArticleID;
			newRow[5] = Convert.ToInt32( wndCostItemForm.CurrencyID );
			if ( wndCostItemForm.BankAccountID == "" )
			{
				newRow[6] = -1;
			}
			else
			{
				newRow[6] = Convert.ToInt32( wndCostItemForm.BankAccountID );
			}

			try
			{
				MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Add(newRow);
				MainForm.GetMainForm().UserDatabase.Tables[4].AcceptChanges();
			}
			catch( Exception )
			{ 
				System.Windows.Forms.MessageBox.Show( "Ошибка при добавлении элемента расхода!", "Личный бюджет", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxDefaultButton.Button1 );
				return;
			}
			
			this.SetCostItems();
			// Selects the item with the latest date in the sorted list, which raises the selection
			// handler.
			if ( this.listviewCostItems.Items.Count != 0 )
			{
				this.listviewCostItems.Items[listviewCostItems.Items.Count - 1].Selected = true;
			}
		}

		/// <summary>
		/// Prefills the dialog from the selected item and from the bank account fields left by
		/// SetMoneyType, so it depends on the selection change having run for this item. Before the
		/// dialog opens, the table row is located by comparing column 0, as text, with the item's
		/// ID.
		/// </summary>
		private void MenuItem_EditCost_Click(object sender, System.EventArgs e)
		{
			NewEditCostItemForm wndCostItemForm  = new NewEditCostItemForm();

			wndCostItemForm.SetOpenMode( 1 );
				
			string strCostID = "";
			int rowPos = 0;

			int currentIndex = this.listviewCostItems.SelectedIndices[0];

			strCostID = ((CostItem)this.listviewCostItems.Items[currentIndex]).CostID;
			wndCostItemForm.CostDate = ((CostItem)this.listviewCostItems.Items[currentIndex]).CostDate;
			wndCostItemForm.CostName = ((CostItem)this.listviewCostItems.Items[currentIndex]).CostName;
			wndCostItemForm.CostSum = ((CostItem)this.listviewCostItems.Items[currentIndex]).CostSum;
			wndCostItemForm.CurrencyID = ((CostItem)this.listviewCostItems.Items[currentIndex]).CurrencyID;
			wndCostItemForm.CurrencyABR = ((CostItem)this.listviewCostItems.Items[currentIndex]).CurrencyABR;
			if ( this.m_iBankAccountID == -1 )
			{
				wndCostItemForm.BankAccountID = "";
			}
			else
			{
				wndCostItemForm.BankAccountID = this.m_iBankAccountID.ToString();
				wndCostItemForm.BankAccountName = this.m_strBankAccountName;
			}

			for ( int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; i++ )
			{
				if ( MainForm.GetMainForm().UserDatabase.Tables[4].Rows[i][0].ToString() == strCostID )
				{
					rowPos = i;
					break;
				}
			}

			if ( wndCostItemForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
			{
				return;
			}
			// OK without changes writes nothing.
			if ( !(wndCostItemForm.DataChanged) )
			{
				return;
			}

			try
			{
				MainForm.GetMainForm().UserDatabase.Tables[4].Rows[rowPos][1] = Convert.ToDateTime( wndCostItemForm.CostDate );
				MainForm.GetMainForm().UserDatabase.Tables[4].Rows[rowPos][2] = wndCostItemForm.CostName;
				MainForm.GetMainForm().UserDatabase.Tables[4].Rows[rowPos][3] = Convert.ToDecimal( wndCostItemForm.CostSum ); 
				MainForm.GetMainForm().UserDatabase.Tables[4].Rows[rowPos][5] = Convert.ToInt32( wndCostItemForm.CurrencyID );
				if ( wndCostItemForm.BankAccountID == "" )
				{
					MainForm.GetMainForm().UserDatabase.Tables[4].Rows[rowPos][6] = -1;
				}
				else
				{
					MainForm.GetMainForm().UserDatabase.Tables[4].Rows[rowPos][6] = Convert.ToInt32( wndCostItemForm.BankAccountID );
				}

				MainForm.GetMainForm().UserDatabase.Tables[4].AcceptChanges();
			}
			catch( Exception )
			{ 
				System.Windows.Forms.MessageBox.Show( "Ошибка при изменении элемента расхода!", "Личный бюджет", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxDefaultButton.Button1 );
				return;
			}
			
			this.SetCostItems();
			// Rebuilding can move the item to a new position when its date changed, so it is found
			// again by ID to reselect it.
			for (int i=0; i<this.listviewCostItems.Items.Count; i++ )
			{
				if ( ((CostItem)this.listviewCostItems.Items[i]).CostID == strCostID )
				{
					this.listviewCostItems.Items[i].Selected = true;
					break;
				}
			} 

		}

		/// <summary>
		/// Asks for confirmation, finds the table row of the selected item by its ID text, deletes
		/// that row and commits, then rebuilds the list.
		/// </summary>
		private void MenuItem_DelCost_Click(object sender, System.EventArgs e)
		{
			if ( System.Windows.Forms.MessageBox.Show( "Расход будет удален. Продолжить?", "Личный бюджет", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1 ) == System.Windows.Forms.DialogResult.No )
			{
				return;
			}

			string strCostID = "";
			int rowPos = 0;

			int currentIndex = this.listviewCostItems.SelectedIndices[0];
			strCostID = ((CostItem)this.listviewCostItems.Items[currentIndex]).CostID;
			for ( int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; i++ )
			{
				if ( MainForm.GetMainForm().UserDatabase.Tables[4].Rows[i][0].ToString() == strCostID )
				{
					rowPos = i;
					break;
				}
			}    
		
			try
			{
				// Delete followed by AcceptChanges removes the row from the table at once.
				MainForm.GetMainForm().UserDatabase.Tables[4].Rows[rowPos].Delete();
				MainForm.GetMainForm().UserDatabase.Tables[4].AcceptChanges();
			}
			catch( Exception )
			{ 
				System.Windows.Forms.MessageBox.Show( "Ошибка при удалении элемента расхода!", "Личный бюджет", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxDefaultButton.Button1 );
				return;
			}

			this.SetCostItems();
			// Rebuilding selects nothing when the list is empty, so the payment box left from the
			// deleted item is cleared here.
			if ( this.listviewCostItems.Items.Count == 0 )
			{
				this.lbMoney.Items.Clear();
			}
		}

		private void MenuItem_SaldoMoney_Click(object sender, System.EventArgs e)
		{
			PersonalBudgetPPC.Money.SaldoMoneyForm wndSaldoForm = new PersonalBudgetPPC.Money.SaldoMoneyForm();

			wndSaldoForm.ShowDialog();
		}

		/// <summary>
		/// Toggles the column widths, using the menu text as the state. Widening measures the
		/// longest text in each column and multiplies its length by the per-character width. It
		/// uses that width only if it exceeds the column's default share. Example: a 10-character
		/// date gives 80, which is above the default 58, so column 0 becomes 80 wide. With no
		/// items, the menu text still flips but the widths stay as they are.
		/// </summary>
		private void MenuItem_ColSize_Click(object sender, System.EventArgs e)
		{
			int itemSize0 = 0; 
			int itemSize1 = 0; 
			int itemSize2 = 0;
			
			if ( this.MenuItem_ColSize.Text == "Колонки - Расширить" )
			{
				this.MenuItem_ColSize.Text = "Колонки - Оригинальные";

				if ( this.listviewCostItems.Items.Count == 0 )
				{
					return;
				}

				for ( int i=0; i<this.listviewCostItems.Items.Count; i++ )
				{
					if ( this.listviewCostItems.Items[i].SubItems[0].Text.Length > itemSize0 )
					{
						itemSize0 = this.listviewCostItems.Items[i].SubItems[0].Text.Length;
					}
					if ( this.listviewCostItems.Items[i].SubItems[1].Text.Length > itemSize1 )
					{
						itemSize1 = this.listviewCostItems.Items[i].SubItems[1].Text.Length;
					}
					if ( this.listviewCostItems.Items[i].SubItems[2].Text.Length > itemSize2 )
					{
						itemSize2 = this.listviewCostItems.Items[i].SubItems[2].Text.Length;
					}
				}	
									
				if ( (itemSize0 * this.m_iFontListViewSize) > (this.listviewCostItems.Width/3 - 20) )
				{
					this.listviewCostItems.Columns[0].Width = this.m_iFontListViewSize * itemSize0; 
				}
				else
				{
					this.listviewCostItems.Columns[0].Width = this.listviewCostItems.Width/3 - 20; 
				}
				
				if ( (itemSize1 * this.m_iFontListViewSize) > (this.listviewCostItems.Width/3  + 23) )
				{
					this.listviewCostItems.Columns[1].Width = this.m_iFontListViewSize * itemSize1;
				}
				else
				{
					this.listviewCostItems.Columns[1].Width = this.listviewCostItems.Width/3 + 23;
				}

				if ( (itemSize2 * this.m_iFontListViewSize) > (this.listviewCostItems.Width/3 - 5) )
				{
					this.listviewCostItems.Columns[2].Width = this.m_iFontListViewSize * itemSize2; 
				}
				else
				{
					this.listviewCostItems.Columns[2].Width = this.listviewCostItems.Width/3 - 5;
				}
			}
			else
			{
				// Restores the same default thirds used at load.
				this.MenuItem_ColSize.Text = "Колонки - Расширить";

				this.listviewCostItems.Columns[0].Width = this.listviewCostItems.Width/3 - 20; 
				this.listviewCostItems.Columns[1].Width = this.listviewCostItems.Width/3 + 23;
				this.listviewCostItems.Columns[2].Width = this.listviewCostItems.Width/3 - 5;
			}
		}
	}
}
