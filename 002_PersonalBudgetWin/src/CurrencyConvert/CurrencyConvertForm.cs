/*
 * Shows the currency conversion records from the shared user database on two tabs: sales (type
 * flag 0 in column 2 of table 10) and purchases (type flag 1). Each tab has its own date period, a
 * date-sorted list and a detail list for the selected record's outgoing side, incoming side and
 * business kind. Selecting a row fills the detail list and also caches account IDs and names,
 * which the edit handlers later pass to the edit dialog, so a selection must come before editing.
 * The add, edit and delete handlers write straight into table 10, call AcceptChanges and rebuild
 * the list. Printing hands the PrintDocument to a separate preview window and splits the selected
 * tab's list into pages, keeping the row cursor and page number in fields between PrintPage calls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;
using PersonalBudgetPPC;
using PersonalBudgetPPC.Money;

namespace PersonalBudgetPPC.CurrencyConvert
{
	/// <summary>
	/// Окно "Конвертация валюты".
	/// </summary>
	public class CurrencyConvertForm : System.Windows.Forms.Form
	{
		// начальная дата для интервала продажи валюты
		private string m_strSaleCurrencyStartDate;
		// конечная дата для интервала продажи валюты
		private string m_strSaleCurrencyEndDate;

		// начальная дата для интервала покупки валюты
		private string m_strBuyCurrencyStartDate;
		// конечная дата для интервала покупки валюты
		private string m_strBuyCurrencyEndDate;

		// идентификатор банковского счета для списания денежных средств при продаже валюты
		private int m_iSaleOutBankAccountID;
		// идентификатор банковского счета для зачисления денежных средств после
		// конвертации продаваемой валюты
		private int m_iSaleInBankAccountID;
		// идентификатор вида деятельности (продажа валюты)
		private int m_iSaleBusinessID;
		// название вида деятельности (продажа валюты)
		private string m_strSaleBusinessName;

		// идентификатор банковского счета для зачисления денежных средств при покупке валюты
		private int m_iBuyInBankAccountID;
		// идентификатор банковского счета для списания денежных средств для
		// конвертации покупаемой валюты
		private int m_iBuyOutBankAccountID;
		// идентификатор вида деятельности (покупка валюты)
		private int m_iBuyBusinessID;
		// название вида деятельности (покупка валюты)
		private string m_strBuyBusinessName;

		// переменные для параметров банковского счета расходов (продажа)
		private string m_strSaleOutBankAccountName;
		/// <summary>
		/// These fields, with the account name above them, are written only by
		/// SetSaleCurrencyConvertParam, and only when the outgoing side is a bank account. They
		/// take columns 1, 2 and 4 of the matched table 7 row and columns 1 and 2 of the matched
		/// table 6 row.
		/// </summary>
		private string m_strSaleOutBankAccountNumber;
		/// <summary>
		/// Key into table 6, copied from column 4 of the matched table 7 row; it is only used to
		/// find the bank's name and placement.
		/// </summary>
		private int    m_iSaleOutBankID;
		private string m_strSaleOutBankName;
		private string m_strSaleOutBankPlacement;
		// переменные для параметров банковского счета приходов (продажа)
		private string m_strSaleInBankAccountName;
		/// <summary>
		/// Incoming-side counterparts of the fields above, filled the same way for the sale
		/// record's incoming account.
		/// </summary>
		private string m_strSaleInBankAccountNumber;
		private int    m_iSaleInBankID;
		private string m_strSaleInBankName;
		private string m_strSaleInBankPlacement;

		// переменные для параметров банковского счета расходов (покупка)
		private string m_strBuyOutBankAccountName;
		/// <summary>
		/// Outgoing-side fields for the purchase tab, written only by SetBuyCurrencyConvertParam
		/// when that side is a bank account.
		/// </summary>
		private string m_strBuyOutBankAccountNumber;
		private int    m_iBuyOutBankID;
		private string m_strBuyOutBankName;
		private string m_strBuyOutBankPlacement;
		// переменные для параметров банковского счета приходов (покупка)
		private string m_strBuyInBankAccountName;
		/// <summary>
		/// Incoming-side fields for the purchase tab. The account name is later handed to the
		/// purchase edit dialog.
		/// </summary>
		private string m_strBuyInBankAccountNumber;
		private int    m_iBuyInBankID;
		private string m_strBuyInBankName;
		private string m_strBuyInBankPlacement;

		// ссылка на открытую форму предварительного просмотра
		public PrintPreviewForm m_fmPrintPreviewForm;
		// номер текущей строки списка
		private int m_iCurrentRowListView;
		// номер текущей печатаемой страницы
		private int m_iPageCount;

		/// <summary>
		/// Detail list of the purchase tab. lbConvertParam below serves the sale tab; the two are
		/// filled by separate methods.
		/// </summary>
		private System.Windows.Forms.ListBox lbConvertParam1;
		/// <summary>
		/// Holds BuyCurrencyItem objects, which is why handlers cast its items back to that type to
		/// read IDs and sums.
		/// </summary>
		private System.Windows.Forms.ListView listviewBuyCurrency;
		private System.Windows.Forms.ColumnHeader clmnBuyDate;
		private System.Windows.Forms.ColumnHeader clmnBuySum;
		private System.Windows.Forms.ColumnHeader clmnBuyKurs;
		private System.Windows.Forms.ColumnHeader clmnBuyConvertSum;
		private System.Windows.Forms.ColumnHeader clmnSaleConvertSum;
		private System.Windows.Forms.TabPage tabpageBuyCurrency;
		private System.Windows.Forms.Label labelBuyCurrencyPeriod;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader clmnSaleKurs;
		private System.Windows.Forms.Label labelSaleCurrencyPeriod;
		/// <summary>
		/// Holds SaleCurrencyItem objects. Its first column text is the record date, which the
		/// insertion sort parses.
		/// </summary>
		private System.Windows.Forms.ListView listviewSaleCurrency;
		private System.Windows.Forms.ColumnHeader clmnSaleDate;
		private System.Windows.Forms.ColumnHeader clmnSaleSum;
		/// <summary>
		/// Tab index 0 is the sale page and index 1 the purchase page; the tab-change and print
		/// handlers branch on these numbers.
		/// </summary>
		private System.Windows.Forms.TabControl tabctrlCurrencyConvert;
		private System.Windows.Forms.TabPage tabpageSaleCurrency;
		private System.Windows.Forms.ListBox lbConvertParam;
		/// <summary>
		/// Its DialogResult is Cancel and it is the form's CancelButton, so it closes the dialog
		/// without any click handler.
		/// </summary>
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnSaleCurrencyPeriod;
		private System.Windows.Forms.Button btnDelSaleCurrency;
		private System.Windows.Forms.Button btnEditSaleCurrency;
		private System.Windows.Forms.Button btnNewSaleCurrency;
		private System.Windows.Forms.Button btnBuyCurrencyPeriod;
		private System.Windows.Forms.Button btnDelBuyCurrency;
		private System.Windows.Forms.Button btnEditBuyCurrency;
		private System.Windows.Forms.Button btnNewBuyCurrency;
		private System.Windows.Forms.Button btnSaldoMoney;
		/// <summary>
		/// Disabled while a preview opened from this form is live; SetPrintBtnState is the public
		/// way to enable it again.
		/// </summary>
		private System.Windows.Forms.Button btnPrint;
		/// <summary>
		/// отвечает за печать
		/// </summary>
		private PrintDocument printdocReport;
		/// <summary>
		/// Обязательная переменная конструктора.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Конструктор формы.
		/// </summary>
		public CurrencyConvertForm()
		{
			// Only builds the controls. The period dates and both lists are loaded later by the
			// Load handler.
			InitializeComponent();
		}

		/// <summary>
		/// Вывод информации о продажах валюты.
		/// </summary>
		/// <returns>void</returns>
		private void SetSaleCurrencyList()
		{
			// Rebuilds the sale list from table 10. It keeps rows with type flag 0 whose date lies
			// in the sale period, with both ends inclusive and the time of day ignored. It
			// resolves lookup values for both sides and inserts each item in date order. At the
			// end it selects the first item, which raises SelectedIndexChanged and so refreshes
			// the detail list and the cached account fields.
			bool bInsert = false;
			SaleCurrencyItem currencyItem;
			Decimal decConvertSum;
			// For each side these hold a table 5 key and column 2 of that table 5 row. They are
			// declared outside the row loop and are overwritten only when a lookup matches.
			String strOutBankAccountID = "", strOutBankID = "", strInBankAccountID = "", strInBankID = "";

			// Recomputed per row as column 7 times column 8. Decimal keeps the combined scale, so
			// 100.00 times 92.50 gives 9250.0000, which ToString writes in the current culture's
			// format.
			decConvertSum = 0;

			// установка дат в заголовке продаж
			labelSaleCurrencyPeriod.Text = "Период: " + m_strSaleCurrencyStartDate +
										   " - " + m_strSaleCurrencyEndDate;

			// чистка списка
			listviewSaleCurrency.Items.Clear();

			// подбор информации для добавления
			foreach(DataRow dr in MainForm.GetMainForm().UserDatabase.Tables[10].Rows)
			{
				// конвертация валюты?
				if((int)dr[2] == 0)
				{
					// дата продажи валюты входит в нужный интервал?
					if(Convert.ToDateTime(dr[1].ToString()).Date >= Convert.ToDateTime(m_strSaleCurrencyStartDate).Date)
						if(Convert.ToDateTime(dr[1].ToString()).Date <= Convert.ToDateTime(m_strSaleCurrencyEndDate).Date)
						{
							// установка названия банка с которого списались деньги
							if((int)dr[3] == -1)
							{
								// Cash side: column 3 is -1, so column 4 holds the table 5 key
								// directly. The matching row supplies the key text and its column
								// 2.
								for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
								{
									if((int)dr[4] == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0])
									{
										strOutBankAccountID = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0].ToString();
										strOutBankID = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString();

										break;
									}
								}
							}
							else
							{
								// Bank side: column 3 is a table 7 key. That account row's column
								// 3 is a table 5 key, which the inner scan resolves to that row's
								// column 2.
								for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
								{
									if((int)dr[3] == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
									{
										strOutBankAccountID = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][3].ToString();

										for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; j++)
										{
											// The table 7 value was turned into text first, so it
											// is parsed back with Convert.ToInt32 for the
											// comparison. An empty value would throw
											// FormatException here.
											if(Convert.ToInt32(strOutBankAccountID) == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][0])
											{
												strOutBankID = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][2].ToString();

												break;
											}
										}

										break;
									}
								}
							}

							// установка названия банка, в который зачислили деньги и
							if((int)dr[5] == -1)
							{
								// Same two-way lookup for the incoming side, with columns 5 and 6
								// in the roles that columns 3 and 4 play for the outgoing side.
								for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
								{
									if((int)dr[6] == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0])
									{
										strInBankAccountID = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0].ToString();
										strInBankID = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString();

										break;
									}
								}
							}
							else
							{
								// Incoming bank account: table 7 column 3 gives the table 5 key,
								// then table 5 column 2 is read as above.
								for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
								{
									if((int)dr[5] == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
									{
										strInBankAccountID = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][3].ToString();

										for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; j++)
										{
											if(Convert.ToInt32(strInBankAccountID) == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][0])
											{
												strInBankID = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][2].ToString();

												break;
											}
										}

										break;
									}
								}
							}

							// вычисление эквивалента
							decConvertSum = (Decimal)dr[7] * (Decimal)dr[8];

							// установка элемента списка
							currencyItem = new SaleCurrencyItem(
								dr[0].ToString(),
								dr[1].ToString(),
								dr[3].ToString(),
								dr[5].ToString(),
								dr[7].ToString(),
								strOutBankAccountID,
								strOutBankID,
								dr[8].ToString(),
								decConvertSum.ToString(),
								strInBankAccountID,
								strInBankID,
								dr[9].ToString()
								);

							// инициализация переменной, отвечающей за элемент, вставляемый в
							// промежуточную позицию
							bInsert = false;

							// вставка элементов в список в таком порядке, чтобы по возрастанию даты их сортировало
							if(listviewSaleCurrency.Items.Count > 0)
							{
								// Linear insertion sort: the new item goes before the first listed
								// item with a strictly later date, so items with equal dates keep
								// their table 10 order. Example: with March 1 and March 5 listed,
								// a March 3 item lands at index 1, and a second March 5 item finds
								// no later date and is appended.
								for(int i=0; i<listviewSaleCurrency.Items.Count; i++)
								{
									// Compares the item's ConvertDate with the list item's Text,
									// which is its first column. Both strings must parse with
									// Convert.ToDateTime.
									if(Convert.ToDateTime(currencyItem.ConvertDate).Date < Convert.ToDateTime(listviewSaleCurrency.Items[i].Text).Date)
									{
										listviewSaleCurrency.Items.Insert(i, currencyItem);
										bInsert = true;

										break;
									}
								}
							}

							// если элемент добавляется в конец списка
							if(!bInsert)
							{
								// Reached when the list was empty or when no listed date was later
								// than the new one.
								listviewSaleCurrency.Items.Add(currencyItem);
							}
						}
				}
			}

			// MultiSelect is off, so selecting item 0 raises SelectedIndexChanged, which fills
			// lbConvertParam. Edit and delete stay enabled only while the list has items.
			if(listviewSaleCurrency.Items.Count > 0)
			{
				listviewSaleCurrency.Items[0].Selected = true;
				btnEditSaleCurrency.Enabled = true;
				btnDelSaleCurrency.Enabled = true;
			}
			else
			{
				btnEditSaleCurrency.Enabled = false;
				btnDelSaleCurrency.Enabled = false;
			}
		}

		/// <summary>
		/// Вывод информации о параметрах конвертации при продаже валюты.
		/// </summary>
		/// <returns>void</returns>
		private void SetSaleCurrencyConvertParam()
		{
			// чистка списка
			lbConvertParam.Items.Clear();

			// установка идентификатора банковского счета расходов
			m_iSaleOutBankAccountID = Convert.ToInt32(((SaleCurrencyItem)listviewSaleCurrency.Items[listviewSaleCurrency.SelectedIndices[0]]).OutBankAccountID);

			// установка идентификатора банковского счета приходов
			m_iSaleInBankAccountID = Convert.ToInt32(((SaleCurrencyItem)listviewSaleCurrency.Items[listviewSaleCurrency.SelectedIndices[0]]).InBankAccountID);

			// установка названия банка с которого списались деньги
			if(m_iSaleOutBankAccountID == -1)
			{
				// Reads SelectedIndices[0] without a guard, so a sale item must be selected. Its
				// only caller, the selection handler, checks this first. An OutBankAccountID of -1
				// means the money came from cash, so no account lookup runs and the cached account
				// fields keep their earlier values.
				lbConvertParam.Items.Add("РАСХОД (продажа):");
				lbConvertParam.Items.Add("Наличные");
			}
			else
			{
				lbConvertParam.Items.Add("РАСХОД (продажа):");

				// Finds the account in table 7 (name in column 1, number in column 2, bank key in
				// column 4), then the bank in table 6 (name in column 1, placement in column 2).
				// The results are stored in fields so the edit handler can reuse the account name.
				for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
				{
					if(m_iSaleOutBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
					{
						m_strSaleOutBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
						m_strSaleOutBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
						m_iSaleOutBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];

						for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
						{
							if(m_iSaleOutBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
							{
								m_strSaleOutBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
								m_strSaleOutBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
								break;
							}
						}

						break;
					}
				}

				// A bank side always adds three lines after its header: the account name in angle
				// brackets, the account number, and the bank with its placement in parentheses.
				lbConvertParam.Items.Add("Банковский счет <" + m_strSaleOutBankAccountName + ">");
				lbConvertParam.Items.Add("Номер счета: " + m_strSaleOutBankAccountNumber);
				lbConvertParam.Items.Add("Банк: " + m_strSaleOutBankName + " (" + m_strSaleOutBankPlacement + ")");
			}

			// Dashed separator between the outgoing and incoming blocks; the printed version uses
			// blank lines instead.
			lbConvertParam.Items.Add("------------------------------------");

			// установка названия банка, в который зачислили деньги
			if(m_iSaleInBankAccountID == -1)
			{
				lbConvertParam.Items.Add("ПРИХОД (после конвертации):");
				lbConvertParam.Items.Add("Наличные");
			}
			else
			{
				lbConvertParam.Items.Add("ПРИХОД (после конвертации):");

				// Same two-step lookup for the incoming account, writing the m_strSaleIn… and
				// m_iSaleInBankID fields.
				for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
				{
					if(m_iSaleInBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
					{
						m_strSaleInBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
						m_strSaleInBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
						m_iSaleInBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];

						for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
						{
							if(m_iSaleInBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
							{
								m_strSaleInBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
								m_strSaleInBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
								break;
							}
						}

						break;
					}
				}

				// These lines read the fields just filled, so the detail list shows the incoming
				// account's name, number and bank.
				lbConvertParam.Items.Add("Банковский счет <" + m_strSaleInBankAccountName + ">");
				lbConvertParam.Items.Add("Номер счета: " + m_strSaleInBankAccountNumber);
				lbConvertParam.Items.Add("Банк: " + m_strSaleInBankName + " (" + m_strSaleInBankPlacement + ")");
			}

			// установка идентификатора вида деятельности
			m_iSaleBusinessID = Convert.ToInt32(((SaleCurrencyItem)listviewSaleCurrency.Items[listviewSaleCurrency.SelectedIndices[0]]).BusinessID);

			// установка названия вида деятельности
			for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[0].Rows.Count; i++)
			{
				// Business kinds are looked up in table 0 by column 0 and their name is read from
				// column 1. The name is cached for the edit dialog.
				if(m_iSaleBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[i][0])
				{
					m_strSaleBusinessName = MainForm.GetMainForm().UserDatabase.Tables[0].Rows[i][1].ToString();
					break;
				}
			}

			// The business kind line always closes the detail list, after a last separator.
			lbConvertParam.Items.Add("------------------------------------");
			lbConvertParam.Items.Add("Вид деятельности: " + m_strSaleBusinessName);
		}

		/// <summary>
		/// Возвращает строку параметров конвертации для печати.
		/// </summary>
		/// <returns>строка параметров конвертации</returns>
		private string GetSaleCurrencyConvertParamForPrinting(SaleCurrencyItem lvItem)
		{
			// Builds the same details as SetSaleCurrencyConvertParam, but from the item passed in
			// and into local variables joined by newlines. Printing any row therefore leaves the
			// fields cached for the on-screen selection unchanged. The text is measured and drawn
			// inside the 360-unit detail column of the printed table.
			String strParam = "";
			int iOutBankAccountID = 0, iInBankAccountID = 0;
			String strOutBankAccountName = "", strOutBankAccountNumber = "";
			int iOutBankID = 0;
			String strOutBankName = "", strOutBankPlacement = "";

			String strInBankAccountName = "", strInBankAccountNumber = "";
			int iInBankID = 0;
			String strInBankName = "", strInBankPlacement = "";

			int iBusinessID = 0;
			String strBusinessName = "";

			// установка идентификатора банковского счета расходов
			iOutBankAccountID = Convert.ToInt32(lvItem.OutBankAccountID);

			// установка идентификатора банковского счета приходов
			iInBankAccountID = Convert.ToInt32(lvItem.InBankAccountID);

			// установка названия банка с которого списались деньги
			if(iOutBankAccountID == -1)
			{
				// A cash side collapses to a single line, header plus label, followed by a blank
				// line.
				strParam += "РАСХОД (продажа): Наличные\n\n";
			}
			else
			{
				strParam += "РАСХОД (продажа):\n";

				// The locals start as empty strings, so an ID with no matching table 7 or table 6
				// row prints blank name, number and bank text.
				for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
				{
					if(iOutBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
					{
						strOutBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
						strOutBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
						iOutBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];

						for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
						{
							if(iOutBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
							{
								strOutBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
								strOutBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
								break;
							}
						}

						break;
					}
				}

				strParam += "Банковский счет <" + strOutBankAccountName + ">\n";
				strParam += "Номер счета: " + strOutBankAccountNumber + "\n";
				// Each bank block ends with a blank line so it stays visually apart from the next
				// block in the printed cell.
				strParam += "Банк: " + strOutBankName + " (" + strOutBankPlacement + ")\n\n";
			}

			// установка названия банка, в который зачислили деньги
			if(iInBankAccountID == -1)
			{
				// Incoming side, with the same cash or bank layout as the outgoing block above it.
				strParam += "ПРИХОД (после конвертации): Наличные\n\n";
			}
			else
			{
				strParam += "ПРИХОД (после конвертации):\n";

				// Same table 7 then table 6 lookup for the incoming account, into its own locals.
				for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
				{
					if(iInBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
					{
						strInBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
						strInBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
						iInBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];

						for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
						{
							if(iInBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
							{
								strInBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
								strInBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
								break;
							}
						}

						break;
					}
				}

				strParam += "Банковский счет <" + strInBankAccountName + ">\n";
				strParam += "Номер счета: " + strInBankAccountNumber + "\n";
				strParam += "Банк: " + strInBankName + " (" + strInBankPlacement + ")\n\n";
			}

			// установка идентификатора вида деятельности
			iBusinessID = Convert.ToInt32(lvItem.BusinessID);

			// установка названия вида деятельности
			for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[0].Rows.Count; i++)
			{
				// Table 0 lookup for the business kind name, as in the on-screen version.
				if(iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[i][0])
				{
					strBusinessName = MainForm.GetMainForm().UserDatabase.Tables[0].Rows[i][1].ToString();
					break;
				}
			}

			// The business kind line has no trailing newline, so the measured height ends at this
			// line.
			strParam += "Вид деятельности: " + strBusinessName;

			// The caller measures this text to size the printed row and then draws it in the
			// detail column.
			return strParam;
		}

		/// <summary>
		/// Вывод информации о покупках валюты.
		/// </summary>
		/// <returns>void</returns>
		private void SetBuyCurrencyList()
		{
			// Works like SetSaleCurrencyList, but for rows with type flag 1 and the purchase
			// period. The resolved incoming-side values go to BuyCurrencyItem in the argument
			// positions where the sale list passes the outgoing side, and the outgoing-side values
			// go where the sale list passes the incoming side.
			bool bInsert = false;
			BuyCurrencyItem currencyItem;
			Decimal decConvertSum;
			String strOutBankAccountID = "", strOutBankID = "", strInBankAccountID = "", strInBankID = "";

			decConvertSum = 0;

			// установка дат в заголовке покупок
			labelBuyCurrencyPeriod.Text = "Период: " + m_strBuyCurrencyStartDate +
										  " - " + m_strBuyCurrencyEndDate;

			// чистка списка
			listviewBuyCurrency.Items.Clear();

			// подбор информации для добавления
			foreach(DataRow dr in MainForm.GetMainForm().UserDatabase.Tables[10].Rows)
			{
				// конвертация валюты?
				if((int)dr[2] == 1)
				{
					// дата покупки валюты входит в нужный интервал?
					if(Convert.ToDateTime(dr[1].ToString()).Date >= Convert.ToDateTime(m_strBuyCurrencyStartDate).Date)
						if(Convert.ToDateTime(dr[1].ToString()).Date <= Convert.ToDateTime(m_strBuyCurrencyEndDate).Date)
						{
							// установка названия банка с которого списались деньги
							if((int)dr[3] == -1)
							{
								// Cash outgoing side of a purchase: column 4 is the table 5 key,
								// used directly.
								for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
								{
									if((int)dr[4] == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0])
									{
										strOutBankAccountID = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0].ToString();
										strOutBankID = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString();

										break;
									}
								}
							}
							else
							{
								// Bank outgoing side: table 7 column 3 gives the table 5 key, and
								// a second scan reads its column 2.
								for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
								{
									if((int)dr[3] == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
									{
										strOutBankAccountID = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][3].ToString();

										for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; j++)
										{
											// Text-to-int round trip as in the sale list; an empty
											// table 7 value would throw FormatException.
											if(Convert.ToInt32(strOutBankAccountID) == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][0])
											{
												strOutBankID = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][2].ToString();

												break;
											}
										}

										break;
									}
								}
							}

							// установка названия банка, в который зачислили деньги
							if((int)dr[5] == -1)
							{
								// Cash incoming side: column 6 is the table 5 key.
								for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; i++)
								{
									if((int)dr[6] == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0])
									{
										strInBankAccountID = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][0].ToString();
										strInBankID = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[i][2].ToString();

										break;
									}
								}
							}
							else
							{
								// Bank incoming side, resolved through table 7 column 3 and then
								// table 5 column 2.
								for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
								{
									if((int)dr[5] == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
									{
										strInBankAccountID = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][3].ToString();

										for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; j++)
										{
											if(Convert.ToInt32(strInBankAccountID) == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][0])
											{
												strInBankID = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][2].ToString();

												break;
											}
										}

										break;
									}
								}
							}

							// вычисление эквивалента
							decConvertSum = (Decimal)dr[7] * (Decimal)dr[8];

							// установка элемента списка
							currencyItem = new BuyCurrencyItem(
								dr[0].ToString(),
								dr[1].ToString(),
								dr[3].ToString(),
								dr[5].ToString(),
								dr[7].ToString(),
								strInBankAccountID,
								strInBankID,
								dr[8].ToString(),
								decConvertSum.ToString(),
								strOutBankAccountID,
								strOutBankID,
								dr[9].ToString()
								);

							// инициализация переменной, отвечающей за элемент, вставляемый в
							// промежуточную позицию
							bInsert = false;

							// вставка элементов в список в таком порядке, чтобы по возрастанию даты их сортировало
							if(listviewBuyCurrency.Items.Count > 0)
							{
								// Same stable insertion by date as the sale list: an item with an
								// equal date goes after the items already listed.
								for(int i=0; i<listviewBuyCurrency.Items.Count; i++)
								{
									if(Convert.ToDateTime(currencyItem.ConvertDate).Date < Convert.ToDateTime(listviewBuyCurrency.Items[i].Text).Date)
									{
										listviewBuyCurrency.Items.Insert(i, currencyItem);
										bInsert = true;

										break;
									}
								}
							}

							// если элемент добавляется в конец списка
							if(!bInsert)
							{
								listviewBuyCurrency.Items.Add(currencyItem);
							}
						}
				}
			}

			// Selecting item 0 triggers listviewBuyCurrency_SelectedIndexChanged, which fills
			// lbConvertParam1 and the purchase cache fields.
			if(listviewBuyCurrency.Items.Count > 0)
			{
				listviewBuyCurrency.Items[0].Selected = true;
				btnEditBuyCurrency.Enabled = true;
				btnDelBuyCurrency.Enabled = true;
			}
			else
			{
				btnEditBuyCurrency.Enabled = false;
				btnDelBuyCurrency.Enabled = false;
			}
		}

		/// <summary>
		/// Вывод информации о параметрах конвертации при покупке валюты.
		/// </summary>
		/// <returns>void</returns>
		private void SetBuyCurrencyConvertParam()
		{
			// чистка списка
			lbConvertParam1.Items.Clear();

			// установка идентификатора банковского счета расходов
			m_iBuyOutBankAccountID = Convert.ToInt32(((BuyCurrencyItem)listviewBuyCurrency.Items[listviewBuyCurrency.SelectedIndices[0]]).OutBankAccountID);

			// установка идентификатора банковского счета приходов
			m_iBuyInBankAccountID = Convert.ToInt32(((BuyCurrencyItem)listviewBuyCurrency.Items[listviewBuyCurrency.SelectedIndices[0]]).InBankAccountID);

			// установка названия банка, в который зачислили деньги
			if(m_iBuyInBankAccountID == -1)
			{
				// The purchase detail list shows the incoming side first and the outgoing side
				// second, the reverse of the sale tab. A -1 account ID again means cash.
				lbConvertParam1.Items.Add("ПРИХОД (покупка):");
				lbConvertParam1.Items.Add("Наличные");
			}
			else
			{
				lbConvertParam1.Items.Add("ПРИХОД (покупка):");

				// Table 7 then table 6 lookup for the incoming account, into the m_strBuyIn…
				// fields that the purchase edit handler reads.
				for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
				{
					if(m_iBuyInBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
					{
						m_strBuyInBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
						m_strBuyInBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
						m_iBuyInBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];

						for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
						{
							if(m_iBuyInBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
							{
								m_strBuyInBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
								m_strBuyInBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
								break;
							}
						}

						break;
					}
				}

				// Three lines for a bank side: account name, number, and bank with its placement.
				lbConvertParam1.Items.Add("Банковский счет <" + m_strBuyInBankAccountName + ">");
				lbConvertParam1.Items.Add("Номер счета: " + m_strBuyInBankAccountNumber);
				lbConvertParam1.Items.Add("Банк: " + m_strBuyInBankName + " (" + m_strBuyInBankPlacement + ")");
			}

			// Separator between the incoming and outgoing blocks.
			lbConvertParam1.Items.Add("------------------------------------");

			// установка названия банка с которого списались деньги
			if(m_iBuyOutBankAccountID == -1)
			{
				lbConvertParam1.Items.Add("РАСХОД (для конвертации):");
				lbConvertParam1.Items.Add("Наличные");
			}
			else
			{
				lbConvertParam1.Items.Add("РАСХОД (для конвертации):");

				// Same lookup for the outgoing account, into the m_strBuyOut… fields.
				for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
				{
					if(m_iBuyOutBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
					{
						m_strBuyOutBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
						m_strBuyOutBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
						m_iBuyOutBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];

						for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
						{
							if(m_iBuyOutBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
							{
								m_strBuyOutBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
								m_strBuyOutBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
								break;
							}
						}

						break;
					}
				}

				lbConvertParam1.Items.Add("Банковский счет <" + m_strBuyOutBankAccountName + ">");
				lbConvertParam1.Items.Add("Номер счета: " + m_strBuyOutBankAccountNumber);
				lbConvertParam1.Items.Add("Банк: " + m_strBuyOutBankName + " (" + m_strBuyOutBankPlacement + ")");
			}

			// установка идентификатора вида деятельности
			m_iBuyBusinessID = Convert.ToInt32(((BuyCurrencyItem)listviewBuyCurrency.Items[listviewBuyCurrency.SelectedIndices[0]]).BusinessID);

			// установка названия вида деятельности
			for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[0].Rows.Count; i++)
			{
				// Business kind name from table 0, cached in m_strBuyBusinessName for the edit
				// dialog.
				if(m_iBuyBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[i][0])
				{
					m_strBuyBusinessName = MainForm.GetMainForm().UserDatabase.Tables[0].Rows[i][1].ToString();
					break;
				}
			}

			// Last separator, then the business kind line, as on the sale tab.
			lbConvertParam1.Items.Add("------------------------------------");
			lbConvertParam1.Items.Add("Вид деятельности: " + m_strBuyBusinessName);
		}

		/// <summary>
		/// Возвращает строку параметров конвертации для печати.
		/// </summary>
		/// <returns>строка параметров конвертации</returns>
		private string GetBuyCurrencyConvertParamForPrinting(BuyCurrencyItem lvItem)
		{
			// Printable counterpart of SetBuyCurrencyConvertParam. It works on locals only, keeps
			// the purchase order (incoming side first) and uses blank lines between blocks.
			String strParam = "";
			int iOutBankAccountID = 0, iInBankAccountID = 0;
			String strOutBankAccountName = "", strOutBankAccountNumber = "";
			int iOutBankID = 0;
			String strOutBankName = "", strOutBankPlacement = "";

			String strInBankAccountName = "", strInBankAccountNumber = "";
			int iInBankID = 0;
			String strInBankName = "", strInBankPlacement = "";

			int iBusinessID = 0;
			String strBusinessName = "";

			// установка идентификатора банковского счета расходов
			iOutBankAccountID = Convert.ToInt32(lvItem.OutBankAccountID);

			// установка идентификатора банковского счета приходов
			iInBankAccountID = Convert.ToInt32(lvItem.InBankAccountID);

			// установка названия банка, в который зачислили деньги
			if(iInBankAccountID == -1)
			{
				// Cash incoming side on one line, followed by a blank line.
				strParam += "ПРИХОД (покупка): Наличные\n\n";
			}
			else
			{
				strParam += "ПРИХОД (покупка):\n";

				// The locals start empty, so an unmatched account prints blank fields.
				for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
				{
					if(iInBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
					{
						strInBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
						strInBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
						iInBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];

						for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
						{
							if(iInBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
							{
								strInBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
								strInBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
								break;
							}
						}

						break;
					}
				}

				strParam += "Банковский счет <" + strInBankAccountName + ">\n";
				strParam += "Номер счета: " + strInBankAccountNumber + "\n";
				strParam += "Банк: " + strInBankName + " (" + strInBankPlacement + ")\n\n";
			}

			// установка названия банка с которого списались деньги
			if(iOutBankAccountID == -1)
			{
				// Cash outgoing side on one line.
				strParam += "РАСХОД (для конвертации): Наличные\n\n";
			}
			else
			{
				strParam += "РАСХОД (для конвертации):\n";

				// Table 7 then table 6 lookup for the outgoing account.
				for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
				{
					if(iOutBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
					{
						strOutBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
						strOutBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
						iOutBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];

						for(int j=0; j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
						{
							if(iOutBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
							{
								strOutBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
								strOutBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
								break;
							}
						}

						break;
					}
				}

				strParam += "Банковский счет <" + strOutBankAccountName + ">\n";
				strParam += "Номер счета: " + strOutBankAccountNumber + "\n";
				strParam += "Банк: " + strOutBankName + " (" + strOutBankPlacement + ")\n\n";
			}

			// установка идентификатора вида деятельности
			iBusinessID = Convert.ToInt32(lvItem.BusinessID);

			// установка названия вида деятельности
			for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[0].Rows.Count; i++)
			{
				// Business kind name from table 0 column 1, matched on column 0.
				if(iBusinessID == (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[i][0])
				{
					strBusinessName = MainForm.GetMainForm().UserDatabase.Tables[0].Rows[i][1].ToString();
					break;
				}
			}

			// No trailing newline after the business kind line, as in the sale version.
			strParam += "Вид деятельности: " + strBusinessName;

			return strParam;
		}

		/// <summary>
		/// Устанавливает доступность кнопки печати.
		/// </summary>
		/// <returns>void</returns>
		public void SetPrintBtnState(bool bState)
		{
			// Public so code outside the form can enable printing again; btnPrint_Click disables
			// the button while its preview is open.
			btnPrint.Enabled = bState;
		}

		#region Обработчики событий
		/// <summary>
		/// Обработчик события загрузки формы.
		/// </summary>
		private void CurrencyConvertForm_Load(object sender, System.EventArgs e)
		{
			// установка ширины колонок в таблице продаж
			listviewSaleCurrency.Columns[0].Width = listviewSaleCurrency.Width/4 - 4;
			// Overrides the designer widths with quarters of the list width adjusted by -4, +2, +2
			// and -4. For a 409-wide list, 409/4 is 102 in integer division, giving widths of 98,
			// 104, 104 and 98 (total 404).
			listviewSaleCurrency.Columns[1].Width = listviewSaleCurrency.Width/4 + 2;
			listviewSaleCurrency.Columns[2].Width = listviewSaleCurrency.Width/4 + 2;
			listviewSaleCurrency.Columns[3].Width = listviewSaleCurrency.Width/4 - 4;

			// установка ширины колонок в таблице покупок
			listviewBuyCurrency.Columns[0].Width = listviewBuyCurrency.Width/4 - 4;
			// The period strings read next from PeriodRollsStore must be assigned before the two
			// list builders run, because those builders parse them with Convert.ToDateTime.
			listviewBuyCurrency.Columns[1].Width = listviewBuyCurrency.Width/4 + 2;
			listviewBuyCurrency.Columns[2].Width = listviewBuyCurrency.Width/4 + 2;
			listviewBuyCurrency.Columns[3].Width = listviewBuyCurrency.Width/4 - 4;

			// установка значения начальной даты продаж
			m_strSaleCurrencyStartDate = MainForm.GetMainForm().PeriodRollsStore.StartSaleCurrencyRollDate;

			// установка значения конечной даты продаж
			m_strSaleCurrencyEndDate = MainForm.GetMainForm().PeriodRollsStore.EndSaleCurrencyRollDate;

			// установка значения начальной даты покупок
			m_strBuyCurrencyStartDate = MainForm.GetMainForm().PeriodRollsStore.StartBuyCurrencyRollDate;

			// установка значения конечной даты покупок
			m_strBuyCurrencyEndDate = MainForm.GetMainForm().PeriodRollsStore.EndBuyCurrencyRollDate;

			// вывод информации о продажах валюты
			SetSaleCurrencyList();

			// вывод информации о покупках валюты
			SetBuyCurrencyList();
		}

		/// <summary>
		/// Обработчик события смены закладок.
		/// </summary>
		private void tabctrlCurrencyConvert_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// в случае входа на закладку "Продажа валюты"
			if(tabctrlCurrencyConvert.SelectedIndex == 0)
			{
				// Focus moves to the list on the newly shown tab. Edit and delete follow whether
				// that list currently has a selection.
				listviewSaleCurrency.Focus();

				// устанавливает доступность кнопок "Изменить..." и "Удалить"
				if(listviewSaleCurrency.SelectedIndices.Count == 0)
				{
					btnEditSaleCurrency.Enabled = false;
					btnDelSaleCurrency.Enabled = false;
				}
				else
				{
					btnEditSaleCurrency.Enabled = true;
					btnDelSaleCurrency.Enabled = true;
				}
			}

			// в случае входа на закладку "Покупка валюты"
			if(tabctrlCurrencyConvert.SelectedIndex == 1)
			{
				// Purchase tab: same focus and button-state logic, applied to the purchase list
				// and buttons.
				listviewBuyCurrency.Focus();

				// устанавливает доступность кнопок "Изменить..." и "Удалить"
				if(listviewBuyCurrency.SelectedIndices.Count == 0)
				{
					btnEditBuyCurrency.Enabled = false;
					btnDelBuyCurrency.Enabled = false;
				}
				else
				{
					btnEditBuyCurrency.Enabled = true;
					btnDelBuyCurrency.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Обработчик события выбора продажи валюты из списка.
		/// </summary>
		private void listviewSaleCurrency_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// чистка списка параметров конвертации при отсутствии элементов списка
			if(listviewSaleCurrency.SelectedIndices.Count == 0)
			{
				// Moving the selection in a ListView usually raises this event twice: once with
				// nothing selected, which clears the detail list and disables edit and delete,
				// then once for the new row.
				lbConvertParam.Items.Clear();
				btnEditSaleCurrency.Enabled = false;
				btnDelSaleCurrency.Enabled = false;
			}
			else
			{
				// A row is selected: enable edit and delete, then rebuild the detail list and the
				// cached fields that btnEditSaleCurrency_Click depends on.
				btnEditSaleCurrency.Enabled = true;
				btnDelSaleCurrency.Enabled = true;

				// вывод информации о параметрах конвертации
				SetSaleCurrencyConvertParam();
			}
		}

		/// <summary>
		/// Обработчик события выбора покупки валюты из списка.
		/// </summary>
		private void listviewBuyCurrency_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// чистка списка параметров конвертации при отсутствии элементов списка
			if(listviewBuyCurrency.SelectedIndices.Count == 0)
			{
				// Purchase counterpart: with no selection, clear the detail list and disable edit
				// and delete.
				lbConvertParam1.Items.Clear();
				btnEditBuyCurrency.Enabled = false;
				btnDelBuyCurrency.Enabled = false;
			}
			else
			{
				// Refreshes lbConvertParam1 and the m_iBuy… and m_strBuy… fields for the newly
				// selected purchase.
				btnEditBuyCurrency.Enabled = true;
				btnDelBuyCurrency.Enabled = true;

				// вывод информации о параметрах конвертации
				SetBuyCurrencyConvertParam();
			}
		}

		/// <summary>
		/// Обработчик события нажатия кнопки "Период..." (продажи).
		/// </summary>
		private void btnSaleCurrencyPeriod_Click(object sender, System.EventArgs e)
		{
			// PeriodForm opens with the current sale period. On any result other than Cancel, its
			// dates become the new period.
			PeriodForm fmPeriodForm = new PeriodForm();

			// установка текущих значений дат начала и окончания периода
			fmPeriodForm.StartDate = m_strSaleCurrencyStartDate;
			fmPeriodForm.EndDate = m_strSaleCurrencyEndDate;
			
			// диалог ввода и выбора интервала
			if(fmPeriodForm.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			// установка значений дат начала и окончания интервала продаж
			m_strSaleCurrencyStartDate = fmPeriodForm.StartDate;
			m_strSaleCurrencyEndDate = fmPeriodForm.EndDate;
			// Storing the dates in PeriodRollsStore is what lets the Load handler start with this
			// period the next time the form opens.
			MainForm.GetMainForm().PeriodRollsStore.StartSaleCurrencyRollDate = m_strSaleCurrencyStartDate;
			MainForm.GetMainForm().PeriodRollsStore.EndSaleCurrencyRollDate = m_strSaleCurrencyEndDate;

			labelSaleCurrencyPeriod.Text = "Период: " + m_strSaleCurrencyStartDate +
											" - " + m_strSaleCurrencyEndDate;

			// Filters table 10 again with the new period and selects the first row.
			SetSaleCurrencyList();
		}

		/// <summary>
		/// Обработчик события нажатия кнопки "Период..." (покупки).
		/// </summary>
		private void btnBuyCurrencyPeriod_Click(object sender, System.EventArgs e)
		{
			// Purchase period dialog, working like the sale one but with the purchase fields.
			PeriodForm fmPeriodForm = new PeriodForm();

			// установка текущих значений дат начала и окончания периода
			fmPeriodForm.StartDate = m_strBuyCurrencyStartDate;
			fmPeriodForm.EndDate = m_strBuyCurrencyEndDate;

			// диалог ввода и выбора интервала
			if(fmPeriodForm.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			// установка значений дат начала и окончания интервала покупок
			m_strBuyCurrencyStartDate = fmPeriodForm.StartDate;
			m_strBuyCurrencyEndDate = fmPeriodForm.EndDate;
			// Saved back to the purchase properties of PeriodRollsStore, which the Load handler
			// reads.
			MainForm.GetMainForm().PeriodRollsStore.StartBuyCurrencyRollDate = m_strBuyCurrencyStartDate;
			MainForm.GetMainForm().PeriodRollsStore.EndBuyCurrencyRollDate = m_strBuyCurrencyEndDate;

			labelBuyCurrencyPeriod.Text = "Период: " + m_strBuyCurrencyStartDate +
										  " - " + m_strBuyCurrencyEndDate;

			// Rebuilds the purchase list for the new period.
			SetBuyCurrencyList();
		}

		/// <summary>
		/// Обработчик события нажатия кнопки "Новая..." (кнопка
		/// добавления новой записи о продажах валюты).
		/// </summary>
		private void btnNewSaleCurrency_Click(object sender, System.EventArgs e)
		{
			// создание и открытие окна "Продажа валюты"
			NewEditSaleCurrencyForm fmNewEdit = new NewEditSaleCurrencyForm();
			// Mode 0 opens the dialog empty. The edit handler uses mode 1 after presetting the
			// fields.
			fmNewEdit.SetOpenMode(0);
			if(fmNewEdit.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			// NewRow gives a row with the table's schema. Column 0 is not assigned here, so it
			// keeps whatever default the column supplies.
			DataRow newRow = MainForm.GetMainForm().UserDatabase.Tables[10].NewRow();

			// заполняем данные о продаже
			newRow[1] = Convert.ToDateTime(fmNewEdit.ConvertDate); // дата
			// Type flag 0 marks a sale; SetSaleCurrencyList shows only rows with this flag.
			newRow[2] = 0; // признак типа операции конвертации

			// расходы списываются с банковского счета или из денежных средств?
			if(fmNewEdit.OutBankAccountID == "")
			{
				// списывается с денежных средств
				newRow[3] = -1;
				// Each side stores either an account key with -1 in the currency column, or -1 in
				// the account column with a currency key. An empty OutBankAccountID from the
				// dialog selects the cash form. Example: selling cash in currency 3 sets column 3
				// to -1 and column 4 to 3.
				newRow[4] = Convert.ToInt32(fmNewEdit.SaleCurrencyID); // идентификатор продаваемой валюты
			}
			else
			{
				// списывается с банковского счета
				newRow[3] = Convert.ToInt32(fmNewEdit.OutBankAccountID); // идентификатор счета банка расходов
				newRow[4] = -1;
			}

			// приходы зачисляются в банковский счет или в денежные средства?
			if(fmNewEdit.InBankAccountID == "")
			{
				// зачисляется в денежные средства
				newRow[5] = -1;
				// The incoming side follows the same rule in columns 5 and 6, using
				// ConvertCurrencyID for cash.
				newRow[6] = Convert.ToInt32(fmNewEdit.ConvertCurrencyID); // идентификатор конвертируемой валюты
			}
			else
			{
				// зачисляется в банковский счет
				newRow[5] = Convert.ToInt32(fmNewEdit.InBankAccountID); // идентификатор счета банка приходов
				newRow[6] = -1;
			}

			// Convert.ToDecimal and Convert.ToInt32 parse the dialog's text using the current
			// culture.
			newRow[7] = Convert.ToDecimal(fmNewEdit.SaleCurrencySum); // количество валюты которую продавали (в валюте продажи)
			newRow[8] = Convert.ToDecimal(fmNewEdit.SaleKurs); // курс продажи
			newRow[9] = Convert.ToInt32(fmNewEdit.BusinessID); // вид деятельности

			// проверка результата выполнения операций
			try
			{
				// Rows.Add throws on a constraint violation, such as a duplicate key, and the
				// catch reports it. AcceptChanges then marks the row as unchanged.
				MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Add(newRow);
				MainForm.GetMainForm().UserDatabase.Tables[10].AcceptChanges();
			}
			catch(Exception)
			{
				// вывод сообщения, что не удалось добавить продажу валюты
				MessageBox.Show("Ошибка при добавлении продажи валюты!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error);

				return;
			}		
			
			// The rebuild selects item 0. The next lines move the selection to the last item, the
			// one with the latest date.
			SetSaleCurrencyList();

			// обновление списка информации о продажах валюты
			if(listviewSaleCurrency.Items.Count != 0)
			{
				// MultiSelect is off, so this replaces the selection of item 0 and refreshes the
				// detail list for the last item.
				listviewSaleCurrency.Items[listviewSaleCurrency.Items.Count - 1].Selected = true;
			}
		}

		/// <summary>
		/// Обработчик события нажатия кнопки "Изменить..." (кнопка изменения
		/// записи о продажах валюты).
		/// </summary>
		private void btnEditSaleCurrency_Click(object sender, System.EventArgs e)
		{
			// создание и открытие окна "Продажа валюты"
			NewEditSaleCurrencyForm fmNewEdit = new NewEditSaleCurrencyForm();
			// Mode 1 is edit mode. Every dialog field below is preset before ShowDialog.
			fmNewEdit.SetOpenMode(1);

			// Reads SelectedIndices[0] without a guard, so a sale item must be selected; the
			// button's enabled state is kept in step with the selection.
			String strConvertID = "";
			int iRecordNumber = 0;

			// получение индекса в списке
			int iSelectedIndex = listviewSaleCurrency.SelectedIndices[0];

			// получение идентификатора записи
			strConvertID = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).ConvertID;

			// установка даты
			fmNewEdit.ConvertDate = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).ConvertDate;

			// установка банковского счета расходов
			if(m_iSaleOutBankAccountID == -1)
			{
				// The account ID and name come from the fields cached by
				// SetSaleCurrencyConvertParam for the current selection, not from the item. An
				// empty ID tells the dialog the side is cash.
				fmNewEdit.OutBankAccountID = "";
				fmNewEdit.SaleCurrencyID = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).SaleCurrencyID;
				fmNewEdit.SaleCurrencyABR = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).SaleCurrencyABR;
			}
			else
			{
				// Bank side: the cached ID is passed back as text, along with the account name
				// looked up on selection.
				fmNewEdit.OutBankAccountID = m_iSaleOutBankAccountID.ToString();
				fmNewEdit.OutBankAccountName = m_strSaleOutBankAccountName;
				fmNewEdit.SaleCurrencyID = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).SaleCurrencyID;
				fmNewEdit.SaleCurrencyABR = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).SaleCurrencyABR;
			}

			// установка банковского счета приходов
			if(m_iSaleInBankAccountID == -1)
			{
				// Incoming side uses the same rule, with the currency ID and ABR taken from the
				// item.
				fmNewEdit.InBankAccountID = "";
				fmNewEdit.ConvertCurrencyID = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).ConvertCurrencyID;
				fmNewEdit.ConvertCurrencyABR = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).ConvertCurrencyABR;
			}
			else
			{
				fmNewEdit.InBankAccountID = m_iSaleInBankAccountID.ToString();
				fmNewEdit.InBankAccountName = m_strSaleInBankAccountName;
				fmNewEdit.ConvertCurrencyID = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).ConvertCurrencyID;
				fmNewEdit.ConvertCurrencyABR = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).ConvertCurrencyABR;
			}

			// установка полей содержащих сумму, курс и вид деятельности
			fmNewEdit.SaleCurrencySum = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).SaleCurrencySum;
			fmNewEdit.SaleKurs = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).SaleKurs;
			fmNewEdit.BusinessID = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).BusinessID;
			// The business kind name also comes from the cache filled when the row was selected.
			fmNewEdit.BusinessName = m_strSaleBusinessName;

			// устанавление номера записи
			for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; i++)
			{
				// The row position is found by comparing column 0's text with the item's ConvertID
				// before the dialog opens.
				if(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][0].ToString() == strConvertID)
				{
					iRecordNumber = i;
					break;
				}
			}

			if(fmNewEdit.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			// если данные не менялись
			if(!fmNewEdit.DataChanged)
			{
				// If DataChanged is false, the user confirmed without edits. Table 10 is left
				// untouched and the list keeps its selection.
				return;
			}

			// проверка результата выполнения операций
			try
			{
				// заполняем новые данные о продаже
				MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][1] = Convert.ToDateTime(fmNewEdit.ConvertDate); // дата

				// расходы списываются с банковского счета или из денежных средств?
				if(fmNewEdit.OutBankAccountID == "")
				{
					// списывается с денежных средств
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][3] = -1;
					// Same cash or account encoding as the add handler. Both columns of a side are
					// always written, so switching a side between cash and an account leaves no
					// old key behind.
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][4] = Convert.ToInt32(fmNewEdit.SaleCurrencyID); // идентификатор продаваемой валюты
				}
				else
				{
					// списывается с банковского счета
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][3] = Convert.ToInt32(fmNewEdit.OutBankAccountID); // идентификатор счета банка расходов
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][4] = -1;
				}

				// приходы зачисляются в банковский счет или в денежные средства?
				if(fmNewEdit.InBankAccountID == "")
				{
					// зачисляется в денежные средства
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][5] = -1;
					// The incoming side rewrites columns 5 and 6 as a pair in the same way.
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][6] = Convert.ToInt32(fmNewEdit.ConvertCurrencyID); // идентификатор конвертируемой валюты
				}
				else
				{
					// зачисляется в банковский счет
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][5] = Convert.ToInt32(fmNewEdit.InBankAccountID); // идентификатор счета банка приходов
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][6] = -1;
				}

				// Sum, rate and business kind are parsed from the dialog text in the current
				// culture, as in the add handler.
				MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][7] = Convert.ToDecimal(fmNewEdit.SaleCurrencySum); // количество валюты которую продавали (в валюте продажи)
				MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][8] = Convert.ToDecimal(fmNewEdit.SaleKurs); // курс продажи
				MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][9] = Convert.ToInt32(fmNewEdit.BusinessID); // вид деятельности

				// Commits the edited values. Columns 0 and 2 (the ID and the type flag) keep their
				// old values.
				MainForm.GetMainForm().UserDatabase.Tables[10].AcceptChanges();
			}
			catch(Exception)
			{
				// вывод сообщения, что не удалось изменить продажу валюты
				MessageBox.Show("Ошибка при изменении продажи валюты!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error);

				return;
			}		
			
			// Rebuilding selects item 0 first; the loop below then moves the selection to the
			// edited record.
			SetSaleCurrencyList();

			// обновление списка информации о продажах валюты
			for(int i=0; i<listviewSaleCurrency.Items.Count; i++)
			{
				// Reselects the edited record by ID, since a changed date may have moved it in the
				// sorted list. If the new date is outside the period, the record is no longer
				// listed and item 0 stays selected.
				if(((SaleCurrencyItem)listviewSaleCurrency.Items[i]).ConvertID == strConvertID)
				{
					listviewSaleCurrency.Items[i].Selected = true;
					break;
				}
			}
		}

		/// <summary>
		/// Обработчик события нажатия кнопки "Удалить" (кнопка удаления
		/// записи о продажах валюты).
		/// </summary>
		private void btnDelSaleCurrency_Click(object sender, System.EventArgs e)
		{
			string strConvertID = "";
			int iRecordNumber = 0;

			// Any answer other than No continues; with YesNo buttons that means Yes.
			if(MessageBox.Show("Продажа валюты будет удалена. Продолжить?",
				"Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
			{
				return;
			}

			// Requires a selected sale item; the delete button is enabled only while one is
			// selected.
			int iSelectedIndex = listviewSaleCurrency.SelectedIndices[0];

			// получение идентификатора записи
			strConvertID = ((SaleCurrencyItem)listviewSaleCurrency.Items[iSelectedIndex]).ConvertID;

			// устанавление номера записи
			for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; i++)
			{
				// Finds the table 10 position whose column 0 text equals the item's ConvertID.
				if(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][0].ToString() == strConvertID)
				{
					iRecordNumber = i;
					break;
				}
			}

			// проверка результата выполнения операций
			try
			{
				// Delete marks the row as deleted, and AcceptChanges then removes it from the
				// table.
				MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber].Delete();
				MainForm.GetMainForm().UserDatabase.Tables[10].AcceptChanges(); 
			}
			catch(Exception)
			{
				// вывод сообщения о том, что не удалось удалить продажу валюты
				MessageBox.Show("Ошибка при удалении продажи валюты!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error);

				return;
			}			
			
			// The rebuild selects the first remaining sale, if there is one.
			SetSaleCurrencyList();

			// чистка списка параметров конвертации при отсутствии элементов списка
			if(listviewSaleCurrency.Items.Count == 0)
			{
				// When the list becomes empty, no selection event fills the detail list, so it is
				// cleared here.
				lbConvertParam.Items.Clear();
			}
		}

		/// <summary>
		/// Обработчик события нажатия кнопки "Новая..." (кнопка
		/// добавления новой записи о покупках валюты).
		/// </summary>
		private void btnNewBuyCurrency_Click(object sender, System.EventArgs e)
		{
			// создание и открытие окна "Покупка валюты"
			NewEditBuyCurrencyForm fmNewEdit = new NewEditBuyCurrencyForm();
			// Empty purchase dialog in mode 0.
			fmNewEdit.SetOpenMode(0);
			if(fmNewEdit.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			DataRow newRow = MainForm.GetMainForm().UserDatabase.Tables[10].NewRow();

			// заполняем данные о покупке
			newRow[1] = Convert.ToDateTime(fmNewEdit.ConvertDate); // дата
			// Type flag 1 marks a purchase; only SetBuyCurrencyList lists such rows.
			newRow[2] = 1; // признак типа операции конвертации

			// расходы списываются с банковского счета или из денежных средств?
			if(fmNewEdit.OutBankAccountID == "")
			{
				// списывается с денежных средств
				newRow[3] = -1;
				// For a purchase, the outgoing cash side stores ConvertCurrencyID in column 4,
				// while the incoming cash side below stores BuyCurrencyID in column 6.
				newRow[4] = Convert.ToInt32(fmNewEdit.ConvertCurrencyID); // идентификатор продаваемой валюты
			}
			else
			{
				// списывается с банковского счета
				newRow[3] = Convert.ToInt32(fmNewEdit.OutBankAccountID); // идентификатор счета банка расходов
				newRow[4] = -1;
			}

			// приходы зачисляются в банковский счет или в денежные средства?
			if(fmNewEdit.InBankAccountID == "")
			{
				// зачисляется в денежные средства
				newRow[5] = -1;
				// Cash incoming side: column 5 is -1 and column 6 is the bought currency's ID.
				newRow[6] = Convert.ToInt32(fmNewEdit.BuyCurrencyID); // идентификатор конвертируемой валюты
			}
			else
			{
				// зачисляется в банковский счет
				newRow[5] = Convert.ToInt32(fmNewEdit.InBankAccountID); // идентификатор счета банка приходов
				newRow[6] = -1;
			}

			// Column 7 holds the bought amount and column 8 the rate; the list shows their product
			// as the equivalent.
			newRow[7] = Convert.ToDecimal(fmNewEdit.BuyCurrencySum); // количество покупаемой валюты
			newRow[8] = Convert.ToDecimal(fmNewEdit.BuyKurs); // курс покупки
			newRow[9] = Convert.ToInt32(fmNewEdit.BusinessID); // вид деятельности

			// проверка результата выполнения операций
			try
			{
				// Add and commit, with any exception shown as an error message box.
				MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Add(newRow);
				MainForm.GetMainForm().UserDatabase.Tables[10].AcceptChanges();
			}
			catch(Exception)
			{
				// вывод сообщения, что не удалось добавить покупку валюты
				MessageBox.Show("Ошибка при добавлении покупки валюты!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error);

				return;
			}		
			
			// The rebuild selects item 0, and the selection then moves to the last item, the one
			// with the latest date.
			SetBuyCurrencyList();

			// обновление списка информации о покупках валюты
			if(listviewBuyCurrency.Items.Count != 0)
			{
				listviewBuyCurrency.Items[listviewBuyCurrency.Items.Count - 1].Selected = true;
			}
		}

		/// <summary>
		/// Обработчик события нажатия кнопки "Изменить..." (кнопка изменения
		/// записи о покупках валюты).
		/// </summary>
		private void btnEditBuyCurrency_Click(object sender, System.EventArgs e)
		{
			// создание и открытие окна "Покупка валюты"
			NewEditBuyCurrencyForm fmNewEdit = new NewEditBuyCurrencyForm();
			// Edit mode. The incoming side is preset first, matching the purchase detail list's
			// order.
			fmNewEdit.SetOpenMode(1);

			String strConvertID = "";
			int iRecordNumber = 0;

			// получение индекса в списке
			int iSelectedIndex = listviewBuyCurrency.SelectedIndices[0];

			// получение идентификатора записи
			strConvertID = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).ConvertID;

			// установка даты
			fmNewEdit.ConvertDate = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).ConvertDate;

			// установка банковского счета приходов
			if(m_iBuyInBankAccountID == -1)
			{
				// The incoming account comes from the fields cached by SetBuyCurrencyConvertParam;
				// an empty ID means cash.
				fmNewEdit.InBankAccountID = "";
				fmNewEdit.BuyCurrencyID = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).BuyCurrencyID;
				fmNewEdit.BuyCurrencyABR = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).BuyCurrencyABR;
			}
			else
			{
				fmNewEdit.InBankAccountID = m_iBuyInBankAccountID.ToString();
				fmNewEdit.InBankAccountName = m_strBuyInBankAccountName;
				fmNewEdit.BuyCurrencyID = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).BuyCurrencyID;
				fmNewEdit.BuyCurrencyABR = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).BuyCurrencyABR;
			}

			// установка банковского счета расходов
			if(m_iBuyOutBankAccountID == -1)
			{
				// Outgoing side: an empty ID means cash, and the currency ID and ABR come from the
				// item.
				fmNewEdit.OutBankAccountID = "";
				fmNewEdit.ConvertCurrencyID = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).ConvertCurrencyID;
				fmNewEdit.ConvertCurrencyABR = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).ConvertCurrencyABR;
			}
			else
			{
				fmNewEdit.OutBankAccountID = m_iBuyOutBankAccountID.ToString();
				fmNewEdit.OutBankAccountName = m_strBuyOutBankAccountName;
				fmNewEdit.ConvertCurrencyID = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).ConvertCurrencyID;
				fmNewEdit.ConvertCurrencyABR = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).ConvertCurrencyABR;
			}

			// установка полей содержащих сумму, курс и вид деятельности
			fmNewEdit.BuyCurrencySum = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).BuyCurrencySum;
			// The rate and business ID come from the item, the business name from the cache.
			fmNewEdit.BuyKurs = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).BuyKurs;
			fmNewEdit.BusinessID = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).BusinessID;
			fmNewEdit.BusinessName = m_strBuyBusinessName;

			// устанавление номера записи
			for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; i++)
			{
				// Finds the table 10 position of this record by comparing column 0's text with
				// ConvertID.
				if(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][0].ToString() == strConvertID)
				{
					iRecordNumber = i;
					break;
				}
			}

			// Cancel leaves table 10 untouched.
			if(fmNewEdit.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			// если данные не менялись
			if(!fmNewEdit.DataChanged)
			{
				// No changes in the dialog means no write and no rebuild.
				return;
			}

			// проверка результата выполнения операций
			try
			{
				// заполняем новые данные о покупке
				MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][1] = Convert.ToDateTime(fmNewEdit.ConvertDate); // дата

				// расходы списываются с банковского счета или из денежных средств?
				if(fmNewEdit.OutBankAccountID == "")
				{
					// списывается с денежных средств
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][3] = -1;
					// Both columns of the outgoing side are written together, so one of them is
					// always -1.
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][4] = Convert.ToInt32(fmNewEdit.ConvertCurrencyID); // идентификатор продаваемой валюты
				}
				else
				{
					// списывается с банковского счета
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][3] = Convert.ToInt32(fmNewEdit.OutBankAccountID); // идентификатор счета банка расходов
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][4] = -1;
				}

				// приходы зачисляются в банковский счет или в денежные средства?
				if(fmNewEdit.InBankAccountID == "")
				{
					// зачисляется в денежные средства
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][5] = -1;
					// Incoming cash side: column 5 is -1 and column 6 is BuyCurrencyID.
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][6] = Convert.ToInt32(fmNewEdit.BuyCurrencyID); // идентификатор конвертируемой валюты
				}
				else
				{
					// зачисляется в банковский счет
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][5] = Convert.ToInt32(fmNewEdit.InBankAccountID); // идентификатор счета банка приходов
					MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][6] = -1;
				}

				MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][7] = Convert.ToDecimal(fmNewEdit.BuyCurrencySum); // количество покупаемой валюты
				MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][8] = Convert.ToDecimal(fmNewEdit.BuyKurs); // курс покупки
				MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber][9] = Convert.ToInt32(fmNewEdit.BusinessID); // вид деятельности

				// Commits the edited values; columns 0 and 2 keep their old values.
				MainForm.GetMainForm().UserDatabase.Tables[10].AcceptChanges();
			}
			catch(Exception)
			{
				// вывод сообщения, что не удалось изменить покупку валюты
				MessageBox.Show("Ошибка при изменении покупки валюты!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error);

				return;
			}		
			
			// Rebuild, then reselect the record by ID, since a changed date may have moved it.
			SetBuyCurrencyList();

			// обновление списка информации о покупках валюты
			for(int i=0; i<listviewBuyCurrency.Items.Count; i++)
			{
				// If the record now falls outside the purchase period, no item matches and item 0
				// stays selected.
				if(((BuyCurrencyItem)listviewBuyCurrency.Items[i]).ConvertID == strConvertID)
				{
					listviewBuyCurrency.Items[i].Selected = true;
					break;
				}
			}
		}

		/// <summary>
		/// Обработчик события нажатия кнопки "Удалить" (кнопка удаления
		/// записи о покупках валюты).
		/// </summary>
		private void btnDelBuyCurrency_Click(object sender, System.EventArgs e)
		{
			string strConvertID = "";
			int iRecordNumber = 0;

			// Confirmation first; any answer other than No continues.
			if(MessageBox.Show("Покупка валюты будет удалена. Продолжить?",
				"Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
			{
				return;
			}

			// Index of the selected purchase item; one must be selected.
			int iSelectedIndex = listviewBuyCurrency.SelectedIndices[0];

			// получение идентификатора записи
			strConvertID = ((BuyCurrencyItem)listviewBuyCurrency.Items[iSelectedIndex]).ConvertID;

			// устанавление номера записи
			for(int i=0; i<MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count; i++)
			{
				// Locates the table 10 position by its ID text.
				if(MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][0].ToString() == strConvertID)
				{
					iRecordNumber = i;
					break;
				}
			}

			// проверка результата выполнения операций
			try
			{
				// The row is marked deleted, then AcceptChanges removes it.
				MainForm.GetMainForm().UserDatabase.Tables[10].Rows[iRecordNumber].Delete();
				MainForm.GetMainForm().UserDatabase.Tables[10].AcceptChanges(); 
			}
			catch(Exception)
			{
				// вывод сообщения о том, что не удалось удалить покупку валюты
				MessageBox.Show("Ошибка при удалении покупки валюты!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error);

				return;
			}					
			
			// The rebuild selects the first remaining purchase, if any.
			SetBuyCurrencyList();

			// чистка списка параметров конвертации при отсутствии элементов списка
			if(listviewBuyCurrency.Items.Count == 0)
			{
				// An empty list raises no selection event that would clear the detail list, so it
				// is cleared here.
				lbConvertParam1.Items.Clear();
			}
		}

		/// <summary>
		/// Обработчик события нажатия кнопки "Денежные средства".
		/// </summary>
		private void btnSaldoMoney_Click(object sender, System.EventArgs e)
		{
			// создание и открытие окна денежных средств
			Money.SaldoMoneyForm fmSaldoMoney = new Money.SaldoMoneyForm();
			// Modal: control returns here only after the money window closes.
			fmSaldoMoney.ShowDialog();
		}

		/// <summary>
		/// Обработчик события закрытия формы. Если окно предварительного просмотра
		/// открыто, то оно и закрывается при нажатии на кнопку "Закрыть".
		/// </summary>
		private void CurrencyConvertForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closes a preview still open from btnPrint_Click, so it does not stay open after this
			// form closes.
			if(m_fmPrintPreviewForm != null)
			{
				m_fmPrintPreviewForm.Close();
			}
		}

		/// <summary>
		/// Обработчик события нажатия кнопки "Печать..."
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			// A new preview window is created on each click; it receives the PrintDocument shared
			// by all prints from this form.
			PrintPreviewForm fmPrintPreview = new PrintPreviewForm();

			// Landscape is set on the shared PrintDocument before the preview gets it.
			printdocReport.DefaultPageSettings.Landscape = true;

			fmPrintPreview.SetPrintDocument(printdocReport);
			// The row cursor and page counter must be zero and one before the first PrintPage.
			// PrintPage also resets them after the last page, so a later pass starts again from
			// row 0.
			m_iCurrentRowListView = 0;
			m_iPageCount = 1;
			// Show is non-modal, so this handler returns while the preview stays open.
			fmPrintPreview.Show();

			// This reference lets FormClosing close the preview; the preview gets this form back
			// through m_fmCurrencyConvertForm.
			m_fmPrintPreviewForm = fmPrintPreview;
			fmPrintPreview.m_fmCurrencyConvertForm = this;
			// Prevents opening a second preview; SetPrintBtnState enables the button again.
			btnPrint.Enabled = false;
		}

		/// <summary>
		/// Обработчик события, который производится при печати.
		/// </summary>
		private void printdocReport_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Data rows start at y 110, the bottom edge of the header box drawn at y 80 with
			// height 30, in the page's default units.
			int yPos = 110;

			Font BoldArial14 = new Font("Arial", 14, FontStyle.Regular);
			Font BoldArial10 = new Font("Arial", 10, FontStyle.Regular);
			Font BoldArial9 = new Font("Arial", 9, FontStyle.Regular);
			Pen BlackPen = new Pen(Color.Black, 1);

			Rectangle printRect = new Rectangle();

			// Layout box used to measure the detail text: 360 wide like the detail column, 200
			// tall.
			printRect.Size = new Size(360, 200);

			SizeF bounds;
			Region[] stringRegions;
			StringFormat stringFormat;
			CharacterRange[] characterRanges;

			string strParam = "";
			int iRowHeight = 0;
			int iItemCount = 0;

			// Each page raises the preview's total page count to the number of the page being
			// drawn.
			m_fmPrintPreviewForm.TotalPage = m_iPageCount;
			m_fmPrintPreviewForm.ViewTotalPage(m_iPageCount);

			// вывод заголовка страницы
			if(m_iPageCount == 1)
			{
				// The title is the selected tab's caption and appears only on page 1. The period
				// and column headers repeat on every page.
				e.Graphics.DrawString(tabctrlCurrencyConvert.TabPages[tabctrlCurrencyConvert.SelectedIndex].Text, BoldArial14, Brushes.Black, 60, 20);
			}

			// вывод периода
			if(tabctrlCurrencyConvert.SelectedIndex == 0)
			{
				// The period comes from the fields of the selected tab, not from the label text.
				e.Graphics.DrawString("Период: " + m_strSaleCurrencyStartDate + " - " + m_strSaleCurrencyEndDate, BoldArial10, Brushes.Black, 60, 55);
			}
			else
			{
				e.Graphics.DrawString("Период: " + m_strBuyCurrencyStartDate + " - " + m_strBuyCurrencyEndDate, BoldArial10, Brushes.Black, 60, 55);
			}

			// вывод заголовков колонок таблицы
			e.Graphics.DrawRectangle(BlackPen, 60, 80, 900, 30);

			// The selected tab decides which list is printed, so switching tabs before printing
			// changes the output.
			if(tabctrlCurrencyConvert.SelectedIndex == 0)
			{
				e.Graphics.DrawString("Дата", BoldArial10, Brushes.Black, 70, 85);
				e.Graphics.DrawString("Продано", BoldArial10, Brushes.Black, 160, 85);
				e.Graphics.DrawString("Курс", BoldArial10, Brushes.Black, 300, 85);
				e.Graphics.DrawString("Эквивалент", BoldArial10, Brushes.Black, 400, 85);
				e.Graphics.DrawString("Дополнительная информация", BoldArial10, Brushes.Black, 540, 85);

				// вывод разделительных линий в заголовках
				e.Graphics.DrawLine(BlackPen, 150, 80, 150, 110);
				// Header separators at x 150, 290, 390 and 530 split the 900-wide band into date,
				// amount, rate, equivalent and detail columns.
				e.Graphics.DrawLine(BlackPen, 290, 80, 290, 110);
				e.Graphics.DrawLine(BlackPen, 390, 80, 390, 110);
				e.Graphics.DrawLine(BlackPen, 530, 80, 530, 110);

				// вывод информации о продажах валюты
				for(int i=m_iCurrentRowListView; i<listviewSaleCurrency.Items.Count; i++)
				{
					// вывод дополнительной информации о конвертации
					strParam = GetSaleCurrencyConvertParamForPrinting((SaleCurrencyItem)listviewSaleCurrency.Items[i]);
					// The loop starts at m_iCurrentRowListView, which carries over between
					// PrintPage calls. Each row's height is the measured height of its detail text
					// plus 5, because only that cell spans several lines.
					characterRanges = new CharacterRange[1];
					characterRanges[0] = new CharacterRange(0, strParam.Length); 
					stringFormat = new StringFormat();
					stringFormat.SetMeasurableCharacterRanges(characterRanges);

					// With a single range over the whole string, MeasureCharacterRanges returns
					// one region, and its bounds give the wrapped text's size within printRect.
					stringRegions = e.Graphics.MeasureCharacterRanges(strParam, BoldArial9, printRect, stringFormat);
					bounds = stringRegions[0].GetBounds(e.Graphics).Size;

					// установка высоты записи
					iRowHeight = (int)bounds.Height + 5;

					// проверка, умещается ли запись в области рисования
					if(yPos + iRowHeight > e.MarginBounds.Bottom - 20)
					{
						// A row that would end more than MarginBounds.Bottom minus 20 is left for
						// the next page, without advancing the cursor. Example: with a bottom
						// margin at 750 and rows 80 tall, seven rows end at 670; an eighth would
						// end at 750, past 730, so the page stops there.
						break;
					}

					// вывод рамки таблицы
					e.Graphics.DrawRectangle(BlackPen, 60, yPos, 900, iRowHeight);

					// вывод разделительных линий таблицы
					e.Graphics.DrawLine(BlackPen, 150, yPos, 150, yPos + iRowHeight);
					// The row separators repeat the header positions so the columns line up.
					e.Graphics.DrawLine(BlackPen, 290, yPos, 290, yPos + iRowHeight);
					e.Graphics.DrawLine(BlackPen, 390, yPos, 390, yPos + iRowHeight);
					e.Graphics.DrawLine(BlackPen, 530, yPos, 530, yPos + iRowHeight);

					// заполнение строки данными
					e.Graphics.DrawString(listviewSaleCurrency.Items[i].SubItems[0].Text, BoldArial9, Brushes.Black, 70, yPos + 2);
					e.Graphics.DrawString(listviewSaleCurrency.Items[i].SubItems[1].Text, BoldArial9, Brushes.Black, 160, yPos + 2);
					e.Graphics.DrawString(listviewSaleCurrency.Items[i].SubItems[2].Text, BoldArial9, Brushes.Black, 300, yPos + 2);
					e.Graphics.DrawString(listviewSaleCurrency.Items[i].SubItems[3].Text, BoldArial9, Brushes.Black, 400, yPos + 2);

					// The detail text is drawn into a rectangle 360 wide and as tall as the
					// measured row, so it wraps the way it was measured.
					e.Graphics.DrawString(strParam, BoldArial9, Brushes.Black, new RectangleF(540, yPos + 2, 360, iRowHeight));

					yPos += iRowHeight;

					// The cursor advances only after a row is fully drawn, so the next page
					// resumes at the first row not printed.
					m_iCurrentRowListView++;
				}

				// The count of the printed list decides below whether another page follows.
				iItemCount = listviewSaleCurrency.Items.Count;
			}
			else
			{
				e.Graphics.DrawString("Дата", BoldArial10, Brushes.Black, 70, 85);
				// The purchase table differs from the sale table only in the amount caption and in
				// the source list.
				e.Graphics.DrawString("Куплено", BoldArial10, Brushes.Black, 160, 85);
				e.Graphics.DrawString("Курс", BoldArial10, Brushes.Black, 300, 85);
				e.Graphics.DrawString("Эквивалент", BoldArial10, Brushes.Black, 400, 85);
				e.Graphics.DrawString("Дополнительная информация", BoldArial10, Brushes.Black, 540, 85);

				// вывод разделительных линий в заголовках
				e.Graphics.DrawLine(BlackPen, 150, 80, 150, 110);
				e.Graphics.DrawLine(BlackPen, 290, 80, 290, 110);
				e.Graphics.DrawLine(BlackPen, 390, 80, 390, 110);
				e.Graphics.DrawLine(BlackPen, 530, 80, 530, 110);

				// вывод информации о покупках валюты
				for(int i=m_iCurrentRowListView; i<listviewBuyCurrency.Items.Count; i++)
				{
					// вывод дополнительной информации о конвертации
					strParam = GetBuyCurrencyConvertParamForPrinting((BuyCurrencyItem)listviewBuyCurrency.Items[i]);
					// Same measuring as the sale branch, using the purchase detail text.
					characterRanges = new CharacterRange[1];
					characterRanges[0] = new CharacterRange(0, strParam.Length); 
					stringFormat = new StringFormat();
					stringFormat.SetMeasurableCharacterRanges(characterRanges);

					stringRegions = e.Graphics.MeasureCharacterRanges(strParam, BoldArial9, printRect, stringFormat);
					bounds = stringRegions[0].GetBounds(e.Graphics).Size;

					// установка высоты записи
					iRowHeight = (int)bounds.Height + 5;

					// проверка, умещается ли запись в области рисования
					if(yPos + iRowHeight > e.MarginBounds.Bottom - 20)
					{
						// A purchase row that does not fit moves to the next page, under the same
						// margin rule.
						break;
					}

					// вывод рамки таблицы
					e.Graphics.DrawRectangle(BlackPen, 60, yPos, 900, iRowHeight);

					// вывод разделительных линий таблицы
					e.Graphics.DrawLine(BlackPen, 150, yPos, 150, yPos + iRowHeight);
					e.Graphics.DrawLine(BlackPen, 290, yPos, 290, yPos + iRowHeight);
					e.Graphics.DrawLine(BlackPen, 390, yPos, 390, yPos + iRowHeight);
					e.Graphics.DrawLine(BlackPen, 530, yPos, 530, yPos + iRowHeight);

					// заполнение строки данными
					e.Graphics.DrawString(listviewBuyCurrency.Items[i].SubItems[0].Text, BoldArial9, Brushes.Black, 70, yPos + 2);
					e.Graphics.DrawString(listviewBuyCurrency.Items[i].SubItems[1].Text, BoldArial9, Brushes.Black, 160, yPos + 2);
					e.Graphics.DrawString(listviewBuyCurrency.Items[i].SubItems[2].Text, BoldArial9, Brushes.Black, 300, yPos + 2);
					e.Graphics.DrawString(listviewBuyCurrency.Items[i].SubItems[3].Text, BoldArial9, Brushes.Black, 400, yPos + 2);

					// The wrapped detail text is drawn in the 360-wide column at x 540.
					e.Graphics.DrawString(strParam, BoldArial9, Brushes.Black, new RectangleF(540, yPos + 2, 360, iRowHeight));

					yPos += iRowHeight;

					// Row cursor shared with the next PrintPage call.
					m_iCurrentRowListView++;
				}

				iItemCount = listviewBuyCurrency.Items.Count;
			}

			// вывод номера страницы
			e.Graphics.DrawString(m_iPageCount.ToString(), BoldArial9, Brushes.Black, e.MarginBounds.Right + 20, e.MarginBounds.Bottom + 20);

			// If rows remain, another page is requested and the page number goes up. Otherwise the
			// cursor and counter are reset, so the document can be rendered or printed again from
			// the start.
			if(m_iCurrentRowListView < iItemCount)
			{
				e.HasMorePages = true;
				m_iPageCount++;
			}
			else
			{
				e.HasMorePages = false;
				// These reset values match what btnPrint_Click sets before a preview.
				m_iCurrentRowListView = 0;
				m_iPageCount = 1;
			}
		}
		#endregion
		
		/// <summary>
		/// Освобождение занятых ресурсов.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only when disposing is true, that is, on an
			// explicit Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Обязательный метод для поддержки конструктора - не изменяйте
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbConvertParam1 = new System.Windows.Forms.ListBox();
			this.listviewBuyCurrency = new System.Windows.Forms.ListView();
			this.clmnBuyDate = new System.Windows.Forms.ColumnHeader();
			this.clmnBuySum = new System.Windows.Forms.ColumnHeader();
			this.clmnBuyKurs = new System.Windows.Forms.ColumnHeader();
			this.clmnBuyConvertSum = new System.Windows.Forms.ColumnHeader();
			this.clmnSaleConvertSum = new System.Windows.Forms.ColumnHeader();
			this.tabpageBuyCurrency = new System.Windows.Forms.TabPage();
			this.btnDelBuyCurrency = new System.Windows.Forms.Button();
			this.btnEditBuyCurrency = new System.Windows.Forms.Button();
			this.btnNewBuyCurrency = new System.Windows.Forms.Button();
			this.btnBuyCurrencyPeriod = new System.Windows.Forms.Button();
			this.labelBuyCurrencyPeriod = new System.Windows.Forms.Label();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.clmnSaleKurs = new System.Windows.Forms.ColumnHeader();
			this.labelSaleCurrencyPeriod = new System.Windows.Forms.Label();
			this.listviewSaleCurrency = new System.Windows.Forms.ListView();
			this.clmnSaleDate = new System.Windows.Forms.ColumnHeader();
			this.clmnSaleSum = new System.Windows.Forms.ColumnHeader();
			this.tabctrlCurrencyConvert = new System.Windows.Forms.TabControl();
			this.tabpageSaleCurrency = new System.Windows.Forms.TabPage();
			this.btnDelSaleCurrency = new System.Windows.Forms.Button();
			this.btnEditSaleCurrency = new System.Windows.Forms.Button();
			this.btnNewSaleCurrency = new System.Windows.Forms.Button();
			this.btnSaleCurrencyPeriod = new System.Windows.Forms.Button();
			this.lbConvertParam = new System.Windows.Forms.ListBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSaldoMoney = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.printdocReport = new System.Drawing.Printing.PrintDocument();
			this.tabpageBuyCurrency.SuspendLayout();
			this.tabctrlCurrencyConvert.SuspendLayout();
			this.tabpageSaleCurrency.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbConvertParam1
			// 
			this.lbConvertParam1.BackColor = System.Drawing.SystemColors.Control;
			this.lbConvertParam1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.lbConvertParam1.ForeColor = System.Drawing.Color.MediumBlue;
			this.lbConvertParam1.Location = new System.Drawing.Point(3, 267);
			this.lbConvertParam1.Name = "lbConvertParam1";
			this.lbConvertParam1.Size = new System.Drawing.Size(409, 160);
			this.lbConvertParam1.TabIndex = 0;
			this.lbConvertParam1.TabStop = false;
			// 
			// listviewBuyCurrency
			// 
			this.listviewBuyCurrency.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.clmnBuyDate,
																								   this.clmnBuySum,
																								   this.clmnBuyKurs,
																								   this.clmnBuyConvertSum});
			this.listviewBuyCurrency.Font = new System.Drawing.Font("Tahoma", 8F);
			this.listviewBuyCurrency.FullRowSelect = true;
			this.listviewBuyCurrency.HideSelection = false;
			this.listviewBuyCurrency.Location = new System.Drawing.Point(3, 34);
			this.listviewBuyCurrency.MultiSelect = false;
			this.listviewBuyCurrency.Name = "listviewBuyCurrency";
			this.listviewBuyCurrency.Size = new System.Drawing.Size(409, 227);
			this.listviewBuyCurrency.TabIndex = 1;
			this.listviewBuyCurrency.UseCompatibleStateImageBehavior = false;
			this.listviewBuyCurrency.View = System.Windows.Forms.View.Details;
			this.listviewBuyCurrency.SelectedIndexChanged += new System.EventHandler(this.listviewBuyCurrency_SelectedIndexChanged);
			// 
			// clmnBuyDate
			// 
			this.clmnBuyDate.Text = "Дата";
			this.clmnBuyDate.Width = 80;
			// 
			// clmnBuySum
			// 
			this.clmnBuySum.Text = "Куплено";
			this.clmnBuySum.Width = 95;
			// 
			// clmnBuyKurs
			// 
			this.clmnBuyKurs.Text = "Курс";
			this.clmnBuyKurs.Width = 92;
			// 
			// clmnBuyConvertSum
			// 
			this.clmnBuyConvertSum.Text = "Эквивалент";
			this.clmnBuyConvertSum.Width = 105;
			// 
			// clmnSaleConvertSum
			// 
			this.clmnSaleConvertSum.Text = "Эквивалент";
			this.clmnSaleConvertSum.Width = 105;
			// 
			// tabpageBuyCurrency
			// 
			this.tabpageBuyCurrency.BackColor = System.Drawing.SystemColors.Control;
			this.tabpageBuyCurrency.Controls.Add(this.btnDelBuyCurrency);
			this.tabpageBuyCurrency.Controls.Add(this.btnEditBuyCurrency);
			this.tabpageBuyCurrency.Controls.Add(this.btnNewBuyCurrency);
			this.tabpageBuyCurrency.Controls.Add(this.btnBuyCurrencyPeriod);
			this.tabpageBuyCurrency.Controls.Add(this.lbConvertParam1);
			this.tabpageBuyCurrency.Controls.Add(this.listviewBuyCurrency);
			this.tabpageBuyCurrency.Controls.Add(this.labelBuyCurrencyPeriod);
			this.tabpageBuyCurrency.Location = new System.Drawing.Point(4, 4);
			this.tabpageBuyCurrency.Name = "tabpageBuyCurrency";
			this.tabpageBuyCurrency.Size = new System.Drawing.Size(415, 463);
			this.tabpageBuyCurrency.TabIndex = 1;
			this.tabpageBuyCurrency.Text = "Покупка валюты";
			// 
			// btnDelBuyCurrency
			// 
			this.btnDelBuyCurrency.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnDelBuyCurrency.Location = new System.Drawing.Point(161, 433);
			this.btnDelBuyCurrency.Name = "btnDelBuyCurrency";
			this.btnDelBuyCurrency.Size = new System.Drawing.Size(68, 23);
			this.btnDelBuyCurrency.TabIndex = 4;
			this.btnDelBuyCurrency.Text = "Удалить";
			this.btnDelBuyCurrency.Click += new System.EventHandler(this.btnDelBuyCurrency_Click);
			// 
			// btnEditBuyCurrency
			// 
			this.btnEditBuyCurrency.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnEditBuyCurrency.Location = new System.Drawing.Point(77, 433);
			this.btnEditBuyCurrency.Name = "btnEditBuyCurrency";
			this.btnEditBuyCurrency.Size = new System.Drawing.Size(78, 23);
			this.btnEditBuyCurrency.TabIndex = 3;
			this.btnEditBuyCurrency.Text = "Изменить...";
			this.btnEditBuyCurrency.Click += new System.EventHandler(this.btnEditBuyCurrency_Click);
			// 
			// btnNewBuyCurrency
			// 
			this.btnNewBuyCurrency.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnNewBuyCurrency.Location = new System.Drawing.Point(3, 433);
			this.btnNewBuyCurrency.Name = "btnNewBuyCurrency";
			this.btnNewBuyCurrency.Size = new System.Drawing.Size(68, 23);
			this.btnNewBuyCurrency.TabIndex = 2;
			this.btnNewBuyCurrency.Text = "Новая...";
			this.btnNewBuyCurrency.Click += new System.EventHandler(this.btnNewBuyCurrency_Click);
			// 
			// btnBuyCurrencyPeriod
			// 
			this.btnBuyCurrencyPeriod.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnBuyCurrencyPeriod.Location = new System.Drawing.Point(344, 5);
			this.btnBuyCurrencyPeriod.Name = "btnBuyCurrencyPeriod";
			this.btnBuyCurrencyPeriod.Size = new System.Drawing.Size(68, 23);
			this.btnBuyCurrencyPeriod.TabIndex = 5;
			this.btnBuyCurrencyPeriod.Text = "Период...";
			this.btnBuyCurrencyPeriod.Click += new System.EventHandler(this.btnBuyCurrencyPeriod_Click);
			// 
			// labelBuyCurrencyPeriod
			// 
			this.labelBuyCurrencyPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelBuyCurrencyPeriod.Location = new System.Drawing.Point(3, 9);
			this.labelBuyCurrencyPeriod.Name = "labelBuyCurrencyPeriod";
			this.labelBuyCurrencyPeriod.Size = new System.Drawing.Size(335, 15);
			this.labelBuyCurrencyPeriod.TabIndex = 0;
			this.labelBuyCurrencyPeriod.Text = "Период:";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Сумма";
			this.columnHeader2.Width = 61;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Дата";
			this.columnHeader1.Width = 59;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Эквивалент";
			this.columnHeader4.Width = 64;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Курс";
			this.columnHeader3.Width = 47;
			// 
			// clmnSaleKurs
			// 
			this.clmnSaleKurs.Text = "Курс";
			this.clmnSaleKurs.Width = 92;
			// 
			// labelSaleCurrencyPeriod
			// 
			this.labelSaleCurrencyPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelSaleCurrencyPeriod.Location = new System.Drawing.Point(3, 9);
			this.labelSaleCurrencyPeriod.Name = "labelSaleCurrencyPeriod";
			this.labelSaleCurrencyPeriod.Size = new System.Drawing.Size(335, 15);
			this.labelSaleCurrencyPeriod.TabIndex = 0;
			this.labelSaleCurrencyPeriod.Text = "Период:";
			// 
			// listviewSaleCurrency
			// 
			this.listviewSaleCurrency.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.clmnSaleDate,
																								   this.clmnSaleSum,
																								   this.clmnSaleKurs,
																								   this.clmnSaleConvertSum});
			this.listviewSaleCurrency.Font = new System.Drawing.Font("Tahoma", 8F);
			this.listviewSaleCurrency.FullRowSelect = true;
			this.listviewSaleCurrency.HideSelection = false;
			this.listviewSaleCurrency.Location = new System.Drawing.Point(3, 34);
			this.listviewSaleCurrency.MultiSelect = false;
			this.listviewSaleCurrency.Name = "listviewSaleCurrency";
			this.listviewSaleCurrency.Size = new System.Drawing.Size(409, 227);
			this.listviewSaleCurrency.TabIndex = 1;
			this.listviewSaleCurrency.UseCompatibleStateImageBehavior = false;
			this.listviewSaleCurrency.View = System.Windows.Forms.View.Details;
			this.listviewSaleCurrency.SelectedIndexChanged += new System.EventHandler(this.listviewSaleCurrency_SelectedIndexChanged);
			// 
			// clmnSaleDate
			// 
			this.clmnSaleDate.Text = "Дата";
			this.clmnSaleDate.Width = 80;
			// 
			// clmnSaleSum
			// 
			this.clmnSaleSum.Text = "Продано";
			this.clmnSaleSum.Width = 95;
			// 
			// tabctrlCurrencyConvert
			// 
			this.tabctrlCurrencyConvert.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabctrlCurrencyConvert.Controls.Add(this.tabpageSaleCurrency);
			this.tabctrlCurrencyConvert.Controls.Add(this.tabpageBuyCurrency);
			this.tabctrlCurrencyConvert.Location = new System.Drawing.Point(3, 2);
			this.tabctrlCurrencyConvert.Name = "tabctrlCurrencyConvert";
			this.tabctrlCurrencyConvert.SelectedIndex = 0;
			this.tabctrlCurrencyConvert.Size = new System.Drawing.Size(423, 489);
			this.tabctrlCurrencyConvert.TabIndex = 1;
			this.tabctrlCurrencyConvert.SelectedIndexChanged += new System.EventHandler(this.tabctrlCurrencyConvert_SelectedIndexChanged);
			// 
			// tabpageSaleCurrency
			// 
			this.tabpageSaleCurrency.BackColor = System.Drawing.SystemColors.Control;
			this.tabpageSaleCurrency.Controls.Add(this.btnDelSaleCurrency);
			this.tabpageSaleCurrency.Controls.Add(this.btnEditSaleCurrency);
			this.tabpageSaleCurrency.Controls.Add(this.btnNewSaleCurrency);
			this.tabpageSaleCurrency.Controls.Add(this.btnSaleCurrencyPeriod);
			this.tabpageSaleCurrency.Controls.Add(this.lbConvertParam);
			this.tabpageSaleCurrency.Controls.Add(this.labelSaleCurrencyPeriod);
			this.tabpageSaleCurrency.Controls.Add(this.listviewSaleCurrency);
			this.tabpageSaleCurrency.Location = new System.Drawing.Point(4, 4);
			this.tabpageSaleCurrency.Name = "tabpageSaleCurrency";
			this.tabpageSaleCurrency.Size = new System.Drawing.Size(415, 463);
			this.tabpageSaleCurrency.TabIndex = 0;
			this.tabpageSaleCurrency.Text = "Продажа валюты";
			// 
			// btnDelSaleCurrency
			// 
			this.btnDelSaleCurrency.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnDelSaleCurrency.Location = new System.Drawing.Point(161, 433);
			this.btnDelSaleCurrency.Name = "btnDelSaleCurrency";
			this.btnDelSaleCurrency.Size = new System.Drawing.Size(68, 23);
			this.btnDelSaleCurrency.TabIndex = 4;
			this.btnDelSaleCurrency.Text = "Удалить";
			this.btnDelSaleCurrency.Click += new System.EventHandler(this.btnDelSaleCurrency_Click);
			// 
			// btnEditSaleCurrency
			// 
			this.btnEditSaleCurrency.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnEditSaleCurrency.Location = new System.Drawing.Point(77, 433);
			this.btnEditSaleCurrency.Name = "btnEditSaleCurrency";
			this.btnEditSaleCurrency.Size = new System.Drawing.Size(78, 23);
			this.btnEditSaleCurrency.TabIndex = 3;
			this.btnEditSaleCurrency.Text = "Изменить...";
			this.btnEditSaleCurrency.Click += new System.EventHandler(this.btnEditSaleCurrency_Click);
			// 
			// btnNewSaleCurrency
			// 
			this.btnNewSaleCurrency.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnNewSaleCurrency.Location = new System.Drawing.Point(3, 433);
			this.btnNewSaleCurrency.Name = "btnNewSaleCurrency";
			this.btnNewSaleCurrency.Size = new System.Drawing.Size(68, 23);
			this.btnNewSaleCurrency.TabIndex = 2;
			this.btnNewSaleCurrency.Text = "Новая...";
			this.btnNewSaleCurrency.Click += new System.EventHandler(this.btnNewSaleCurrency_Click);
			// 
			// btnSaleCurrencyPeriod
			// 
			this.btnSaleCurrencyPeriod.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnSaleCurrencyPeriod.Location = new System.Drawing.Point(344, 5);
			this.btnSaleCurrencyPeriod.Name = "btnSaleCurrencyPeriod";
			this.btnSaleCurrencyPeriod.Size = new System.Drawing.Size(68, 23);
			this.btnSaleCurrencyPeriod.TabIndex = 5;
			this.btnSaleCurrencyPeriod.Text = "Период...";
			this.btnSaleCurrencyPeriod.Click += new System.EventHandler(this.btnSaleCurrencyPeriod_Click);
			// 
			// lbConvertParam
			// 
			this.lbConvertParam.BackColor = System.Drawing.SystemColors.Control;
			this.lbConvertParam.Font = new System.Drawing.Font("Tahoma", 8F);
			this.lbConvertParam.ForeColor = System.Drawing.Color.MediumBlue;
			this.lbConvertParam.Location = new System.Drawing.Point(3, 267);
			this.lbConvertParam.Name = "lbConvertParam";
			this.lbConvertParam.Size = new System.Drawing.Size(409, 160);
			this.lbConvertParam.TabIndex = 0;
			this.lbConvertParam.TabStop = false;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(351, 500);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Закрыть";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// btnSaldoMoney
			// 
			this.btnSaldoMoney.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnSaldoMoney.Location = new System.Drawing.Point(3, 500);
			this.btnSaldoMoney.Name = "btnSaldoMoney";
			this.btnSaldoMoney.Size = new System.Drawing.Size(120, 23);
			this.btnSaldoMoney.TabIndex = 2;
			this.btnSaldoMoney.Text = "Денежные средства";
			this.btnSaldoMoney.Click += new System.EventHandler(this.btnSaldoMoney_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnPrint.Location = new System.Drawing.Point(129, 500);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(68, 23);
			this.btnPrint.TabIndex = 3;
			this.btnPrint.Text = "Печать...";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// printdocReport
			// 
			this.printdocReport.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printdocReport_PrintPage);
			// 
			// CurrencyConvertForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(431, 530);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnSaldoMoney);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.tabctrlCurrencyConvert);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CurrencyConvertForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Конвертация валюты";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CurrencyConvertForm_FormClosing);
			this.Load += new System.EventHandler(this.CurrencyConvertForm_Load);
			this.tabpageBuyCurrency.ResumeLayout(false);
			this.tabctrlCurrencyConvert.ResumeLayout(false);
			this.tabpageSaleCurrency.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
