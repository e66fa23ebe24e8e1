/*
 * Lets the user pick a credit contract, then lists, adds, edits, deletes and prints that
 * contract's payments within a date period shared through MainForm's PeriodRollsStore. Payments
 * live in UserDatabase.Tables[9]; money sources are resolved through Tables[7] (bank accounts) and
 * Tables[6] (banks), with -1 meaning cash. Nearly every action ends by calling
 * SetCreditDogovorPaymentList, which rebuilds the date-sorted list from the table. Selecting a row
 * fills the money panel and caches the account fields that the edit handler later reads. Printing
 * runs through a preview form and a PrintPage handler that keeps its row and page position in
 * fields between pages.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;


namespace PersonalBudgetPPC.Credits {
	/// <summary>
	/// Summary description for CreditPaymentForm.
	/// </summary>
	public class CreditPaymentForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lbDogovorParam;
		private System.Windows.Forms.TextBox txtDogovorNumber;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelPeriod;
		private System.Windows.Forms.ListBox lbMoney;
		private System.Windows.Forms.ListView listviewPayments;
		private System.Windows.Forms.ColumnHeader clmnPaymentDate;
		private System.Windows.Forms.ColumnHeader clmnPaymentSum;
		private System.Windows.Forms.ColumnHeader clmnPaymentType;
		private System.Windows.Forms.ColumnHeader clmnPaymentDescription;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnDelPayment;
		private System.Windows.Forms.Button btnEditPayment;
		private System.Windows.Forms.Button btnNewPayment;
		private System.Windows.Forms.Button btnCreditCalculation;
		private System.Windows.Forms.Button btnDogovor;
		private System.Windows.Forms.Button btnPeriod;
		private System.Windows.Forms.Button btnPrint;

        /// <summary>
        /// Period bounds held as strings and parsed with Convert.ToDateTime, which uses the current
        /// culture, each time they are compared.
        /// </summary>
        private string m_strCreditPaymentStartDate;
        private string m_strCreditPaymentEndDate;
        
        /// <summary>
        /// Account fields cached by SetMoneyType for the selected payment; btnEditPayment_Click
        /// reads m_iBankAccountID and m_strBankAccountName from here, so a row must have been
        /// selected first.
        /// </summary>
        private int m_iBankAccountID;
        private string m_strBankAccountName;
        private string m_strBankAccountNumber;
        private int m_iBankID;
        private string m_strBankName;
        private string m_strBankPlacement;
		
		/// <summary>
		/// Contract fields copied from the contract dialog; -1 means no contract has been chosen
		/// yet.
		/// </summary>
		private int m_iDogovorID = -1;
		private string m_strDogovorDate = "";
		private string m_strCurrencyID = "";
		private string m_strCurrencyABR = "";

		/// <summary>
		/// Preview window opened by btnPrint_Click; public so the preview form can be linked back,
		/// and closed in FormClosing.
		/// </summary>
		public PrintPreviewForm m_fmPrintPreviewForm;

		/// <summary>
		/// Paging state shared across PrintPage calls: the next list row to print and the current
		/// page number, both reset when the last page is done.
		/// </summary>
		private int m_iCurrentRowListView;
		private int m_iPageCount;
		/// <summary>
		/// Base size for the printing fonts; the title, body and table fonts are this plus 6, 2 and
		/// 1 points (14, 10 and 9 at the default 8).
		/// </summary>
		private int m_iFontListViewSize = 8;
		private System.Drawing.Printing.PrintDocument printdocReport;
		private System.ComponentModel.IContainer components;

		public CreditPaymentForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Установить список кредитных платежей в соответствии с заданными параметрами
		/// </summary>
		private void SetCreditDogovorPaymentList()
		{
			// Rebuilds the list from Tables[9], keeping rows whose column 6 equals m_iDogovorID
			// and whose date in column 1 lies within the period, inclusive at both ends and
			// compared by date only.
			CreditPaymentItem DogovorPaymentItem;
			string strDataRowValue;
			int iDataRowValue;
			int iIndex;
			bool bAdded = false;
		
			// Also turns on new, print and calculation, which the Load handler leaves disabled
			// until a contract is chosen.
			labelPeriod.Text = "Период: " + m_strCreditPaymentStartDate + " - " + m_strCreditPaymentEndDate;

			btnNewPayment.Enabled = true;
			btnPrint.Enabled = true;
			btnCreditCalculation.Enabled = true;

			listviewPayments.Items.Clear();
		
			foreach (DataRow rowDogovorPayment in MainForm.GetMainForm().UserDatabase.Tables[9].Rows ) {
				iDataRowValue = (int)rowDogovorPayment[6];
				if( iDataRowValue == m_iDogovorID ) {
					strDataRowValue = rowDogovorPayment[1].ToString();
					if( Convert.ToDateTime(strDataRowValue).Date >= Convert.ToDateTime(m_strCreditPaymentStartDate).Date ) {
						if( Convert.ToDateTime(strDataRowValue).Date <= Convert.ToDateTime(m_strCreditPaymentEndDate).Date ) {

							// Columns 0 to 5 of a payment row are passed in order: ID, date, sum,
							// type, description and bank account ID.
							DogovorPaymentItem = new CreditPaymentItem(
								rowDogovorPayment[0].ToString(), 
								rowDogovorPayment[1].ToString(),
								rowDogovorPayment[2].ToString(),
								(int)rowDogovorPayment[3],
								rowDogovorPayment[4].ToString(),
								rowDogovorPayment[5].ToString()
								);
			
							// Сортируем по дате
							bAdded = false;
							// Insertion sort: the item goes before the first row whose date is
							// strictly later, so payments with equal dates keep table order.
							// Example: with 05.01 and 10.01 listed, 07.01 is inserted at index 1;
							// 12.01 finds no later row and is appended.
							if( listviewPayments.Items.Count > 0 ) {
								for(iIndex = 0; iIndex < listviewPayments.Items.Count; iIndex++) {
									// По дате
									if( Convert.ToDateTime(DogovorPaymentItem.PaymentDate).Date < 
										Convert.ToDateTime(listviewPayments.Items[iIndex].Text).Date ) {
										listviewPayments.Items.Insert(iIndex, DogovorPaymentItem);
										bAdded = true;
										break;
									}
								}
							}
							if( !bAdded) {
								listviewPayments.Items.Add(DogovorPaymentItem);
							}

						}
					}
				}
			}

			// Selecting the first row raises SelectedIndexChanged, which fills the money panel;
			// with an empty list, edit and delete stay off because they read SelectedIndices[0].
			if( listviewPayments.Items.Count != 0) {
				listviewPayments.Items[0].Selected = true;
				btnEditPayment.Enabled = true;
				btnDelPayment.Enabled = true;
			} else {
				btnEditPayment.Enabled = false;
				btnDelPayment.Enabled = false;
			}
		}

		/// <summary>
		/// Установить параметры финансового счета выбранного кредитного платежа
		/// </summary>
		private void SetMoneyType()
		{

			// Reads the bank account ID of the selected row; callers must make sure a row is
			// selected, since SelectedIndices[0] is read directly.
			lbMoney.Items.Clear();
		
			m_iBankAccountID = Convert.ToInt32(((CreditPaymentItem)listviewPayments.Items[listviewPayments.SelectedIndices[0]]).BankAccountID);
			if( m_iBankAccountID == -1) {
				lbMoney.Items.Add("Наличные средства");
			} else {
				// Looks up the account row in Tables[7] (column 0 ID, 1 name, 2 number, 4 bank
				// ID), then its bank in Tables[6] (column 0 ID, 1 name, 2 placement), and stores
				// them in the shared fields.
				for(int iIndex = 0; 
					iIndex < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; iIndex++) {
					if( m_iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex][0] ) {
						m_strBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex][1].ToString(); 
						m_strBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex][2].ToString(); 
						m_iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex][4];
						for(int iIndex2 = 0; 
							iIndex2 < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; iIndex2++) {
							if( m_iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[iIndex2][0] ) {
								m_strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[iIndex2][1].ToString(); 
								m_strBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[iIndex2][2].ToString(); 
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

		/// <summary>
		/// Получить название денежных средств - задающего тип тратат
		/// </summary>
		private string GetMoneyTypeName(int iBankAccountID)
		{

			// Same lookup as SetMoneyType but into locals, so printing does not touch the
			// selection's cached fields; the three bank lines are joined with newlines for
			// multi-line printing.
			string strResult = "";

			string strBankAccountName = "";
			string strBankAccountNumber = "";
			int iBankID = 0;
			string strBankName = "";
			string strBankPlacement = "";
		
			if( iBankAccountID == -1) {
				strResult = "Наличные средства";
			} else {
				for(int iIndex = 0; 
					iIndex < MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count; iIndex++) {
					if( iBankAccountID == (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex][0] ) {
						strBankAccountName = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex][1].ToString(); 
						strBankAccountNumber = MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex][2].ToString(); 
						iBankID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex][4];
						for(int iIndex2 = 0; 
							iIndex2 < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; iIndex2++) {
							if( iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[iIndex2][0] ) {
								strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[iIndex2][1].ToString(); 
								strBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[iIndex2][2].ToString(); 
								break;
							}
						}
						break;
					}
				}
				strResult = "Банковский счет <" + strBankAccountName + ">\nНомер счета: " + strBankAccountNumber + "\nБанк: " + strBankName + " (" + strBankPlacement + ")";
			}
			
			return strResult;
		}	

		/// <summary>
		/// Установить состояние кнопки "Поечать"
		/// </summary>
        /// <param name="bState">Состояние кнопки</param>
		public void SetPrintBtnState(bool bState)
		{
			// Public so a caller outside this form can turn the print button back on;
			// btnPrint_Click turns it off while a preview is open.
			btnPrint.Enabled = bState;
		}

		#region Обработка событий формы
		
		#region Общие события формы

		/// <summary>
		/// Starts from the period saved in PeriodRollsStore and disables every payment button,
		/// since no contract is chosen yet.
		/// </summary>
		private void CreditPaymentForm_Load(object sender, System.EventArgs e)
		{
		
			m_strCreditPaymentStartDate = MainForm.GetMainForm().PeriodRollsStore.StartCreditPaymentRollDate;
			m_strCreditPaymentEndDate = MainForm.GetMainForm().PeriodRollsStore.EndCreditPaymentRollDate;

			labelPeriod.Text = "Период: " + m_strCreditPaymentStartDate + " - " + m_strCreditPaymentEndDate;

			btnNewPayment.Enabled = false;
			btnEditPayment.Enabled = false;
			btnDelPayment.Enabled = false;
			btnPrint.Enabled = false;
			btnCreditCalculation.Enabled = false;
		
		}

		#endregion

		#region Кнопки

		/// <summary>
		/// F:    Выбор кредитного договора
		/// </summary>
		private void btnDogovor_Click(object sender, System.EventArgs e)
		{
			// Nothing changes when the dialog is cancelled; otherwise the contract fields are
			// replaced and the list is rebuilt for the new contract.
			CreditDogovorForm frmCreditDogovorForm = new CreditDogovorForm();
			frmCreditDogovorForm.SetOpenMode(1);
			if( frmCreditDogovorForm.ShowDialog() != DialogResult.Cancel) {
				m_iDogovorID = Convert.ToInt32(frmCreditDogovorForm.DogovorID);
				m_strDogovorDate = frmCreditDogovorForm.DogovorDate;
				m_strCurrencyID = frmCreditDogovorForm.CurrencyID;
				m_strCurrencyABR = frmCreditDogovorForm.CurrencyABR;
				
				txtDogovorNumber.Text = frmCreditDogovorForm.DogovorNumber;
				// Exactly nine lines are added here; printdocReport_PrintPage prints items 0 to 8
				// of this list on the first page.
				lbDogovorParam.Items.Clear();
				lbDogovorParam.Items.Add("Дата договора: " + frmCreditDogovorForm.DogovorDate);
				lbDogovorParam.Items.Add("Банк: " + frmCreditDogovorForm.Bank);
				lbDogovorParam.Items.Add("Валюта: " + frmCreditDogovorForm.CurrencyABR);
				lbDogovorParam.Items.Add("Период кредитования (месяцы): " + frmCreditDogovorForm.CreditPeriod);
				lbDogovorParam.Items.Add("Число ежемесячного погашения: " + frmCreditDogovorForm.MonthDayPayment);
				lbDogovorParam.Items.Add("Сумма кредита: " + frmCreditDogovorForm.CreditSum + " " + frmCreditDogovorForm.CurrencyABR);
				lbDogovorParam.Items.Add("Годовой процент: " + frmCreditDogovorForm.CreditPercent);
				lbDogovorParam.Items.Add("Описание: " + frmCreditDogovorForm.CreditDescription);
				lbDogovorParam.Items.Add("Деятельность: " + frmCreditDogovorForm.BusinessName);

				SetCreditDogovorPaymentList();
			}
		}

		/// <summary>
		/// F:    Добавление нового кредитного платежа
		/// </summary>
		private void btnNewPayment_Click(object sender, System.EventArgs e)
		{
			// Sends the contract's currency and date to the payment dialog before it opens.
			NewEditCreditPaymentForm frmNewEditCreditPaymentForm = new NewEditCreditPaymentForm();
			frmNewEditCreditPaymentForm.CurrencyID = m_strCurrencyID;
			frmNewEditCreditPaymentForm.DogovorDate = m_strDogovorDate;

			if( frmNewEditCreditPaymentForm.ShowDialog() != DialogResult.Cancel) {
				
				// The new row gets columns 1 to 6; an empty BankAccountID from the dialog is
				// stored as -1, meaning cash.
				DataRow rowNewCreditPayment = MainForm.GetMainForm().UserDatabase.Tables[9].NewRow();

				rowNewCreditPayment[1] = Convert.ToDateTime(frmNewEditCreditPaymentForm.PaymentDate);
				rowNewCreditPayment[2] = Convert.ToDecimal(frmNewEditCreditPaymentForm.PaymentSum);
				rowNewCreditPayment[3] = Convert.ToInt32(frmNewEditCreditPaymentForm.PaymentType);
				rowNewCreditPayment[4] = frmNewEditCreditPaymentForm.PaymentDescription;
				if( frmNewEditCreditPaymentForm.BankAccountID == "") {
					rowNewCreditPayment[5] = -1;
				} else {
					rowNewCreditPayment[5] = Convert.ToInt32(frmNewEditCreditPaymentForm.BankAccountID);
				}
				rowNewCreditPayment[6] = m_iDogovorID;
			
			
				// AcceptChanges commits the add at once, so the row is not held as a pending
				// change; on failure the list is left as it was.
				try {
					MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Add(rowNewCreditPayment);
					MainForm.GetMainForm().UserDatabase.Tables[9].AcceptChanges();
				}
				catch (Exception) {
					MessageBox.Show("Ошибка при добавлении кредитного платежа!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);								
					return;
				}

				SetCreditDogovorPaymentList();

				// Selects the last row in date order; with MultiSelect off this replaces the
				// first-row selection made by the refresh.
				if( listviewPayments.Items.Count != 0) {
					listviewPayments.Items[listviewPayments.Items.Count - 1].Selected = true;
				}
			}
		}

		/// <summary>
		/// F:    Изменение кредитного платежа
		/// </summary>
		private void btnEditPayment_Click(object sender, System.EventArgs e)
		{
			
			// The payment ID from column 0 links the selected list item back to its row in
			// Tables[9].
			string strFinTransID = "";
			int iRecordIndex = 0;

			// Определяем выбранную рассход
			int iSlectedIndex = listviewPayments.SelectedIndices[0];
			CreditPaymentItem SelectedItem = (CreditPaymentItem)listviewPayments.Items[iSlectedIndex];

			strFinTransID = SelectedItem.PaymentID;

			NewEditCreditPaymentForm frmNewEditCreditPaymentForm = new NewEditCreditPaymentForm();
			frmNewEditCreditPaymentForm.SetOpenMode(1);
			
			frmNewEditCreditPaymentForm.CurrencyID = m_strCurrencyID;
			frmNewEditCreditPaymentForm.DogovorDate = m_strDogovorDate;

			// Формируем параметры текущего расхода
			frmNewEditCreditPaymentForm.PaymentDate = SelectedItem.PaymentDate;
			frmNewEditCreditPaymentForm.PaymentType = SelectedItem.PaymentType;
			frmNewEditCreditPaymentForm.PaymentSum = SelectedItem.PaymentSum;
			frmNewEditCreditPaymentForm.PaymentDescription = SelectedItem.PaymentDescription;

			// Account data comes from the fields SetMoneyType filled when this row was selected,
			// not from the list item.
			if( m_iBankAccountID == -1 ) {
				frmNewEditCreditPaymentForm.BankAccountID = "";
			} else {
				frmNewEditCreditPaymentForm.BankAccountID = m_iBankAccountID.ToString();
				frmNewEditCreditPaymentForm.BankAccountName = m_strBankAccountName;
			}

			// Ищем запись соответствующую выбранной трате
			for(int iIndex = 0; 
				iIndex < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; iIndex++) {
				if( MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iIndex][0].ToString() == strFinTransID) {
					iRecordIndex = iIndex;
					break;
				}
			}

			// The table is only written when the dialog reports DataChanged; a confirm with no
			// edits leaves everything as is.
			if( frmNewEditCreditPaymentForm.ShowDialog() != DialogResult.Cancel) {
				
				if( frmNewEditCreditPaymentForm.DataChanged ) {
					
					// Изменяем запись с учетом введенных параметров
					try {
						MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iRecordIndex][1] = Convert.ToDateTime(frmNewEditCreditPaymentForm.PaymentDate);
						MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iRecordIndex][2] = Convert.ToDecimal(frmNewEditCreditPaymentForm.PaymentSum);
						MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iRecordIndex][3] = Convert.ToInt32(frmNewEditCreditPaymentForm.PaymentType);
						MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iRecordIndex][4] = frmNewEditCreditPaymentForm.PaymentDescription;
						if( frmNewEditCreditPaymentForm.BankAccountID == "") {
							MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iRecordIndex][5] = -1;
						} else {
							MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iRecordIndex][5] = Convert.ToInt32(frmNewEditCreditPaymentForm.BankAccountID);
						}
						
						MainForm.GetMainForm().UserDatabase.Tables[9].AcceptChanges();
					}
					catch (Exception) {
						MessageBox.Show("Ошибка при изменении кредитного платежа!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);								
						return;
					}

					// After rebuilding, the edited payment is found again by ID, since a changed
					// date can move it to a different position.
					SetCreditDogovorPaymentList();

					for(int iIndex = 0; iIndex < listviewPayments.Items.Count; iIndex ++) {
						if(((CreditPaymentItem)listviewPayments.Items[iIndex]).PaymentID == strFinTransID) {
							listviewPayments.Items[iIndex].Selected = true;
							break;
						}
					}
				}
			}		
		}

		/// <summary>
		/// F:    Удаление кредитного платежа
		/// </summary>
		private void btnDelPayment_Click(object sender, System.EventArgs e)
		{
			// Deletion happens only after the user confirms with Yes.
			if( MessageBox.Show("Кредитный платеж будет удален. Продолжить?", 
				"Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No ) {
				return;
			}

			string strFinTransID = "";
			int iRecordIndex = 0;

			// Определяем выбранную рассход
			int iSlectedIndex = listviewPayments.SelectedIndices[0];

			strFinTransID = ((CreditPaymentItem)listviewPayments.Items[iSlectedIndex]).PaymentID;

			// Ищем запись соответствующую выбранной трате
			for(int iIndex = 0; 
				iIndex < MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count; iIndex++) {
				if( MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iIndex][0].ToString() == strFinTransID) {
					iRecordIndex = iIndex;
					break;
				}
			}

			// Delete followed by AcceptChanges removes the row from the table at once rather than
			// marking it as deleted.
			try {
				MainForm.GetMainForm().UserDatabase.Tables[9].Rows[iRecordIndex].Delete();
				MainForm.GetMainForm().UserDatabase.Tables[9].AcceptChanges();
			}
			catch (Exception) {
				MessageBox.Show("Ошибка при удалении кредитного платежа!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);								
				return;
			}
		
			SetCreditDogovorPaymentList();
		
			// Clears the money panel so it does not keep showing the account of the removed
			// payment.
			if( listviewPayments.Items.Count == 0) {
				lbMoney.Items.Clear();
			}
		}

		/// <summary>
		/// F:    Расчет графика по кредиту
		/// </summary>
		private void btnCreditCalculation_Click(object sender, System.EventArgs e)
		{
			// Passes the current period, contract and currency to the calculation dialog; nothing
			// is read back from it.
			CreditCalculationForm frmCreditCalculationForm = new CreditCalculationForm();
			frmCreditCalculationForm.PeriodStartDate = m_strCreditPaymentStartDate;
			frmCreditCalculationForm.PeriodEndDate = m_strCreditPaymentEndDate;
			frmCreditCalculationForm.DogovorID = m_iDogovorID;
			frmCreditCalculationForm.CurrencyABR = m_strCurrencyABR;

			frmCreditCalculationForm.ShowDialog();
		}
		
		/// <summary>
		/// F:    Установить показываемый период 
		/// </summary>
		private void btnPeriod_Click(object sender, System.EventArgs e)
		{
			// A confirmed period is both kept here and written back to PeriodRollsStore, so the
			// next time this form loads it uses the new range.
			PeriodForm frmPeriodForm = new PeriodForm();
			frmPeriodForm.StartDate = m_strCreditPaymentStartDate;
			frmPeriodForm.EndDate = m_strCreditPaymentEndDate;
			if( frmPeriodForm.ShowDialog() != DialogResult.Cancel) {
				m_strCreditPaymentStartDate = frmPeriodForm.StartDate;
				m_strCreditPaymentEndDate = frmPeriodForm.EndDate;
				
				MainForm.GetMainForm().PeriodRollsStore.StartCreditPaymentRollDate = m_strCreditPaymentStartDate;
				MainForm.GetMainForm().PeriodRollsStore.EndCreditPaymentRollDate = m_strCreditPaymentEndDate;
					
				// With no contract chosen only the label changes; otherwise the list is rebuilt,
				// and that also updates the label.
				if( m_iDogovorID == -1) {
					labelPeriod.Text = "Период: " + m_strCreditPaymentStartDate + " - " + m_strCreditPaymentEndDate;
				} else {
					SetCreditDogovorPaymentList();
				}
			}
		}
		
		#endregion
		
		#region Невизуальные элементы

		/// <summary>
		/// F:    Изменение выбранной записи в списке
		/// </summary>
		private void listviewPayments_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Edit and delete depend on a selection existing, so they are switched on and off
			// together with the money panel.
			if( listviewPayments.SelectedIndices.Count != 0 ) {
				btnEditPayment.Enabled = true;
				btnDelPayment.Enabled = true;
				SetMoneyType();
			} else {
				lbMoney.Items.Clear();
				btnEditPayment.Enabled = false;
				btnDelPayment.Enabled = false;
			}
		}

		/// <summary>
		/// F:    Закрытие формы
		/// </summary>
		private void CreditPaymentForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closes the modeless preview with this form, because the preview's PrintPage handler
			// reads this form's controls.
			if( m_fmPrintPreviewForm != null ) {
				m_fmPrintPreviewForm.Close();
			}
		}
		#endregion

		#region Обработка печати

        /// <summary>
        /// F:   Вывод списка кредитных платежей на печать
        /// </summary>
    	private void btnPrint_Click(object sender, System.EventArgs e)
		{
		
			// Resets the paging fields before the preview renders, opens it modelessly and turns
			// print off until it is turned back on through SetPrintBtnState.
			PrintPreviewForm frmPrint = new PrintPreviewForm();
			
			printdocReport.DefaultPageSettings.Landscape = true;
			frmPrint.SetPrintDocument(printdocReport);
			m_iCurrentRowListView = 0;
			m_iPageCount = 1;
			frmPrint.Show();
			m_fmPrintPreviewForm = frmPrint;
			frmPrint.m_fmCreditPaymentForm = this;

			btnPrint.Enabled = false;
		}

        /// <summary>
        /// F:   Печать страницы списка кредитных платежей
        /// </summary>
		private void printdocReport_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{

			int iY = 0;
			Font prbFont = new Font("Arial", m_iFontListViewSize + 6, System.Drawing.FontStyle.Regular); 
			Font rtFont = new Font("Arial", m_iFontListViewSize + 2, System.Drawing.FontStyle.Regular);
			Font rtFont1 = new Font("Arial", m_iFontListViewSize + 1, System.Drawing.FontStyle.Regular);
			Pen prbPen = new Pen(Color.Black, 1);
			Rectangle[] fmtRect = new Rectangle[2];
			Region[] stringRegions;
			StringFormat strFormat;
			CharacterRange[] characterRanges;

			string strMoneyName = "";

			int iValueY = 0;

			// Called once for each page, so the preview's total page count grows as pages are
			// produced.
			m_fmPrintPreviewForm.TotalPage = m_iPageCount;
			m_fmPrintPreviewForm.ViewTotalPage(m_iPageCount);

			// Only page 1 gets the title, contract number and the nine contract lines; starting at
			// 80 and stepping 20, they leave iY at 260.
			if( m_iPageCount == 1 ) {

				e.Graphics.DrawString("Кредитные платежи", prbFont, Brushes.Black, 60, 20);
				e.Graphics.DrawString("Договор № " + txtDogovorNumber.Text, rtFont, Brushes.Black, 60, 60);

				iY = 80;
				for(int iIndex = 0; iIndex <= 8; iIndex++) {
					e.Graphics.DrawString(lbDogovorParam.Items[iIndex].ToString(), rtFont, Brushes.Black, 60, iY);
					iY += 20;
				}
			}

			// On page 1 the period line lands at 270 and the table header at 295; on later pages
			// iY starts at 0, so they land at 10 and 35.
			iY += 10;
			e.Graphics.DrawString("Период: " + m_strCreditPaymentStartDate + " - " + m_strCreditPaymentEndDate, rtFont, Brushes.Black, 60, iY);

			iY += 25;
			// The table frame runs from x=60 to 1060, split by vertical lines at 150, 270, 430 and
			// 750 into the date, sum, type, note and money columns.
			e.Graphics.DrawRectangle(prbPen, 60, iY, 1000, 30);
			
			// Measuring boxes: 300 wide for the note text and 240 wide for the money text, each up
			// to 200 high.
			fmtRect[0].Size = new Size(300, 200);
			fmtRect[1].Size = new Size(240, 200);
		
			e.Graphics.DrawString("Дата", rtFont, Brushes.Black, 70, iY + 5);
			e.Graphics.DrawString("Сумма", rtFont, Brushes.Black, 160, iY + 5);
			e.Graphics.DrawString("Тип платежа", rtFont, Brushes.Black, 280, iY + 5);
			e.Graphics.DrawString("Примечание", rtFont, Brushes.Black, 440, iY + 5);
			e.Graphics.DrawString("Денежные средства", rtFont, Brushes.Black, 760, iY + 5);
		
			e.Graphics.DrawLine(prbPen, 150, iY, 150, iY + 30);
			e.Graphics.DrawLine(prbPen, 270, iY, 270, iY + 30);
			e.Graphics.DrawLine(prbPen, 430, iY, 430, iY + 30);
			e.Graphics.DrawLine(prbPen, 750, iY, 750, iY + 30);

			iValueY = iY + 30;
			iY = 0;
		
			// Continues from the first row not yet printed on an earlier page.
			for(int iItemIndex = m_iCurrentRowListView; iItemIndex < listviewPayments.Items.Count; iItemIndex++) {
			
				// The row height is the taller of the wrapped money text and the wrapped note
				// text, plus 5 points of padding.
				strMoneyName = GetMoneyTypeName(Convert.ToInt32(((CreditPaymentItem)listviewPayments.Items[iItemIndex]).BankAccountID));

				characterRanges = new CharacterRange[] {
														   new CharacterRange(0, strMoneyName.Length),
													   };
                
				strFormat = new StringFormat();
				strFormat.SetMeasurableCharacterRanges(characterRanges);
				stringRegions = e.Graphics.MeasureCharacterRanges(strMoneyName, 
					rtFont1, fmtRect[1], strFormat);
				iY = (int)stringRegions[0].GetBounds(e.Graphics).Height + 5;

				if( listviewPayments.Items[iItemIndex].SubItems[3].Text.Length != 0) {
					characterRanges = new CharacterRange[] {
															   new CharacterRange(0, listviewPayments.Items[iItemIndex].SubItems[3].Text.Length),
														   };
                
					strFormat = new StringFormat();
					strFormat.SetMeasurableCharacterRanges(characterRanges);
					stringRegions = e.Graphics.MeasureCharacterRanges(listviewPayments.Items[iItemIndex].SubItems[3].Text, 
						rtFont1, fmtRect[0], strFormat);

					if( (int) stringRegions[0].GetBounds(e.Graphics).Height + 5 > iY) {
						iY = (int)stringRegions[0].GetBounds(e.Graphics).Height + 5;
					}
				}

				// A row that would pass 20 units above the bottom margin is left for the next
				// page; m_iCurrentRowListView still points at it.
				if( iValueY + iY > e.MarginBounds.Bottom - 20 ) {
					break;
				}

				e.Graphics.DrawRectangle(prbPen, 60, iValueY, 1000, iY);
			
				e.Graphics.DrawLine(prbPen, 150, iValueY, 150, iValueY + iY);
				e.Graphics.DrawLine(prbPen, 270, iValueY, 270, iValueY + iY);
				e.Graphics.DrawLine(prbPen, 430, iValueY, 430, iValueY + iY);
				e.Graphics.DrawLine(prbPen, 750, iValueY, 750, iValueY + iY);
			
				e.Graphics.DrawString(listviewPayments.Items[iItemIndex].SubItems[0].Text, rtFont1, Brushes.Black, 70, iValueY + 2);
				e.Graphics.DrawString(listviewPayments.Items[iItemIndex].SubItems[1].Text, rtFont1, Brushes.Black, 160, iValueY + 2);
				e.Graphics.DrawString(listviewPayments.Items[iItemIndex].SubItems[2].Text, rtFont1, Brushes.Black, 280, iValueY + 2);
				// The note and money columns are drawn into rectangles as tall as the row, so long
				// text wraps instead of running into the next column.
				e.Graphics.DrawString(listviewPayments.Items[iItemIndex].SubItems[3].Text, rtFont1, Brushes.Black, new RectangleF(440, iValueY + 2, 310, iY));
				e.Graphics.DrawString(strMoneyName, rtFont1, Brushes.Black, new RectangleF(760, iValueY + 2, 240, iY));
			
				iValueY += iY;
				m_iCurrentRowListView += 1;
			}

			// The page number is printed just outside the bottom-right corner of the margin area.
			e.Graphics.DrawString(m_iPageCount.ToString(), rtFont1, Brushes.Black, e.MarginBounds.Right + 20, e.MarginBounds.Bottom + 20);
		
			// More pages are requested while rows remain; after the last page both counters reset
			// so printing or previewing again starts from row 0 on page 1.
			if(m_iCurrentRowListView < listviewPayments.Items.Count) {
				e.HasMorePages = true;
				m_iPageCount += 1;
			} else {
				e.HasMorePages = false;
				m_iCurrentRowListView = 0;
				m_iPageCount = 1;
			}
		}

		#endregion

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only when called from Dispose() rather than from the
			// finalizer.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreditPaymentForm));
			this.lbDogovorParam = new System.Windows.Forms.ListBox();
			this.txtDogovorNumber = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.labelPeriod = new System.Windows.Forms.Label();
			this.lbMoney = new System.Windows.Forms.ListBox();
			this.listviewPayments = new System.Windows.Forms.ListView();
			this.clmnPaymentDate = new System.Windows.Forms.ColumnHeader();
			this.clmnPaymentSum = new System.Windows.Forms.ColumnHeader();
			this.clmnPaymentType = new System.Windows.Forms.ColumnHeader();
			this.clmnPaymentDescription = new System.Windows.Forms.ColumnHeader();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnDelPayment = new System.Windows.Forms.Button();
			this.btnEditPayment = new System.Windows.Forms.Button();
			this.btnNewPayment = new System.Windows.Forms.Button();
			this.btnCreditCalculation = new System.Windows.Forms.Button();
			this.btnDogovor = new System.Windows.Forms.Button();
			this.btnPeriod = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.printdocReport = new System.Drawing.Printing.PrintDocument();
			this.SuspendLayout();
			// 
			// lbDogovorParam
			// 
			this.lbDogovorParam.BackColor = System.Drawing.SystemColors.Control;
			this.lbDogovorParam.Font = new System.Drawing.Font("Tahoma", 8F);
			this.lbDogovorParam.ForeColor = System.Drawing.Color.MediumBlue;
			this.lbDogovorParam.Location = new System.Drawing.Point(12, 38);
			this.lbDogovorParam.Name = "lbDogovorParam";
			this.lbDogovorParam.Size = new System.Drawing.Size(419, 147);
			this.lbDogovorParam.TabIndex = 0;
			// 
			// txtDogovorNumber
			// 
			this.txtDogovorNumber.Font = new System.Drawing.Font("Tahoma", 8F);
			this.txtDogovorNumber.Location = new System.Drawing.Point(83, 9);
			this.txtDogovorNumber.Name = "txtDogovorNumber";
			this.txtDogovorNumber.ReadOnly = true;
			this.txtDogovorNumber.Size = new System.Drawing.Size(151, 20);
			this.txtDogovorNumber.TabIndex = 0;
			this.txtDogovorNumber.TabStop = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label1.Location = new System.Drawing.Point(9, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 15);
			this.label1.TabIndex = 0;
			this.label1.Text = "Договор:";
			// 
			// labelPeriod
			// 
			this.labelPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelPeriod.Location = new System.Drawing.Point(9, 196);
			this.labelPeriod.Name = "labelPeriod";
			this.labelPeriod.Size = new System.Drawing.Size(348, 15);
			this.labelPeriod.TabIndex = 0;
			this.labelPeriod.Text = "Период:";
			// 
			// lbMoney
			// 
			this.lbMoney.BackColor = System.Drawing.SystemColors.Control;
			this.lbMoney.Font = new System.Drawing.Font("Tahoma", 8F);
			this.lbMoney.ForeColor = System.Drawing.Color.MediumBlue;
			this.lbMoney.Location = new System.Drawing.Point(12, 377);
			this.lbMoney.Name = "lbMoney";
			this.lbMoney.Size = new System.Drawing.Size(419, 69);
			this.lbMoney.TabIndex = 0;
			// 
			// listviewPayments
			// 
			this.listviewPayments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.clmnPaymentDate,
																							   this.clmnPaymentSum,
																							   this.clmnPaymentType,
																							   this.clmnPaymentDescription});
			this.listviewPayments.Font = new System.Drawing.Font("Tahoma", 8F);
			this.listviewPayments.FullRowSelect = true;
			this.listviewPayments.GridLines = true;
			this.listviewPayments.HideSelection = false;
			this.listviewPayments.Location = new System.Drawing.Point(12, 217);
			this.listviewPayments.MultiSelect = false;
			this.listviewPayments.Name = "listviewPayments";
			this.listviewPayments.Size = new System.Drawing.Size(419, 156);
			this.listviewPayments.TabIndex = 2;
			this.listviewPayments.UseCompatibleStateImageBehavior = false;
			this.listviewPayments.View = System.Windows.Forms.View.Details;
			this.listviewPayments.SelectedIndexChanged += new System.EventHandler(this.listviewPayments_SelectedIndexChanged);
			// 
			// clmnPaymentDate
			// 
			this.clmnPaymentDate.Text = "Дата";
			this.clmnPaymentDate.Width = 79;
			// 
			// clmnPaymentSum
			// 
			this.clmnPaymentSum.Text = "Сумма";
			this.clmnPaymentSum.Width = 81;
			// 
			// clmnPaymentType
			// 
			this.clmnPaymentType.Text = "Тип";
			this.clmnPaymentType.Width = 99;
			// 
			// clmnPaymentDescription
			// 
			this.clmnPaymentDescription.Text = "Примечание";
			this.clmnPaymentDescription.Width = 154;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(357, 496);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 9;
			this.btnClose.Text = "Закрыть";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// btnDelPayment
			// 
			this.btnDelPayment.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnDelPayment.Location = new System.Drawing.Point(170, 453);
			this.btnDelPayment.Name = "btnDelPayment";
			this.btnDelPayment.Size = new System.Drawing.Size(68, 23);
			this.btnDelPayment.TabIndex = 5;
			this.btnDelPayment.Text = "Удалить";
			this.btnDelPayment.Click += new System.EventHandler(this.btnDelPayment_Click);
			// 
			// btnEditPayment
			// 
			this.btnEditPayment.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnEditPayment.Location = new System.Drawing.Point(86, 453);
			this.btnEditPayment.Name = "btnEditPayment";
			this.btnEditPayment.Size = new System.Drawing.Size(78, 23);
			this.btnEditPayment.TabIndex = 4;
			this.btnEditPayment.Text = "Изменить...";
			this.btnEditPayment.Click += new System.EventHandler(this.btnEditPayment_Click);
			// 
			// btnNewPayment
			// 
			this.btnNewPayment.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnNewPayment.Location = new System.Drawing.Point(12, 453);
			this.btnNewPayment.Name = "btnNewPayment";
			this.btnNewPayment.Size = new System.Drawing.Size(68, 23);
			this.btnNewPayment.TabIndex = 3;
			this.btnNewPayment.Text = "Новый...";
			this.btnNewPayment.Click += new System.EventHandler(this.btnNewPayment_Click);
			// 
			// btnCreditCalculation
			// 
			this.btnCreditCalculation.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnCreditCalculation.Location = new System.Drawing.Point(318, 453);
			this.btnCreditCalculation.Name = "btnCreditCalculation";
			this.btnCreditCalculation.Size = new System.Drawing.Size(113, 23);
			this.btnCreditCalculation.TabIndex = 7;
			this.btnCreditCalculation.Text = "Расчет по кредиту";
			this.btnCreditCalculation.Click += new System.EventHandler(this.btnCreditCalculation_Click);
			// 
			// btnDogovor
			// 
			this.btnDogovor.Image = ((System.Drawing.Image)(resources.GetObject("btnDogovor.Image")));
			this.btnDogovor.Location = new System.Drawing.Point(239, 9);
			this.btnDogovor.Name = "btnDogovor";
			this.btnDogovor.Size = new System.Drawing.Size(19, 20);
			this.btnDogovor.TabIndex = 1;
			this.btnDogovor.UseVisualStyleBackColor = true;
			this.btnDogovor.Click += new System.EventHandler(this.btnDogovor_Click);
			// 
			// btnPeriod
			// 
			this.btnPeriod.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnPeriod.Location = new System.Drawing.Point(363, 190);
			this.btnPeriod.Name = "btnPeriod";
			this.btnPeriod.Size = new System.Drawing.Size(68, 23);
			this.btnPeriod.TabIndex = 8;
			this.btnPeriod.Text = "Период...";
			this.btnPeriod.Click += new System.EventHandler(this.btnPeriod_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Font = new System.Drawing.Font("Tahoma", 8F);
			this.btnPrint.Location = new System.Drawing.Point(244, 453);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(68, 23);
			this.btnPrint.TabIndex = 6;
			this.btnPrint.Text = "Печать...";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// printdocReport
			// 
			this.printdocReport.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printdocReport_PrintPage);
			// 
			// CreditPaymentForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(444, 527);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnPeriod);
			this.Controls.Add(this.btnDogovor);
			this.Controls.Add(this.btnCreditCalculation);
			this.Controls.Add(this.btnDelPayment);
			this.Controls.Add(this.btnEditPayment);
			this.Controls.Add(this.btnNewPayment);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lbDogovorParam);
			this.Controls.Add(this.txtDogovorNumber);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelPeriod);
			this.Controls.Add(this.lbMoney);
			this.Controls.Add(this.listviewPayments);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CreditPaymentForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Кредитные платежи";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreditPaymentForm_FormClosing);
			this.Load += new System.EventHandler(this.CreditPaymentForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion		

	}
}
