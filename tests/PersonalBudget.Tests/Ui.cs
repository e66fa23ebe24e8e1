using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using PersonalBudgetPPC;

namespace PersonalBudget.Tests
{
    /// <summary>
    /// Запуск программы и ответы на ее модальные окна (по BUILD-MAP.md)
    /// </summary>
    [Apartment(ApartmentState.STA)]
    public abstract class UiTest
    {
        protected MainForm Main;
        protected readonly List<Exception> Errors = new List<Exception>();
        protected readonly List<string> Messages = new List<string>();
        private System.Windows.Forms.Timer m_tmWatchdog;
        private readonly List<System.Windows.Forms.Timer> m_lstWaiting = new List<System.Windows.Forms.Timer>();

        [SetUp]
        public void StartProgram()
        {
            Errors.Clear();
            Messages.Clear();
            Application.ThreadException += OnThreadException;
            // как Program.Main: главное окно создается и показывается
            Main = new MainForm();
            Main.Show();
            Application.DoEvents();
            // страховка: зависшие диалоги закрываются
            m_tmWatchdog = new System.Windows.Forms.Timer { Interval = 15000 };
            m_tmWatchdog.Tick += (s, e) => { Errors.Add(new TimeoutException("dialog left open")); CloseAll(); };
            m_tmWatchdog.Start();
        }

        [TearDown]
        public void StopProgram()
        {
            m_tmWatchdog.Stop();
            m_lstWaiting.ForEach(t => t.Dispose());
            m_lstWaiting.Clear();
            CloseAll();
            if (!Main.IsDisposed)
                Main.Close();
            Main.Dispose();
            Application.ThreadException -= OnThreadException;
            Assert.That(Errors, Is.Empty, string.Join("\n", Errors));
        }

        private void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Errors.Add(e.Exception);
            CloseAll();
        }

        private void CloseAll()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Main).Reverse().ToList())
            {
                f.DialogResult = DialogResult.Cancel;
                f.Close();
            }
        }

        protected DataTableAccess Db(string table) { return new DataTableAccess(Main.UserDatabase.Tables[table]); }

        /// <summary>
        /// Когда откроется окно типа T, выполнить act (один раз)
        /// </summary>
        protected void When<T>(Action<T> act) where T : Form
        {
            When(f => f is T, f => act((T)f));
        }

        protected void When(Func<Form, bool> match, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 30 };
            m_lstWaiting.Add(timer);
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Ответить на следующее окно сообщения кнопкой result, запомнив его текст
        /// </summary>
        protected void AnswerMessage(DialogResult result = DialogResult.OK)
        {
            When(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                Messages.Add((string)Field(f, "msgbox_text"));
                f.DialogResult = result;
                f.Close();
            });
        }

        protected static object Field(object obj, string name)
        {
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (fi != null)
                    return fi.GetValue(obj);
            }
            throw new MissingFieldException(obj.GetType().Name, name);
        }

        protected static T Ctl<T>(object form, string name) { return (T)Field(form, name); }

        /// <summary>
        /// Нажатие пункта меню или кнопки формы
        /// </summary>
        protected static void Click(object form, string name)
        {
            object c = Field(form, name);
            if (c is MenuItem)
                ((MenuItem)c).PerformClick();
            else
                ((Button)c).PerformClick();
        }

        protected void Menu(string name) { Click(Main, name); }

        /// <summary>
        /// Период 2008 года в форме PeriodForm (или ее ровне с теми же полями дат)
        /// </summary>
        protected void SetPeriod(Form f, DateTime start, DateTime end)
        {
            Ctl<DateTimePicker>(f, "datetimeStartDate").Value = start;
            Ctl<DateTimePicker>(f, "datetimeEndDate").Value = end;
            Click(f, "MenuItem_OK");
        }

        /// <summary>
        /// Выбор статьи в дереве деятельностей и статей (формы выбора статьи)
        /// </summary>
        protected static void SelectArticle(Form f, int business, int article)
        {
            TreeView tv = Ctl<TreeView>(f, "treeviewBusiness");
            tv.SelectedNode = tv.Nodes[business].Nodes[article];
            Click(f, "MenuItem_Select");
        }

        /// <summary>
        /// Сумма из текста вида "1000,00 UAH" или "1 000,00"
        /// </summary>
        protected static decimal Money(string text)
        {
            string s = text.Split(' ')[0].Replace(',', '.');
            return decimal.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
        }

        protected static readonly DateTime Start2008 = new DateTime(2008, 1, 1);
        protected static readonly DateTime End2008 = new DateTime(2008, 12, 31);
    }

    public class DataTableAccess
    {
        public readonly System.Data.DataTable Table;
        public DataTableAccess(System.Data.DataTable table) { Table = table; }
        public IEnumerable<System.Data.DataRow> Rows { get { return Table.Rows.Cast<System.Data.DataRow>(); } }
    }
}
