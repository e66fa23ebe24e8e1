/*
 * Shows the credit contracts stored in table 8 of the main form's UserDatabase, and lets the user
 * pick one, add one, edit one or delete one. SetCreditDogovorList rebuilds the list from that
 * table, looking up display names in tables 6, 5 and 0 and ordering items by contract date. Each
 * selection change copies the chosen item's fields into private strings, which the read-only
 * properties expose to a caller after the dialog returns OK. The add, edit and delete handlers
 * write to table 8, call AcceptChanges and then rebuild the list. Deletion is refused while any
 * row of table 9 references the contract.
 */
using System;
using System.Drawing;

using System.Windows.Forms;

namespace PersonalBudgetPPC.Credits	//Панель кредитных договоров
{
	public class CreditDogovorForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Close;
		private System.Windows.Forms.MenuItem MenuItem_Select;
		private System.Windows.Forms.ListView listviewDogovors;
		private System.Windows.Forms.ColumnHeader clmnDogovorDate;
		private System.Windows.Forms.ColumnHeader clmnDogovorNumber;
		private System.Windows.Forms.ColumnHeader clmnBank;
		private System.Windows.Forms.ColumnHeader clmnCurrency;
		private System.Windows.Forms.ListBox lbDogovorParam;
		private System.Windows.Forms.Button btnDelDogovor;
		private System.Windows.Forms.Button btnEditDogovor;
		private System.Windows.Forms.Button btnNewDogovor;
		/// <summary>
		/// When 0, the Select menu item stays disabled; any other value enables it while a row is
		/// selected. It stays 0 unless SetOpenMode is called.
		/// </summary>
		private int m_iOpenMode;	//0 - выбор, 1 - просмотр
		private System.Windows.Forms.ContextMenu contextmenuListView;
		private System.Windows.Forms.MenuItem MenuItem_ColSize;
		/// <summary>
		/// Estimated pixels per character, used by MenuItem_ColSize_Click to turn a text length
		/// into a column width; for example, 12 characters give 96 px.
		/// </summary>
		private int m_iFontListViewSize=8;
		/// <summary>
		/// These fields hold the currently selected contract and are reset to empty strings
		/// whenever nothing is selected.
		/// </summary>
		private string m_strDogovorID="";
		private string m_strDogovorDate="";
		private string m_strDogovorNumber="";
		private string m_strBankID="";
		private string m_strBank="";
		private string m_strCurrencyID="";
		private string m_strCurrencyABR="";
		private string m_strCreditPeriod="";
		private string m_strMonthDayPayment="";
		private string m_strCreditSum="";
		private string m_strCreditPercent="";
		private string m_strCreditDescription="";
		private string m_strBusinessID="";
		private string m_strBusinessName="";

		/// <summary>
		/// Read-only copies of the selected contract's fields, meant to be read by the caller after
		/// ShowDialog returns OK; each is an empty string when no row is selected.
		/// </summary>
		public string DogovorID {get {return m_strDogovorID;}}
		public string DogovorDate {get {return m_strDogovorDate;}}
		public string DogovorNumber {get {return m_strDogovorNumber;}}
		public string BankID {get {return m_strBankID;}} 
		public string Bank {get {return m_strBank;}}
		public string CurrencyID {get {return m_strCurrencyID;}}
		public string CurrencyABR {get {return m_strCurrencyABR;}}
		public string CreditPeriod {get {return m_strCreditPeriod;}}
		public string MonthDayPayment {get {return m_strMonthDayPayment;}}
		public string CreditSum {get {return m_strCreditSum;}}
		public string CreditPercent {get {return m_strCreditPercent;}}
		public string CreditDescription {get {return m_strCreditDescription;}}
		public string BusinessID {get {return m_strBusinessID;}}
		public string BusinessName {get {return m_strBusinessName;}}

