/*
 * Asks for the parameters of a log: one activity from the first table of the main form's user
 * database, plus a start date and an end date. The caller sets StartDate and EndDate before
 * showing the form, and Load copies them into the date pickers and fills the activity list. On OK
 * the chosen activity's ID and name and the picker texts are stored for the caller to read. The
 * list index matches the table row index, and OK is refused while the start date is later than the
 * end date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PersonalBudgetPPC;

namespace PersonalBudgetPPC.Rolls
{
    public class RollParamForm : System.Windows.Forms.Form
    {
        #region Поддержка конструктора Windows Form
        /// <summary>
        /// Обязательная переменная конструктора
        /// </summary>
        private System.ComponentModel.IContainer components;

        private MainMenu menuMain;
        private MenuItem MenuItem_Cancel;
        private MenuItem MenuItem_OK;
        private DateTimePicker datetimeEndDate;
        private Label label3;
        private ComboBox cbBusiness;
        private Label label2;
        private DateTimePicker datetimeStartDate;
        private Label label1;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором Windows Forms

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
            this.MenuItem_OK = new System.Windows.Forms.MenuItem();
            this.datetimeEndDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cbBusiness = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.datetimeStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.MenuItems.Add(this.MenuItem_Cancel);
            this.menuMain.MenuItems.Add(this.MenuItem_OK);
            // 
            // MenuItem_Cancel
            // 
            this.MenuItem_Cancel.Text = "Отмена";
            this.MenuItem_Cancel.Click += new System.EventHandler(this.MenuItem_Cancel_Click);
            // 
            // MenuItem_OK
            // 
            this.MenuItem_OK.Text = "OK";
            this.MenuItem_OK.Click += new System.EventHandler(this.MenuItem_OK_Click);
            // 
            // datetimeEndDate
            // 
            this.datetimeEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datetimeEndDate.Location = new System.Drawing.Point(116, 96);
            this.datetimeEndDate.Name = "datetimeEndDate";
            this.datetimeEndDate.Size = new System.Drawing.Size(93, 22);
            this.datetimeEndDate.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 98);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 20);
            this.label3.Text = "Конец периода:";
            // 
            // cbBusiness
            // 
            this.cbBusiness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBusiness.Location = new System.Drawing.Point(3, 28);
            this.cbBusiness.Name = "cbBusiness";
            this.cbBusiness.Size = new System.Drawing.Size(216, 22);
            this.cbBusiness.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 18);
            this.label2.Text = "Деятельность:";
            // 
            // datetimeStartDate
            // 
            this.datetimeStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datetimeStartDate.Location = new System.Drawing.Point(116, 64);
            this.datetimeStartDate.Name = "datetimeStartDate";
            this.datetimeStartDate.Size = new System.Drawing.Size(93, 22);
            this.datetimeStartDate.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 20);
            this.label1.Text = "Начало периода:";
            // 
            // RollParamForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.datetimeEndDate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbBusiness);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.datetimeStartDate);
            this.Controls.Add(this.label1);
            this.Menu = this.menuMain;
            this.Name = "RollParamForm";
            this.Text = "Параметры журнала";
            this.Load += new System.EventHandler(this.RollParamForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        #region Переменные и константы
        /// <summary>
        /// Set only in MenuItem_OK_Click; it stays 0 if the form is cancelled.
        /// </summary>
        private int m_iBusinessID = 0;
        private string m_strBusinessName = "";
        private string m_strStartDate = "";
        private string m_strEndDate = "";
        #endregion

        #region Открытие/закрытие формы ввода
        /// <summary>
        /// Конструктор
        /// </summary>
        public RollParamForm()
        {
            //
            // Требуется для поддержки конструктора форм Windows
            //
            InitializeComponent();            
        }
        #endregion

        #region Свойства
        /// <summary>
        /// ИД выбранной деятельности
        /// </summary>
        public int BusinessID
        {
            get { return m_iBusinessID; }
        }
        /// <summary>
        /// Название выбранной деятельности
        /// </summary>
        public string BusinessName
        {
            get { return m_strBusinessName; }
        }
        /// <summary>
        /// Начальная дата для журнала
        /// </summary>
        public string StartDate
        {
            get { return m_strStartDate; }
            // Must hold text that Convert.ToDateTime can parse before the form loads, since Load
            // converts it.
            set { m_strStartDate = value; }
        }
        /// <summary>
        /// Конечная дата для журнала
        /// </summary>
        public string EndDate
        {
            get { return m_strEndDate; }
            set { m_strEndDate = value; }
        }
        #endregion

        #region Обработка событий от пользователя
        #region Добавление списка деятельности
        /// <summary>
        /// Добавление начальных записей в список деятельности
        /// </summary>
        private void SetBusinessList()
        {
            // Items are added in row order, so the combo box index equals the row index read in
            // MenuItem_OK_Click.
            foreach(System.Data.DataRow dr in MainForm.GetMainForm().UserDatabase.Tables[0].Rows)
            {
                cbBusiness.Items.Add(dr[1].ToString());
            }
            if (cbBusiness.Items.Count == 0)
            {
                // With no activities OK is disabled, since there is no row to read and
                // SelectedIndex would stay -1.
                MenuItem_OK.Enabled = false;
            }
            else
            {
                cbBusiness.SelectedIndex = 0;
            }
        }        
        #endregion
        #region Загрузка формы
        private void RollParamForm_Load(object sender, EventArgs e)
        {
            // Load throws if either preset date cannot be parsed.
            datetimeStartDate.Value = Convert.ToDateTime(m_strStartDate);
            datetimeEndDate.Value = Convert.ToDateTime(m_strEndDate);
            SetBusinessList();
        }
        #endregion

        #region Выход из формы
        /// <summary>
        /// Выход из формы
        /// </summary>
        private void MenuItem_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion
        #region Выбор деятельности
        /// <summary>
        /// Выбор деятельности
        /// </summary>
        private void MenuItem_OK_Click(object sender, EventArgs e)
        {
            // Column 0 is cast straight to int, so the table must store it as a boxed int.
            m_iBusinessID = (int)MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][0];
            m_strBusinessName = MainForm.GetMainForm().UserDatabase.Tables[0].Rows[cbBusiness.SelectedIndex][1].ToString();
            // Stored as the pickers' displayed short-format text, not as DateTime values.
            m_strStartDate = datetimeStartDate.Text;
            m_strEndDate = datetimeEndDate.Text;
            DateTime dtStart = datetimeStartDate.Value;
            // The fields above are assigned before this check, so after a rejected period they
            // already hold the new values while the form stays open. Only the dates are compared:
            // an equal start and end is accepted, and a start one day after the end is rejected.
            if (dtStart.Date > datetimeEndDate.Value.Date)
            {
                MessageBox.Show("Неверно выбран период!", "Личный бюджет",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // OK closes the modal form; the caller then reads the properties.
            DialogResult = DialogResult.OK;
        }
        #endregion
        #endregion
    }
}
