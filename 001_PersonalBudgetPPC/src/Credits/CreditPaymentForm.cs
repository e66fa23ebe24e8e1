/*
 * Shows and edits the loan payments of one credit contract, chosen by the user, that fall inside a
 * date period. On load, the period is read from the main form's PeriodRollsStore and the payment
 * menu items are disabled. Picking a contract fills its parameter list and calls
 * SetCreditDogovorPaymentList. That method filters Tables[9] of the shared UserDatabase by
 * contract id and period and builds a date-sorted list of CreditPaymentItem rows. Selecting a row
 * calls SetMoneyType, which resolves the payment's account through Tables[7] and Tables[6] into
 * fields that the edit handler reuses. The new, edit and delete handlers change Tables[9], commit
 * with AcceptChanges, and then rebuild the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace PersonalBudgetPPC.Credits
{
	/// <summary>
	/// Form for browsing a contract's payments; all data lives in
	/// MainForm.GetMainForm().UserDatabase, and the form keeps only the current contract, period
	/// and resolved account.
	/// </summary>
	public class CreditPaymentForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Close;
		private System.Windows.Forms.MenuItem MenuItem_Menu;
		private System.Windows.Forms.Label labelPeriod;
		private System.Windows.Forms.ListBox lbMoney;
		private System.Windows.Forms.ListView listviewPayments;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDogovorNumber;
		private System.Windows.Forms.ListBox lbDogovorParam;
		private System.Windows.Forms.Button btnDogovor;
		private System.Windows.Forms.ColumnHeader clmnPaymentDate;
		private System.Windows.Forms.ColumnHeader clmnPaymentSum;
		private System.Windows.Forms.ColumnHeader clmnPaymentType;
		private System.Windows.Forms.ColumnHeader clmnPaymentDescription;
		private System.Windows.Forms.MenuItem MenuItem_NewPayment;
		private System.Windows.Forms.MenuItem MenuItem_EditPayment;
		private System.Windows.Forms.MenuItem MenuItem_DelPayment;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem MenuItem_Period;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem MenuItem_CreditCalculation;
		private System.Windows.Forms.ContextMenu contextmenuListView;
		private System.Windows.Forms.MenuItem MenuItem_ColSize;

		/// <summary>
		/// Id of the chosen contract, or -1 until btnDogovor_Click sets it; MenuItem_Period_Click
		/// checks -1 to skip the list rebuild.
		/// </summary>
		int m_iDogovorID = -1;
		string m_strDogovorDate = "";
		/// <summary>
		/// Period bounds as date text, filled in CreditPaymentForm_Load from PeriodRollsStore and
		/// parsed with Convert.ToDateTime on every rebuild.
		/// </summary>
		string m_strCreditPaymentStartDate;
		string m_strCreditPaymentEndDate;
		string m_strCurrencyID = "";
		string m_strCurrencyABR = "";
		/// <summary>
		/// Account of the currently selected payment, set by SetMoneyType; -1 means cash, and
		/// MenuItem_EditPayment_Click passes it to the edit dialog.
		/// </summary>
		int m_iBankAccountID;
		string m_strBankAccountName;
		string m_strBankAccountNumber;
		int m_iBankID;
		string m_strBankName;
		string m_strBankPlacement;
		/// <summary>
		/// Rough pixels per character that MenuItem_ColSize_Click multiplies by text length to
		/// estimate a column width.
		/// </summary>
		int m_iFontListViewSize = 8;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public CreditPaymentForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		//------------------------------------------------------------------------

		void SetCreditDogovorPaymentList()
		{
			// Rebuilds the list from Tables[9], whose columns are read here as 0 id, 1 date, 2
			// sum, 3 type, 4 description, 5 account id and 6 contract id. It also enables New and
			// Calculation, which stay disabled until a contract has been chosen.
			bool bAddItem;
			CreditPaymentItem itemPayment;
			int iDogovorID; 
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			labelPeriod.Text = "Период: " + m_strCreditPaymentStartDate + " - " + m_strCreditPaymentEndDate;

			MenuItem_NewPayment.Enabled = true;
			MenuItem_CreditCalculation.Enabled = true;
			listviewPayments.Items.Clear();
			foreach (DataRow RowOper in MainForm.GetMainForm().UserDatabase.Tables[9].Rows)
			{
				// Column 6 links a payment to a contract; only rows of m_iDogovorID are shown.
				iDogovorID = (int)RowOper[6];
				if (iDogovorID == m_iDogovorID)
				{
				
					// The period check compares only the Date parts and is inclusive at both ends,
					// so a payment dated on the end day is still listed.
					if (Convert.ToDateTime(RowOper[1].ToString()).Date >= Convert.ToDateTime(m_strCreditPaymentStartDate).Date)
					{
						if (Convert.ToDateTime(RowOper[1].ToString()).Date <= Convert.ToDateTime(m_strCreditPaymentEndDate).Date)
						{
							itemPayment = new CreditPaymentItem(RowOper[0].ToString(),
							RowOper[1].ToString(),
							RowOper[2].ToString(),
							(int)RowOper[3],
							RowOper[4].ToString(),
							RowOper[5].ToString());

							// Insertion sort by date: the new item goes before the first item with
							// a strictly later date, otherwise at the end. Payments with equal
							// dates therefore keep table order. Example: the list holds 01.03 and
							// 05.03, and 03.03 is inserted at index 1.
							bAddItem = false;
						
							if (listviewPayments.Items.Count > 0)
							{
								for (int i = 0; i < listviewPayments.Items.Count; i++)
								{
									// Existing items are compared through their Text, which
									// CreditPaymentItem sets to the short date, so that text must
									// parse back with Convert.ToDateTime.
									if (Convert.ToDateTime(itemPayment.PaymentDate).Date < Convert.ToDateTime(listviewPayments.Items[i].Text).Date)
									{
										listviewPayments.Items.Insert(i, itemPayment);
										bAddItem = true;
										break;
									}
								}
							}

							if (bAddItem == false)
							{
								listviewPayments.Items.Add(itemPayment);
							}

						}
				
					}

				}
			}

			// Selecting the first row gives the edit and delete handlers a SelectedIndices[0] to
			// read; with an empty list those actions are disabled.
			if (listviewPayments.Items.Count != 0)
			{
				listviewPayments.Items[0].Selected = true;
				MenuItem_EditPayment.Enabled = true;
				MenuItem_DelPayment.Enabled = true;

			}
			else
			{
				MenuItem_EditPayment.Enabled = false;
				MenuItem_DelPayment.Enabled = false;
			}

			System.Windows.Forms.Cursor.Current = Cursors.Default;

		}

		//----------------------------------------------------------------------

		void SetMoneyType()
		{
			// Fills lbMoney with the payment source of the selected row and stores the account and
			// bank details in fields. The caller must make sure a row is selected, because
			// SelectedIndices[0] is read directly.
			int i,j;

			lbMoney.Items.Clear();
		
			m_iBankAccountID = Convert.ToInt32(((CreditPaymentItem)listviewPayments.Items[listviewPayments.SelectedIndices[0]]).BankAccountID);

			// -1 is the cash marker that the new and edit handlers store when the dialog returns
			// an empty account id.
			if (m_iBankAccountID == -1)
			{
				lbMoney.Items.Add("Наличные средства");
				return;
			}
			else
			{
				// Finds the account row in Tables[7] by id in column 0, taking the name, number
				// and bank id from columns 1, 2 and 4.
				for (i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; i++)
				{
					if (m_iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][0])
					{
						m_strBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][1].ToString();
						m_strBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][2].ToString();
						m_iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][4];
						
						//попробуем прочитать из свойств наименование банка и его расположения
						for (j = 0; j < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; j++)
						{
							if (m_iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
							{
								m_strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString();
								m_strBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString();
								break;
							}
						}

						break;

					}
				}

				lbMoney.Items.Add("Банковский счет <" + m_strBankAccountName + ">");
				lbMoney.Items.Add("Номер счета: " + m_strBankAccountNumber);
				lbMoney.Items.Add("Банк: " + m_strBankName + " (" + m_strBankPlacement + ")");
			
			}
		
		}
		
		//-----------------------------------------------------------------------
		
		private void CreditPaymentForm_Load(object sender, System.EventArgs e)
		{
			//устанавливаем ширину колонок
			listviewPayments.Columns[0].Width = listviewPayments.Width/4 - 4;
			// The four columns share the list width in quarters with small offsets; for width 234
			// the integer quarter is 58, giving 54, 60, 60 and 56.
			listviewPayments.Columns[1].Width = listviewPayments.Width/4 + 2;
			listviewPayments.Columns[2].Width = listviewPayments.Width/4 + 2;
			listviewPayments.Columns[3].Width = listviewPayments.Width/4 - 2;

			// The period is shared with the main form, so it stays the same across openings of
			// this form.
			m_strCreditPaymentStartDate = MainForm.GetMainForm().PeriodRollsStore.StartCreditPaymentRollDate;
			m_strCreditPaymentEndDate = MainForm.GetMainForm().PeriodRollsStore.EndCreditPaymentRollDate;

			labelPeriod.Text = "Период: " + m_strCreditPaymentStartDate + " - " + m_strCreditPaymentEndDate;

			// Nothing can be added or calculated before a contract is chosen;
			// SetCreditDogovorPaymentList enables these items again.
			MenuItem_NewPayment.Enabled = false;
			MenuItem_EditPayment.Enabled = false;
			MenuItem_DelPayment.Enabled = false;
			MenuItem_CreditCalculation.Enabled = false;
		}

		//----------------------------------------------------------------------
		
		private void btnDogovor_Click(object sender, System.EventArgs e)
		{
			// вызвать форму выбора кредитного договора
			
			CreditDogovorForm CreditDogovorSelectForm = new CreditDogovorForm();
			// On Cancel the previous contract and its list stay as they were.
			CreditDogovorSelectForm.SetOpenMode(1); //просмотр
			if (CreditDogovorSelectForm.ShowDialog() == DialogResult.Cancel)
				return;

			// The contract date and currency are kept for the new and edit dialogs, and the
			// currency abbreviation for the calculation form.
			m_iDogovorID = Convert.ToInt32(CreditDogovorSelectForm.DogovorID);
			m_strDogovorDate = CreditDogovorSelectForm.DogovorDate;
			m_strCurrencyID = CreditDogovorSelectForm.CurrencyID;
			m_strCurrencyABR = CreditDogovorSelectForm.CurrencyABR;
			txtDogovorNumber.Text = CreditDogovorSelectForm.DogovorNumber;
			lbDogovorParam.Items.Clear();
			lbDogovorParam.Items.Add("Дата договора: " + CreditDogovorSelectForm.DogovorDate);
			lbDogovorParam.Items.Add("Банк: " + CreditDogovorSelectForm.Bank);
			lbDogovorParam.Items.Add("Валюта: " + CreditDogovorSelectForm.CurrencyABR);
			lbDogovorParam.Items.Add("Период кредитования (месяцы): " + CreditDogovorSelectForm.CreditPeriod);
			lbDogovorParam.Items.Add("Число ежемесячного погашения: " + CreditDogovorSelectForm.MonthDayPayment);
			lbDogovorParam.Items.Add("Сумма кредита: " + CreditDogovorSelectForm.CreditSum + " " + CreditDogovorSelectForm.CurrencyABR);
			lbDogovorParam.Items.Add("Годовой процент: " + CreditDogovorSelectForm.CreditPercent);
			lbDogovorParam.Items.Add("Описание: " + CreditDogovorSelectForm.CreditDescription);
			lbDogovorParam.Items.Add("Деятельность: " + CreditDogovorSelectForm.BusinessName);

			// A new contract always triggers a full rebuild for the current period.
			SetCreditDogovorPaymentList();

		}

		//----------------------------------------------------------------------

		private void MenuItem_NewPayment_Click(object sender, System.EventArgs e)
		{
			// вызвать форму для добавления нового кредитного платежа
			
			NewEditCreditPaymentForm NewCreditPaymentForm = new NewEditCreditPaymentForm();
			// The dialog gets the contract's currency and date before it is shown.
			NewCreditPaymentForm.CurrencyID = m_strCurrencyID;
			NewCreditPaymentForm.DogovorDate =	m_strDogovorDate;	
			if (NewCreditPaymentForm.ShowDialog() == DialogResult.Cancel)                      
				return;

			// Columns 1 to 6 are filled here from the dialog's text values, converted to the
			// column types; a failed conversion throws before the try block.
			DataRow RowOper = MainForm.GetMainForm().UserDatabase.Tables[9].NewRow();
			RowOper[1] = Convert.ToDateTime(NewCreditPaymentForm.PaymentDate);
			RowOper[2] = Convert.ToDecimal(NewCreditPaymentForm.PaymentSum);
			RowOper[3] = Convert.ToInt32(NewCreditPaymentForm.PaymentType);
			RowOper[4] = NewCreditPaymentForm.PaymentDescription;

			// An empty account id means cash and is stored as -1, the marker SetMoneyType tests.
			if (NewCreditPaymentForm.BankAccountID == "")
			{
				RowOper[5] = -1;
			}
			else
			{
				RowOper[5] = Convert.ToInt32(NewCreditPaymentForm.BankAccountID);
			}

			// Linking the row to the current contract is what makes it appear after the rebuild,
			// as long as its date is inside the period.
			RowOper[6] = m_iDogovorID;

			try
			{
				MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Add(RowOper);
				// AcceptChanges commits at once; if Add or AcceptChanges throws, an error is shown
				// and the list is not rebuilt.
				MainForm.GetMainForm().UserDatabase.Tables[9].AcceptChanges();
			}
			catch (Exception)
			{
				MessageBox.Show("Ошибка при добавлении кредитного платежа!", "Личный бюджет",
					MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			SetCreditDogovorPaymentList();
			
			if (listviewPayments.Items.Count != 0)
			{
				// After the date-sorted rebuild the last row is the payment with the latest date
				// in the period.
				listviewPayments.Items[listviewPayments.Items.Count - 1].Selected = true;
			}
			
		}

		//-------------------------------------------------------------------------------------------

		private void MenuItem_EditPayment_Click(object sender, System.EventArgs e)
		{
			// вызвать форму для редактирования информации кредитного платежа
			
			NewEditCreditPaymentForm EditCreditPaymentForm = new NewEditCreditPaymentForm();
			// Opens the shared dialog in mode 1 instead of the default used for new payments.
			EditCreditPaymentForm.SetOpenMode(1);

			EditCreditPaymentForm.CurrencyID = m_strCurrencyID;
			EditCreditPaymentForm.DogovorDate =	m_strDogovorDate;

			// перенести данные в форму редактирования
			string strPaymentID = "";
			int iCurrentRecordIndex = 0;
	
			int iIndex = listviewPayments.SelectedIndices[0];
			strPaymentID = ((CreditPaymentItem)listviewPayments.Items[iIndex]).PaymentID;
			EditCreditPaymentForm.PaymentDate = ((CreditPaymentItem)listviewPayments.Items[iIndex]).PaymentDate;
			EditCreditPaymentForm.PaymentType = ((CreditPaymentItem)listviewPayments.Items[iIndex]).PaymentType;
			EditCreditPaymentForm.PaymentSum = ((CreditPaymentItem)listviewPayments.Items[iIndex]).PaymentSum;
			EditCreditPaymentForm.PaymentDescription = ((CreditPaymentItem)listviewPayments.Items[iIndex]).PaymentDescription;
			// m_iBankAccountID was set by SetMoneyType for this same selection, so the dialog
			// starts with the current account or with cash.
			if (m_iBankAccountID  == -1)
			{
				EditCreditPaymentForm.BankAccountID = "";
			}
			else
			{
				EditCreditPaymentForm.BankAccountID = m_iBankAccountID.ToString();
				EditCreditPaymentForm.BankAccountName = m_strBankAccountName;
			}

			// Locates the table row whose id text equals the selected item's PaymentID; this is
			// done before the dialog opens.
			for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; i++)
			{
				if (MainForm.GetMainForm().UserDatabase.Tables[9].Rows[i][0].ToString() == strPaymentID)
				{
					iCurrentRecordIndex = i;
					break;
				}
			}

			if (EditCreditPaymentForm.ShowDialog() == DialogResult.Cancel)                      
				return;


			// If the dialog reports no change, nothing is written and the list is not rebuilt.
			if (EditCreditPaymentForm.DataChanged == false)
				return;


			// сохранить изменения редактирования в БД
			try
			{
	
				// Columns 1 to 5 are overwritten in place; the contract link in column 6 is kept.
				MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iCurrentRecordIndex][1] = Convert.ToDateTime(EditCreditPaymentForm.PaymentDate);
				MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iCurrentRecordIndex][2] = Convert.ToDecimal(EditCreditPaymentForm.PaymentSum);
				MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iCurrentRecordIndex][3] = Convert.ToInt32(EditCreditPaymentForm.PaymentType);
				MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iCurrentRecordIndex][4] = EditCreditPaymentForm.PaymentDescription;
				if (EditCreditPaymentForm.BankAccountID == "")
				{
					MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iCurrentRecordIndex][5] = -1;
				}
				else
				{
					MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iCurrentRecordIndex][5] = Convert.ToInt32(EditCreditPaymentForm.BankAccountID);
				}

				MainForm.GetMainForm().UserDatabase.Tables[9].AcceptChanges();
			}
			catch (Exception)
			{
				MessageBox.Show("Ошибка при изменении кредитного платежа!", "Личный бюджет",
					MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// After the rebuild the same payment is selected again by id; if its new date falls
			// outside the period, no row matches and none is selected.
			SetCreditDogovorPaymentList();

			for (int i = 0; i < listviewPayments.Items.Count; i++)
			{
				if (((CreditPaymentItem)listviewPayments.Items[i]).PaymentID  == strPaymentID)
				{
					listviewPayments.Items[i].Selected = true;
					break;
				}
			}
		}

		//---------------------------------------------------------------

		private void MenuItem_DelPayment_Click(object sender, System.EventArgs e)
		{
			// удаление кредитного платежа
			
			if (MessageBox.Show("Кредитный платеж будет удален. Продолжить?", "Личный бюджет",
				MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
			{	
				return;
			}

			string strPaymentID = "";
			int iCurrentRecordIndex = 0;
		
			// Deletion works on the selected row, found in the table by the same id-text match
			// used for editing.
			int iIndex = listviewPayments.SelectedIndices[0];
			strPaymentID = ((CreditPaymentItem)listviewPayments.Items[iIndex]).PaymentID;

			for (int i = 0; i < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; i++)
			{
				if (MainForm.GetMainForm().UserDatabase.Tables[9].Rows[i][0].ToString() == strPaymentID)
				{
					iCurrentRecordIndex = i;
					break;
				}
			}
		
			try
			{
				MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iCurrentRecordIndex].Delete();
				// Delete followed by AcceptChanges removes the row from the table at once, not
				// just marking it as deleted.
				MainForm.GetMainForm().UserDatabase.Tables[9].AcceptChanges();
			}
			catch (Exception)
			{
				MessageBox.Show("Ошибка при удалении кредитного платежа!", "Личный бюджет",
					MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			
			SetCreditDogovorPaymentList();

			// When no payments remain, the account details of the removed row are cleared as well.
			if (listviewPayments.Items.Count == 0)
			{
				lbMoney.Items.Clear();
			}
		}

		//------------------------------------------------------------------------

		private void MenuItem_Period_Click(object sender, System.EventArgs e)
		{
			// Вызвать форму выбора периода
			
			PeriodForm PeriodSelectForm = new PeriodForm();
			PeriodSelectForm.StartDate = m_strCreditPaymentStartDate;
			PeriodSelectForm.EndDate = m_strCreditPaymentEndDate;
			if (PeriodSelectForm.ShowDialog() == DialogResult.Cancel)
			{	
				return;
			}

			// The chosen period is written back to PeriodRollsStore so that later openings use it.
			m_strCreditPaymentStartDate = PeriodSelectForm.StartDate;
			m_strCreditPaymentEndDate = PeriodSelectForm.EndDate;

			MainForm.GetMainForm().PeriodRollsStore.StartCreditPaymentRollDate = m_strCreditPaymentStartDate;
			MainForm.GetMainForm().PeriodRollsStore.EndCreditPaymentRollDate = m_strCreditPaymentEndDate;
			
			// Without a contract there is nothing to list, so only the label is updated.
			if (m_iDogovorID == -1)
			{
				labelPeriod.Text = "Период: " + m_strCreditPaymentStartDate + " - " + m_strCreditPaymentEndDate;
			}
			else
			{
				SetCreditDogovorPaymentList();
			}
		}

		//------------------------------------------------------------------------

		private void MenuItem_Close_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult ends the form when it was opened with ShowDialog.
			DialogResult = DialogResult.Cancel;
		}

		//------------------------------------------------------------------------

		private void listviewPayments_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With no selection, edit and delete are disabled and SetMoneyType is not called,
			// since it would read SelectedIndices[0].
			if (listviewPayments.SelectedIndices.Count == 0)
			{
				lbMoney.Items.Clear();
				MenuItem_EditPayment.Enabled = false;
				MenuItem_DelPayment.Enabled = false;
				return;
			}
		
			MenuItem_EditPayment.Enabled = true;
			MenuItem_DelPayment.Enabled = true;
			SetMoneyType();
		}

		//-------------------------------------------------------------

		private void MenuItem_CreditCalculation_Click(object sender, System.EventArgs e)
		{
			// Вызвать форму расчета состояния по кредиту
			
			CreditCalculationForm CalcForm = new CreditCalculationForm();
			// The calculation form receives the current period, contract and currency; the list is
			// not refreshed afterwards.
			CalcForm.PeriodStartDate = m_strCreditPaymentStartDate;
			CalcForm.PeriodEndDate = m_strCreditPaymentEndDate;
			CalcForm.DogovorID = m_iDogovorID;
			CalcForm.CurrencyABR = m_strCurrencyABR;
			CalcForm.ShowDialog();

		}

		//------------------------------------------------------------------------

		private void MenuItem_ColSize_Click(object sender, System.EventArgs e)
		{
			// The menu text doubles as the toggle state between widened and default column widths.
			if (MenuItem_ColSize.Text == "Колонки - Расширить")
			{
				// The label switches before the empty check, so with no rows the label flips while
				// the widths stay as they are.
				MenuItem_ColSize.Text = "Колонки - Оригинальные";

				int iMaxLengthColDate = 0;
				int iMaxLengthColSum = 0;
				int iMaxLengthColType = 0;
				int iMaxLengthColDescr = 0;

				if (listviewPayments.Items.Count == 0)
					return;

				// Finds the longest text in each of the four subitem columns.
				for (int i = 0; i < listviewPayments.Items.Count; i++)
				{
					if (listviewPayments.Items[i].SubItems[0].Text.Length > iMaxLengthColDate)
					{
						iMaxLengthColDate = listviewPayments.Items[i].SubItems[0].Text.Length;
					}
					if (listviewPayments.Items[i].SubItems[1].Text.Length > iMaxLengthColSum)
					{
						iMaxLengthColSum = listviewPayments.Items[i].SubItems[1].Text.Length;
					}
					if (listviewPayments.Items[i].SubItems[2].Text.Length > iMaxLengthColType)
					{
						iMaxLengthColType = listviewPayments.Items[i].SubItems[2].Text.Length;
					}
					if (listviewPayments.Items[i].SubItems[3].Text.Length > iMaxLengthColDescr)
					{
						iMaxLengthColDescr = listviewPayments.Items[i].SubItems[3].Text.Length;
					}

				}

				// A column is widened only if length times m_iFontListViewSize exceeds its default
				// share. Example: a 20-character description gives 160, which is more than 234/4-2
				// = 56, so that column becomes 160 wide.
				if (iMaxLengthColDate * m_iFontListViewSize > listviewPayments.Width/4 - 4)
				{
					listviewPayments.Columns[0].Width = m_iFontListViewSize * iMaxLengthColDate;
				}
				else
				{
					listviewPayments.Columns[0].Width = listviewPayments.Width/4 - 4;
				}

				if (iMaxLengthColSum * m_iFontListViewSize > listviewPayments.Width/4 + 2)
				{
					listviewPayments.Columns[1].Width = m_iFontListViewSize * iMaxLengthColSum;
				}
				else
				{
					listviewPayments.Columns[1].Width = listviewPayments.Width/4 + 2;
				}

				if (iMaxLengthColType * m_iFontListViewSize > listviewPayments.Width/4 + 2)
				{
					listviewPayments.Columns[2].Width = m_iFontListViewSize * iMaxLengthColType;
				}
				else
				{
					listviewPayments.Columns[2].Width = listviewPayments.Width/4 + 2;
				}

				if (iMaxLengthColDescr * m_iFontListViewSize > listviewPayments.Width/4 - 2)
				{
					listviewPayments.Columns[3].Width = m_iFontListViewSize * iMaxLengthColDescr;
				}
				else
				{
					listviewPayments.Columns[3].Width = listviewPayments.Width/4 - 2;
				}

			}
			else
			{
				// Restores the same quarter-based widths that CreditPaymentForm_Load sets.
				MenuItem_ColSize.Text = "Колонки - Расширить";

				//устанавливаем ширину колонок
				listviewPayments.Columns[0].Width = listviewPayments.Width/4 - 4;
				listviewPayments.Columns[1].Width = listviewPayments.Width/4 + 2;
				listviewPayments.Columns[2].Width = listviewPayments.Width/4 + 2;
				listviewPayments.Columns[3].Width = listviewPayments.Width/4 - 2;

			}

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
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
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Close = new System.Windows.Forms.MenuItem();
			this.MenuItem_Menu = new System.Windows.Forms.MenuItem();
			this.MenuItem_NewPayment = new System.Windows.Forms.MenuItem();
			this.MenuItem_EditPayment = new System.Windows.Forms.MenuItem();
			this.MenuItem_DelPayment = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.MenuItem_CreditCalculation = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.MenuItem_Period = new System.Windows.Forms.MenuItem();
			this.labelPeriod = new System.Windows.Forms.Label();
			this.lbMoney = new System.Windows.Forms.ListBox();
			this.listviewPayments = new System.Windows.Forms.ListView();
			this.clmnPaymentDate = new System.Windows.Forms.ColumnHeader();
			this.clmnPaymentSum = new System.Windows.Forms.ColumnHeader();
			this.clmnPaymentType = new System.Windows.Forms.ColumnHeader();
			this.clmnPaymentDescription = new System.Windows.Forms.ColumnHeader();
			this.contextmenuListView = new System.Windows.Forms.ContextMenu();
			this.MenuItem_ColSize = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.txtDogovorNumber = new System.Windows.Forms.TextBox();
			this.lbDogovorParam = new System.Windows.Forms.ListBox();
			this.btnDogovor = new System.Windows.Forms.Button();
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
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_NewPayment);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_EditPayment);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_DelPayment);
			this.MenuItem_Menu.MenuItems.Add(this.menuItem3);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_CreditCalculation);
			this.MenuItem_Menu.MenuItems.Add(this.menuItem1);
			this.MenuItem_Menu.MenuItems.Add(this.MenuItem_Period);
			this.MenuItem_Menu.Text = "Меню";
			// 
			// MenuItem_NewPayment
			// 
			this.MenuItem_NewPayment.Text = "Новый...";
			this.MenuItem_NewPayment.Click += new System.EventHandler(this.MenuItem_NewPayment_Click);
			// 
			// MenuItem_EditPayment
			// 
			this.MenuItem_EditPayment.Text = "Изменить...";
			this.MenuItem_EditPayment.Click += new System.EventHandler(this.MenuItem_EditPayment_Click);
			// 
			// MenuItem_DelPayment
			// 
			this.MenuItem_DelPayment.Text = "Удалить";
			this.MenuItem_DelPayment.Click += new System.EventHandler(this.MenuItem_DelPayment_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "-";
			// 
			// MenuItem_CreditCalculation
			// 
			this.MenuItem_CreditCalculation.Text = "Расчет по кредиту";
			this.MenuItem_CreditCalculation.Click += new System.EventHandler(this.MenuItem_CreditCalculation_Click);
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
			// labelPeriod
			// 
			this.labelPeriod.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelPeriod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelPeriod.Location = new System.Drawing.Point(3, 95);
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
			this.lbMoney.Location = new System.Drawing.Point(3, 225);
			this.lbMoney.Name = "lbMoney";
			this.lbMoney.Size = new System.Drawing.Size(234, 41);
			this.lbMoney.TabIndex = 3;
			// 
			// listviewPayments
			// 
			this.listviewPayments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.listviewPayments.Columns.Add(this.clmnPaymentDate);
			this.listviewPayments.Columns.Add(this.clmnPaymentSum);
			this.listviewPayments.Columns.Add(this.clmnPaymentType);
			this.listviewPayments.Columns.Add(this.clmnPaymentDescription);
			this.listviewPayments.ContextMenu = this.contextmenuListView;
			this.listviewPayments.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listviewPayments.FullRowSelect = true;
			this.listviewPayments.Location = new System.Drawing.Point(3, 113);
			this.listviewPayments.Name = "listviewPayments";
			this.listviewPayments.Size = new System.Drawing.Size(234, 113);
			this.listviewPayments.TabIndex = 2;
			this.listviewPayments.View = System.Windows.Forms.View.Details;
			this.listviewPayments.SelectedIndexChanged += new System.EventHandler(this.listviewPayments_SelectedIndexChanged);
			// 
			// clmnPaymentDate
			// 
			this.clmnPaymentDate.Text = "Дата";
			this.clmnPaymentDate.Width = 56;
			// 
			// clmnPaymentSum
			// 
			this.clmnPaymentSum.Text = "Сумма";
			this.clmnPaymentSum.Width = 60;
			// 
			// clmnPaymentType
			// 
			this.clmnPaymentType.Text = "Тип";
			this.clmnPaymentType.Width = 50;
			// 
			// clmnPaymentDescription
			// 
			this.clmnPaymentDescription.Text = "Примечание";
			this.clmnPaymentDescription.Width = 64;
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
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 15);
			this.label1.Text = "Договор:";
			// 
			// txtDogovorNumber
			// 
			this.txtDogovorNumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtDogovorNumber.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtDogovorNumber.Location = new System.Drawing.Point(61, 3);
			this.txtDogovorNumber.Name = "txtDogovorNumber";
			this.txtDogovorNumber.ReadOnly = true;
			this.txtDogovorNumber.Size = new System.Drawing.Size(151, 19);
			this.txtDogovorNumber.TabIndex = 0;
			this.txtDogovorNumber.TabStop = false;
			// 
			// lbDogovorParam
			// 
			this.lbDogovorParam.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lbDogovorParam.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lbDogovorParam.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbDogovorParam.ForeColor = System.Drawing.Color.MediumBlue;
			this.lbDogovorParam.Location = new System.Drawing.Point(3, 25);
			this.lbDogovorParam.Name = "lbDogovorParam";
			this.lbDogovorParam.Size = new System.Drawing.Size(234, 67);
			this.lbDogovorParam.TabIndex = 0;
			// 
			// btnDogovor
			// 
			this.btnDogovor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnDogovor.Location = new System.Drawing.Point(216, 3);
			this.btnDogovor.Name = "btnDogovor";
			this.btnDogovor.Size = new System.Drawing.Size(21, 19);
			this.btnDogovor.TabIndex = 1;
			this.btnDogovor.Text = "...";
			this.btnDogovor.Click += new System.EventHandler(this.btnDogovor_Click);
			// 
			// CreditPaymentForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.btnDogovor);
			this.Controls.Add(this.lbDogovorParam);
			this.Controls.Add(this.txtDogovorNumber);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelPeriod);
			this.Controls.Add(this.lbMoney);
			this.Controls.Add(this.listviewPayments);
			this.Menu = this.menuMain;
			this.Name = "CreditPaymentForm";
			this.Text = "Кредитные платежи";
			this.Load += new System.EventHandler(this.CreditPaymentForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

	}

	/////////////////////////////////////////////////////////////////////////////
	//	Класс операции кредитного платежа
	/////////////////////////////////////////////////////////////////////////////
	
	public class CreditPaymentItem : System.Windows.Forms.ListViewItem
	{
		/// <summary>
		/// List row for one payment that keeps the values the form's handlers read back; Text and
		/// three subitems give the date, signed sum, type label and description.
		/// </summary>
		string m_strPaymentID = "";
		string m_strPaymentDate = "";
		string m_strPaymentSum = "";
		int m_iPaymentType;
		string m_strPaymentDescription = "";
		string m_strBankAccountID = "";

		/// <summary>
		/// Read-only properties; their values are set only by the constructor.
		/// </summary>
		public string PaymentID 
		{
			get 
			{
				return m_strPaymentID;
			}
		}
		public string PaymentDate 
		{
			get 
			{
				return m_strPaymentDate;
			}
		}
		public string PaymentSum
		{
			get 
			{
				return m_strPaymentSum;
			}
		}
		public int PaymentType 
		{
			get
			{
				return m_iPaymentType;
			}
		}
		public string PaymentDescription
		{
			get 
			{
				return m_strPaymentDescription;
			}
		}
		public string BankAccountID
		{
			get 
			{
				return m_strBankAccountID;
			}
		}

		//---------------------------------------------------------------------------

		public CreditPaymentItem(	string strPaymentID,
			string strPaymentDate,
			string strPaymentSum,
			int iPaymentType,
			string strPaymentDescription,
			string strBankAccountID
			)
		{
			m_strPaymentID = strPaymentID;
			// The date is normalised to the current culture's short date and used as the row Text,
			// which the list sort parses back.
			m_strPaymentDate = Convert.ToDateTime(strPaymentDate).ToShortDateString();
			this.Text = m_strPaymentDate;

			// The sum is kept as text rounded to 2 places by MainForm.SetRound.
			m_strPaymentSum = MainForm.SetRound(Convert.ToDecimal(strPaymentSum), 2);
			m_iPaymentType = iPaymentType;
			// Type 0 is shown as a positive amount and every other type with a leading minus; for
			// example, a type 1 sum of 1500 shows as "-" followed by the rounded text.
			if (m_iPaymentType == 0)
			{
				this.SubItems.Add(m_strPaymentSum);
			}
			else
			{
				this.SubItems.Add("-" + m_strPaymentSum);
			}

			// Only types 0, 1 and 2 add a type label; for any other value no label is added, so
			// the description becomes the third subitem.
			switch (m_iPaymentType)
			{
				case 0:
					this.SubItems.Add("Выдача кредита");
					break;
				case 1:
					this.SubItems.Add("Тело кредита");
					break;
				case 2:
					this.SubItems.Add("Проценты");
					break;
			}

			m_strPaymentDescription = strPaymentDescription;
			this.SubItems.Add(m_strPaymentDescription);

			// The account id is kept as the text of table column 5, where "-1" stands for cash in
			// SetMoneyType.
			m_strBankAccountID = strBankAccountID;

		}

	}

}
