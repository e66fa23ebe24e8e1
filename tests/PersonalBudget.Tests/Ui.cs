/*
 * Base class for the UI tests. It starts a fresh MainForm before each test and, in TearDown,
 * closes leftover windows and fails the test if any UI-thread exception or watchdog timeout was
 * recorded. Tests script dialogs ahead of time with When, which polls the open forms on a 30 ms
 * WinForms timer and runs its action once on the first visible match. Timers tick inside modal
 * message loops, so handlers must be registered before the menu or button click that opens the
 * window. Controls are reached by field name through reflection, and data is checked directly in
 * Main.UserDatabase through DataTableAccess.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using PersonalBudgetPPC;
using PersonalBudgetPPC.Costs;
using PersonalBudgetPPC.Profits;
using PersonalBudgetPPC.Reports;
using PersonalBudgetPPC.Reports.DynamicReports;
using PersonalBudgetPPC.Reports.TotalReports;

namespace PersonalBudget.Tests
{
    /// <summary>
    /// Запуск программы и ответы на ее модальные окна
    /// </summary>
    [Apartment(ApartmentState.STA)]
    public abstract class UiTest
    {
        /// <summary>
        /// Recreated for each test in StartProgram and disposed in StopProgram.
        /// </summary>
        protected MainForm Main;
        /// <summary>
        /// Holds exceptions raised on the UI thread and watchdog timeouts; StopProgram asserts it
        /// is empty.
        /// </summary>
        protected readonly List<Exception> Errors = new List<Exception>();
        /// <summary>
        /// Texts of the message boxes answered by AnswerMessage, in answer order; cleared for each
        /// test.
        /// </summary>
        protected readonly List<string> Messages = new List<string>();
        private System.Windows.Forms.Timer m_tmWatchdog;
        /// <summary>
        /// Every polling timer created by When, kept so StopProgram can dispose those that never
        /// matched.
        /// </summary>
        private readonly List<System.Windows.Forms.Timer> m_lstWaiting = new List<System.Windows.Forms.Timer>();

        [SetUp]
        public void StartProgram()
        {
            Errors.Clear();
            Messages.Clear();
            // Routes unhandled UI-thread exceptions into Errors and closes the dialogs, so a
            // failure inside a handler neither hangs the modal flow nor is lost.
            Application.ThreadException += OnThreadException;
            // как Program.Main: главное окно создается и показывается
            Main = new MainForm();
            Main.Show();
            // DoEvents lets the shown window process its first messages before a test clicks its
            // menu.
            Application.DoEvents();
            // страховка: зависшие диалоги закрываются
            m_tmWatchdog = new System.Windows.Forms.Timer { Interval = 15000 };
            // The watchdog counts from SetUp, not from a dialog opening. If a test still pumps
            // messages after 15 s, a timeout is recorded and every dialog is closed, so the test
            // fails in StopProgram instead of hanging.
            m_tmWatchdog.Tick += (s, e) => { Errors.Add(new TimeoutException("dialog left open")); CloseAll(); };
            m_tmWatchdog.Start();
        }

        [TearDown]
        public void StopProgram()
        {
            // Timers are stopped first so that no pending handler fires while the windows are torn
            // down.
            m_tmWatchdog.Stop();
            m_lstWaiting.ForEach(t => t.Dispose());
            m_lstWaiting.Clear();
            // Dialogs are closed before the main window. Exceptions raised during closing still
            // reach Errors, because the handler is removed only just before the final assertion.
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
            // The list is copied before closing because Close changes OpenForms. Reverse closes
            // the most recently opened (topmost) dialog first, and setting Cancel makes a modal
            // caller see a cancelled result.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Main).Reverse().ToList())
            {
                f.DialogResult = DialogResult.Cancel;
                f.Close();
            }
        }

        /// <summary>
        /// Each call wraps the live table, so rows read later reflect changes made since. An
        /// unknown name gives a wrapper around null.
        /// </summary>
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
            // The timer ticks on the UI thread, including inside the message loop of any modal
            // dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 30 };
            m_lstWaiting.Add(timer);
            timer.Tick += (s, e) =>
            {
                // LastOrDefault takes the most recently opened visible match. Hidden forms are
                // skipped, so the action waits until the window is shown.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
                if (form == null)
                    return;
                // The timer is stopped and disposed before act runs, so the action fires once even
                // when act opens modal windows that keep messages pumping.
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Ответить на следующие окна сообщений кнопками results (по умолчанию OK), запомнив их тексты
        /// </summary>
        protected void AnswerMessage(params DialogResult[] results)
        {
            // Message boxes are recognised by the class name MessageBoxForm, and their text is
            // read from its msgbox_text field.
            When(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                Messages.Add((string)Field(f, "msgbox_text"));
                // With no results the box is answered OK. With several, such as (Yes, OK), the
                // first box gets Yes, and a handler for the remaining OK is registered only after
                // that box closes, so consecutive boxes are answered in order.
                f.DialogResult = results.Length > 0 ? results[0] : DialogResult.OK;
                f.Close();
                if (results.Length > 1)
                    AnswerMessage(results.Skip(1).ToArray());
            });
        }

        protected static object Field(object obj, string name)
        {
            // Walking up the base types is needed because GetField on the runtime type does not
            // return private fields declared in base classes.
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (fi != null)
                    return fi.GetValue(obj);
            }
            // A wrong name throws here instead of returning null.
            throw new MissingFieldException(obj.GetType().Name, name);
        }

        /// <summary>
        /// The cast throws InvalidCastException if the field has another type.
        /// </summary>
        protected static T Ctl<T>(object form, string name) { return (T)Field(form, name); }

        /// <summary>
        /// Нажатие пункта меню или кнопки формы
        /// </summary>
        protected static void Click(object form, string name)
        {
            // Only MenuItem, RadioButton and Button are handled; any other type throws on the
            // Button cast. PerformClick returns only after the click handlers return, including
            // any ShowDialog they call.
            object c = Field(form, name);
            if (c is MenuItem)
                ((MenuItem)c).PerformClick();
            else if (c is RadioButton)
                ((RadioButton)c).PerformClick();
            else
                ((Button)c).PerformClick();
        }

        /// <summary>
        /// Menu items of the main window are looked up as its fields, like any other control.
        /// </summary>
        protected void Menu(string name) { Click(Main, name); }

        /// <summary>
        /// Диалог ввода T: поля (имя, текст) заполняются, OK; отказ закрывает диалог отменой
        /// </summary>
        protected void Enter<T>(params string[] fieldsAndTexts) where T : Form
        {
            When<T>(f =>
            {
                // Arguments alternate field name and text, so their count must be even. For
                // example, ("txtBankName", x, "txtBankPlacement", y) fills two boxes.
                for (int i = 0; i < fieldsAndTexts.Length; i += 2)
                    Ctl<TextBox>(f, fieldsAndTexts[i]).Text = fieldsAndTexts[i + 1];
                Click(f, "MenuItem_OK");
                // A DialogResult still at None after OK means the form refused the input and
                // stayed open; Cancel then closes it so the flow that opened it can go on.
                if (f.DialogResult == DialogResult.None)
                    Click(f, "MenuItem_Cancel");
            });
        }

        /// <summary>
        /// Выбор строки index списка strList формы выбора T (валюта, банк, счет)
        /// </summary>
        protected void Pick<T>(string strList, int index) where T : Form
        {
            When<T>(f =>
            {
                // index counts rows of the list in display order.
                Ctl<ListView>(f, strList).Items[index].Selected = true;
                Click(f, "MenuItem_Select");
            });
        }

        protected string[] Names(string table, string column)
        {
            // ToString makes DBNull and non-string columns comparable as text.
            return Db(table).Rows.Select(r => r[column].ToString()).ToArray();
        }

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
            // business indexes the top-level nodes and article indexes their children. An index
            // out of range throws from the node collection.
            tv.SelectedNode = tv.Nodes[business].Nodes[article];
            Click(f, "MenuItem_Select");
        }

        /// <summary>
        /// Доходы: форма доходов статьи "Личные финансы / Основная зарплата"
        /// </summary>
        protected void InProfitForm(Action<ProfitForm> act)
        {
            When<SelectProfitArticleForm>(sf =>
            {
                // The ProfitForm handler is registered before SelectArticle, whose Select click
                // opens that form. The selection form is closed only after the profit form has
                // been handled.
                When<ProfitForm>(pf =>
                {
                    act(pf);
                    Click(pf, "MenuItem_Close");
                });
                SelectArticle(sf, 0, 1);
                Click(sf, "MenuItem_Close");
            });
            Menu("MenuItem_Profit");
        }

        /// <summary>
        /// Расходы: форма расходов статьи "Личные финансы / Продукты"
        /// </summary>
        protected void InCostForm(Action<CostForm> act)
        {
            When<SelectCostArticleForm>(sf =>
            {
                When<CostForm>(cf =>
                {
                    act(cf);
                    Click(cf, "MenuItem_Close");
                });
                // Indexes (0, 0) pick the first child of the first top-level node.
                SelectArticle(sf, 0, 0);
                Click(sf, "MenuItem_Close");
            });
            Menu("MenuItem_Cost");
        }

        /// <summary>
        /// Сумма из текста вида "1000,00 UAH" или "1 000,00"
        /// </summary>
        protected static decimal Money(string text)
        {
            // Only the text before the first space is parsed, with the comma turned into a point:
            // "1000,00 UAH" becomes "1000.00" and then 1000.00.
            string s = text.Split(' ')[0].Replace(',', '.');
            return decimal.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Кнопка "Печать" формы: просмотр страниц из списка формы strList, масштаб, печать, закрытие
        /// </summary>
        protected void CheckPrintPreview(Form form, string strList)
        {
            Click(form, "btnPrint");
            // The print button must stay disabled while the preview is open and be enabled again
            // once it closes. Single needs exactly one preview window to be open when the click
            // returns.
            Assert.That(Ctl<Button>(form, "btnPrint").Enabled, Is.False);
            PrintPreviewForm pv = Application.OpenForms.OfType<PrintPreviewForm>().Single();
            PrintPreviewControl ctrl = Ctl<PrintPreviewControl>(pv, "printpreviewctrlPreviewDocument");
            pv.Refresh();
            Application.DoEvents();
            // Refresh and DoEvents let the preview render so that the page-count label is set. The
            // pattern needs at least one page.
            Assert.That(Ctl<ToolStripStatusLabel>(pv, "toolStripStatusLabel_TotalPage").Text, Does.Match("Всего страниц: [1-9]"));

            ((ToolStripMenuItem)Field(pv, "toolStripMenuItem_200")).PerformClick();
            // The 200% menu item must set the control's zoom to 2.0.
            Assert.That(ctrl.Zoom, Is.EqualTo(2.0));

            // Printing is checked against the system queue, which must hold exactly one more job
            // after the print button is pressed.
            int iJobs = PrinterJobs();
            ((ToolStripButton)Field(pv, "toostripbtnPrint")).PerformClick();
            Assert.That(PrinterJobs(), Is.EqualTo(iJobs + 1));

            // строки страницы - из списка формы: с точками вместо его текстов на странице меньше краски
            int iInk = Ink(ctrl.Document);
            foreach (ListViewItem item in Ctl<ListView>(form, strList).Items)
                foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
                    sub.Text = ".";
            Assert.That(Ink(ctrl.Document), Is.LessThan(iInk));

            pv.Close();
            Assert.That(Ctl<Button>(form, "btnPrint").Enabled, Is.True);
        }

        private static int PrinterJobs()
        {
            // lpstat -W all -o lists every job, finished or not, one per line, and the count of
            // non-empty lines is taken as the job count. lpstat must therefore be on the PATH.
            var psi = new System.Diagnostics.ProcessStartInfo("lpstat", "-W all -o") { RedirectStandardOutput = true, UseShellExecute = false };
            using (var p = System.Diagnostics.Process.Start(psi))
            {
                string strOut = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return strOut.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
            }
        }

        /// <summary>
        /// Число темных точек первой страницы документа (через PreviewPrintController)
        /// </summary>
        private static int Ink(System.Drawing.Printing.PrintDocument doc)
        {
            // Assigning a PreviewPrintController and calling Print renders the pages to images
            // instead of a printer. This runs the document's print handlers again, so the current
            // list texts are used.
            var preview = new System.Drawing.Printing.PreviewPrintController();
            doc.PrintController = preview;
            doc.Print();
            System.Drawing.Image page = preview.GetPreviewPageInfo()[0].Image;
            using (var bmp = new System.Drawing.Bitmap(page.Width, page.Height))
            {
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                {
                    // The page is drawn over white so that transparent areas count as light, not
                    // dark.
                    g.Clear(System.Drawing.Color.White);
                    g.DrawImage(page, 0, 0, page.Width, page.Height);
                }
                int n = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
                            n++;
                return n;
            }
        }

        /// <summary>
        /// Меню - Отчеты: тип отчета (номер в списке), параметры, окно отчета
        /// </summary>
        protected void Report<TParam, TView>(int type, Action<TParam> param, Action<TView> view) where TParam : Form where TView : Form
        {
            // All three handlers are registered before the menu click. The type dialog picks its
            // entry by index, then param and view run on the parameter form and on the report form
            // in turn.
            When<ReportTypesForm>(f =>
            {
                Ctl<ComboBox>(f, "cbReportTypes").SelectedIndex = type;
                Click(f, "MenuItem_OK");
            });
            When(param);
            When(view);
            Menu("MenuItem_Report");
        }

        /// <summary>
        /// Итоговый отчет по всем статьям первой деятельности за 2008 год
        /// </summary>
        protected void TotalReportFor2008(TotalReportParamForm pf)
        {
            When<TotalReportPeriodForm>(f =>
            {
                // SelectedItem is matched with Equals against the combo items, so this selects the
                // year only if the items hold it as an int.
                Ctl<ComboBox>(f, "cbYear").SelectedItem = 2008;
                Click(f, "MenuItem_OK");
            });
            // The period is set first; OK on the parameter form then builds the report.
            Click(pf, "btnPeriod");
            Click(pf, "MenuItem_OK");
        }

        /// <summary>
        /// Динамический отчет: Личные финансы / Основная зарплата, 2008 год по кварталам
        /// </summary>
        protected void SalaryBy2008Quarters(DynReportParamForm pf)
        {
            // cbArticles index 2 is chosen before the period dialog.
            // DynamicProfitReportByQuartersAndDiagram compares the result with the rows of
            // ArticleID 2.
            Ctl<ComboBox>(pf, "cbArticles").SelectedIndex = 2;
            When<DynReportPeriodForm>(f =>
            {
                Ctl<ComboBox>(f, "cbYear").SelectedItem = 2008;
                Ctl<ComboBox>(f, "cbDetailPeriod").SelectedIndex = 0;
                Click(f, "MenuItem_OK");
            });
            Click(pf, "btnPeriod");
            Click(pf, "MenuItem_OK");
        }

        /// <summary>
        /// Produces invariant two-decimal text, e.g. 1234.5 becomes "1234.50"; expected report
        /// values are compared in this form.
        /// </summary>
        protected static string Fixed(decimal d) { return d.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture); }

        /// <summary>
        /// Whole-year bounds passed to SetPeriod by the print tests.
        /// </summary>
        protected static readonly DateTime Start2008 = new DateTime(2008, 1, 1);
        protected static readonly DateTime End2008 = new DateTime(2008, 12, 31);
    }

    /// <summary>
    /// Gives LINQ access to a DataTable's rows. Rows is lazy, so each enumeration reads the table
    /// as it is at that moment.
    /// </summary>
    public class DataTableAccess
    {
        public readonly System.Data.DataTable Table;
        public DataTableAccess(System.Data.DataTable table) { Table = table; }
        public IEnumerable<System.Data.DataRow> Rows { get { return Table.Rows.Cast<System.Data.DataRow>(); } }
    }
}
