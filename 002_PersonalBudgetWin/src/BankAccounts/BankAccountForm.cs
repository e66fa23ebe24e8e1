using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using PersonalBudgetWin.BankAccounts;

namespace PersonalBudgetWin.BankAccounts
{
	/// <summary>
	/// Описывает класс формы выбора текущего банковского счета
	/// </summary>
	public class BankAccountForm : System.Windows.Forms.Form
	{
		#region Designer code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView listviewBankAccount;
		private System.Windows.Forms.ColumnHeader clmnAccountName;
		private System.Windows.Forms.ColumnHeader clmnAccountNumber;
		private System.Windows.Forms.ColumnHeader clmnCurrency;
		private System.Windows.Forms.ListBox lbBank;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnDelAccount;
		private System.Windows.Forms.Button btnEditAccount;
		private System.Windows.Forms.Button btnNewAccount;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, the managed components are not touched.
			if( disposing )
			{
				if (components != null) 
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
			this.listviewBankAccount = new System.Windows.Forms.ListView();
			this.clmnAccountName = new System.Windows.Forms.ColumnHeader();
			this.clmnAccountNumber = new System.Windows.Forms.ColumnHeader();
			this.clmnCurrency = new System.Windows.Forms.ColumnHeader();
			this.lbBank = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnDelAccount = new System.Windows.Forms.Button();
			this.btnEditAccount = new System.Windows.Forms.Button();
			this.btnNewAccount = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listviewBankAccount
			// 
			this.listviewBankAccount.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.clmnAccountName,
																								   this.clmnAccountNumber,
																								   this.clmnCurrency});
			this.listviewBankAccount.FullRowSelect = true;
			this.listviewBankAccount.HideSelection = false;
			this.listviewBankAccount.Location = new System.Drawing.Point(12, 12);
			this.listviewBankAccount.MultiSelect = false;
			this.listviewBankAccount.Name = "listviewBankAccount";
			this.listviewBankAccount.Size = new System.Drawing.Size(446, 180);
			this.listviewBankAccount.TabIndex = 0;
			this.listviewBankAccount.UseCompatibleStateImageBehavior = false;
			this.listviewBankAccount.View = System.Windows.Forms.View.Details;
			this.listviewBankAccount.DoubleClick += new System.EventHandler(this.listviewBankAccount_DoubleClick);
			this.listviewBankAccount.SelectedIndexChanged += new System.EventHandler(this.listviewBankAccount_SelectedIndexChanged);
			// 
			// clmnAccountName
			// 
			this.clmnAccountName.Text = "Название счета";
			this.clmnAccountName.Width = 179;
			// 
			// clmnAccountNumber
			// 
			this.clmnAccountNumber.Text = "Номер счета";
			this.clmnAccountNumber.Width = 148;
			// 
			// clmnCurrency
			// 
			this.clmnCurrency.Text = "Валюта";
			this.clmnCurrency.Width = 114;
			// 
			// lbBank
			// 
			this.lbBank.BackColor = System.Drawing.SystemColors.Control;
			this.lbBank.ForeColor = System.Drawing.Color.MediumBlue;
			this.lbBank.FormattingEnabled = true;
			this.lbBank.Location = new System.Drawing.Point(12, 195);
			this.lbBank.Name = "lbBank";
			this.lbBank.Size = new System.Drawing.Size(446, 95);
			this.lbBank.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(302, 344);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "Выбрать";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(383, 344);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "Закрыть";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// btnDelAccount
			// 
			this.btnDelAccount.Location = new System.Drawing.Point(174, 296);
			this.btnDelAccount.Name = "btnDelAccount";
			this.btnDelAccount.Size = new System.Drawing.Size(75, 23);
			this.btnDelAccount.TabIndex = 4;
			this.btnDelAccount.Text = "Удалить";
			this.btnDelAccount.UseVisualStyleBackColor = true;
			this.btnDelAccount.Click += new System.EventHandler(this.btnDelAccount_Click);
			// 
			// btnEditAccount
			// 
			this.btnEditAccount.Location = new System.Drawing.Point(93, 296);
			this.btnEditAccount.Name = "btnEditAccount";
			this.btnEditAccount.Size = new System.Drawing.Size(75, 23);
			this.btnEditAccount.TabIndex = 3;
			this.btnEditAccount.Text = "Изменить...";
			this.btnEditAccount.UseVisualStyleBackColor = true;
			this.btnEditAccount.Click += new System.EventHandler(this.btnEditAccount_Click);
			// 
			// btnNewAccount
			// 
			this.btnNewAccount.Location = new System.Drawing.Point(12, 296);
			this.btnNewAccount.Name = "btnNewAccount";
			this.btnNewAccount.Size = new System.Drawing.Size(75, 23);
			this.btnNewAccount.TabIndex = 2;
			this.btnNewAccount.Text = "Новый...";
			this.btnNewAccount.UseVisualStyleBackColor = true;
			this.btnNewAccount.Click += new System.EventHandler(this.btnNewAccount_Click);
			// 
			// BankAccountForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(471, 379);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnDelAccount);
			this.Controls.Add(this.btnEditAccount);
			this.Controls.Add(this.btnNewAccount);
			this.Controls.Add(this.lbBank);
			this.Controls.Add(this.listviewBankAccount);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BankAccountForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Банковские счета";
			this.Load += new System.EventHandler(this.BankAccountForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		private string m_strAccountID = "";
		/// <summary>
		/// Предоставляет доступ к переменной, хранящей идентификатор банковского счета
		/// </summary>
		public string AccountID
		{
			get { return m_strAccountID; }
		}

		private string m_strAccountName = "";
		/// <summary>
		/// Предоставляет доступ к переменной, хранящей название банковского счета
		/// </summary>
		public string AccountName
		{
			get { return m_strAccountName; }
		}

		private string m_strAccountNumber = "";
		/// <summary>
		/// Предоставляет доступ к переменной, хранящей номер банковского счета
		/// </summary>
		public string AccountNumber
		{
			get { return m_strAccountNumber; }
		}

		private string m_strCurrencyID = "";
		/// <summary>
		/// Предоставляет доступ к переменной, хранящей идентификатор валюты банковского счета
		/// </summary>
		public string CurrencyID
		{
			get { return m_strCurrencyID; }
		}

		private string m_strCurrencyABR = "";
		/// <summary>
		/// Предоставляет доступ к переменной, хранящей аббревиатуру валюты банковского счета
		/// </summary>
		public string CurrencyABR
		{
			get { return m_strCurrencyABR; }
		}

		private string m_strBankID = "";
		/// <summary>
		/// Предоставляет доступ к переменной, хранящей идентификатор банка банковского счета
		/// </summary>
		public string BankID
		{
			get { return m_strBankID; }
		}

		private string m_strBankName = "";
		/// <summary>
		/// Предоставляет доступ к переменной, хранящей имя банка банковского счета
		/// </summary>
		public string BankName
		{
			get { return m_strBankName; }
		}

		private string m_strBankPlacement = "";
		/// <summary>
		/// Предоставляет доступ к переменной, хранящей расположение банка банковского счета
		/// </summary>
		public string BankPlacement
		{
			get { return m_strBankPlacement; }
		}

		/// <summary>
		/// Конструктор - создает экземпляр класса 
		/// </summary>
		public BankAccountForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Переменная описывает режим открытия формы: 1 - "выбор", 0 - "редактирование"
		/// </summary>
		private int m_iOpenMode;

		/// <summary>
		/// Переключает режим открытия данной формы
		/// </summary>
		/// <param name="iMode">1 - "выбор", 0 - "редактирование"</param>
		public void SetOpenMode(int iMode)
		{
			// Load reads this value, so it must be set before the form is shown. The field
			// defaults to 0, so a form that never gets this call opens in edit mode.
			m_iOpenMode = iMode;
		}

		/// <summary>
		/// Отображает список банковских счетов
		/// </summary>
		private void SetAccountList()
		{
			string strBankID = "";
			//Очищаем список банковских счетов
			listviewBankAccount.Items.Clear();
			//Просматриваем записи банковских счетов в таблице и добавляем их в список
			foreach( DataRow drAccount in MainForm.GetMainForm().UserDatabase.Tables[7].Rows )
			{
				// Items are added in Tables[7] row order, one per account whose currency is found.
				// The handlers below use a list position as a Tables[7] row index, which holds
				// only while every account finds its currency.
				for( int RecNum = 0; RecNum < MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Count; RecNum++)
				{
					if( (int)drAccount[3] == (int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[RecNum][0] )
					{
						//получение аббревиатуры валюты текущего банковского счета
						strBankID = MainForm.GetMainForm().UserDatabase.Tables[5].Rows[RecNum][2].ToString();
						//добавление текущего банковского счета в список
						listviewBankAccount.Items.Add( new AccountItem(	drAccount[0].ToString(),
																		drAccount[1].ToString(), 
																		drAccount[2].ToString(),
																		drAccount[3].ToString(),
																		strBankID));
						// Only the first matching currency row is used, so each account adds at
						// most one item.
						break;
					}
				}
			}
			//если есть записи в списоке банковских счетов - выбираем первый элемент в списке
			if( listviewBankAccount.Items.Count != 0 )
			{
				// Selecting an item raises SelectedIndexChanged, which enables the buttons, fills
				// lbBank and the properties. The return skips the disabling below.
				listviewBankAccount.Items[0].Selected = true;
				return;
			}
			//если нет ни одной записи - очищаем поля формы (убираем элементы управления и очищаем информацию о банковском счете)
			btnOK.Enabled = false;
			btnEditAccount.Enabled = false;
			btnDelAccount.Enabled = false;
			lbBank.Items.Clear();
		}
		/// <summary>
		/// Устанавливает информацию о банке текущего банковского счета
		/// </summary>
		private void SetBank()
		{
			//получаем идентификатор банка текущего банковского счета
			int iBankID = Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[7].Rows[listviewBankAccount.SelectedIndices[0]][4]);
			//очищаем список
			lbBank.Items.Clear();
			//проверяем банки в таблице
			for( int RecNum = 0; RecNum < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; RecNum++ )
			{
				//если нашили банк, устанавливаем информацию о нем на форме
				if( iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[RecNum][0] )
				{
					//устанавливаем информацию о банке
					lbBank.Items.Add("Банк: " + MainForm.GetMainForm().UserDatabase.Tables[6].Rows[RecNum][1].ToString());
					lbBank.Items.Add("Расположение: " + MainForm.GetMainForm().UserDatabase.Tables[6].Rows[RecNum][2].ToString());
					//устанавливаем свойства класса
					m_strBankID = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[RecNum][0].ToString();
					// If no bank row matches, lbBank stays empty and these three fields keep their
					// previous values.
					m_strBankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[RecNum][1].ToString();
					m_strBankPlacement = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[RecNum][2].ToString();
					//прерываем цикл
					break;
				}
			}
		}
		/// <summary>
		/// Вызывается при загрузке формы
		/// </summary>
		private void BankAccountForm_Load(object sender, System.EventArgs e)
		{
			//если режим открытия формы редактирование - скрываем кнопку ОК
			if( m_iOpenMode == 0 )
			{
				// The OK button is hidden here, and SelectedIndexChanged also keeps it disabled in
				// this mode.
				btnOK.Visible = false;
			}
			//устанавливаем список банковских счетов
			SetAccountList();
		}
		/// <summary>
		/// Вызывается при выборе другого банковского счета из списка
		/// </summary>
		private void listviewBankAccount_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//если не сделан выбор банковского счета - очищаем информацию о банковском счете и убираем кнопки редактирования и удаления
			if( listviewBankAccount.SelectedIndices.Count == 0 )
			{
				// All properties are reset to empty strings so a caller never reads an account
				// that is no longer selected.
				lbBank.Items.Clear();      
				btnEditAccount.Enabled = false;
				btnDelAccount.Enabled = false;
				btnOK.Enabled = false;
				//присваиваем пустые строки свойствам класса
				m_strAccountID = "";
				m_strAccountName = "";
				m_strAccountNumber = "";
				m_strCurrencyID = "";
				m_strCurrencyABR = "";
				m_strBankID = "";
				m_strBankName = "";
				m_strBankPlacement = "";
				return;
			}
			//если был выбран банковский счет, делаем доступными кнопки редактирования и удаления
			btnEditAccount.Enabled = true;
			btnDelAccount.Enabled = true;
			//кнопка выбора банковского счета доступна только в режиме выбора
			if( m_iOpenMode == 0 )
			{
				// Only 0 counts as edit mode. Any other value, not just 1, enables selection here
				// and in the double-click handler.
				btnOK.Enabled = false;
			}
			else
			{
				btnOK.Enabled = true;
			}
			//устанавливаем свойства класса (устанавливаем значения свойств на выбранный банковский счет)
			int iIndex = listviewBankAccount.SelectedIndices[0];
			// Account fields come from the list item, while the bank fields are filled by SetBank
			// from Tables[7] and Tables[6].
			m_strAccountID = ((AccountItem)(listviewBankAccount.Items[iIndex])).AccountID;
			m_strAccountName = ((AccountItem)(listviewBankAccount.Items[iIndex])).AccountName;
			m_strAccountNumber = ((AccountItem)(listviewBankAccount.Items[iIndex])).AccountNumber;
			m_strCurrencyID = ((AccountItem)(listviewBankAccount.Items[iIndex])).CurrencyID;
			m_strCurrencyABR = ((AccountItem)(listviewBankAccount.Items[iIndex])).CurrencyABR;
			//устанавливаем информацию о банке
			SetBank();//устанавливает m_strBankID, m_strBankName, m_strBankPlacement
		}
		/// <summary>
		/// Вызывается при нажатии кнопки создания нового банковского счета
		/// </summary>
		private void btnNewAccount_Click(object sender, System.EventArgs e)
		{
			NewEditBankAccountForm newForm = new NewEditBankAccountForm();
			newForm.SetOpenMode(0);
			// Cancel leaves the table untouched.
			if( newForm.ShowDialog() == DialogResult.Cancel ) return;
			//получаем ссылку на пустую строку в таблице банковских счетов
			DataRow drAccount = MainForm.GetMainForm().UserDatabase.Tables[7].NewRow();
			// Column 0, later read as the account ID, is not assigned here. It keeps whatever
			// NewRow gives it.
			drAccount[1] = newForm.AccountName;
			drAccount[2] = newForm.AccountNumber;
			drAccount[3] = newForm.CurrencyID;
			drAccount[4] = newForm.BankID;
			//добавляем новый банковский счет в таблицу
			try
			{
				// Rows.Add appends at the end, so after SetAccountList the new account is the last
				// list item, which is then selected.
				MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Add( drAccount );
				// AcceptChanges marks all rows of the table as unchanged.
				MainForm.GetMainForm().UserDatabase.Tables[7].AcceptChanges();
			}
			catch( Exception )
			{
				MessageBox.Show( "Ошибка при добавлении счета!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
				// On failure the list is not rebuilt.
				return;
			}
			//устанавливаем список банковских счетов
			SetAccountList();
			//делаем последний добавленный банковский счет выделенным
			listviewBankAccount.Items[listviewBankAccount.Items.Count-1].Selected = true;
		}
		/// <summary>
		/// Вызывается при выборе кнопки редактирования банковского счета
		/// </summary>
		private void btnEditAccount_Click(object sender, System.EventArgs e)
		{
			// iIndex serves both as the list position and as the Tables[7] row index.
			int iIndex = 0;
			int iBankID = 0;
			NewEditBankAccountForm editForm = new NewEditBankAccountForm();
			editForm.SetOpenMode(1);
			//получаем индекс выбранного банковского счета
			iIndex = listviewBankAccount.SelectedIndices[0];
			//присваиваем введенное название банковского счета свойству класса
			editForm.AccountName = ((AccountItem)(listviewBankAccount.Items[iIndex])).AccountName;
			//присваиваем введенный номер банковского счета свойству класса
			editForm.AccountNumber = ((AccountItem)(listviewBankAccount.Items[iIndex])).AccountNumber;
			//присваиваем идентификатор валюты банковского счета свойствам класса
			editForm.CurrencyID = ((AccountItem)(listviewBankAccount.Items[iIndex])).CurrencyID;
			editForm.CurrencyABR = ((AccountItem)(listviewBankAccount.Items[iIndex])).CurrencyABR;
			//получаем идентификатор банка из текущего банковского счета
			iBankID = Convert.ToInt32(MainForm.GetMainForm().UserDatabase.Tables[7].Rows[listviewBankAccount.SelectedIndices[0]][4]);
			//присваеиваем идентификатор банка
			editForm.BankID = iBankID.ToString();
			//получаем информацию о банке путем сравнения идентификатора с банками из таблицы банков
			for( int RecNum = 0; RecNum < MainForm.GetMainForm().UserDatabase.Tables[6].Rows.Count; RecNum ++ )
			{
				if( iBankID == (int)MainForm.GetMainForm().UserDatabase.Tables[6].Rows[RecNum][0] )
				{
					// The edit form gets the bank as "name (placement)", for example "Central
					// (North)" for name "Central" and placement "North".
					editForm.BankName = MainForm.GetMainForm().UserDatabase.Tables[6].Rows[RecNum][1].ToString() + " (" + MainForm.GetMainForm().UserDatabase.Tables[6].Rows[RecNum][2].ToString() + ")";
					break;
				}
			}
			// Cancel, or OK with no change, leaves the table untouched.
			if( editForm.ShowDialog() == DialogResult.Cancel ) return;
			//если данные не изменялись, выходим из процедуры
			if( !editForm.DataChanged ) return;
			//пытаемся изменить банковский счет в таблице
			try
			{
				MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex][1] = editForm.AccountName;
				MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex][2] = editForm.AccountNumber;
				MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex][3] = editForm.CurrencyID;
				MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex][4] = editForm.BankID;
				// SetAccountList below reselects item 0, so afterwards the edited account is
				// reselected by iIndex.
				MainForm.GetMainForm().UserDatabase.Tables[7].AcceptChanges();
			}
			catch( Exception )
			{
				MessageBox.Show( "Ошибка при изменении банковского счета!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
				return;
			}
			//устанавливаем список банковских счетов
			SetAccountList();
			//делаем банковский счет, который был изменен выделенным
			listviewBankAccount.Items[iIndex].Selected = true;
		}
		/// <summary>
		/// Вызывается при выборе кнопки удаления банковского счета
		/// </summary>
		private void btnDelAccount_Click(object sender, System.EventArgs e)
		{
			// Deletion is refused if the account ID appears in any of the five tables checked
			// below. Each scan stops at the first hit.
			int iIndex = 0;
			int iAccountID = 0;
			bool bMessage = false;
			//получаем индекс выбранного банковского счета
			iIndex = listviewBankAccount.SelectedIndices[0];
			//получаем идентификатор банковского счета
			iAccountID = (int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex][0];
			//предупреждение о том, что банковский счет будет удален
			if( MessageBox.Show( "Счет '" + ((AccountItem)(listviewBankAccount.Items[iIndex])).AccountName + "' будет удален. Продолжить?", "Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 ) == DialogResult.No )
				return;
			//проверяем, используется ли банковский счет в таблице возможных доходов
			foreach( DataRow drTempIncome in MainForm.GetMainForm().UserDatabase.Tables[2].Rows )
			{
				// The unboxing cast requires column 6 to hold an int in every row.
				if( iAccountID == (int)drTempIncome[6] )
				{
					bMessage = true;
					break;
				}
			}
			//выдаем сообщение и отменяем удаление банковского счета, если банковский счет используется в таблице возможных доходов
			if( bMessage )
			{
				MessageBox.Show( "Ошибка при удалении банковского счета! Счет используется в списке элементов доходов.", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
				return;
			}
			//проверяем, используется ли банковский счет в таблице возможных расходов
			bMessage = false; 
			foreach( DataRow drTempExpense in MainForm.GetMainForm().UserDatabase.Tables[4].Rows )
			{
				if( iAccountID == (int)drTempExpense[6] )
				{
					bMessage = true;
					break;
				}
			}
			if( bMessage )
			{
				MessageBox.Show( "Ошибка при удалении банковского счета! Счет используется в списке элементов расходов.", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
				return;
			}
			//проверяем, используется ли банковский счет в таблице платежей по кредитам
			bMessage = false;
			foreach( DataRow drTempCreditPayment in MainForm.GetMainForm().UserDatabase.Tables[9].Rows )
			{
				if( iAccountID == (int)drTempCreditPayment[5] )
				{
					bMessage = true;
					break;
				}
			}
			if( bMessage )
			{
				MessageBox.Show( "Ошибка при удалении банковского счета! Счет используется в платежах по кредитам.", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
				return;
			}
			//проверяем, используется ли банковский счет в таблице конвертации валюты
			bMessage = false;
			foreach( DataRow drTempCurrencyExchange in MainForm.GetMainForm().UserDatabase.Tables[10].Rows )
			{
				// A currency exchange row refers to two accounts, columns 3 and 5, and either one
				// blocks deletion.
				if( iAccountID == (int)drTempCurrencyExchange[3] || iAccountID == (int)drTempCurrencyExchange[5] )
				{
					bMessage = true;
					break;
				}
			}
			if( bMessage )
			{
				MessageBox.Show( "Ошибка при удалении банковского счета! Счет используется при конвертации валюты.", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
				return;
			}
			//проверяем, используется ли банковский счет в таблице остатков и переводов
			bMessage = false;
			foreach( DataRow drTempBalanceTran in MainForm.GetMainForm().UserDatabase.Tables[11].Rows )
			{
				// Rows here refer to accounts in columns 2 and 4, and either one blocks deletion.
				if( iAccountID == (int)drTempBalanceTran[2] || iAccountID == (int)drTempBalanceTran[4] )
				{
					bMessage = true;
					break;
				}
			}
			if( bMessage )
			{
				MessageBox.Show( "Ошибка при удалении банковского счета! Счет используется в начальных остатках или в переводе денежных средств.", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
				return;
			}
			//удаляем банковский счет из таблицы
			try
			{
				// Delete followed by AcceptChanges removes the row from Rows, so later rows move
				// down one index. The list is rebuilt afterwards to match.
				MainForm.GetMainForm().UserDatabase.Tables[7].Rows[iIndex].Delete();
				MainForm.GetMainForm().UserDatabase.Tables[7].AcceptChanges();
			}
			catch( Exception )
			{
				MessageBox.Show( "Ошибка при удалении счета!", "Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
				return;
			}
			//устанавливаем список банковских счетов
			SetAccountList();
		}

		/// <summary>
		/// Setting DialogResult closes the modal form with OK, the same result as the OK button,
		/// but only in selection mode with an account selected.
		/// </summary>
		private void listviewBankAccount_DoubleClick(object sender, System.EventArgs e)
		{
			//если режим открытия формы редактирование - выходим из процедуры
			if( m_iOpenMode == 0 ) return;
			//если нет выбранного банковского счета - выходим из процедуры
			if( listviewBankAccount.SelectedItems.Count == 0 ) return;
			//закрываем форму с кодом возврата
			DialogResult = DialogResult.OK;
		}
	}
}
