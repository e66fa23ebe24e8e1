/*
 * Shows the currency rows of table 5 in the main form's user database in a list view. Users can
 * add, edit and delete currencies through NewEditCurrencyForm, and in selection mode the form
 * returns the chosen row's ID, name and abbreviation through read-only properties. The code relies
 * on list item N matching table row N: loading appends rows in table order, adding appends to
 * both, and edit and delete use the same index in both. Deletion is refused while the currency ID
 * appears in tables 2, 4, 7, 8, 10 or 11, or equals the first value in table 12.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace PersonalBudgetWin.Currency
{
	public class CurrencyForm : Form
	{
        #region Member Variables

        private IContainer components;
        private ListView listviewCurrency;
        private ColumnHeader clmnCurrencyName;
        private ColumnHeader clmnABR;
        private Button btnNewCurrency;
        private Button btnEditCurrency;
        private Button btnDelCurrency;
        private Button btnClose;
        private Button btnOK;

        /// <summary>
        /// Mode 0 is view mode: the select button is hidden and disabled, and double-clicks are
        /// ignored. Any other value allows selection. The field defaults to 0, so the form opens in
        /// view mode unless SetOpenMode is called first.
        /// </summary>
        private int m_iOpenMode;

        /// <summary>
        /// These stay as empty strings until btnOK_Click runs, so a caller that reads the
        /// properties after Cancel gets empty strings.
        /// </summary>
        private string m_strCurrencyID = "";
        private string m_strCurrencyName = "";
        private string m_strCurrencyABR = "";

        #endregion

        #region Constructor

        public CurrencyForm()
		{
            InitializeComponent();
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            listviewCurrency = new ListView();
            clmnCurrencyName = new ColumnHeader();
            clmnABR = new ColumnHeader();
            btnNewCurrency = new Button();
            btnEditCurrency = new Button();
            btnDelCurrency = new Button();
            btnClose = new Button();
            btnOK = new Button();
            SuspendLayout();
            // 
            // listviewCurrency
            // 
            listviewCurrency.Columns.AddRange( new ColumnHeader[] {
                clmnCurrencyName,
                clmnABR } );
            listviewCurrency.FullRowSelect = true;
            listviewCurrency.HideSelection = false;
            listviewCurrency.Location = new Point( 12, 12 );
            listviewCurrency.MultiSelect = false;
            listviewCurrency.Name = "listviewCurrency";
            listviewCurrency.Size = new Size( 281, 239 );
            listviewCurrency.TabIndex = 0;
            listviewCurrency.UseCompatibleStateImageBehavior = false;
            listviewCurrency.View = View.Details;
            listviewCurrency.DoubleClick += new EventHandler( listviewCurrency_DoubleClick );
            listviewCurrency.SelectedIndexChanged += new EventHandler( listviewCurrency_SelectedIndexChanged );
            // 
            // clmnCurrencyName
            // 
            clmnCurrencyName.Text = "Название валюты";
            clmnCurrencyName.Width = 183;
            // 
            // clmnABR
            // 
            clmnABR.Text = "Обозначение";
            clmnABR.Width = 93;
            // 
            // btnNewCurrency
            // 
            btnNewCurrency.Location = new Point( 12, 257 );
            btnNewCurrency.Name = "btnNewCurrency";
            btnNewCurrency.Size = new Size( 75, 23 );
            btnNewCurrency.TabIndex = 1;
            btnNewCurrency.Text = "Новая...";
            btnNewCurrency.UseVisualStyleBackColor = true;
            btnNewCurrency.Click += new EventHandler( btnNewCurrency_Click );
            // 
            // btnEditCurrency
            // 
            btnEditCurrency.Location = new Point( 93, 257 );
            btnEditCurrency.Name = "btnEditCurrency";
            btnEditCurrency.Size = new Size( 75, 23 );
            btnEditCurrency.TabIndex = 2;
            btnEditCurrency.Text = "Изменить...";
            btnEditCurrency.UseVisualStyleBackColor = true;
            btnEditCurrency.Click += new EventHandler( btnEditCurrency_Click );
            // 
            // btnDelCurrency
            // 
            btnDelCurrency.Location = new Point( 174, 257 );
            btnDelCurrency.Name = "btnDelCurrency";
            btnDelCurrency.Size = new Size( 75, 23 );
            btnDelCurrency.TabIndex = 3;
            btnDelCurrency.Text = "Удалить";
            btnDelCurrency.UseVisualStyleBackColor = true;
            btnDelCurrency.Click += new EventHandler( btnDelCurrency_Click );
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point( 218, 305 );
            btnClose.Name = "btnClose";
            btnClose.Size = new Size( 75, 23 );
            btnClose.TabIndex = 5;
            btnClose.Text = "Закрыть";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point( 137, 305 );
            btnOK.Name = "btnOK";
            btnOK.Size = new Size( 75, 23 );
            btnOK.TabIndex = 4;
            btnOK.Text = "Выбрать";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler( btnOK_Click );
            // 
            // CurrencyForm
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF( 6F, 13F );
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new Size( 305, 341 );
            Controls.Add( btnOK );
            Controls.Add( btnClose );
            Controls.Add( btnDelCurrency );
            Controls.Add( btnEditCurrency );
            Controls.Add( btnNewCurrency );
            Controls.Add( listviewCurrency );
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CurrencyForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Валюта";
            Load += new EventHandler( CurrencyForm_Load );
            ResumeLayout( false );
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Holds the text of column 0 produced by ToString, not the integer ID itself.
        /// </summary>
        public string CurrencyID 
		{
			get
			{
				return m_strCurrencyID;
			}
		}
	
		public string CurrencyName 
		{
			get
			{
				return m_strCurrencyName;
			}
		}
	
		public string CurrencyABR 
		{
			get
			{
				return m_strCurrencyABR;
			}
		}

        #endregion

        #region Public Methods

        /// <summary>
        /// Must be called before the form is shown, because Load reads the mode once and the
        /// selection and double-click handlers read it later.
        /// </summary>
        public void SetOpenMode(int iMode)
        {
            m_iOpenMode = iMode;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds one item per row of table 5, with column 1 as the item text and column 2 as the
        /// subitem, so item index equals row index. It does not clear the list first and is called
        /// only from Load.
        /// </summary>
        private void SetCurrencyList() 
        {
            ListViewItem item;
                        
            foreach ( DataRow row
                            in MainForm.GetMainForm().UserDatabase.Tables[ 5 ].Rows )
            {
                item = new ListViewItem();

                item.Text = row[ 1 ].ToString();
                item.SubItems.Add( row[ 2 ].ToString() );

                listviewCurrency.Items.Add( item );
            }

            // Если списко валют пуст, то установить состояние кнопок
            if ( listviewCurrency.Items.Count != 0 )
            {
                // Selecting the first item raises SelectedIndexChanged, which sets the button
                // states for the current mode.
                listviewCurrency.Items[ 0 ].Selected = true;
            }
            else
            {
                // With no items no selection event fires, so the buttons are disabled here
                // directly.
                btnOK.Enabled         = false;
                btnEditCurrency.Enabled = false;
                btnDelCurrency.Enabled  = false;
            }
        }

        #endregion

        #region Event Handlers

        private void CurrencyForm_Load(object sender, EventArgs e)
        {
            // Если форма запущена в режиме просмотра, то скрыть ненужные кнопки
            if ( m_iOpenMode == 0 )
            {
                // Hiding is done before the list is filled; the selection handler then keeps the
                // button disabled as well.
                btnOK.Visible = false;
            }

            SetCurrencyList();
        }

        private void listviewCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {       
            // MultiSelect is off, so at most one index can be selected; zero happens when the user
            // clicks empty space.
            if ( listviewCurrency.SelectedIndices.Count == 0 )
            {
                // Не выбрана ни одна валюта
                btnEditCurrency.Enabled = false;
                btnDelCurrency.Enabled  = false;
                btnOK.Enabled           = false;
            }
            else
            {
                // Выбрана одна валюта
                btnEditCurrency.Enabled = true;
                btnDelCurrency.Enabled  = true;
                // In view mode OK stays disabled even with a selection, which also stops Enter
                // from selecting, because OK is the AcceptButton.
                if ( m_iOpenMode == 0 )
                {
                    btnOK.Enabled = false;
                }
                else
                {
                    btnOK.Enabled = true;
                }
            }
        }

        private void btnNewCurrency_Click(object sender, EventArgs e)
        {
            ListViewItem item;

            NewEditCurrencyForm wndNewCurrency = new NewEditCurrencyForm();

            // Mode 0 opens the dialog with empty fields for a new currency; edit uses mode 1.
            wndNewCurrency.SetOpenMode( 0 );

            // Форма создания новой валюты
            if ( wndNewCurrency.ShowDialog() == DialogResult.Cancel )
            {
                // Нажата кнопка Закрыть
                return;
            }        

            // Добавить новую валюту в таблицу
            DataRow newrow = MainForm.GetMainForm().UserDatabase.Tables[ 5 ].NewRow();

            // Column 0 is not set here; btnDelCurrency_Click and btnOK_Click later read it as the
            // currency ID.
            newrow[ 1 ] = wndNewCurrency.CurrencyName;
            newrow[ 2 ] = wndNewCurrency.CurrencyABR;

            try 
            {
                // If Rows.Add throws, for example ConstraintException on a duplicate value, the
                // row is not added and the list view is left unchanged. AcceptChanges marks the
                // new row Unchanged.
                MainForm.GetMainForm().UserDatabase.Tables[ 5 ].Rows.Add( newrow );
                MainForm.GetMainForm().UserDatabase.Tables[ 5 ].AcceptChanges();        
            }
            catch ( ConstraintException )
            {
                MessageBox.Show( "Ошибка! Такая валюта уже существует!", "Личный бюджет",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1 ); 
                return;
            }
            catch ( Exception )
            {
                MessageBox.Show( "Ошибка при добавлении валюты!", "Личный бюджет",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1 );
                return;
            }

            // Добавить валюту в список
            listviewCurrency.Focus();

            // The item is appended only after the row is stored, keeping the list and table
            // indexes aligned.
            item = new ListViewItem();

            item.Text = newrow[ 1 ].ToString();
            item.SubItems.Add( newrow[ 2 ].ToString() );

            listviewCurrency.Items.Add( item );
        }

        private void btnEditCurrency_Click(object sender, EventArgs e)
        {
            int iIndex;

            NewEditCurrencyForm wndEditCurrency = new NewEditCurrencyForm();

            // Mode 1 is edit; the fields are filled before ShowDialog so the dialog opens with the
            // current values.
            wndEditCurrency.SetOpenMode( 1 );

            // Заполнить поля формы редактирования
            iIndex = listviewCurrency.SelectedIndices[ 0 ];

            // The values come from the list item rather than the table; they are the same because
            // both show columns 1 and 2.
            wndEditCurrency.CurrencyName = listviewCurrency.Items[ iIndex ].Text;
            wndEditCurrency.CurrencyABR  = listviewCurrency.Items[ iIndex ].SubItems[ 1 ].Text;
            

            // Форма редактирования
            if ( wndEditCurrency.ShowDialog() == DialogResult.Cancel )
            {
                // Нажата кнопка Закрыть
                return;
            }        

            // Были ли внесены изменения
            if ( !wndEditCurrency.DataChanged )
            {
                // An OK without changes writes nothing and leaves AcceptChanges uncalled.
                return;
            }


            // Сохранить информацию в таблице
            try 
            {
                // The table is written first. The list view is updated below only if this block
                // succeeds, so after an error message the list still shows the old values.
                MainForm.GetMainForm().UserDatabase.Tables[ 5 ].Rows[ iIndex ][ 1 ] = 
                                                                            wndEditCurrency.CurrencyName;
                MainForm.GetMainForm().UserDatabase.Tables[ 5 ].Rows[ iIndex ][ 2 ] = 
                                                                            wndEditCurrency.CurrencyABR;
                MainForm.GetMainForm().UserDatabase.Tables[ 5 ].AcceptChanges();        
            }
            catch ( ConstraintException )
            {
                MessageBox.Show( "Ошибка! Такая валюта уже существует!", "Личный бюджет",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1 ); 
                return;
            }
            catch ( Exception )
            {
                MessageBox.Show( "Ошибка при изменении валюты!", "Личный бюджет",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1 );
                return;
            }

            // Focus is returned to the list, so the selected row stays highlighted after the
            // dialog closes.
            listviewCurrency.Focus();
            listviewCurrency.Items[ iIndex ].Text = wndEditCurrency.CurrencyName;
            listviewCurrency.Items[ iIndex ].SubItems[ 1 ].Text = wndEditCurrency.CurrencyABR;
        }

        /// <summary>
        /// Needs a selected item; the delete button is enabled only while one is selected.
        /// </summary>
        private void btnDelCurrency_Click(object sender, EventArgs e)
        {    
            // Получить выбранную валюту для удаления
            int iIndex      = listviewCurrency.SelectedIndices[ 0 ];
            // The cast requires column 0 to hold a boxed int; a different type throws
            // InvalidCastException here, before the confirmation.
            int iCurrencyID = (int) MainForm.GetMainForm().UserDatabase.Tables[ 5 ].Rows[ iIndex ][ 0 ];

            // Выдать сообщение о подтверждении удаления
            if ( MessageBox.Show( "Валюта '" + listviewCurrency.Items[ iIndex ].Text + " (" 
                                        + listviewCurrency.Items[ iIndex ].SubItems[ 1 ].Text + ")' будет удалена. Продолжить?", 
                                            "Личный бюджет", MessageBoxButtons.YesNo, 
                                                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1 ) == DialogResult.No )
            {
                // В запросе на удаление выбрано No, выйти из обработчика
                return;
            }


///////////////////////////////////////////////////////////////////////////////////
// Проверка на использование валюты где либо в системе:
//  - элементы доходов
//  - элементы расходов
//  - банковские счета
//  - кредитные договоры
//  - конвертация валюты
//  - начальные остатки и переводы денежных средств
// Плюс:
// 1. Валюта, выбранная как основная для учета в программе

            bool bCurrencyExists;
            
            // Проверить элементы доходов
            bCurrencyExists = false;
            // Each check scans its table linearly, stops at the first match and returns after a
            // message naming the table. The order of the checks decides which message is shown
            // when the currency is used in several places.
            for ( int iRow = 0; iRow < MainForm.GetMainForm().UserDatabase.Tables[ 2 ].Rows.Count; iRow++ )
            {
                // Column 5 of table 2 must hold an int for the cast; the same holds for each
                // referencing column checked below.
                if ( iCurrencyID == (int) MainForm.GetMainForm().UserDatabase.Tables[ 2 ].Rows[ iRow ][ 5 ] )
                {
                    // Валюта уже используется в таблице
                    bCurrencyExists = true;
                    break;
                }
            }

            if ( bCurrencyExists )
            {
                MessageBox.Show( "Ошибка при удалении валюты! Валюта используется в списке элементов доходов.", "Личный бюджет",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1 ); 
                return;
            }

            
            // Проверить элементы расходов
            bCurrencyExists = false;
            for ( int iRow = 0; iRow < MainForm.GetMainForm().UserDatabase.Tables[ 4 ].Rows.Count; iRow++ )
            {
                if ( iCurrencyID == (int) MainForm.GetMainForm().UserDatabase.Tables[ 4 ].Rows[ iRow ][ 5 ] )
                {
                    // Валюта уже используется в таблице
                    bCurrencyExists = true;
                    break;
                }
            }

            if ( bCurrencyExists )
            {
                MessageBox.Show( "Ошибка при удалении валюты! Валюта используется в списке элементов расходов.", "Личный бюджет",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1 );
                return;
            }

            
            // Проверить банковские счета
            bCurrencyExists = false;
            for ( int iRow = 0; iRow < MainForm.GetMainForm().UserDatabase.Tables[ 7 ].Rows.Count; iRow++ )
            {
                if ( iCurrencyID == (int) MainForm.GetMainForm().UserDatabase.Tables[ 7 ].Rows[ iRow ][ 3 ] )
                {
                    // Валюта уже используется в таблице
                    bCurrencyExists = true;
                    break;
                }
            }

            if ( bCurrencyExists )
            {
                MessageBox.Show( "Ошибка при удалении валюты! Валюта используется в справочнике банковских счетов.", "Личный бюджет",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1 );
                return;
            }

            
            // Проверить кредитные договоры
            bCurrencyExists = false;
            for ( int iRow = 0; iRow < MainForm.GetMainForm().UserDatabase.Tables[ 8 ].Rows.Count; iRow++ )
            {
                if ( iCurrencyID == (int) MainForm.GetMainForm().UserDatabase.Tables[ 8 ].Rows[ iRow ][ 4 ] )
                {
                    // Валюта уже используется в таблице
                    bCurrencyExists = true;
                    break;
                }
            }

            if ( bCurrencyExists )
            {
                MessageBox.Show( "Ошибка при удалении валюты! Валюта используется в кредитных договорах.", "Личный бюджет",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1 );
                return;
            }


            // Проверить конвертацию валюты
            bCurrencyExists = false;
            for ( int iRow = 0; iRow < MainForm.GetMainForm().UserDatabase.Tables[ 10 ].Rows.Count; iRow++ )
            {
                // Rows in table 10 refer to two currencies, in columns 4 and 6, and a match in
                // either one blocks deletion.
                if ( ( iCurrencyID == (int) MainForm.GetMainForm().UserDatabase.Tables[ 10 ].Rows[ iRow ][ 4 ] ) ||
                        ( iCurrencyID == (int) MainForm.GetMainForm().UserDatabase.Tables[ 10 ].Rows[ iRow ][ 6 ] ) )
                {
                    // Валюта уже используется в таблице
                    bCurrencyExists = true;
                    break;
                }
            }

            if ( bCurrencyExists )
            {
                MessageBox.Show( "Ошибка при удалении валюты! Валюта используется при конвертации валюты.", "Личный бюджет",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1 );
                return;
            }


            // Проверить операции
            bCurrencyExists = false;
            for ( int iRow = 0; iRow < MainForm.GetMainForm().UserDatabase.Tables[ 11 ].Rows.Count; iRow++ )
            {
                // Table 11 also holds two currency columns, 3 and 5, and either one blocks
                // deletion.
                if ( iCurrencyID == (int) MainForm.GetMainForm().UserDatabase.Tables[ 11 ].Rows[ iRow ][ 3 ] ||
                        iCurrencyID == (int) MainForm.GetMainForm().UserDatabase.Tables[ 11 ].Rows[ iRow ][ 5 ] )
                {
                    // Валюта уже используется в таблице
                    bCurrencyExists = true;
                    break;
                }
            }

            if ( bCurrencyExists )
            {
                MessageBox.Show( "Ошибка при удалении валюты! Валюта используется в начальных остатках или в переводе денежных средств.", 
                                    "Личный бюджет",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error,
                                            MessageBoxDefaultButton.Button1 );
                return;
            }


            // Проверить основную валюту
            if ( MainForm.GetMainForm().UserDatabase.Tables[ 12 ].Rows.Count != 0 )
            {
                // Only the first row of table 12 is compared, and only when the table has any
                // rows.
                if ( iCurrencyID == (int) MainForm.GetMainForm().UserDatabase.Tables[ 12 ].Rows[ 0 ][ 0 ] )
                {
                    MessageBox.Show( "Ошибка при удалении валюты! Валюта выбрана как основная для учета в программе.", 
                                        "Личный бюджет",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1 );
                    return;
                }
            }
///////////////////////////////////////////////////////////////////////////////////


            // Удалить выделенную валюту
            try 
            {
                // Delete followed by AcceptChanges removes the row from the collection, so later
                // rows move down one index, matching what RemoveAt does to the list below.
                MainForm.GetMainForm().UserDatabase.Tables[ 5 ].Rows[ iIndex ].Delete();
                MainForm.GetMainForm().UserDatabase.Tables[ 5 ].AcceptChanges();        
            }
            catch ( Exception )
            {
                MessageBox.Show( "Ошибка при удалении валюты!", "Личный бюджет",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1 );
                return;
            }

            // Removing the selected item leaves no selection, so SelectedIndexChanged disables the
            // edit, delete and OK buttons.
            listviewCurrency.Items.RemoveAt( iIndex );
        }

        /// <summary>
        /// Runs before the dialog closes with OK, because btnOK has DialogResult.OK. It copies the
        /// values from table 5 at the selected index into the fields behind the public properties.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            int iIndex = listviewCurrency.SelectedIndices[ 0 ];

            // For example, if row 3 is selected and holds ID 7, CurrencyID returns the text of 7.
            m_strCurrencyID   = MainForm.GetMainForm().UserDatabase.Tables[ 5 ].Rows[ iIndex ][ 0 ].ToString();
            m_strCurrencyName = MainForm.GetMainForm().UserDatabase.Tables[ 5 ].Rows[ iIndex ][ 1 ].ToString();
            m_strCurrencyABR  = MainForm.GetMainForm().UserDatabase.Tables[ 5 ].Rows[ iIndex ][ 2 ].ToString();
        }

        private void listviewCurrency_DoubleClick(object sender, EventArgs e)
        {
            // A double-click in view mode does nothing, matching the hidden OK button.
            if ( m_iOpenMode == 0 )
            {
                // Режим просмотра
                return;
            }

            if ( listviewCurrency.SelectedItems.Count == 0 )
            {
                return;
            }

            // Reuses the OK handler to fill the result fields; setting DialogResult then closes
            // the modal form just as clicking OK would.
            btnOK_Click( sender, e );
            DialogResult = DialogResult.OK;
        }

        #endregion
	}
}
