/*
 * Builds a balance table as of the date in the picker, with one row per currency for cash and then
 * one row per bank account, each added as a MoneyStoreItem. SetMoneySaldo rereads every figure
 * from the MainForm.GetMainForm().UserDatabase tables on each call. For each row it sums the
 * qualifying entries dated on or before the chosen day into income and outgoing totals and
 * subtracts one from the other. Form load and each date change rerun it. Selecting a row runs
 * SetBankAccountParam, which fills the lower list box for account rows. The context menu toggles
 * the column widths between a fixed split and widths based on the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Money
{
	public class SaldoMoneyForm : Form
	{
		/// <summary>
		/// Never assigned in InitializeComponent, so Dispose finds it null and only base.Dispose
		/// runs.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private MainMenu menuMain;
		private MenuItem MenuItem_Close;
		private DateTimePicker datetimeDate;
		private Label label1;
		private ListView listviewMoneyStore;
		private ColumnHeader clmnMoneyStore;
		private ColumnHeader clmnSaldo;
		/// <summary>
		/// Shows the number and bank of the selected account row; it stays empty for cash rows.
		/// </summary>
		private ListBox lbBankAccountParam;
		private ContextMenu contextmenuListView;
		private MenuItem MenuItem_ColSize;

		/// <summary>
		/// Used as the pixel width of one character when MenuItem_ColSize_Click sizes columns to
		/// their longest text.
		/// </summary>
		int m_iFontListViewSize = 8;

		public SaldoMoneyForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clears the list and rebuilds it. The cash pass adds one row per Tables[5] row, with bank
		/// account id -1, so the first Tables[5].Rows.Count items are cash rows in table order. The
		/// account pass then adds one row per Tables[7] row.
		/// </summary>
		private void SetMoneySaldo()
		{
			int iCurrencyID = 0;
			string strCurrencyABR = "";
			int iParentID = 0;
			int iBankAccountID = 0;
			string strBankAccountNumber = "";
			decimal fIncomeSum = 0;
			decimal fOutcomeSum = 0;
			decimal fAccountIncomeSum = 0;
			decimal fAccountOutcomeSum = 0;
			decimal fSaldo = 0;
			int i, j, k, n;

			// The wait cursor stays until one of the two resets below, so any new early return
			// must also restore Cursors.Default.
			Cursor.Current = Cursors.WaitCursor;
			this.listviewMoneyStore.Items.Clear();

			// With no Tables[5] rows the list stays empty, bank accounts included, because this
			// return also skips the account pass.
			if (MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count == 0)
			{
				Cursor.Current = Cursors.Default;
				return;
			}

			// Cash pass: entries count here when their account column holds -1, and they are
			// filtered by currency id instead of by account id.
			for (i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
			{
				iCurrencyID = (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0];
				strCurrencyABR = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString();
				// Resetting the totals for each currency keeps one currency's sums out of the
				// next.
				fIncomeSum = 0;
				fOutcomeSum = 0;
				fSaldo = 0;

				//
				// Бежим по доходу
				//
				for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; j++)
				{
					if ((int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][6] == -1 &&
							iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][5])
					{
						// Every date test compares with midnight of the chosen day, so a stored
						// value with a later time on that same day is left out, while anything
						// earlier counts.
						if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][1]) <= datetimeDate.Value.Date)
						{
							fIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[j][2];
						}
					}
				}

				// In Tables[10], columns 5 and 6 are the account and currency matched for income,
				// and columns 3 and 4 those matched for outgoing, with -1 meaning cash. Column 2
				// decides which side adds the plain amount from column 7 and which adds column 7
				// times column 8.
				for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; j++)
				{
					if ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][5] == -1 &&
							iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][6])
					{
						if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][1]) <= datetimeDate.Value.Date)
						{
							// Example: with column 2 = 1, column 7 = 100 and column 8 = 30, income
							// adds 100 here and the outgoing loop adds 3000. With column 2 = 0 the
							// roles swap, and any other value multiplies on both sides.
							if ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][2] == 1)
							{
								fIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][7];
							}
							else
							{
								fIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][7] *
																					(decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][8];
							}
						}
					}
				}

				// On the income side, Tables[11] matches column 4 against -1 and column 5 against
				// the currency, and adds column 6 with no multiplier.
				for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; j++)
				{
					if ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][4] == -1 &&
							iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][5])
					{
						if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][1]) <= datetimeDate.Value.Date)
						{
							fIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][6];
						}
					}
				}

				// Tables[8] rows of this currency supply parent ids from column 0. Tables[9] rows
				// that point at one of them through column 6 and hold -1 in column 5 count as
				// income when column 3 is 0, and as outgoing in the later loop otherwise.
				for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; j++)
				{
					if (iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[j][4])
					{
						iParentID = (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[j][0];

						for (k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; k++)
						{
							if (iParentID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][6] &&
									(int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][5] == -1 &&
									(int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][3] == 0)
							{
								if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][1]) <= datetimeDate.Value.Date)
								{
									fIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][2];
								}
							}
						}
					}
				}

				//
				// Бежим по расходу
				//
				for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; j++)
				{
					// Outgoing side: Tables[4] takes its amount from column 3, whereas Tables[2]
					// uses column 2.
					if ((int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][6] == -1 &&
							iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][5])
					{
						if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][1]) <= datetimeDate.Value.Date)
						{
							fOutcomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[j][3];
						}
					}
				}

				for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; j++)
				{
					if ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][3] == -1 &&
							iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][4])
					{
						if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][1]) <= datetimeDate.Value.Date)
						{
							if ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][2] == 0)
							{
								fOutcomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][7];
							}
							else
							{
								fOutcomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][7] *
																					(decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[j][8];
							}
						}
					}
				}

				for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; j++)
				{
					// The outer test skips a row only when all four conditions hold: columns 2 and
					// 4 are both -1, columns 3 and 5 are equal, and column 3 is this currency. The
					// inner test then requires column 2 = -1 and column 3 = this currency, so a
					// row with both sides cash in this currency adds nothing to outgoing here.
					if ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][2] != -1 ||
							(int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][4] != -1 ||
							(int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][3] != (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][5] ||
							iCurrencyID != (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][3])
					{
						if ((int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][2] == -1 &&
								iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][3])
						{
							if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][1]) <= datetimeDate.Value.Date)
							{
								fOutcomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[j][6];
							}
						}
					}
				}

				for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; j++)
				{
					if (iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[j][4])
					{
						iParentID = (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[j][0];

						for (k = 0; k < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; k++)
						{
							if (iParentID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][6] &&
									(int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][5] == -1 &&
									(int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][3] != 0)
							{
								if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][1]) <= datetimeDate.Value.Date)
								{
									fOutcomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[k][2];
								}
							}
						}
					}
				}

				// MoneyStoreItem shows a negative result in red.
				fSaldo = fIncomeSum - fOutcomeSum;
				// Bank account id -1 marks a cash row; SetBankAccountParam checks for it and
				// leaves the details list empty.
				this.listviewMoneyStore.Items.Add(new MoneyStoreItem("Наличные", fSaldo, -1, iCurrencyID, strCurrencyABR));
			}

			// Account pass: each Tables[7] row gives the id in column 0, the number shown in the
			// list from column 1 and the currency from column 3. Tables[2], [4], [10] and [11] are
			// matched by account id alone, with no currency test.
			for (n = 0; n < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; n++)
			{
				iBankAccountID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[n][0];
				strBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[n][1].ToString();
				iCurrencyID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[n][3];

				// Looks through Tables[5] for the account's currency abbreviation; the break keeps
				// the first match.
				for (i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
				{
					if (iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0])
					{
						strCurrencyABR = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString();
						break;
					}
				}

				fAccountIncomeSum = 0;
				fAccountOutcomeSum = 0;
				fSaldo = 0;

				//
				// Бежим по доходу
				//
				for (i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count; i++)
				{
					if (iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][6])
					{
						if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][1]) <= datetimeDate.Value.Date)
						{
							fAccountIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][2];
						}
					}
				}

				for (i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; i++)
				{
					if (iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][5])
					{
						if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][1]) <= datetimeDate.Value.Date)
						{
							if ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][2] == 1)
							{
								fAccountIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][7];
							}
							else
							{
								fAccountIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][7] *
																					(decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][8];
							}
						}
					}
				}

				for (i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; i++)
				{
					if (iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4])
					{
						if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][1]) <= datetimeDate.Value.Date)
						{
							fAccountIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][6];
						}
					}
				}

				// Tables[8] is filtered by the account's currency taken from Tables[7], and
				// Tables[9] rows must also name this account in column 5.
				for (i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; i++)
				{
					if (iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][4])
					{
						iParentID = (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][0];

						for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; j++)
						{
							if (iParentID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[j][6] &&
									iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[j][5] &&
									(int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[j][3] == 0)
							{
								if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[j][1]) <= datetimeDate.Value.Date)
								{
									fAccountIncomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[j][2];
								}
							}
						}
					}
				}

				//
				// Бежим по расходу
				//
				for (i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count; i++)
				{
					if (iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[i][6])
					{
						if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[4].Rows[i][1]) <= datetimeDate.Value.Date)
						{
							fAccountOutcomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[i][3];
						}
					}
				}

				for (i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; i++)
				{
					if (iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][3])
					{
						if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][1]) <= datetimeDate.Value.Date)
						{
							if ((int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][2] == 0)
							{
								fAccountOutcomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][7];
							}
							else
							{
								fAccountOutcomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][7] *
																					(decimal)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][8];
							}
						}
					}
				}

				for (i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count; i++)
				{
					// Adds column 6 as outgoing when column 2 is this account and column 4 differs
					// from it, so a row naming this account on both sides adds nothing to outgoing
					// here.
					if (iBankAccountID != (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2] ||
							(int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2] != (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][4])
					{
						if (iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][2])
						{
							if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][1]) <= datetimeDate.Value.Date)
							{
								fAccountOutcomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][6];
							}
						}
					}
				}

				for (i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count; i++)
				{
					if (iCurrencyID == (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][4])
					{
						iParentID = (int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][0];

						for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; j++)
						{
							if (iParentID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[j][6] &&
									iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[j][5] &&
									(int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[j][3] != 0)
							{
								if (Convert.ToDateTime(MainForm.GetMainForm().UserDatabase.Tables[9].Rows[j][1]) <= datetimeDate.Value.Date)
								{
									fAccountOutcomeSum += (decimal)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[j][2];
								}
							}
						}
					}
				}

				fSaldo = fAccountIncomeSum - fAccountOutcomeSum;
				this.listviewMoneyStore.Items.Add(new MoneyStoreItem("Счет <" + strBankAccountNumber + ">", fSaldo, iBankAccountID, iCurrencyID, strCurrencyABR));
			}

			// Selecting item 0 raises SelectedIndexChanged. Item 0 is always the first currency's
			// cash row, so the details list ends up empty.
			if (this.listviewMoneyStore.Items.Count != 0)
			{
				this.listviewMoneyStore.Items[0].Selected = true;
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Uses only SelectedIndices[0], so it needs at least one selected item;
		/// listviewMoneyStore_SelectedIndexChanged checks that before calling.
		/// </summary>
		private void SetBankAccountParam()
		{
			int iBankAccountID = 0;
			string strBankAccountNumber = "";
			int iBankID = 0;
			string strBankName = "";
			string strBankCode = "";
			int i, j;

			this.lbBankAccountParam.Items.Clear();

			iBankAccountID = Convert.ToInt32(((MoneyStoreItem)this.listviewMoneyStore.Items[this.listviewMoneyStore.SelectedIndices[0]]).BankAccountID);
			// Cash rows carry -1, so the list box stays cleared for them.
			if (iBankAccountID == -1)
			{
				return;
			}
			// The account's column 2 is shown as its number, and column 4 is looked up against
			// column 0 of Tables[6] for the bank name (column 1) and code (column 2). If either
			// lookup finds nothing, the strings stay empty, but both lines are still added.
			for (i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
			{
				if (iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
				{
					strBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
					iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];

					for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
					{
						if (iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
						{
							strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
							strBankCode = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
							break;
						}
					}
					break;
				}
			}

			this.lbBankAccountParam.Items.Add("Номер счета: " + strBankAccountNumber);
			this.lbBankAccountParam.Items.Add("Банк: " + strBankName + " (" + strBankCode + ")");
		}

		private void SaldoMoneyForm_Load(object sender, EventArgs e)
		{
			// Splits the width unevenly: at the designer width of 234 the columns become 137 and
			// 95, which is 2 pixels under the total. MenuItem_ColSize_Click uses the same formulas
			// as its defaults.
			this.listviewMoneyStore.Columns[0].Width = this.listviewMoneyStore.Width / 2 + 20;
			this.listviewMoneyStore.Columns[1].Width = this.listviewMoneyStore.Width / 2 - 22;

			// The first fill happens here; datetimeDate_ValueChanged refills the list on each
			// later change.
			this.SetMoneySaldo();
		}

		private void MenuItem_Close_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the form when it was opened with ShowDialog.
			this.DialogResult = DialogResult.Cancel;
		}

		private void datetimeDate_ValueChanged(object sender, EventArgs e)
		{
			this.SetMoneySaldo();
		}

		private void listviewMoneyStore_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An empty selection only clears the details, because SetBankAccountParam reads
			// SelectedIndices[0] without checking.
			if (this.listviewMoneyStore.SelectedIndices.Count == 0)
			{
				this.lbBankAccountParam.Items.Clear();
				return;
			}

			this.SetBankAccountParam();
		}

		private void MenuItem_ColSize_Click(object sender, EventArgs e)
		{
			int iMaxColNameLength = 0;
			int iMaxColSaldoLength = 0;

			// The menu caption doubles as the toggle state, so both caption strings here must
			// match the one set in InitializeComponent.
			if (this.MenuItem_ColSize.Text == "Колонки - Расширить")
			{
				this.MenuItem_ColSize.Text = "Колонки - Оригинальные";

				// With no rows the caption still flips while the widths stay unchanged; the next
				// click restores the defaults.
				if (this.listviewMoneyStore.Items.Count == 0)
				{
					return;
				}

				for (int i = 0; i < this.listviewMoneyStore.Items.Count; i++)
				{
					if (this.listviewMoneyStore.Items[i].SubItems[0].Text.Length > iMaxColNameLength)
					{
						iMaxColNameLength = this.listviewMoneyStore.Items[i].SubItems[0].Text.Length;
					}

					if (this.listviewMoneyStore.Items[i].SubItems[1].Text.Length > iMaxColSaldoLength)
					{
						iMaxColSaldoLength = this.listviewMoneyStore.Items[i].SubItems[1].Text.Length;
					}
				}

				// Each column takes the larger of its character count times m_iFontListViewSize
				// and its default. At width 234, a 20-character longest name gives 160 against
				// 137, so column 0 becomes 160, while an 11-character amount gives 88 against 95,
				// so column 1 keeps 95.
				if (iMaxColNameLength * this.m_iFontListViewSize > (this.listviewMoneyStore.Width / 2 + 20))
				{
					this.listviewMoneyStore.Columns[0].Width = this.m_iFontListViewSize * iMaxColNameLength;
				}
				else
				{
					this.listviewMoneyStore.Columns[0].Width = this.listviewMoneyStore.Width / 2 + 20;
				}

				if (iMaxColSaldoLength * this.m_iFontListViewSize > (this.listviewMoneyStore.Width / 2 - 22))
				{
					this.listviewMoneyStore.Columns[1].Width = this.m_iFontListViewSize * iMaxColSaldoLength;
				}
				else
				{
					this.listviewMoneyStore.Columns[1].Width = this.listviewMoneyStore.Width / 2 - 22;
				}
			}
			else
			{
				// Collapsing restores the same split that SaldoMoneyForm_Load sets.
				this.MenuItem_ColSize.Text = "Колонки - Расширить";
				this.listviewMoneyStore.Columns[0].Width = this.listviewMoneyStore.Width / 2 + 20;
				this.listviewMoneyStore.Columns[1].Width = this.listviewMoneyStore.Width / 2 - 22;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Close = new System.Windows.Forms.MenuItem();
			this.datetimeDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.listviewMoneyStore = new System.Windows.Forms.ListView();
			this.clmnMoneyStore = new System.Windows.Forms.ColumnHeader();
			this.clmnSaldo = new System.Windows.Forms.ColumnHeader();
			this.contextmenuListView = new System.Windows.Forms.ContextMenu();
			this.MenuItem_ColSize = new System.Windows.Forms.MenuItem();
			this.lbBankAccountParam = new System.Windows.Forms.ListBox();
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
			// datetimeDate
			// 
			this.datetimeDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.datetimeDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeDate.Location = new System.Drawing.Point(48, 5);
			this.datetimeDate.Name = "datetimeDate";
			this.datetimeDate.Size = new System.Drawing.Size(77, 20);
			this.datetimeDate.TabIndex = 1;
			this.datetimeDate.ValueChanged += new System.EventHandler(this.datetimeDate_ValueChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(6, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 17);
			this.label1.Text = "Дата:";
			// 
			// listviewMoneyStore
			// 
			this.listviewMoneyStore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.listviewMoneyStore.Columns.Add(this.clmnMoneyStore);
			this.listviewMoneyStore.Columns.Add(this.clmnSaldo);
			this.listviewMoneyStore.ContextMenu = this.contextmenuListView;
			this.listviewMoneyStore.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listviewMoneyStore.FullRowSelect = true;
			this.listviewMoneyStore.Location = new System.Drawing.Point(3, 31);
			this.listviewMoneyStore.Name = "listviewMoneyStore";
			this.listviewMoneyStore.Size = new System.Drawing.Size(234, 170);
			this.listviewMoneyStore.TabIndex = 2;
			this.listviewMoneyStore.View = System.Windows.Forms.View.Details;
			this.listviewMoneyStore.SelectedIndexChanged += new System.EventHandler(this.listviewMoneyStore_SelectedIndexChanged);
			// 
			// clmnMoneyStore
			// 
			this.clmnMoneyStore.Text = "Средства";
			this.clmnMoneyStore.Width = 129;
			// 
			// clmnSaldo
			// 
			this.clmnSaldo.Text = "Остаток";
			this.clmnSaldo.Width = 101;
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
			// lbBankAccountParam
			// 
			this.lbBankAccountParam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lbBankAccountParam.BackColor = System.Drawing.Color.Gainsboro;
			this.lbBankAccountParam.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbBankAccountParam.ForeColor = System.Drawing.Color.MediumBlue;
			this.lbBankAccountParam.Location = new System.Drawing.Point(3, 198);
			this.lbBankAccountParam.Name = "lbBankAccountParam";
			this.lbBankAccountParam.Size = new System.Drawing.Size(234, 67);
			this.lbBankAccountParam.TabIndex = 0;
			this.lbBankAccountParam.TabStop = false;
			// 
			// SaldoMoneyForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Text = "Остаток средств";
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.lbBankAccountParam);
			this.Controls.Add(this.listviewMoneyStore);
			this.Controls.Add(this.datetimeDate);
			this.Controls.Add(this.label1);
			this.Menu = this.menuMain;
			this.Name = "SaldoMoneyForm";
			this.Load += new System.EventHandler(this.SaldoMoneyForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
