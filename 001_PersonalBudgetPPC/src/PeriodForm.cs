/*
 * Lets the user pick a start and end date in a dialog. The caller sets StartDate and EndDate as
 * date strings before showing it, and Load parses them into the two pickers. OK writes the chosen
 * dates back as short date strings and closes with DialogResult.OK. A start later than the end is
 * refused with an error box and the dialog stays open. Cancel leaves both strings as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalBudgetPPC
{
    /// <summary>
    /// Форма выбора периода списка операций
    /// </summary>
    public class PeriodForm : System.Windows.Forms.Form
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

        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MainMenu();
            this.MenuItem_Cancel = new System.Windows.Forms.MenuItem();
            this.MenuItem_OK = new System.Windows.Forms.MenuItem();
            this.datetimeEndDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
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
            this.datetimeEndDate.Location = new System.Drawing.Point(116, 46);
            this.datetimeEndDate.Name = "datetimeEndDate";
            this.datetimeEndDate.Size = new System.Drawing.Size(93, 22);
            this.datetimeEndDate.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 20);
            this.label3.Text = "Конец периода:";
            // 
            // datetimeStartDate
            // 
            this.datetimeStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datetimeStartDate.Location = new System.Drawing.Point(116, 14);
            this.datetimeStartDate.Name = "datetimeStartDate";
            this.datetimeStartDate.Size = new System.Drawing.Size(93, 22);
            this.datetimeStartDate.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 20);
            this.label1.Text = "Начало периода:";
            // 
            // PeriodForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.datetimeEndDate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.datetimeStartDate);
            this.Controls.Add(this.label1);
            this.Menu = this.menuMain;
            this.Name = "PeriodForm";
            this.Text = "Период";
            this.Load += new System.EventHandler(this.PeriodForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        #region Переменные и константы
        /// <summary>
        /// Both strings must hold parseable dates before the form loads, because Load converts
        /// them; an empty string fails to convert.
        /// </summary>
        private string m_strStartDate = "";
        private string m_strEndDate = "";
        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        public PeriodForm()
        {
            InitializeComponent();
        }

        #region Свойства
        /// <summary>
        /// Начальная дата периода
        /// </summary>
        public string StartDate
        {
            get { return m_strStartDate; }
            set { m_strStartDate = value; }
        }
        /// <summary>
        /// Конечная дата периода
        /// </summary>
        public string EndDate
        {
            get { return m_strEndDate; }
            set { m_strEndDate = value; }
        }
        #endregion

        #region Обработка событий от пользователя
        private void PeriodForm_Load(object sender, EventArgs e)
        {
            // Parsing uses the current culture, so the strings should be in the format
            // ToShortDateString produces, which is how OK writes them back.
            datetimeStartDate.Value = Convert.ToDateTime(m_strStartDate);
            datetimeEndDate.Value = Convert.ToDateTime(m_strEndDate);
        }

        /// <summary>
        /// Выход из формы
        /// </summary>
        private void MenuItem_Cancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog without touching the stored date strings.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Выбор периода
        /// </summary>
        private void MenuItem_OK_Click(object sender, EventArgs e)
        {
            // Only the date parts are compared, so a one-day period is valid: start 1 March with
            // end 1 March passes, while start 2 March with end 1 March is refused.
            if (datetimeStartDate.Value.Date > datetimeEndDate.Value.Date)
            {
                MessageBox.Show("Неверно выбран период!", "Личный бюджет",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                // Leaving DialogResult unset keeps the modal dialog open so the dates can be
                // corrected.
                return;
            }
            // The fields are written only after validation, so a refused or cancelled attempt
            // leaves the caller's previous period in StartDate and EndDate.
            m_strStartDate = datetimeStartDate.Value.ToShortDateString();
            m_strEndDate = datetimeEndDate.Value.ToShortDateString();
            // Setting DialogResult closes the modal form; the caller should read StartDate and
            // EndDate only after OK.
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
