/*
 * Shows a journal of income or cost entries for one business within a date range, with one tab per
 * currency. Before showing the form, the caller calls SetRollType and sets BusinessID,
 * BusinessName, StartDate and EndDate. On load the title and header are set, and SetRoll builds
 * one tab with a RollsUserCtrl for each currency row, then sets its column headers. SetRoll then
 * calls SetRollData for each page. SetRollData walks the business's articles and collects their
 * entries in that currency and period as RollItem objects, keeps them sorted by date and writes
 * the page total. Switching tabs moves focus to that tab's list.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

namespace PersonalBudgetPPC.Rolls
{
	/// <summary>
	/// Журнал доходов и расходов
	/// </summary>
	public class RollForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		#region  Объявление компонентов
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Close;
		private System.Windows.Forms.TextBox txtBusiness;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelPeriod;
		private System.Windows.Forms.TabControl tabctrlRoll;
		#endregion

		#region  Переменные
		/// <summary>
		/// Holds the tab pages in currency table row order, so page index i corresponds to currency
		/// row i.
		/// </summary>
		private ArrayList m_arrPage = new ArrayList();
		private int m_iRollType;
		private int m_iBusinessID;
		string m_strBusinessName = "";
		/// <summary>
		/// Both date strings are parsed with Convert.ToDateTime in SetRollData and shown as given
		/// in the period label.
		/// </summary>
		string m_strStartDate = "";
		string m_strEndDate = "";
		#endregion

		#region  Свойства
		/// <summary>
		/// The setters are write-only and are read only during Load, so they must be set before the
		/// form is shown.
		/// </summary>
		public int BusinessID
		{
			set
			{
				m_iBusinessID = value;
			}
		}

		public string BusinessName
		{
			set
			{
				m_strBusinessName = value;
			}
		}

		public string StartDate
		{
			set
			{
				m_strStartDate = value;
			}
		}

		public string EndDate
		{
			set
			{
				m_strEndDate = value;
			}
		}
		#endregion
		
		/// <summary>
		/// No data is loaded here. It is built in Load from the values set through SetRollType and
		/// the properties.
		/// </summary>
		public RollForm()
		{
			//
			// Требуемый метод для поддержки конструктора
			//
			InitializeComponent();
		}

		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			#region  Инициализация компонентов
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Close = new System.Windows.Forms.MenuItem();
			this.txtBusiness = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.labelPeriod = new System.Windows.Forms.Label();
			this.tabctrlRoll = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.MenuItems.Add(this.MenuItem_Close);
			// 
			// MenuItem_Close
			// 
			this.MenuItem_Close.Text = "Закрыть";
			this.MenuItem_Close.Click += new System.EventHandler(this.MenuItem_Close_Click);
			// 
			// txtBusiness
			// 
			this.txtBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtBusiness.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtBusiness.Location = new System.Drawing.Point(87, 5);
			this.txtBusiness.Name = "txtBusiness";
			this.txtBusiness.ReadOnly = true;
			this.txtBusiness.Size = new System.Drawing.Size(150, 19);
			this.txtBusiness.TabIndex = 0;
			this.txtBusiness.TabStop = false;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(2, 7);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 16);
			this.label3.Text = "Деятельность:";
			// 
			// labelPeriod
			// 
			this.labelPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelPeriod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelPeriod.Location = new System.Drawing.Point(2, 29);
			this.labelPeriod.Name = "labelPeriod";
			this.labelPeriod.Size = new System.Drawing.Size(236, 16);
			this.labelPeriod.Text = "Период:";
			// 
			// tabctrlRoll
			// 
			this.tabctrlRoll.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tabctrlRoll.Dock = System.Windows.Forms.DockStyle.None;
			this.tabctrlRoll.Location = new System.Drawing.Point(0, 51);
			this.tabctrlRoll.Name = "tabctrlRoll";
			this.tabctrlRoll.SelectedIndex = 0;
			this.tabctrlRoll.Size = new System.Drawing.Size(240, 214);
			this.tabctrlRoll.TabIndex = 1;
			this.tabctrlRoll.SelectedIndexChanged += new System.EventHandler(this.tabctrlRoll_SelectedIndexChanged);
			// 
			// RollForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.tabctrlRoll);
			this.Controls.Add(this.txtBusiness);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelPeriod);
			this.Menu = this.menuMain;
			this.Name = "RollForm";
			this.Text = "Журнал";
			this.Load += new System.EventHandler(this.RollForm_Load);
			this.ResumeLayout(false);
			#endregion
		}

		/// <summary>
		/// Выбор типа журнала
		/// </summary>
		/// <param name="iRollType">Код типа журнала</param>
		public void SetRollType(int iRollType)
		{
			// Must be called before the form loads. The value chooses the title, the column layout
			// and the data tables.
			m_iRollType = iRollType;
		}

        /// <summary>
        /// Установка данных журнала
        /// </summary>
        /// <param name="iRollType">Код типа журнала</param>
        /// <param name="iBusinessID">Код бизнес-ния</param>
        private void SetRoll(int iRollType, int iBusinessID)
		{
			TabPage tpTemp;
			int		iCurrencyID = 0;

			// Clearing both the list and the tab control lets SetRoll rebuild pages from scratch
			// without leftover tabs.
			m_arrPage.Clear();
			tabctrlRoll.TabPages.Clear();

			#region  Установка закладок
			// One page per currency row, captioned with column 2 of that row.
			foreach (DataRow drRow in MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCurrency].Rows)
			{
				tpTemp = new TabPage();
				tpTemp.Text = drRow[2].ToString();
				m_arrPage.Add(tpTemp);
			}
			#endregion

			#region  Установка закладок
			// Each page gets a single RollsUserCtrl as Controls[0], and the code below reaches
			// every page's list through that index.
			for (int i = 0; i < m_arrPage.Count; i++)
			{                      
				((TabPage)m_arrPage[i]).Controls.Add(new PersonalBudgetPPC.Rolls.RollsUserCtrl());
				tabctrlRoll.Controls.Add((TabPage)m_arrPage[i]);

				((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).Dock = DockStyle.Fill;
                ((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollType = iRollType;
			}
            #endregion

            #region  Заполнение закладок
            // Tabs were added in the same row order, so TabPages[i] is the page for currency row
            // i.
            for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCurrency].Rows.Count; i++)
			{
				iCurrencyID = (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCurrency].Rows[i][0];
				switch (iRollType)
				{
					// Each column width is a third of the list width with an offset. For a list
					// 240 pixels wide that gives 60, 75 and 103, which sum to 238.
					case (int)TypeOfRoll.Income://Журнал доходов
						#region  Установка заголовков столбцов
						((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[0].Text = "Дата";
						((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[0].Width = ((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Size.Width / 3 - 20;
						((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[1].Text = "Доход";
						((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[1].Width = ((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Size.Width / 3 - 5;
						((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[2].Text = "Примечание";
						((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[2].Width = ((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Size.Width / 3 + 23;
						#endregion

						// Fills this currency's page. The sort and total logic is shared with the
						// cost case.
						SetRollData(iRollType, iCurrencyID, iBusinessID, i);

						break;
					// The cost layout swaps the last two columns relative to income: name in the
					// middle, amount last.
					case (int)TypeOfRoll.Cost://Журнал расходов

						#region  Установка заголовков столбцов
						((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[0].Text = "Дата";
						((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[0].Width = ((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Size.Width / 3 - 20;
						((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[1].Text = "Наименование";
						((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[1].Width = ((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Size.Width / 3 + 23;
						((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[2].Text = "Расход";
						((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Columns[2].Width = ((RollsUserCtrl)tabctrlRoll.TabPages[i].Controls[0]).RollDetail.Size.Width / 3 - 5;
						#endregion

						// Same call as the income case. Other roll types match neither case and
						// leave pages without headers or data.
						SetRollData(iRollType, iCurrencyID, iBusinessID, i);

						break;
				}
			}
			#endregion
		}

        /// <summary>
        /// Установка данные в журнал
        /// </summary>
        /// <param name="iCurrencyID">Код валюты</param>
        /// <param name="iBusinessID">Код бизнес-ния</param>
        /// <param name="iPageIndex">Код закладки</param>
        private void SetRollData(int iRollType, int iCurrencyID, int iBusinessID, int iPageIndex)
		{
			// decTotal accumulates unrounded amounts, and the sum is rounded once for the total
			// label.
			bool	isInserted = false;
			int		iArticleID = 0;
			int		iBankAccountID;
			string	strArticleName = "";
			RollItem rlTemp;
			decimal decTotal = 0;
			string strSep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

			// Branches on the stored roll type. Any value other than Income is treated as a cost
			// journal.
			if (m_iRollType == (int)TypeOfRoll.Income)//Журнал доходов
			{
				#region  Получение статей доходов, относящихся к текущей деятельности
				for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableProfitArticle].Rows.Count; i++)
				{
					// Only articles whose column 2 matches the business are used. Entries are then
					// matched by article ID.
					if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableProfitArticle].Rows[i][2])
					{
						iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableProfitArticle].Rows[i][0];
						strArticleName = MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableProfitArticle].Rows[i][1].ToString();

						for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableIncome].Rows.Count; j++)
						{
							// An entry is kept when its article (column 4) and currency (column 5)
							// match and its date (column 1) falls within the period, with both
							// ends inclusive.
							if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableIncome].Rows[j][4] && 
								iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableIncome].Rows[j][5] && 
								Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableIncome].Rows[j][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate) &&
								Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableIncome].Rows[j][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate))
							{
								// Column 6 is stored on the item as the bank account ID, and
								// column 0 as the entry ID.
								iBankAccountID = (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableIncome].Rows[j][6];
								rlTemp = new RollItem(MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableIncome].Rows[j][0].ToString(),
													  (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableIncome].Rows[j][4], 
													  strArticleName, iBankAccountID);
								// The date is shown as a short date string. The sort below parses
								// this text back into a date.
								rlTemp.Text = Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableIncome].Rows[j][1]).ToShortDateString();
								// In income rows, column 2 is the amount, shown rounded to 2
								// places, and column 3 is the note.
								rlTemp.SubItems.Add(MainForm.SetRound((decimal)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableIncome].Rows[j][2], 2));
								rlTemp.SubItems.Add(MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableIncome].Rows[j][3].ToString());


								// Inserts before the first existing item with a strictly later
								// date. With items dated 01.03 and 05.03, an entry dated 03.03
								// goes to index 1, and equal dates go after the existing ones.
								isInserted = false;
								if (((RollsUserCtrl)tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Count > 0)
								{

									for (int z = 0; z < ((RollsUserCtrl)tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Count; z++)
									{
										if (Convert.ToDateTime(rlTemp.Text).Date < Convert.ToDateTime(((RollsUserCtrl)tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items[z].Text).Date)
										{
											((RollsUserCtrl)tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Insert(z, rlTemp);
											isInserted = true;
											break;
										}
									}

								}

								// No later-dated item was found, or the list was empty, so the
								// entry goes at the end.
								if (!isInserted)
								{
									((RollsUserCtrl)tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Add(rlTemp);
								}

								// Adds the raw amount, not the rounded text.
								decTotal += (decimal)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableIncome].Rows[j][2];
							}
						}
					}
				}
				#endregion
			}
			else//Журнал расходов
			{
				#region  Получение статей расходов, относящихся к текущей деятельности
				// Same scan as the income branch, using the cost article and cost entry tables.
				for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCostArticle].Rows.Count; i++)
				{
					if (iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCostArticle].Rows[i][2])
					{
						iArticleID = (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCostArticle].Rows[i][0];
						strArticleName = MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCostArticle].Rows[i][1].ToString();

						for (int j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCost].Rows.Count; j++)
						{
							if (iArticleID == (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCost].Rows[j][4] && 
								iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCost].Rows[j][5]  && 
								Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCost].Rows[j][1].ToString()).Date >= Convert.ToDateTime(m_strStartDate) &&
								Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCost].Rows[j][1].ToString()).Date <= Convert.ToDateTime(m_strEndDate))
							{
								iBankAccountID = (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCost].Rows[j][6];
								rlTemp = new RollItem(MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCost].Rows[j][0].ToString(),
													  (int)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCost].Rows[j][4], 
													  strArticleName, iBankAccountID);
								rlTemp.Text = Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCost].Rows[j][1]).ToShortDateString();
								// In cost rows, column 2 is the name, shown as text, and column 3
								// is the amount, shown rounded to 2 places.
								rlTemp.SubItems.Add(MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCost].Rows[j][2].ToString());
								rlTemp.SubItems.Add(MainForm.SetRound((decimal)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCost].Rows[j][3], 2));

								isInserted = false;
								if (((RollsUserCtrl)tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Count > 0)
								{

									for (int z = 0; z < ((RollsUserCtrl)tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Count; z++)
									{
										if (Convert.ToDateTime(rlTemp.Text).Date < Convert.ToDateTime(((RollsUserCtrl)tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items[z].Text).Date)
										{
											((RollsUserCtrl)tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Insert(z, rlTemp);
											isInserted = true;
											break;
										}
									}

								}

								if (!isInserted)
								{
									((RollsUserCtrl)tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Add(rlTemp);
								}

								// The total adds column 3, the amount, matching the last displayed
								// column.
								decTotal += (decimal)MainForm.GetMainForm().UserDatabase.Tables[(int)EnumTables.tableCost].Rows[j][3];
							}
						}
					}
				}
				#endregion
			}

			((RollsUserCtrl)tabctrlRoll.TabPages[iPageIndex].Controls[0]).TotalSum.Text = "Итого: " + MainForm.SetRound(decTotal, 2);
			// The first item, the earliest date, is selected only when the page has entries.
			if (((RollsUserCtrl)tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items.Count != 0)
			{
				((RollsUserCtrl)tabctrlRoll.TabPages[iPageIndex].Controls[0]).RollDetail.Items[0].Selected = true;
			}
		}

		private void RollForm_Load(object sender, System.EventArgs e)
		{
			// Any roll type other than Income gets the cost title, matching SetRollData's branch.
			if (m_iRollType == (int)TypeOfRoll.Income)
			{
				this.Text = "Журнал доходов";
			}
			else
			{
				this.Text = "Журнал расходов";
			}

			txtBusiness.Text = m_strBusinessName;
			// The start and end strings are shown exactly as the caller set them.
			labelPeriod.Text = "Период: " + m_strStartDate + " - " + m_strEndDate;

			Cursor.Current = Cursors.WaitCursor;

			// SetRoll runs after the header is set. The wait cursor covers the full scan of all
			// currencies.
			SetRoll(m_iRollType, m_iBusinessID);

			// Called directly so the list on the initially selected tab gets focus after the pages
			// are built.
			tabctrlRoll_SelectedIndexChanged(sender, e);

			Cursor.Current = Cursors.Default;
		}

		private void MenuItem_Close_Click(object sender, System.EventArgs e)
		{
			// Closing reports Cancel, because the journal only displays data.
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Устанавливает фокус на журнале выбранной закладки
		/// </summary>
		private void tabctrlRoll_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is negative when there are no tabs, for example when the currency
			// table is empty.
			if (tabctrlRoll.SelectedIndex < 0)
			{
				return;
			}

			((RollsUserCtrl)tabctrlRoll.TabPages[tabctrlRoll.SelectedIndex].Controls[0]).RollDetail.Focus();
		}
	}
}
