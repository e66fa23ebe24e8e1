using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC.Currency
{
	/// <summary>
	/// Форма списка валют учета.
	/// </summary>
	public class CurrencyForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem MenuItem_Close;
		private System.Windows.Forms.MenuItem MenuItem_Select;
		private System.Windows.Forms.ListView listviewCurrency;
		private System.Windows.Forms.ColumnHeader clmnCurrencyName;
		private System.Windows.Forms.ColumnHeader clmnABR;
		private System.Windows.Forms.Button btnDelCurrency;
		private System.Windows.Forms.Button btnEditCurrency;
		private System.Windows.Forms.Button btnNewCurrency;
		private System.Windows.Forms.ContextMenu contextmenuListView;
		private System.Windows.Forms.MenuItem MenuItem_ColSize;
		private int m_iOpenMode;

		protected override void Dispose( bool disposing )
		{
			// Contained components are released only on an explicit Dispose, not from the
			// finalizer.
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
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.MenuItem_Close = new System.Windows.Forms.MenuItem();
			this.MenuItem_Select = new System.Windows.Forms.MenuItem();
			this.listviewCurrency = new System.Windows.Forms.ListView();
			this.clmnCurrencyName = new System.Windows.Forms.ColumnHeader();
			this.clmnABR = new System.Windows.Forms.ColumnHeader();
			this.btnDelCurrency = new System.Windows.Forms.Button();
			this.btnEditCurrency = new System.Windows.Forms.Button();
			this.btnNewCurrency = new System.Windows.Forms.Button();
			this.contextmenuListView = new System.Windows.Forms.ContextMenu();
			this.MenuItem_ColSize = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.MenuItems.Add(this.MenuItem_Close);
			this.menuMain.MenuItems.Add(this.MenuItem_Select);
			// 
			// MenuItem_Close
			// 
			this.MenuItem_Close.Text = "Закрыть";
			this.MenuItem_Close.Click += new System.EventHandler(this.MenuItem_Close_Click);
			// 
			// MenuItem_Select
			// 
			this.MenuItem_Select.Text = "Выбрать";
			this.MenuItem_Select.Click += new System.EventHandler(this.MenuItem_Select_Click);
			// 
			// listviewCurrency
			// 
			this.listviewCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listviewCurrency.Columns.Add(this.clmnCurrencyName);
			this.listviewCurrency.Columns.Add(this.clmnABR);
			this.listviewCurrency.ContextMenu = this.contextmenuListView;
			this.listviewCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listviewCurrency.FullRowSelect = true;
			this.listviewCurrency.Location = new System.Drawing.Point(3, 3);
			this.listviewCurrency.Name = "listviewCurrency";
			this.listviewCurrency.MultiSelect = false;
			this.listviewCurrency.Size = new System.Drawing.Size(234, 236);
			this.listviewCurrency.TabIndex = 0;
			this.listviewCurrency.View = System.Windows.Forms.View.Details;
			this.listviewCurrency.SelectedIndexChanged += new System.EventHandler(this.listviewCurrency_SelectedIndexChanged);
			// 
			// clmnCurrencyName
			// 
			this.clmnCurrencyName.Text = "Название валюты";
			this.clmnCurrencyName.Width = 141;
			// 
			// clmnABR
			// 
			this.clmnABR.Text = "Обозначение";
			this.clmnABR.Width = 90;
			// 
			// btnDelCurrency
			// 
			this.btnDelCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDelCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnDelCurrency.Location = new System.Drawing.Point(155, 245);
			this.btnDelCurrency.Name = "btnDelCurrency";
			this.btnDelCurrency.Size = new System.Drawing.Size(68, 20);
			this.btnDelCurrency.TabIndex = 3;
			this.btnDelCurrency.Text = "Удалить";
			this.btnDelCurrency.Click += new System.EventHandler(this.btnDelCurrency_Click);
			// 
			// btnEditCurrency
			// 
			this.btnEditCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnEditCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnEditCurrency.Location = new System.Drawing.Point(71, 245);
			this.btnEditCurrency.Name = "btnEditCurrency";
			this.btnEditCurrency.Size = new System.Drawing.Size(78, 20);
			this.btnEditCurrency.TabIndex = 2;
			this.btnEditCurrency.Text = "Изменить...";
			this.btnEditCurrency.Click += new System.EventHandler(this.btnEditCurrency_Click);
			// 
			// btnNewCurrency
			// 
			this.btnNewCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNewCurrency.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnNewCurrency.Location = new System.Drawing.Point(3, 245);
			this.btnNewCurrency.Name = "btnNewCurrency";
			this.btnNewCurrency.Size = new System.Drawing.Size(62, 20);
			this.btnNewCurrency.TabIndex = 1;
			this.btnNewCurrency.Text = "Новая...";
			this.btnNewCurrency.Click += new System.EventHandler(this.btnNewCurrency_Click);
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
			// CurrencyForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Text = "Валюта";
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.btnDelCurrency);
			this.Controls.Add(this.btnEditCurrency);
			this.Controls.Add(this.btnNewCurrency);
			this.Controls.Add(this.listviewCurrency);
			this.Menu = this.menuMain;
			this.Name = "CurrencyForm";
			this.Load += new System.EventHandler(this.CurrencyForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Размер шрифта в ListView.
		/// </summary>
		private int m_iFontListViewSize = 8;

		/// <summary>
		/// Идентификатор выбранной валюты.
		/// </summary>
		public string CurrencyID
		{
			get
			{
				// This stays an empty string unless Select was used.
				return m_strCurrencyID;
			}
		}

		/// <summary>
		/// Название выбранной валюты.
		/// </summary>
		public string CurrencyName
		{
			get
			{
				return m_strCurrencyName;
			}
		}

		/// <summary>
		/// Обозначение выбранной валюты.
		/// </summary>
		public string CurrencyABR
		{
			get
			{
				return m_strCurrencyABR;
			}
		}

		/// <summary>
		/// Идентификатор выбранной валюты.
		/// </summary>
		private string m_strCurrencyID = "";

		/// <summary>
		/// Название выбранной валюты.
		/// </summary>
		private string m_strCurrencyName = "";

		/// <summary>
		/// Обозначение выбранной валюты.
		/// </summary>
		private string m_strCurrencyABR = "";

		public CurrencyForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Метод установки типа открытия формы.
		/// </summary>
		/// <param name="iMode">Тип открытия формы.</param>
		public void SetOpenMode(int iMode)
		{
			// This must be called before the form loads, because Load and SelectedIndexChanged
			// read the mode.
			m_iOpenMode=iMode;
		}

		/// <summary>
		/// Установка списка валют.
		/// </summary>
		private void SetCurrencyList()
		{
			ListViewItem TempTreeNode;
			
			// Rows are added in table order, so a list index is also the row index in Tables[5].
			// Select, Edit and Delete rely on this, so the list must never be sorted or filled in
			// another order.
			foreach(System.Data.DataRow drCurrency in MainForm.GetMainForm().UserDatabase.Tables[5].Rows)
			{
				TempTreeNode = new ListViewItem();
				TempTreeNode.Text = drCurrency[1].ToString();
				TempTreeNode.SubItems.Add(drCurrency[2].ToString());
				
				listviewCurrency.Items.Add(TempTreeNode);
			}

			//Установка начального курсора на первый пункт
			if(listviewCurrency.Items.Count != 0)
			{
				// Selecting item 0 raises SelectedIndexChanged, which enables Edit and Delete and
				// sets Select according to the open mode.
				listviewCurrency.Items[0].Selected = true;
			}
			else
			{
				// With an empty list no selection event fires, so buttons that are enabled by
				// default are switched off here.
				MenuItem_Select.Enabled = false;
				btnEditCurrency.Enabled = false;
				btnDelCurrency.Enabled = false;
			}
		}

		/// <summary>
		/// Загрузка формы.
		/// </summary>
		private void CurrencyForm_Load(object sender, System.EventArgs e)
		{
			//Установка начальных размеров колонок.
			listviewCurrency.Columns[0].Width=listviewCurrency.Width/2+30;
			// For the designer width of 234 this gives 234/2+30 = 147 and 234/2-32 = 85, a total
			// of 232, so both columns fit without a horizontal scrollbar.
			listviewCurrency.Columns[1].Width=listviewCurrency.Width/2-32;

			// Mode 0 opens the form for managing currencies only, and any other value allows
			// choosing one with Select.
			if(m_iOpenMode==0)
			{
				//Отключение кнопки Выбрать (по умолчанию - включена).
				MenuItem_Select.Enabled=false;
			}

			//Установка курсора ожидания.
			Cursor.Current=Cursors.WaitCursor;
			SetCurrencyList();
			//Восстановление курсора.
			Cursor.Current=Cursors.Default;
		}

		/// <summary>
		/// Выбор пункта меню Закрыть.
		/// </summary>
		private void MenuItem_Close_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal form. The selection properties keep their
			// previous values.
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Выбор пункта меню Выбрать.
		/// </summary>
		private void MenuItem_Select_Click(object sender, System.EventArgs e)
		{
			//Установка значения выбранной валюты для модального закрытия формы.
			int iCurrencyIndex=listviewCurrency.SelectedIndices[0];
			// This reads the row at the same index as the list item, which only holds while the
			// list and Tables[5] stay in step.
			m_strCurrencyID=MainForm.GetMainForm().UserDatabase.Tables[5].Rows[iCurrencyIndex][0].ToString();
			m_strCurrencyName=MainForm.GetMainForm().UserDatabase.Tables[5].Rows[iCurrencyIndex][1].ToString();
			m_strCurrencyABR=MainForm.GetMainForm().UserDatabase.Tables[5].Rows[iCurrencyIndex][2].ToString();

			// The fields are filled before DialogResult is set, because setting it closes the
			// modal form and the caller then reads the properties.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Добавить новую валюту.
		/// </summary>
		private void btnNewCurrency_Click(object sender, System.EventArgs e)
		{
			//Объявление переменной для создания нового ListViewItem
			ListViewItem CurrencyItem;

			//Объявление новой формы валюты
			Currency.NewEditCurrencyForm NewEditCurrency=new Currency.NewEditCurrencyForm();
			//Установка режима открытия формы. 0 - добавить; 1 - изменить; -1 закрыть.
			NewEditCurrency.SetOpenMode(0);

			//Открытие формы в модальном режиме. 
			//Если нажата кнопка закрытия формы.
			if(NewEditCurrency.ShowDialog()==DialogResult.Cancel)
			{
				return;
			}

			// Column 0 is not assigned here. Its value comes from the table's own definition.
			System.Data.DataRow drNewCurrency = MainForm.GetMainForm().UserDatabase.Tables[5].NewRow();
			drNewCurrency[1] = NewEditCurrency.CurrencyName;
			drNewCurrency[2] = NewEditCurrency.CurrencyABR;
			
			//Запись в таблицу валют новой записи.
			try
			{
				// A duplicate under the table's constraints throws ConstraintException here. The
				// row is not added and the list is left unchanged.
				MainForm.GetMainForm().UserDatabase.Tables[5].Rows.Add(drNewCurrency);
				MainForm.GetMainForm().UserDatabase.Tables[5].AcceptChanges();
			}
			catch(System.Data.ConstraintException)
			{
				//Вывод информационного сообщения.
				MessageBox.Show("Ошибка! Такая валюта уже существует!","Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			catch(Exception)
			{
				//Вывод информационного сообщения.
				MessageBox.Show("Ошибка при добавлении валюты!","Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			
			listviewCurrency.Focus();

			//Добавление в список нового элемента
			CurrencyItem=new ListViewItem();
			CurrencyItem.Text=drNewCurrency[1].ToString();
			CurrencyItem.SubItems.Add(drNewCurrency[2].ToString());
			// The item goes to the end of the list, the same position Rows.Add gave the row.
			listviewCurrency.Items.Add(CurrencyItem);
		}
		
		/// <summary>
		/// Изменить выделенную валюту.
		/// </summary>
		private void btnEditCurrency_Click(object sender, System.EventArgs e)
		{
			//Индекс выделенного элемента
			int iCurrencyIndex;

			//Объявление новой формы валюты
			Currency.NewEditCurrencyForm EditCurrency=new Currency.NewEditCurrencyForm();
			//Установка режима открытия формы. 0 - добавить; 1 - изменить; -1 закрыть.
			EditCurrency.SetOpenMode(1);

			//получение индекса выделенного элемента
			iCurrencyIndex=listviewCurrency.SelectedIndices[0];
			
			// The edit form is filled from the list texts, not from the table, which is fine while
			// the two stay in step.
			EditCurrency.CurrencyName=listviewCurrency.Items[iCurrencyIndex].Text;
			EditCurrency.CurrencyABR=listviewCurrency.Items[iCurrencyIndex].SubItems[1].Text;
			
			//Открытие формы в модальном режиме. 
			//Если нажата кнопка закрытия формы.
			if(EditCurrency.ShowDialog()==DialogResult.Cancel)
			{
				return;
			}

			//Если данные в форме не были изменены.
			if(!EditCurrency.DataChanged)
			{
				// If nothing changed, the table is not written and AcceptChanges is not called.
				return;
			}

			//Запись в соответствующую таблицу в памяти компьютера измененных свойств.
			try
			{
				// A ConstraintException here means the new values clash with another row under the
				// table's constraints.
				MainForm.GetMainForm().UserDatabase.Tables[5].Rows[iCurrencyIndex][1]=EditCurrency.CurrencyName;
				MainForm.GetMainForm().UserDatabase.Tables[5].Rows[iCurrencyIndex][2]=EditCurrency.CurrencyABR;

				MainForm.GetMainForm().UserDatabase.Tables[5].AcceptChanges();
			}
			catch(System.Data.ConstraintException)
			{
				//Вывод информационного сообщения.
				MessageBox.Show("Ошибка! Такая валюта уже существует!","Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			catch(Exception)
			{
				//Вывод информационного сообщения.
				MessageBox.Show("Ошибка при изменении валюты!","Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			
			listviewCurrency.Focus();
			// The list is updated only after the table accepted the change.
			listviewCurrency.Items[iCurrencyIndex].Text=EditCurrency.CurrencyName;
			listviewCurrency.Items[iCurrencyIndex].SubItems[1].Text=EditCurrency.CurrencyABR;
		}

		/// <summary>
		/// Удаление выбранного пункта списка валют.
		/// </summary>
		private void btnDelCurrency_Click(object sender, System.EventArgs e)
		{
			//Получение индекса выделенного элемента.
			int iCurrencyIndex=listviewCurrency.SelectedIndices[0];

			// Column 0 must hold an int. The id is read before any row is deleted, because the
			// checks below compare against it.
			int iCurrencyID=(int)MainForm.GetMainForm().UserDatabase.Tables[5].Rows[iCurrencyIndex][0];
	
			// This loop runs at most once. No leaves the method, and any other answer falls
			// through to the checks.
			while(true)
			{
				//Вывод предупреждающего сообщения для подтверждения удаления.
				if(MessageBox.Show("Валюта '" + listviewCurrency.Items[iCurrencyIndex].Text + " (" + listviewCurrency.Items[iCurrencyIndex].SubItems[1].Text + ")' будет удалена. Продолжить?","Личный бюджет", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)==DialogResult.No)
				{
					return;
				}
				break;
			}

			//Выяснение возможности удаления.

			//Проверка используется ли данная валюта.
			//Проверка в таблице source.
			bool isDataFind=false;
			// Every referencing column below is cast to int, so each must hold a non-null int id.
			// The first match blocks the deletion and nothing is removed.
			for(int i=0;i<MainForm.GetMainForm().UserDatabase.Tables[2].Rows.Count;i++)
			{
				if(iCurrencyID==(int)MainForm.GetMainForm().UserDatabase.Tables[2].Rows[i][5])
				{
					isDataFind=true;
					break;
				}
			}
			if(isDataFind)
			{
				//Вывод информационного сообщения.
				MessageBox.Show("Ошибка при удалении валюты! Валюта используется в списке элементов доходов.","Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			
			//Проверка в таблице target.
			isDataFind=false;
			for(int i=0;i<MainForm.GetMainForm().UserDatabase.Tables[4].Rows.Count;i++)
			{
				if(iCurrencyID==(int)MainForm.GetMainForm().UserDatabase.Tables[4].Rows[i][5])
				{
					isDataFind=true;
					break;
				}
			}
			if(isDataFind)
			{
				//Вывод информационного сообщения.
				MessageBox.Show("Ошибка при удалении валюты! Валюта используется в списке элементов расходов.","Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			
			//Проверка в таблице account.
			isDataFind=false;
			for(int i=0;i<MainForm.GetMainForm().UserDatabase.Tables[7].Rows.Count;i++)
			{
				if(iCurrencyID==(int)MainForm.GetMainForm().UserDatabase.Tables[7].Rows[i][3])
				{
					isDataFind=true;
					break;
				}
			}
			if(isDataFind)
			{
				//Вывод информационного сообщения.
				MessageBox.Show("Ошибка при удалении валюты! Валюта используется в справочнике банковских счетов.","Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			//Проверка в таблице credit.
			isDataFind=false;
			for(int i=0;i<MainForm.GetMainForm().UserDatabase.Tables[8].Rows.Count;i++)
			{
				if(iCurrencyID==(int)MainForm.GetMainForm().UserDatabase.Tables[8].Rows[i][4])
				{
					isDataFind=true;
					break;
				}
			}
			if(isDataFind)
			{
				//Вывод информационного сообщения.
				MessageBox.Show("Ошибка при удалении валюты! Валюта используется в кредитных договорах.","Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			//Проверка в таблице accountconvert.
			isDataFind=false;
			for(int i=0;i<MainForm.GetMainForm().UserDatabase.Tables[10].Rows.Count;i++)
			{
				// A conversion row names two currencies, and a match on either side blocks the
				// deletion.
				if(iCurrencyID==(int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][4] || iCurrencyID==(int)MainForm.GetMainForm().UserDatabase.Tables[10].Rows[i][6])
				{
					isDataFind=true;
					break;
				}
			}
			if(isDataFind)
			{
				//Вывод информационного сообщения.
				MessageBox.Show("Ошибка при удалении валюты! Валюта используется при конвертации валюты.","Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			//Проверка в таблице accountmoney.
			isDataFind=false;
			for(int i=0;i<MainForm.GetMainForm().UserDatabase.Tables[11].Rows.Count;i++)
			{
				// Both columns 3 and 5 are checked, so a match in either blocks the deletion.
				if(iCurrencyID==(int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][3] || iCurrencyID==(int)MainForm.GetMainForm().UserDatabase.Tables[11].Rows[i][5])
				{
					isDataFind=true;
					break;
				}
			}
			if(isDataFind)
			{
				//Вывод информационного сообщения.
				MessageBox.Show("Ошибка при удалении валюты! Валюта используется в начальных остатках или в переводе денежных средств.","Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			//Проверка в таблице magicvariables.
			if(MainForm.GetMainForm().UserDatabase.Tables[12].Rows.Count!=0)
			{
				//Если валюта учета (magicvariables - column 0)
				if(iCurrencyID==(int)MainForm.GetMainForm().UserDatabase.Tables[12].Rows[0][0])
				{
					//Вывод информационного сообщения.
					MessageBox.Show("Ошибка при удалении валюты! Валюта выбрана как основная для учета в программе.","Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return;
				}
			}

			//"Удаление" записи из dataset.
			try
			{
				// Delete followed by AcceptChanges removes the row itself, so later rows move down
				// by one, just as the list does after RemoveAt below.
				MainForm.GetMainForm().UserDatabase.Tables[5].Rows[iCurrencyIndex].Delete();
				MainForm.GetMainForm().UserDatabase.Tables[5].AcceptChanges();
			}
			catch(Exception)
			{
				//Вывод информационного сообщения.
				MessageBox.Show("Ошибка при удалении валюты!","Личный бюджет", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}

			// This runs only after the row is removed, keeping list indices equal to row indices.
			listviewCurrency.Items.RemoveAt(iCurrencyIndex);
		}

		/// <summary>
		/// Отслеживание изменения текущего выделенного элемента.
		/// </summary>
		private void listviewCurrency_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Обновление свойств элементов на форме и курсора списка.
			switch(listviewCurrency.SelectedIndices.Count)
			{
				//Не выбран ни один элемент.
				case 0:
					//Отключение кнопок кроме New.
					btnEditCurrency.Enabled = false;
					btnDelCurrency.Enabled = false;
					// Select, Edit and Delete all read SelectedIndices[0], so they must stay
					// disabled while nothing is selected.
					MenuItem_Select.Enabled = false;
					break;

				//Выбран один элемент.
				default:
					//Включение кнопок кроме New.
					btnEditCurrency.Enabled = true;
					btnDelCurrency.Enabled = true;

					//Если открыто не в режиме выбора.
					if(m_iOpenMode==0)
					{
						// Even with a selection, Select stays off in mode 0.
						MenuItem_Select.Enabled = false;
					}
					else
					{
						MenuItem_Select.Enabled = true;
					}
					break;
			}
		}

		/// <summary>
		/// Развернуть колонки (при переключении режима отображения - оригинальный размер колонок).
		/// </summary>
		private void MenuItem_ColSize_Click(object sender, System.EventArgs e)
		{
			// The menu text doubles as the toggle state. Changing either text literal without the
			// other breaks the switch.
			int iLenth1=0;
			int iLenth2=0;

			//Если расширяем.
			if(MenuItem_ColSize.Text=="Колонки - Расширить")
			{
				//Меняем текст.
				MenuItem_ColSize.Text="Колонки - Оригинальные";

				//Проверка на отсутствие элементов в списке.
				if(listviewCurrency.Items.Count==0)
				{
					// The text has already flipped, so on an empty list the next click restores
					// the default widths.
					return;
				}

				//Поиск в списке наиболее длинных колонок.
				for(int i=0;i<listviewCurrency.Items.Count;i++)
				{
					//Проверка длины первой колонки (нумерация колонок с нуля).
					if(listviewCurrency.Items[i].SubItems[0].Text.Length>iLenth1)
					{
						iLenth1=listviewCurrency.Items[i].SubItems[0].Text.Length;
					}
					
					//Проверка длины второй колонки. 
					if(listviewCurrency.Items[i].SubItems[1].Text.Length>iLenth2)
					{
						iLenth2=listviewCurrency.Items[i].SubItems[1].Text.Length;
					}
				}

				// m_iFontListViewSize is used as pixels per character. For example, 20 characters
				// × 8 = 160 > 147, so column 0 widens to 160. A column never shrinks below its
				// default.
				if(iLenth1*m_iFontListViewSize>(listviewCurrency.Width/2+30))
				{
					listviewCurrency.Columns[0].Width=m_iFontListViewSize*iLenth1;
				}
				else
				{
					listviewCurrency.Columns[0].Width=listviewCurrency.Width/2+30;
				}
				if(iLenth2*m_iFontListViewSize>(listviewCurrency.Width/2-32))
				{
					listviewCurrency.Columns[1].Width=m_iFontListViewSize*iLenth2;
				}
				else
				{
					listviewCurrency.Columns[1].Width=listviewCurrency.Width/2-32;
				}
			}
			else
			{
				//Меняем текст.
				MenuItem_ColSize.Text="Колонки - Расширить";

				//Устанавливаем оригинальный размер колонок.
				listviewCurrency.Columns[0].Width=listviewCurrency.Width/2+30;
				listviewCurrency.Columns[1].Width=listviewCurrency.Width/2-32;
			}
		}

	}
}
