/*
 * Shows the income entries for one article within a date period and lets the user add, edit and
 * delete them. The entries live in a shared DataSet held by the main form. Load reads the period
 * from the main form's period store and calls SetProfitItems, which filters table 2 by article and
 * date, looks up each currency abbreviation in table 5, and inserts items in date order. Changing
 * the selection calls SetMoneyType, which fills the money box from tables 7 and 6 and caches the
 * bank account fields that the edit handler reuses. Each add, edit or delete is committed with
 * AcceptChanges and then the list is rebuilt.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using PersonalBudgetPPC.Money;

namespace PersonalBudgetPPC.Profits
{
	public class ProfitForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Close;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtBusiness;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtProfitArticle;
		private System.Windows.Forms.ListView listviewProfitItems;
		private System.Windows.Forms.ColumnHeader clmnProfitDate;
		private System.Windows.Forms.ColumnHeader clmnProfitSum;
		private System.Windows.Forms.ColumnHeader clmnProfitDescription;
		private System.Windows.Forms.ListBox lbMoney;
		private System.Windows.Forms.MenuItem MenuItem_Menu;
		private System.Windows.Forms.MenuItem MenuItem_NewProfit;
		private System.Windows.Forms.MenuItem MenuItem_EditProfit;
		private System.Windows.Forms.MenuItem MenuItem_DelProfit;
		private System.Windows.Forms.Label labelPeriod;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem MenuItem_Period;
		private System.Windows.Forms.ContextMenu contextmenuListView;
		private System.Windows.Forms.MenuItem MenuItem_ColSize;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem MenuItem_SaldoMoney;
		/// <summary>
		/// Period bounds kept as strings and parsed with Convert.ToDateTime wherever they are
		/// compared.
		/// </summary>
		private string		m_strRollStartDate;
		private string 		m_strRollEndDate;
		/// <summary>
		/// Bank account of the selected entry, set by SetMoneyType; -1 means the income was
		/// received in cash.
		/// </summary>
		private int			m_iBankAccountID;
		/// <summary>
		/// Name, number and bank details below are cached by SetMoneyType for the current selection
		/// and read again by MenuItem_EditProfit_Click.
		/// </summary>
		private string		m_strBankAccountName;
		private string		m_strBankAccountNumber;
		private int			m_iBankID;
		private string		m_strBankName;
		private string		m_strBankPlacement;
		/// <summary>
		/// Article whose entries are listed; it is matched against column 4 of table 2 and written
		/// into column 4 of new rows.
		/// </summary>
		private int 		m_iArticleID;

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

		/// <summary>
		/// Builds the menus, the read-only business and article boxes, the three-column list view
		/// with its context menu and the money box, and wires every handler used below.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Close = new System.Windows.Forms.MenuItem();
			this.MenuItem_Menu = new System.Windows.Forms.MenuItem();
			this.MenuItem_NewProfit = new System.Windows.Forms.MenuItem();
			this.MenuItem_EditProfit = new System.Windows.Forms.MenuItem();
			this.MenuItem_DelProfit = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.MenuItem_Period = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.txtBusiness = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtProfitArticle = new System.Windows.Forms.TextBox();
			this.listviewProfitItems = new System.Windows.Forms.ListView();
			this.clmnProfitDate = new System.Windows.Forms.ColumnHeader();
			this.clmnProfitSum = new System.Windows.Forms.ColumnHeader();
			this.clmnProfitDescription = new System.Windows.Forms.ColumnHeader();
			this.contextmenuListView = new System.Windows.Forms.ContextMenu();
			this.MenuItem_ColSize = new System.Windows.Forms.MenuItem();
			this.lbMoney = new System.Windows.Forms.ListBox();
			this.labelPeriod = new System.Windows.Forms.Label();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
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
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_NewProfit);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_EditProfit);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_DelProfit);
			this.MenuItem_Menu.MenuItems.Add(this.menuItem2);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_Period);
			this.MenuItem_Menu.MenuItems.Add(this.menuItem1);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_SaldoMoney);
			this.MenuItem_Menu.Text = "Меню";
			// 
			// MenuItem_NewProfit
			// 
			this.MenuItem_NewProfit.Text = "Новый...";
			this.MenuItem_NewProfit.Click += new System.EventHandler(this.MenuItem_NewProfit_Click);
			// 
			// MenuItem_EditProfit
			// 
			this.MenuItem_EditProfit.Text = "Изменить...";
			this.MenuItem_EditProfit.Click += new System.EventHandler(this.MenuItem_EditProfit_Click);
			// 
			// MenuItem_DelProfit
			// 
			this.MenuItem_DelProfit.Text = "Удалить";
			this.MenuItem_DelProfit.Click += new System.EventHandler(this.MenuItem_DelProfit_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "-";
			// 
			// MenuItem_Period
			// 
			this.MenuItem_Period.Text = "Период...";
			this.MenuItem_Period.Click += new System.EventHandler(this.MenuItem_Period_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(3, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(78, 15);
			this.label1.Text = "Деятельность:";
			// 
			// txtBusiness
			// 
			this.txtBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtBusiness.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtBusiness.Location = new System.Drawing.Point(87, 6);
			this.txtBusiness.Name = "txtBusiness";
			this.txtBusiness.ReadOnly = true;
			this.txtBusiness.Size = new System.Drawing.Size(150, 19);
			this.txtBusiness.TabIndex = 0;
			this.txtBusiness.TabStop = false;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(3, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 15);
			this.label2.Text = "Статья:";
			// 
			// txtProfitArticle
			// 
			this.txtProfitArticle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtProfitArticle.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtProfitArticle.Location = new System.Drawing.Point(52, 30);
			this.txtProfitArticle.Name = "txtProfitArticle";
			this.txtProfitArticle.ReadOnly = true;
			this.txtProfitArticle.Size = new System.Drawing.Size(185, 19);
			this.txtProfitArticle.TabIndex = 0;
			this.txtProfitArticle.TabStop = false;
			// 
			// listviewProfitItems
			// 
			this.listviewProfitItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listviewProfitItems.BackColor = System.Drawing.Color.Honeydew;
			this.listviewProfitItems.Columns.Add(this.clmnProfitDate);
			this.listviewProfitItems.Columns.Add(this.clmnProfitSum);
			this.listviewProfitItems.Columns.Add(this.clmnProfitDescription);
			this.listviewProfitItems.ContextMenu = this.contextmenuListView;
			this.listviewProfitItems.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listviewProfitItems.FullRowSelect = true;
			this.listviewProfitItems.Location = new System.Drawing.Point(3, 73);
			this.listviewProfitItems.Name = "listviewProfitItems";
			this.listviewProfitItems.MultiSelect = false;
			this.listviewProfitItems.Size = new System.Drawing.Size(234, 138);
			this.listviewProfitItems.TabIndex = 1;
			this.listviewProfitItems.View = System.Windows.Forms.View.Details;
			this.listviewProfitItems.SelectedIndexChanged += new System.EventHandler(this.listviewProfitItems_SelectedIndexChanged);
			// 
			// clmnProfitDate
			// 
			this.clmnProfitDate.Text = "Дата";
			this.clmnProfitDate.Width = 63;
			// 
			// clmnProfitSum
			// 
			this.clmnProfitSum.Text = "Сумма";
			this.clmnProfitSum.Width = 65;
			// 
			// clmnProfitDescription
			// 
			this.clmnProfitDescription.Text = "Примечание";
			this.clmnProfitDescription.Width = 102;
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
			// lbMoney
			// 
			this.lbMoney.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbMoney.BackColor = System.Drawing.Color.Gainsboro;
			this.lbMoney.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbMoney.ForeColor = System.Drawing.Color.MediumBlue;
			this.lbMoney.Location = new System.Drawing.Point(3, 210);
			this.lbMoney.Name = "lbMoney";
			this.lbMoney.Size = new System.Drawing.Size(234, 54);
			this.lbMoney.TabIndex = 2;
			// 
			// labelPeriod
			// 
			this.labelPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelPeriod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelPeriod.Location = new System.Drawing.Point(3, 54);
			this.labelPeriod.Name = "labelPeriod";
			this.labelPeriod.Size = new System.Drawing.Size(234, 15);
			this.labelPeriod.Text = "Период:";
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "-";
			// 
			// MenuItem_SaldoMoney
			// 
			this.MenuItem_SaldoMoney.Text = "Денежные средства";
			this.MenuItem_SaldoMoney.Click += new System.EventHandler(this.MenuItem_SaldoMoney_Click);
			// 
			// ProfitForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Text = "Доходы";
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.labelPeriod);
			this.Controls.Add(this.lbMoney);
			this.Controls.Add(this.listviewProfitItems);
			this.Controls.Add(this.txtProfitArticle);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtBusiness);
			this.Controls.Add(this.label1);
			this.Menu = this.menuMain;
			this.Name = "ProfitForm";
			this.Load += new System.EventHandler(this.ProfitForm_Load);
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Write-only; the text goes into the read-only business box.
		/// </summary>
		public string BusinessName
		{
			set
			{
				this.txtBusiness.Text = value;
			}
		}

		/// <summary>
		/// Treated as pixels per character when MenuItem_ColSize_Click widens the columns.
		/// </summary>
		private int m_iFontListViewSize = 8;

		/// <summary>
		/// Must be set before the form is shown, because Load calls SetProfitItems, which filters
		/// on this value.
		/// </summary>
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
				this.txtProfitArticle.Text = value;
			}
		}
		
		public ProfitForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Rebuilds the list from table 2, where the columns read are 0 id, 1 date, 2 sum, 3 note,
		/// 4 article, 5 currency and 6 bank account.
		/// </summary>
		private void SetProfitItems()
		{
			bool b_flag = false;

			ProfitItem pr_item;

			string str_curr_abr = "";

			// The wait cursor is restored at the end of the method.
			Cursor.Current = Cursors.WaitCursor;

			this.labelPeriod.Text = "Период: " + 
				this.m_strRollStartDate + " - " + this.m_strRollEndDate;

			this.listviewProfitItems.Items.Clear();

			for (int i=0;i<MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count;i = i + 1)
			{
				if (this.m_iArticleID == (int)MainForm.GetMainForm().UserDatabase.
					Tables[2].Rows[i][4])
				{
					// Both bounds are inclusive and compared by .Date, so the time of day is
					// ignored: with a period of 01.01–31.01, a row dated 31.01 14:00 is listed.
					if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.
						Tables[2].Rows[i][1].ToString()).Date >= 
						Convert.ToDateTime(this.m_strRollStartDate).Date)
					{
						if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.
							Tables[2].Rows[i][1].ToString()).Date <= 
							Convert.ToDateTime(this.m_strRollEndDate).Date)
						{
							// If no currency row matches, str_curr_abr keeps the value it had for
							// an earlier row, or "" for the first one.
							for (int j=0;j<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count;j++)
							{
								if ((int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][5] ==
									(int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][0])
								{
									str_curr_abr = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][2].ToString();
									break;
								}
							}
							pr_item = new ProfitItem(
								MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][0].ToString(),
								MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][1].ToString(),
								MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][2].ToString(),
								MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][3].ToString(),
								MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][5].ToString(),
								str_curr_abr,
								MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][6].ToString());

							// Insertion sort by date: the new item goes before the first item with
							// a strictly later date, so equal dates keep table order. With dates
							// 05 and 10 listed, 07 goes in at index 1 and a second 10 is appended.
							b_flag = false;

							if (this.listviewProfitItems.Items.Count > 0)
							{
								for (int k=0;k<this.listviewProfitItems.Items.Count;k++)
								{
									DateTime dt_new = Convert.ToDateTime(pr_item.ProfitDate);

									if (dt_new.Date < Convert.ToDateTime(this.listviewProfitItems.Items[k].Text).Date)
									{
										this.listviewProfitItems.Items.Insert(k,pr_item);
										b_flag = true;

										break;
									}
								}
							}

							if (b_flag == false)
							{
								this.listviewProfitItems.Items.Add(pr_item);
							}
						}
					}
				}
			}

			// Selecting the first item raises SelectedIndexChanged, which fills the money box
			// through SetMoneyType.
			if (this.listviewProfitItems.Items.Count != 0)
			{
				this.listviewProfitItems.Items[0].Selected = true;
				this.MenuItem_EditProfit.Enabled = true;
				this.MenuItem_DelProfit.Enabled = true;
			}
			else
			{
				this.MenuItem_EditProfit.Enabled = false;
				this.MenuItem_DelProfit.Enabled = false;
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Needs a selected item, since it reads SelectedIndices[0].
		/// </summary>
		private void SetMoneyType()
		{
			this.lbMoney.Items.Clear();

			this.m_iBankAccountID = Convert.ToInt32(
				((ProfitItem)this.listviewProfitItems.Items[this.listviewProfitItems.SelectedIndices[0]]).BankAccountID);

			// For cash the bank fields are not updated and keep their previous values.
			if (this.m_iBankAccountID == -1)
			{
				this.lbMoney.Items.Add("Наличные средства");
				return;
			}

			// Table 7 supplies the account (0 id, 1 name, 2 number, 4 bank id), and table 6
			// supplies the bank (0 id, 1 name, 2 placement).
			for (int i=0;i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count;i++)
			{
				if (this.m_iBankAccountID == 
					(int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
				{
					this.m_strBankAccountName = 
						MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
					this.m_strBankAccountNumber = 
						MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
					
					this.m_iBankID = 
						(int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];

					for (int j=0;j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count;j++)
					{
						if (this.m_iBankID == 
							(int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
						{
							this.m_strBankName = 
								MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
							this.m_strBankPlacement = 
								MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
							break;
						}
					}

					break;
				}
			}

			this.lbMoney.Items.Add("Банковский счет <" + this.m_strBankAccountName + ">");
			this.lbMoney.Items.Add("Номер счета: " + this.m_strBankAccountNumber);
			this.lbMoney.Items.Add("Банк: " + this.m_strBankName + " (" + this.m_strBankPlacement + ")");
		}

		/// <summary>
		/// Splits the list width into thirds with fixed offsets. At the designed width of 234 this
		/// gives 58, 73 and 101 pixels. The same values are used by MenuItem_ColSize_Click as the
		/// original widths.
		/// </summary>
		private void ProfitForm_Load(object sender, System.EventArgs e)
		{
			this.listviewProfitItems.Columns[0].Width = this.listviewProfitItems.Width/3 - 20;
			this.listviewProfitItems.Columns[1].Width = this.listviewProfitItems.Width/3 - 5;
			this.listviewProfitItems.Columns[2].Width = this.listviewProfitItems.Width/3 + 23;

			this.m_strRollStartDate = MainForm.GetMainForm().PeriodRollsStore.StartProfitRollDate;
			this.m_strRollEndDate = MainForm.GetMainForm().PeriodRollsStore.EndProfitRollDate;

			this.SetProfitItems();
		}

		/// <summary>
		/// Setting DialogResult closes the form when it is shown modally.
		/// </summary>
		private void MenuItem_Close_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Also fires when the selection is cleared, with no selected indices; the money box is
		/// then emptied and edit and delete are disabled.
		/// </summary>
		private void listviewProfitItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.listviewProfitItems.SelectedIndices.Count == 0)
			{
				this.lbMoney.Items.Clear();
				this.MenuItem_EditProfit.Enabled = false;
				this.MenuItem_DelProfit.Enabled = false;

				return;
			}

			this.MenuItem_EditProfit.Enabled = true;
			this.MenuItem_DelProfit.Enabled = true;

			this.SetMoneyType();
		}

		/// <summary>
		/// The chosen period is written back to PeriodRollsStore, so it is still in place the next
		/// time Load reads it.
		/// </summary>
		private void MenuItem_Period_Click(object sender, System.EventArgs e)
		{
			PeriodForm pf = new PeriodForm();

			pf.StartDate = this.m_strRollStartDate;
			pf.EndDate = this.m_strRollEndDate;

			if (pf.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}	
			
			this.m_strRollStartDate = pf.StartDate;
			this.m_strRollEndDate = pf.EndDate;

			MainForm.GetMainForm().PeriodRollsStore.StartProfitRollDate = this.m_strRollStartDate;
			MainForm.GetMainForm().PeriodRollsStore.EndProfitRollDate = this.m_strRollEndDate;

			this.SetProfitItems();
		}

		/// <summary>
		/// Mode 0 opens the dialog empty. Column 0 of the new row is not set here.
		/// </summary>
		private void MenuItem_NewProfit_Click(object sender, System.EventArgs e)
		{
			NewEditProfitItemForm nw = new NewEditProfitItemForm();

			nw.SetOpenMode(0);

			if (nw.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			DataRow row = MainForm.GetMainForm().UserDatabase.Tables[2].NewRow();
			
			row[1] = Convert.ToDateTime(nw.ProfitDate);
			row[2] = Convert.ToDecimal(nw.ProfitSum);
			row[3] = nw.ProfitAddInfo;
			row[4] = this.m_iArticleID;
			row[5] = Convert.ToInt32(nw.CurrencyID);
			// An empty bank account from the dialog is stored as -1, the same cash marker that
			// SetMoneyType checks.
			if (nw.BankAccountID == "")
			{
				row[6] = -1;
			}
			else
			{
				row[6] = Convert.ToInt32(nw.BankAccountID);
			}
			
			try
			{
				MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Add(row);
				// AcceptChanges commits the new row, so the table holds no pending changes.
				MainForm.GetMainForm().UserDatabase.Tables[2].AcceptChanges();
			}
			catch(Exception)
			{
				MessageBox.Show("Ошибка при добавлении элемента дохода!",
					"Личный бюджет",
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand,
					MessageBoxDefaultButton.Button1);
				return;
			}

			this.SetProfitItems();

			// Selects the last item, which under the date ordering is the entry with the latest
			// date.
			if (this.listviewProfitItems.Items.Count != 0)
			{
				this.listviewProfitItems.Items[this.listviewProfitItems.Items.Count-1].Selected = true;
			}
		}

		/// <summary>
		/// Mode 1 fills the dialog from the selected item. The bank account comes from the fields
		/// SetMoneyType cached when that item was selected.
		/// </summary>
		private void MenuItem_EditProfit_Click(object sender, System.EventArgs e)
		{
			NewEditProfitItemForm nw = new NewEditProfitItemForm();
			nw.SetOpenMode(1);

			string str_profit_id = "";
			int i_prof_id = 0;				
			int idx = this.listviewProfitItems.SelectedIndices[0];

			str_profit_id = ((ProfitItem)this.listviewProfitItems.Items[idx]).ProfitID;

			nw.ProfitDate = ((ProfitItem)this.listviewProfitItems.Items[idx]).ProfitDate;
			nw.ProfitSum = ((ProfitItem)this.listviewProfitItems.Items[idx]).ProfitSum;
			nw.ProfitAddInfo = ((ProfitItem)this.listviewProfitItems.Items[idx]).ProfitAddInfo;
			nw.CurrencyID = ((ProfitItem)this.listviewProfitItems.Items[idx]).CurrencyID;
			nw.CurrencyABR = ((ProfitItem)this.listviewProfitItems.Items[idx]).CurrencyABR;

			if (this.m_iBankAccountID == -1)
			{
				nw.BankAccountID = "";
			}
			else
			{
				nw.BankAccountID = this.m_iBankAccountID.ToString();
				nw.BankAccountName = this.m_strBankAccountName;
			}

			// Finds the table row by comparing ids as strings; i_prof_id stays 0 if nothing
			// matches.
			for (int i=0;i<MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count;i++)
			{
				if (MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][0].ToString() == str_profit_id)
				{
					i_prof_id = i;
					break;
				}
			}

			if (nw.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			// An unchanged dialog leaves the table and the list untouched.
			if (!nw.DataChanged)   //Данные не изменились
			{
				return;
			}

			try
			{
				MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i_prof_id][1] = Convert.ToDateTime(nw.ProfitDate);
				MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i_prof_id][2] = Convert.ToDecimal(nw.ProfitSum);
				MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i_prof_id][3] = nw.ProfitAddInfo;
				MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i_prof_id][5] = Convert.ToInt32(nw.CurrencyID);
				if (nw.BankAccountID == "")
				{
					MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i_prof_id][6] = -1;
				}
				else
				{
					MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i_prof_id][6] = Convert.ToInt32(nw.BankAccountID);
				}

				MainForm.GetMainForm().UserDatabase.Tables[2].AcceptChanges();
			}
			catch(Exception)
			{
				MessageBox.Show("Ошибка при изменении элемента дохода!",
					"Личный бюджет",
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand,
					MessageBoxDefaultButton.Button1);
				return;
			}

			// After the rebuild the edited entry is selected again by its id, because a new date
			// can move it to another index.
			this.SetProfitItems();

			for (int i=0;i<this.listviewProfitItems.Items.Count;i++)
			{
				if (((ProfitItem)this.listviewProfitItems.Items[i]).ProfitID == str_profit_id)
				{
					this.listviewProfitItems.Items[i].Selected = true;
					break;
				}
			}
		}

		/// <summary>
		/// Asks for confirmation, then locates the table row by the selected item's id, as the edit
		/// handler does.
		/// </summary>
		private void MenuItem_DelProfit_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Доход будет удален. Продолжить?",
				"Личный бюджет",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Exclamation,
				MessageBoxDefaultButton.Button1) == DialogResult.No)
			{
				return;
			}

			string str_profit_id = "";
			int i_prof_id = 0;				
			int idx = this.listviewProfitItems.SelectedIndices[0];

			str_profit_id = ((ProfitItem)this.listviewProfitItems.Items[idx]).ProfitID;

			for (int i=0;i<MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count;i++)
			{
				if (MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][0].ToString() == str_profit_id)
				{
					i_prof_id = i;
					break;
				}
			}
			
			try
			{
				// Delete followed by AcceptChanges removes the row from the table entirely rather
				// than leaving it marked as deleted.
				MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i_prof_id].Delete();
				MainForm.GetMainForm().UserDatabase.Tables[2].AcceptChanges();
			}
			catch(Exception)
			{
				MessageBox.Show("Ошибка при удалении элемента дохода!",
					"Личный бюджет",
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand,
					MessageBoxDefaultButton.Button1);
				return;
			}

			this.SetProfitItems();

			// When items remain, SetProfitItems has already selected the first one and refreshed
			// the money box; an empty list must be cleared here.
			if (this.listviewProfitItems.Items.Count == 0)
			{
				this.lbMoney.Items.Clear();
			}
		}

		/// <summary>
		/// Opens the money balance form modally; its result is not used.
		/// </summary>
		private void MenuItem_SaldoMoney_Click(object sender, System.EventArgs e)
		{
			SaldoMoneyForm ss = new SaldoMoneyForm();
			
			ss.ShowDialog();
		}

		/// <summary>
		/// The menu text doubles as the toggle state. Expanding sets each column to its longest
		/// text length times m_iFontListViewSize, but never below the original width. A
		/// 20-character note gives 160, which exceeds the original 101, so the column becomes 160.
		/// </summary>
		private void MenuItem_ColSize_Click(object sender, System.EventArgs e)
		{
			int i_first_len = 0;
			int i_second_len = 0;
			int i_third_len = 0;

			if (this.MenuItem_ColSize.Text == "Колонки - Расширить")
			{
				this.MenuItem_ColSize.Text = "Колонки - Оригинальные";

				// With no items the text still switches to the expanded state, while the widths
				// stay as they were.
				if (this.listviewProfitItems.Items.Count == 0)
				{
					return;
				}

				for (int i=0;i<this.listviewProfitItems.Items.Count;i++)
				{
					if (this.listviewProfitItems.Items[i].SubItems[0].Text.Length > i_first_len)
					{
						i_first_len = this.listviewProfitItems.Items[i].SubItems[0].Text.Length;
					}

					if (this.listviewProfitItems.Items[i].SubItems[1].Text.Length > i_second_len)
					{
						i_second_len = this.listviewProfitItems.Items[i].SubItems[1].Text.Length;
					}

					if (this.listviewProfitItems.Items[i].SubItems[2].Text.Length > i_third_len)
					{
						i_third_len = this.listviewProfitItems.Items[i].SubItems[2].Text.Length;
					}
				}
			
				//Определяем ширину 1-й колонки
				if (i_first_len * m_iFontListViewSize > this.listviewProfitItems.Width/3 - 20)
				{
					this.listviewProfitItems.Columns[0].Width = m_iFontListViewSize * i_first_len;
				}
				else
				{
					this.listviewProfitItems.Columns[0].Width = this.listviewProfitItems.Width/3 - 20;
				}

				//Определяем ширину 2-й колонки
				if (i_second_len * m_iFontListViewSize > this.listviewProfitItems.Width/3 - 5)
				{
					this.listviewProfitItems.Columns[1].Width = m_iFontListViewSize * i_second_len;
				}
				else
				{
					this.listviewProfitItems.Columns[1].Width = this.listviewProfitItems.Width/3 - 5;
				}

				//Определяем ширину 3-й колонки
				if (i_third_len * m_iFontListViewSize > this.listviewProfitItems.Width/3 + 23)
				{
					this.listviewProfitItems.Columns[2].Width = m_iFontListViewSize * i_third_len;
				}
				else
				{
					this.listviewProfitItems.Columns[2].Width = this.listviewProfitItems.Width/3 + 23;
				}
			}
			else
			{
				// Restores the same widths that ProfitForm_Load sets.
				this.MenuItem_ColSize.Text = "Колонки - Расширить";

				this.listviewProfitItems.Columns[0].Width = this.listviewProfitItems.Width/3 - 20;
				this.listviewProfitItems.Columns[1].Width = this.listviewProfitItems.Width/3 - 5;
				this.listviewProfitItems.Columns[2].Width = this.listviewProfitItems.Width/3 + 23;
			}
		}
	}
}
