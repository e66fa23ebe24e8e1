/*
 * A reusable panel for expense or income listings. It holds a three-column details list whose rows
 * are cast to RollItem, plus read-only fields below for the selected entry's article, its money
 * source and a total. The host fills the list and the article and total boxes through the exposed
 * properties, and sets RollType, which decides whether column 2 or column 3 gets the wide default
 * width. Selecting a row shows its article and looks up its bank account and bank in the shared
 * user database. The context menu toggles between text-fitted and default column widths, using the
 * menu item's own text as the toggle state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PersonalBudgetPPC;

namespace PersonalBudgetPPC.Rolls
{
	public class RollsUserCtrl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listviewRoll;
		private System.Windows.Forms.TextBox txtArticle;
		private System.Windows.Forms.ListBox lbMoney;
		private System.Windows.Forms.TextBox txtTotalSum;
		private System.Windows.Forms.ContextMenu contextmenuMain;
		private System.Windows.Forms.MenuItem MenuItem_ColSize;
		private System.Windows.Forms.ColumnHeader clmn1;
		private System.Windows.Forms.ColumnHeader clmn2;
		private System.Windows.Forms.ColumnHeader clmn3;

		private int m_iRollType;		// 0 - расходы; 1 - доходы
		/// <summary>
		/// Estimated pixels per character when fitting columns to text. At 8, a 12-character cell
		/// asks for 96 pixels.
		/// </summary>
		private int m_iFontListViewSize = 8;

		/// <summary>
		/// Write-only, and any value other than 0 takes the income branch when columns are sized.
		/// </summary>
		public int RollType
		{
			set {
				// 0 - расходы; 1 - доходы
				m_iRollType = value;
			}
		}
		/// <summary>
		/// These expose the inner controls themselves, so callers change their contents directly
		/// instead of passing data through this control.
		/// </summary>
		public System.Windows.Forms.ListView RollDetail { get { return listviewRoll; } }
		public System.Windows.Forms.TextBox AtrticleName { get { return txtArticle; } }
		public System.Windows.Forms.TextBox TotalSum { get { return txtTotalSum; } }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.listviewRoll = new System.Windows.Forms.ListView();
			this.clmn1 = new System.Windows.Forms.ColumnHeader();
			this.clmn2 = new System.Windows.Forms.ColumnHeader();
			this.clmn3 = new System.Windows.Forms.ColumnHeader();
			this.contextmenuMain = new System.Windows.Forms.ContextMenu();
			this.MenuItem_ColSize = new System.Windows.Forms.MenuItem();
			this.txtArticle = new System.Windows.Forms.TextBox();
			this.lbMoney = new System.Windows.Forms.ListBox();
			this.txtTotalSum = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// listviewRoll
			// 
			this.listviewRoll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listviewRoll.Columns.Add(this.clmn1);
			this.listviewRoll.Columns.Add(this.clmn2);
			this.listviewRoll.Columns.Add(this.clmn3);
			this.listviewRoll.ContextMenu = this.contextmenuMain;
			this.listviewRoll.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listviewRoll.FullRowSelect = true;
			this.listviewRoll.Location = new System.Drawing.Point(0, 0);
			this.listviewRoll.Name = "listviewRoll";
			this.listviewRoll.Size = new System.Drawing.Size(240, 179);
			this.listviewRoll.TabIndex = 1;
			this.listviewRoll.View = System.Windows.Forms.View.Details;
			this.listviewRoll.SelectedIndexChanged += new System.EventHandler(this.listviewRoll_SelectedIndexChanged);
			// 
			// clmn1
			// 
			this.clmn1.Text = "Колонка1";
			this.clmn1.Width = 70;
			// 
			// clmn2
			// 
			this.clmn2.Text = "Колонка2";
			this.clmn2.Width = 70;
			// 
			// clmn3
			// 
			this.clmn3.Text = "Колонка3";
			this.clmn3.Width = 70;
			// 
			// contextmenuMain
			// 
			this.contextmenuMain.MenuItems.Add(this.MenuItem_ColSize);
			// 
			// MenuItem_ColSize
			// 
			this.MenuItem_ColSize.Text = "Колонки - Расширить";
			this.MenuItem_ColSize.Click += new System.EventHandler(this.MenuItem_ColSize_Click);
			// 
			// txtArticle
			// 
			this.txtArticle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtArticle.BackColor = System.Drawing.Color.Gainsboro;
			this.txtArticle.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtArticle.ForeColor = System.Drawing.Color.MediumBlue;
			this.txtArticle.Location = new System.Drawing.Point(0, 178);
			this.txtArticle.Name = "txtArticle";
			this.txtArticle.ReadOnly = true;
			this.txtArticle.Size = new System.Drawing.Size(240, 19);
			this.txtArticle.TabIndex = 0;
			this.txtArticle.TabStop = false;
			this.txtArticle.Text = "Статья:";
			// 
			// lbMoney
			// 
			this.lbMoney.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbMoney.BackColor = System.Drawing.Color.Gainsboro;
			this.lbMoney.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbMoney.ForeColor = System.Drawing.Color.MediumBlue;
			this.lbMoney.Location = new System.Drawing.Point(0, 196);
			this.lbMoney.Name = "lbMoney";
			this.lbMoney.Size = new System.Drawing.Size(240, 54);
			this.lbMoney.TabIndex = 0;
			this.lbMoney.TabStop = false;
			// 
			// txtTotalSum
			// 
			this.txtTotalSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtTotalSum.BackColor = System.Drawing.Color.Gainsboro;
			this.txtTotalSum.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.txtTotalSum.Location = new System.Drawing.Point(0, 249);
			this.txtTotalSum.Name = "txtTotalSum";
			this.txtTotalSum.ReadOnly = true;
			this.txtTotalSum.Size = new System.Drawing.Size(240, 19);
			this.txtTotalSum.TabIndex = 0;
			this.txtTotalSum.TabStop = false;
			this.txtTotalSum.Text = "Итого:";
			// 
			// RollsUserCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.txtTotalSum);
			this.Controls.Add(this.lbMoney);
			this.Controls.Add(this.txtArticle);
			this.Controls.Add(this.listviewRoll);
			this.Name = "RollsUserCtrl";
			this.Size = new System.Drawing.Size(240, 268);
			this.ResumeLayout(false);

		}
		#endregion

		public RollsUserCtrl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Precondition: at least one list item is selected, which the selection handler checks
		/// before calling. Only the first selected item is used.
		/// </summary>
		private void SetMoneyType()
		{
		  int iBankAccountID    = 0;
		  string strBankAccount = "";
		  string strBankAccNum  = "";
		  int iBankID           = 0;
		  string strBank        = "";
		  string strBankCode    = "";

		  lbMoney.Items.Clear();

		  // Определяем id банковского счета
		  iBankAccountID = Convert.ToInt32(((RollItem)listviewRoll.Items[listviewRoll.SelectedIndices[0]]).BankAccountID);

		  // Bank account id -1 marks cash, which is shown as a single line with no lookup.
		  if (iBankAccountID == -1)
		  {
		    lbMoney.Items.Add("Наличные средства");
		    return;
		  }

		  // Определяем данные по банковскому счету
		  for (int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
		  {
		    // The matching account row in Tables[7] gives the name (column 1), number (column 2)
		    // and bank id (column 4). That bank id is then looked up in Tables[6] for the name
		    // (column 1) and code (column 2). Both searches stop at the first match, and if
		    // nothing matches the three lines are still added with empty values.
		    if (iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
		    {						
		      strBankAccount = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
		      strBankAccNum  = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
		      iBankID        = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];
		      
					for (int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
					{
						if (iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
						{						
							strBank     = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();		
							strBankCode = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
							break;
						}
					}
		      break;
		    }
		  }

		  lbMoney.Items.Add("Банковский счет <" + strBankAccount + ">");
		  lbMoney.Items.Add("Номер счета: " + strBankAccNum);
		  lbMoney.Items.Add("Банк: " + strBank + " (" + strBankCode + ")");
		}

		private void listviewRoll_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		  //
		  // Изменение выделенного элемента в listview с расходами\доходами
		  //
		  if (listviewRoll.SelectedIndices.Count == 0)
		  {
		    // With no selection the article box goes back to its bare label and the money lines
		    // are cleared.
		    txtArticle.Text = "Статья:";
		    lbMoney.Items.Clear();
		    return;
		  }

		  txtArticle.Text = "Статья: " + ((RollItem)listviewRoll.Items[listviewRoll.SelectedIndices[0]]).ArticleName;
		  SetMoneyType();
		}
		/// <summary>
		/// The menu item text is the only record of the current mode, so it must stay in step with
		/// the two literals compared and set here.
		/// </summary>
		private void MenuItem_ColSize_Click(object sender, System.EventArgs e)
		{
		  //
		  // Изменение форматирования listview
		  //
		  int iSize1 = 0;
		  int iSize2 = 0;
		  int iSize3 = 0;

		  //
		  // Расширить
		  //
		  if (MenuItem_ColSize.Text == "Колонки - Расширить")
		  {
		    // The label flips before the empty check, so on an empty list the mode toggles without
		    // resizing anything.
		    MenuItem_ColSize.Text = "Колонки - Оригинальные";

		    if (listviewRoll.Items.Count == 0)
		      return;

		    // Finds the longest text in each of the first three subitems. Every item must have at
		    // least three subitems, or the indexing throws.
		    for (int i=0; i<listviewRoll.Items.Count; i++)
		    {
		      if (listviewRoll.Items[i].SubItems[0].Text.Length > iSize1)
		        iSize1 = listviewRoll.Items[i].SubItems[0].Text.Length;

		      if (listviewRoll.Items[i].SubItems[1].Text.Length > iSize2)
		        iSize2 = listviewRoll.Items[i].SubItems[1].Text.Length;

		      if (listviewRoll.Items[i].SubItems[2].Text.Length > iSize3)
		        iSize3 = listviewRoll.Items[i].SubItems[2].Text.Length;
		    }
		    // Подгоняем ширину
				if (m_iRollType == 0)
				{
					// Расход
					//
					// Колонка 1
					if (iSize1 * m_iFontListViewSize > (listviewRoll.Width / 3 - 20))
					{
						// Each column takes the larger of its text estimate and its default. On a
						// 240-pixel list the expense defaults are 60, 75 and 103. A longest
						// first-column text of 10 characters gives 80, which beats 60, so column 1
						// becomes 80 wide.
						listviewRoll.Columns[0].Width = m_iFontListViewSize * iSize1 ;
					}
					else
					{
						listviewRoll.Columns[0].Width = (listviewRoll.Width / 3) - 20;
					}

					// Колонка 2
					if ((iSize2 * m_iFontListViewSize) > (listviewRoll.Width / 3 - 5))
					{
						listviewRoll.Columns[1].Width = m_iFontListViewSize * iSize2 ;
					}
					else
					{
						listviewRoll.Columns[1].Width = (listviewRoll.Width / 3) - 5;
					}

					// Колонка 3
					if (iSize3 * (m_iFontListViewSize) > (listviewRoll.Width / 3 + 23))
					{
						listviewRoll.Columns[2].Width = m_iFontListViewSize * iSize3;
					}
					else
					{
						listviewRoll.Columns[2].Width = (listviewRoll.Width / 3) + 23;
					}
				}
				else
				{
					// Доход
					// 
					// Колонка 1
					if (iSize1 * m_iFontListViewSize > (listviewRoll.Width / 3 - 20))
					{
						// Income swaps the defaults of columns 2 and 3, giving 60, 103 and 75 on a
						// 240-pixel list.
						listviewRoll.Columns[0].Width = m_iFontListViewSize * iSize1 ;
					}
					else
					{
						listviewRoll.Columns[0].Width = (listviewRoll.Width / 3) - 20;
					}

					// Колонка 2
					if ((iSize2 * m_iFontListViewSize) > (listviewRoll.Width / 3 + 23))
					{
						listviewRoll.Columns[1].Width = m_iFontListViewSize * iSize2 ;
					}
					else
					{
						listviewRoll.Columns[1].Width = (listviewRoll.Width / 3) + 23;
					}

					// Колонка 3
					if ((iSize3 * m_iFontListViewSize) > (listviewRoll.Width / 3 - 5))
					{
						listviewRoll.Columns[2].Width = m_iFontListViewSize * iSize3;
					}
					else
					{
						listviewRoll.Columns[2].Width = (listviewRoll.Width / 3) - 5;
					}
				}

		    return;
		  }

		  //
		  // Нормальное отображение
		  //
		  MenuItem_ColSize.Text = "Колонки - Расширить";
			// Restores the defaults, computed at click time from a third of the current list width
			// using integer division.
			if (m_iRollType == 0)
			{
				// Расход
				listviewRoll.Columns[0].Width = (listviewRoll.Width / 3) - 20;
				listviewRoll.Columns[1].Width = (listviewRoll.Width / 3) - 5;
				listviewRoll.Columns[2].Width = (listviewRoll.Width / 3) + 23;
			}
				else
			{
				// Доход
				listviewRoll.Columns[0].Width = (listviewRoll.Width / 3) - 20;
				listviewRoll.Columns[1].Width = (listviewRoll.Width / 3) + 23;
				listviewRoll.Columns[2].Width = (listviewRoll.Width / 3) - 5;
			}
		}
	}
}