		public CreditDogovorForm()
		{
			//
			// Требуется для поддержки конструктора форм Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Must be called before ShowDialog, because both the Load handler and the selection
		/// handler read the mode.
		/// </summary>
		public void SetOpenMode(int iMode)	//0 - выбор, 1 - просмотр
		{
			m_iOpenMode=iMode;
		}
		//
		//Установка списка кредитных договоров
		//
		private void SetCreditDogovorList()
		{
			// For each row of table 8, linear searches match column 3 against table 6, column 4
			// against table 5 and column 10 against table 0, always on column 0 of the looked-up
			// table. The resulting item is then inserted in date order.
			bool bSort;
			CreditDogovorItem itemDogovor;
			string strCurABR="";
			string strBank="";
			string strBusiness="";

			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor;

			listviewDogovors.Items.Clear();

			for(int i=0;i<MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count;i++)
			{
				//
				//Название банка
				//
				for(int j=0;j<MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count;j++)
				{
					// Both sides are cast to int, so these columns must hold integers. The
					// displayed bank text is column 1, followed by column 2 in parentheses.
					if((int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][3]==(int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][0])
					{
						strBank=MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][1].ToString()+
							" ("+MainForm.GetMainForm().UserDatabase.Tables[6].Rows[j][2].ToString()+")";
						break;
					}
				}
				//
				//Аббревиатура валюты
				//
				for(int j=0;j<MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count;j++)
				{
					if((int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][4]==(int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][0])
					{
						strCurABR=MainForm.GetMainForm().UserDatabase.Tables[5].Rows[j][2].ToString();
						break;
					}
				}
				//
				//Название деятельности
				//
				for(int j=0;j<MainForm.GetMainForm().UserDatabase.Tables[0].Rows.Count;j++)
				{
					if((int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][10]==(int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[j][0])
					{
						strBusiness=MainForm.GetMainForm().UserDatabase.Tables[0].Rows[j][1].ToString();
						break;
					}
				}

				itemDogovor=new CreditDogovorItem(
					MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][0].ToString(),	//ID
					MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][1].ToString(),	//Дата	
					MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][2].ToString(),	//Номер
					MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][3].ToString(),	//ID Банка
					strBank,															//Банк
					MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][4].ToString(),	//ID Валюты
					strCurABR,															//Адриавиатура валюты
					MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][5].ToString(),	//Число месяцев
					MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][6].ToString(),	//Число месяцев погашения
					MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][7].ToString(),	//Сумма кредита
					MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][8].ToString(),	//Процент годовой
					MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][9].ToString(),	//Описание
					MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][10].ToString(),	//ID деятельности
					strBusiness);														//Деятельность

				// Insertion sort by date: the item goes before the first existing item whose date
				// is strictly later, otherwise it is appended. Equal dates therefore keep table
				// order. Example: with existing dates 01.02 and 05.03, a contract dated 10.02 is
				// inserted at index 1.
				bSort=false;
				if(listviewDogovors.Items.Count>0)
				{
					for(int j=0;j<listviewDogovors.Items.Count;j++)
					{
						// Dates are parsed from their string form with the current culture, both
						// for the new item and for the existing item's Text.
						System.DateTime date_date=System.Convert.ToDateTime(itemDogovor.DogovorDate);
						if(date_date.Date<System.Convert.ToDateTime(listviewDogovors.Items[j].Text).Date)
						{
							listviewDogovors.Items.Insert(j,itemDogovor);
							bSort=true;
							break;
						}
					}
				}

				if(!bSort)
				{
					listviewDogovors.Items.Add(itemDogovor);				
				}
			}			

			// Selecting the first item raises SelectedIndexChanged, which fills the properties and
			// the detail list box.
			if(listviewDogovors.Items.Count!=0)
			{
				listviewDogovors.Items[0].Selected=true;

				btnEditDogovor.Enabled=true;
				btnDelDogovor.Enabled=true;
			}
			else
			{				
				// With an empty list, Edit and Delete stay disabled, because their handlers read
				// SelectedIndices[0] without checking it.
				MenuItem_Select.Enabled=false;

				btnEditDogovor.Enabled=false;
				btnDelDogovor.Enabled=false;
			}

			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Column widths are a quarter of the list width, adjusted by -4, +2, +2 and -2. For the
		/// designed width of 234 px, 234/4 = 58 gives 54, 60, 60 and 56.
		/// </summary>
		private void CreditDogovorForm_Load(object sender, System.EventArgs e)
		{
			//Размеры колонок
			listviewDogovors.Columns[0].Width=(listviewDogovors.Width/4)-4;
			listviewDogovors.Columns[1].Width=(listviewDogovors.Width/4)+2;
			listviewDogovors.Columns[2].Width=(listviewDogovors.Width/4)+2;
			listviewDogovors.Columns[3].Width=(listviewDogovors.Width/4)-2;

			// Disables Select before the list is filled; SetCreditDogovorList itself only disables
			// it, never enables it.
			if(m_iOpenMode==0)
				MenuItem_Select.Enabled=false;  //Нет активных пунктов

			SetCreditDogovorList();
		}

		private void listviewDogovors_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// When nothing is selected, the details and all copied fields are cleared, so the
			// properties return empty strings.
			if(listviewDogovors.SelectedIndices.Count==0)
			{
				lbDogovorParam.Items.Clear();

				btnEditDogovor.Enabled=false;
				btnDelDogovor.Enabled=false;
				MenuItem_Select.Enabled=false;

				m_strDogovorID="";
				m_strDogovorDate="";
				m_strDogovorNumber="";
				m_strBankID="";
				m_strBank="";
				m_strCurrencyID="";
				m_strCurrencyABR="";
				m_strCreditPeriod="";
				m_strMonthDayPayment="";
				m_strCreditSum="";
				m_strCreditPercent="";
				m_strCreditDescription="";
				m_strBusinessID="";
				m_strBusinessName="";
			}
			else
			{
				btnEditDogovor.Enabled=true;
				btnDelDogovor.Enabled=true;

				if(m_iOpenMode==0)
				{
					MenuItem_Select.Enabled=false;  //Нет активных пунктов
				}
				else
				{
					MenuItem_Select.Enabled=true;
				}

				// MultiSelect is false, so index 0 is the only selected item.
				int iSel=listviewDogovors.SelectedIndices[0];
				m_strDogovorID=((CreditDogovorItem)(listviewDogovors.Items[iSel])).DogovorID;
				m_strDogovorDate=((CreditDogovorItem)(listviewDogovors.Items[iSel])).DogovorDate;
				m_strDogovorNumber=((CreditDogovorItem)(listviewDogovors.Items[iSel])).DogovorNumber;
				m_strBankID=((CreditDogovorItem)(listviewDogovors.Items[iSel])).BankID;
				m_strBank=((CreditDogovorItem)(listviewDogovors.Items[iSel])).Bank;
				m_strCurrencyID=((CreditDogovorItem)(listviewDogovors.Items[iSel])).CurrencyID;
				m_strCurrencyABR=((CreditDogovorItem)(listviewDogovors.Items[iSel])).CurrencyABR;
				m_strCreditPeriod=((CreditDogovorItem)(listviewDogovors.Items[iSel])).CreditPeriod;
				m_strMonthDayPayment=((CreditDogovorItem)(listviewDogovors.Items[iSel])).MonthDayPayment;
				m_strCreditSum=((CreditDogovorItem)(listviewDogovors.Items[iSel])).CreditSum;
				m_strCreditPercent=((CreditDogovorItem)(listviewDogovors.Items[iSel])).CreditPercent;
				m_strCreditDescription=((CreditDogovorItem)(listviewDogovors.Items[iSel])).CreditDescription;
				m_strBusinessID=((CreditDogovorItem)(listviewDogovors.Items[iSel])).BusinessID;
				m_strBusinessName=((CreditDogovorItem)(listviewDogovors.Items[iSel])).BusinessName;

				// Shows the fields that are not list columns, with the currency abbreviation
				// appended to the sum.
				lbDogovorParam.Items.Add("Период кредитования (месяцы): "+
					((CreditDogovorItem)(listviewDogovors.Items[iSel])).CreditPeriod);
				lbDogovorParam.Items.Add("Число ежемесячного погашения: "+
					((CreditDogovorItem)(listviewDogovors.Items[iSel])).MonthDayPayment);
				lbDogovorParam.Items.Add("Сумма кредита: "+
					((CreditDogovorItem)(listviewDogovors.Items[iSel])).CreditSum+" "+
					((CreditDogovorItem)(listviewDogovors.Items[iSel])).CurrencyABR);
				lbDogovorParam.Items.Add("Годовой процент: "+
					((CreditDogovorItem)(listviewDogovors.Items[iSel])).CreditPercent);
				lbDogovorParam.Items.Add("Описание: "+
					((CreditDogovorItem)(listviewDogovors.Items[iSel])).CreditDescription);
				lbDogovorParam.Items.Add("Деятельность: "+
					((CreditDogovorItem)(listviewDogovors.Items[iSel])).BusinessName);
			}
		}

		/// <summary>
		/// Setting DialogResult closes the modal dialog; Cancel tells the caller to ignore the
		/// properties.
		/// </summary>
		private void MenuItem_Close_Click(object sender, System.EventArgs e)
		{
			//Закрыть окно
			this.DialogResult=DialogResult.Cancel;
		}

		/// <summary>
		/// OK lets the caller read the selected contract through the properties.
		/// </summary>
		private void MenuItem_Select_Click(object sender, System.EventArgs e)
		{
			//Выбрать договор
			this.DialogResult=DialogResult.OK;
		}

		private void btnNewDogovor_Click(object sender, System.EventArgs e)
		{
			//Добавить кредитный договор
			NewEditCreditDogovorForm frmNewEditCreditDogovor=new NewEditCreditDogovorForm();
			// Mode 0 is passed for a new contract; the edit handler passes 1.
			frmNewEditCreditDogovor.SetOpenMode(0);
			if(frmNewEditCreditDogovor.ShowDialog()==DialogResult.Cancel)
			{
				return;
			}

			// Column 0, the id that lookups elsewhere match on, is not assigned here.
			System.Data.DataRow drNew=MainForm.GetMainForm().UserDatabase.Tables[8].NewRow();

			// These conversions run before the try block, so their exceptions are not caught by
			// it.
			drNew[1]=System.Convert.ToDateTime(frmNewEditCreditDogovor.DogovorDate);
			drNew[2]=frmNewEditCreditDogovor.DogovorNumber;
			drNew[3]=System.Convert.ToInt32(frmNewEditCreditDogovor.BankID);
			drNew[4]=System.Convert.ToInt32(frmNewEditCreditDogovor.CurrencyID);
			drNew[5]=System.Convert.ToInt32(frmNewEditCreditDogovor.CreditPeriod);
			drNew[6]=System.Convert.ToInt32(frmNewEditCreditDogovor.MonthDayPayment);
			drNew[7]=System.Convert.ToDecimal(frmNewEditCreditDogovor.CreditSum);
			drNew[8]=System.Convert.ToDecimal(frmNewEditCreditDogovor.CreditPercent);
			drNew[9]=frmNewEditCreditDogovor.CreditDescription;
			drNew[10]=System.Convert.ToInt32(frmNewEditCreditDogovor.BusinessID);

			try
			{
				// AcceptChanges commits the added row in the in-memory table.
				MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Add(drNew);
				MainForm.GetMainForm().UserDatabase.Tables[8].AcceptChanges();
			}
			catch(Exception)
			{
				MessageBox.Show("Ошибка при добавлении кредитного договора!","Личный бюджет",
					MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);			
				return;
			}
			// After the rebuild, selects the last item, which is the one with the latest date.
			SetCreditDogovorList();
			listviewDogovors.Items[listviewDogovors.Items.Count-1].Selected=true;
		}

		private void btnEditDogovor_Click(object sender, System.EventArgs e)
		{
			//Редактировать данные по кредитному договору
			NewEditCreditDogovorForm frmNewEditCreditDogovor=new NewEditCreditDogovorForm();
			frmNewEditCreditDogovor.SetOpenMode(1);

			string strDogovorID="";	//Редактируемый договор
			int i;

			// Edit is enabled only while a row is selected, so index 0 exists.
			int iSel=listviewDogovors.SelectedIndices[0];

			strDogovorID=((CreditDogovorItem)(listviewDogovors.Items[iSel])).DogovorID;

			// The editor is pre-filled from the list item, not from the table row.
			frmNewEditCreditDogovor.DogovorDate=((CreditDogovorItem)(listviewDogovors.Items[iSel])).DogovorDate;
			frmNewEditCreditDogovor.DogovorNumber=((CreditDogovorItem)(listviewDogovors.Items[iSel])).DogovorNumber;
			frmNewEditCreditDogovor.BankID=((CreditDogovorItem)(listviewDogovors.Items[iSel])).BankID;
			frmNewEditCreditDogovor.Bank=((CreditDogovorItem)(listviewDogovors.Items[iSel])).Bank;
			frmNewEditCreditDogovor.CurrencyID=((CreditDogovorItem)(listviewDogovors.Items[iSel])).CurrencyID;
			frmNewEditCreditDogovor.CurrencyABR=((CreditDogovorItem)(listviewDogovors.Items[iSel])).CurrencyABR;
			frmNewEditCreditDogovor.CreditPeriod=((CreditDogovorItem)(listviewDogovors.Items[iSel])).CreditPeriod;
			frmNewEditCreditDogovor.MonthDayPayment=((CreditDogovorItem)(listviewDogovors.Items[iSel])).MonthDayPayment;
			frmNewEditCreditDogovor.CreditSum=((CreditDogovorItem)(listviewDogovors.Items[iSel])).CreditSum;
			frmNewEditCreditDogovor.CreditPercent=((CreditDogovorItem)(listviewDogovors.Items[iSel])).CreditPercent;
			frmNewEditCreditDogovor.CreditDescription=((CreditDogovorItem)(listviewDogovors.Items[iSel])).CreditDescription;
			frmNewEditCreditDogovor.BusinessID=((CreditDogovorItem)(listviewDogovors.Items[iSel])).BusinessID;
			frmNewEditCreditDogovor.BusinessName=((CreditDogovorItem)(listviewDogovors.Items[iSel])).BusinessName;

			int iDogovor=0;
			// Finds the table row by comparing id strings, in the same ToString form that was used
			// when the item was built.
			for(i=0;i<MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count;i++)
			{
				if(MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][0].ToString()==strDogovorID)
				{
					iDogovor=i;
					break;
				}
			}

			if(frmNewEditCreditDogovor.ShowDialog()==DialogResult.Cancel)
			{
				return;
			}

			// An OK without changes writes nothing and leaves the list as it is.
			if(!frmNewEditCreditDogovor.DataChanged)
				return;		//Не было изменений

			try
			{
				// Conversions here are inside the try block, so a conversion error shows the error
				// message instead of escaping the handler.
				MainForm.GetMainForm().UserDatabase.Tables[8].Rows[iDogovor][1]=System.Convert.ToDateTime(frmNewEditCreditDogovor.DogovorDate);
				MainForm.GetMainForm().UserDatabase.Tables[8].Rows[iDogovor][2]=frmNewEditCreditDogovor.DogovorNumber;
				MainForm.GetMainForm().UserDatabase.Tables[8].Rows[iDogovor][3]=System.Convert.ToInt32(frmNewEditCreditDogovor.BankID);
				MainForm.GetMainForm().UserDatabase.Tables[8].Rows[iDogovor][4]=System.Convert.ToInt32(frmNewEditCreditDogovor.CurrencyID);
				MainForm.GetMainForm().UserDatabase.Tables[8].Rows[iDogovor][5]=System.Convert.ToInt32(frmNewEditCreditDogovor.CreditPeriod);
				MainForm.GetMainForm().UserDatabase.Tables[8].Rows[iDogovor][6]=System.Convert.ToInt32(frmNewEditCreditDogovor.MonthDayPayment);
				MainForm.GetMainForm().UserDatabase.Tables[8].Rows[iDogovor][7]=System.Convert.ToDecimal(frmNewEditCreditDogovor.CreditSum);
				MainForm.GetMainForm().UserDatabase.Tables[8].Rows[iDogovor][8]=System.Convert.ToDecimal(frmNewEditCreditDogovor.CreditPercent);
				MainForm.GetMainForm().UserDatabase.Tables[8].Rows[iDogovor][9]=frmNewEditCreditDogovor.CreditDescription;
				MainForm.GetMainForm().UserDatabase.Tables[8].Rows[iDogovor][10]=System.Convert.ToInt32(frmNewEditCreditDogovor.BusinessID);

				MainForm.GetMainForm().UserDatabase.Tables[8].AcceptChanges();
			}
			catch(Exception)
			{
				MessageBox.Show("Ошибка при изменении кредитного договора!","Личный бюджет",
					MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);					
				return;
			}
			SetCreditDogovorList();

			// Re-selects the edited contract by id, because a changed date can move it to another
			// position in the sorted list.
			for(i=0;i<listviewDogovors.Items.Count;i++)
			{
				if(((CreditDogovorItem)(listviewDogovors.Items[i])).DogovorID==strDogovorID)
				{
					listviewDogovors.Items[i].Selected=true;
					break;
				}					
			}
		}

		private void btnDelDogovor_Click(object sender, System.EventArgs e)
		{
			//Удаление кредитного договора
			int iSel=listviewDogovors.SelectedIndices[0];
			// The table row is located by id string, and its column 0 is then read as an int for
			// the reference check.
			string strDogovorID=((CreditDogovorItem)(listviewDogovors.Items[iSel])).DogovorID;
			int iRow=0;
			for(int i=0;i<MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count;i++)
			{
				if(MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][0].ToString()==strDogovorID)
				{
					iRow=i;
					break;
				}
			}
			int iDogovorID=(int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[iRow][0];

			if(MessageBox.Show("Договор '"+
				((CreditDogovorItem)(listviewDogovors.Items[iSel])).DogovorNumber+
				"' будет удален. Продолжить?","Личный бюджет",
				MessageBoxButtons.YesNo,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1)==DialogResult.No)
			{
				return;
			}

			// The reference check runs only after the user confirms: any row of table 9 whose
			// column 6 equals the contract id blocks deletion.
			bool bExistLoans=false;

			for(int i=0;i<MainForm.GetMainForm().UserDatabase.Tables[9].Rows.Count;i++)
			{
				if(iDogovorID==(int)MainForm.GetMainForm().UserDatabase.Tables[9].Rows[i][6])
				{
					bExistLoans=true;
					break;
				}
			}

			if(bExistLoans)
			{
				MessageBox.Show("Ошибка при удалении кредитного договора! По договору существуют платежи.",
					"Личный бюджет",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				return;
			}			

			try
			{
				// Delete followed by AcceptChanges removes the row from the table.
				MainForm.GetMainForm().UserDatabase.Tables[8].Rows[iRow].Delete();
				MainForm.GetMainForm().UserDatabase.Tables[8].AcceptChanges();
			}
			catch(Exception)
			{
				MessageBox.Show("Ошибка при удалении кредитного договора!","Личный бюджет",
					MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);					
				return;
			}
			// The rebuild selects the first item again, or disables the buttons if the list is now
			// empty.
			SetCreditDogovorList();
		}

		/// <summary>
		/// Toggles between widened and default column widths, using the menu text itself as the
		/// state.
		/// </summary>
		private void MenuItem_ColSize_Click(object sender, System.EventArgs e)
		{
			int iDate=0;
			int iNumber=0;
			int iBank=0;
			int iCur=0;

			// Widening takes, for each column, the longest text times m_iFontListViewSize whenever
			// that exceeds the default width. Example: a 20-character bank gives 160 px, which
			// beats 60 px. On an empty list, only the menu text changes.
			if(MenuItem_ColSize.Text=="Колонки - Расширить")
			{
				MenuItem_ColSize.Text="Колонки - Оригинальные";

				if(listviewDogovors.Items.Count==0)
					return;

				for(int i=0;i<listviewDogovors.Items.Count;i++)
				{
					if(listviewDogovors.Items[i].SubItems[0].Text.Length>iDate)
						iDate=listviewDogovors.Items[i].SubItems[0].Text.Length;

					if(listviewDogovors.Items[i].SubItems[1].Text.Length>iNumber)
						iNumber=listviewDogovors.Items[i].SubItems[1].Text.Length;

					if(listviewDogovors.Items[i].SubItems[2].Text.Length>iBank)
						iBank=listviewDogovors.Items[i].SubItems[2].Text.Length;

					if(listviewDogovors.Items[i].SubItems[3].Text.Length>iCur)
						iCur=listviewDogovors.Items[i].SubItems[3].Text.Length;
				}

				if(iDate*m_iFontListViewSize>(listviewDogovors.Width/4)-4)
					listviewDogovors.Columns[0].Width=m_iFontListViewSize*iDate;
				else
					listviewDogovors.Columns[0].Width=(listviewDogovors.Width/4)-4;

				if(iNumber*m_iFontListViewSize>(listviewDogovors.Width/4)+2)
					listviewDogovors.Columns[1].Width=m_iFontListViewSize*iNumber;
				else
					listviewDogovors.Columns[1].Width=(listviewDogovors.Width/4)+2;

				if(iBank*m_iFontListViewSize>(listviewDogovors.Width/4)+2)
					listviewDogovors.Columns[2].Width=m_iFontListViewSize*iBank;
				else
					listviewDogovors.Columns[2].Width=(listviewDogovors.Width/4)+2;

				if(iCur*m_iFontListViewSize>(listviewDogovors.Width/4)-2)
					listviewDogovors.Columns[3].Width=m_iFontListViewSize*iCur;
				else
					listviewDogovors.Columns[3].Width=(listviewDogovors.Width/4)-2;
			}
			else
			{
				// Restores the same quarter-width layout that the Load handler sets.
				MenuItem_ColSize.Text="Колонки - Расширить";

				listviewDogovors.Columns[0].Width=(listviewDogovors.Width/4)-4;
				listviewDogovors.Columns[1].Width=(listviewDogovors.Width/4)+2;
				listviewDogovors.Columns[2].Width=(listviewDogovors.Width/4)+2;
				listviewDogovors.Columns[3].Width=(listviewDogovors.Width/4)-2;				
			}
		}

		/// <summary>
		/// Disposes the designer container's components before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the menu, the details-view list with single selection and the column-size context
		/// menu, the detail list box and the three buttons, and wires every handler, including
		/// Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuMain=new System.Windows.Forms.MainMenu();
			this.MenuItem_Close=new System.Windows.Forms.MenuItem();
			this.MenuItem_Select=new System.Windows.Forms.MenuItem();
			this.listviewDogovors=new System.Windows.Forms.ListView();
			this.clmnDogovorDate=new System.Windows.Forms.ColumnHeader();
			this.clmnDogovorNumber=new System.Windows.Forms.ColumnHeader();
			this.clmnBank=new System.Windows.Forms.ColumnHeader();
			this.clmnCurrency=new System.Windows.Forms.ColumnHeader();
			this.contextmenuListView=new System.Windows.Forms.ContextMenu();
			this.MenuItem_ColSize=new System.Windows.Forms.MenuItem();
			this.lbDogovorParam=new System.Windows.Forms.ListBox();
			this.btnDelDogovor=new System.Windows.Forms.Button();
			this.btnEditDogovor=new System.Windows.Forms.Button();
			this.btnNewDogovor=new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.MenuItems.Add(this.MenuItem_Close);
			this.menuMain.MenuItems.Add(this.MenuItem_Select);
			// 
			// MenuItem_Close
			// 
			this.MenuItem_Close.Text="Закрыть";
			this.MenuItem_Close.Click+=new System.EventHandler(this.MenuItem_Close_Click);
			// 
			// MenuItem_Select
			// 
			this.MenuItem_Select.Text="Выбрать";
			this.MenuItem_Select.Click+=new System.EventHandler(this.MenuItem_Select_Click);
			// 
			// listviewDogovors
			// 
			this.listviewDogovors.Anchor=System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom|
				System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
			this.listviewDogovors.Columns.Add(this.clmnDogovorDate);
			this.listviewDogovors.Columns.Add(this.clmnDogovorNumber);
			this.listviewDogovors.Columns.Add(this.clmnBank);
			this.listviewDogovors.Columns.Add(this.clmnCurrency);
			this.listviewDogovors.ContextMenu=this.contextmenuListView;
			this.listviewDogovors.Font=new System.Drawing.Font("Tahoma",8F,System.Drawing.FontStyle.Regular);
			this.listviewDogovors.FullRowSelect=true;
			this.listviewDogovors.Location=new System.Drawing.Point(3,3);
			this.listviewDogovors.Name="listviewDogovors";
			this.listviewDogovors.MultiSelect=false;
			this.listviewDogovors.Size=new System.Drawing.Size(234,147);
			this.listviewDogovors.TabIndex=0;
			this.listviewDogovors.View=System.Windows.Forms.View.Details;
			this.listviewDogovors.SelectedIndexChanged+=new System.EventHandler(this.listviewDogovors_SelectedIndexChanged);
			// 
			// clmnDogovorDate
			// 
			this.clmnDogovorDate.Text="Дата";
			this.clmnDogovorDate.Width=48;
			// 
			// clmnDogovorNumber
			// 
			this.clmnDogovorNumber.Text="Номер";
			this.clmnDogovorNumber.Width=61;
			// 
			// clmnBank
			// 
			this.clmnBank.Text="Банк";
			this.clmnBank.Width=75;
			// 
			// clmnCurrency
			// 
			this.clmnCurrency.Text="Валюта";
			this.clmnCurrency.Width=46;
			// 
			// contextmenuListView
			// 
			this.contextmenuListView.MenuItems.Add(this.MenuItem_ColSize);
			// 
			// MenuItem_ColSize
			// 
			this.MenuItem_ColSize.Text="Колонки - Расширить";
			this.MenuItem_ColSize.Click+=new System.EventHandler(this.MenuItem_ColSize_Click);
			// 
			// lbDogovorParam
			// 
			this.lbDogovorParam.Anchor=System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left|
				System.Windows.Forms.AnchorStyles.Right;
			this.lbDogovorParam.BackColor=System.Drawing.Color.Gainsboro;
			this.lbDogovorParam.Font=new System.Drawing.Font("Tahoma",8F,System.Drawing.FontStyle.Regular);
			this.lbDogovorParam.ForeColor=System.Drawing.Color.MediumBlue;
			this.lbDogovorParam.Location=new System.Drawing.Point(3,149);
			this.lbDogovorParam.Name="lbDogovorParam";
			this.lbDogovorParam.Size=new System.Drawing.Size(234,93);
			this.lbDogovorParam.TabIndex=1;
			this.lbDogovorParam.TabStop=false;
			// 
			// btnDelDogovor
			// 
			this.btnDelDogovor.Anchor=System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left;
			this.btnDelDogovor.Font=new System.Drawing.Font("Tahoma",8F,System.Drawing.FontStyle.Regular);
			this.btnDelDogovor.Location=new System.Drawing.Point(155,245);
			this.btnDelDogovor.Name="btnDelDogovor";
			this.btnDelDogovor.Size=new System.Drawing.Size(68,20);
			this.btnDelDogovor.TabIndex=4;
			this.btnDelDogovor.Text="Удалить";
			this.btnDelDogovor.Click+=new System.EventHandler(this.btnDelDogovor_Click);
			// 
			// btnEditDogovor
			// 
			this.btnEditDogovor.Anchor=System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left;
			this.btnEditDogovor.Font=new System.Drawing.Font("Tahoma",8F,System.Drawing.FontStyle.Regular);
			this.btnEditDogovor.Location=new System.Drawing.Point(71,245);
			this.btnEditDogovor.Name="btnEditDogovor";
			this.btnEditDogovor.Size=new System.Drawing.Size(78,20);
			this.btnEditDogovor.TabIndex=3;
			this.btnEditDogovor.Text="Изменить...";
			this.btnEditDogovor.Click+=new System.EventHandler(this.btnEditDogovor_Click);
			// 
			// btnNewDogovor
			// 
			this.btnNewDogovor.Anchor=System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left;
			this.btnNewDogovor.Font=new System.Drawing.Font("Tahoma",8F,System.Drawing.FontStyle.Regular);
			this.btnNewDogovor.Location=new System.Drawing.Point(3,245);
			this.btnNewDogovor.Name="btnNewDogovor";
			this.btnNewDogovor.Size=new System.Drawing.Size(62,20);
			this.btnNewDogovor.TabIndex=2;
			this.btnNewDogovor.Text="Новый...";
			this.btnNewDogovor.Click+=new System.EventHandler(this.btnNewDogovor_Click);
			// 
			// CreditDogovorForm
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(96F,96F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll=true;
			this.BackColor=System.Drawing.Color.Gainsboro;
			this.Text="Кредитные договора";
			this.ClientSize=new System.Drawing.Size(240,268);
			this.ControlBox=false;
			this.Controls.Add(this.btnDelDogovor);
			this.Controls.Add(this.btnEditDogovor);
			this.Controls.Add(this.btnNewDogovor);
			this.Controls.Add(this.lbDogovorParam);
			this.Controls.Add(this.listviewDogovors);
			this.Menu=this.menuMain;
			this.Name="CreditDogovorForm";
			this.Load+=new System.EventHandler(this.CreditDogovorForm_Load);
			this.ResumeLayout(false);
		}
	}
}
