/*
 * Test harness for the WinForms viewer. Ui drives the message loop from the test thread and
 * answers modal windows from a timer, and Viewer wraps fmMain, reaching its private fields and
 * methods through reflection. Parallel test runs are switched off because Answer inspects every
 * open form of the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PointPickViewer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PointPickViewer.Tests
{
    /// <summary>
    /// Pumps the message loop and answers the modal windows that a step opens.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Non-public is included so that the designer's private control fields can be read.
        /// </summary>
        private const BindingFlags ALL = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static string Data(string sName)
        {
            // Test data is looked up in the data folder under the test's base directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", sName);
        }

        public static string TempDir()
        {
            // Each call makes a new, empty folder; it is not removed here.
            string sDir = Path.Combine(Path.GetTempPath(), "ppv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            return sDir;
        }

        public static void Pump(int iMs = 50)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // The do-while runs DoEvents at least once, even for iMs = 0. The 5 ms sleep keeps the
            // loop from spinning.
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (sw.ElapsedMilliseconds < iMs);
        }

        public static void WaitFor(Func<bool> fnDone, int iMs = 15000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // A condition that is already true returns at once. Otherwise the test fails after
            // iMs, 15 s by default.
            while (!fnDone())
            {
                Assert.True(sw.ElapsedMilliseconds < iMs, "timed out");
                Pump(20);
            }
        }

        /// <summary>
        /// Runs fnAct; each modal window that opens meanwhile is answered by the next of
        /// arrAnswer (Cancel when none is left). Returns their texts (a message box's message).
        /// </summary>
        public static List<string> Answer(Action fnAct, params Action<Form>[] arrAnswer)
        {
            List<string> listSeen = new List<string>();
            HashSet<Form> setDone = new HashSet<Form>();
            int iNext = 0;
            // A WinForms timer ticks on this thread, so it fires while fnAct sits inside a
            // dialog's modal loop. Windows opened after fnAct returns are not answered, because
            // the timer is disposed by then.
            using (System.Windows.Forms.Timer tm = new System.Windows.Forms.Timer() { Interval = 100 })
            {
                tm.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible && !setDone.Contains(x)).ToList())
                    {
                        // setDone keeps a form that is still closing from being answered again on
                        // a later tick.
                        setDone.Add(f);
                        FieldInfo fi = f.GetType().GetField("msgbox_text", ALL);
                        // A form with a msgbox_text field reports that message; any other form
                        // reports its title.
                        listSeen.Add(fi != null ? (string)fi.GetValue(f) : f.Text);
                        // Answers are used in the order the windows open.
                        if (iNext < arrAnswer.Length) arrAnswer[iNext++](f);
                        else f.DialogResult = DialogResult.Cancel;
                    }
                };
                tm.Start();
                fnAct();
            }
            return listSeen;
        }

        public static readonly Action<Form> Ok = f => f.DialogResult = DialogResult.OK;
        public static readonly Action<Form> Yes = f => f.DialogResult = DialogResult.Yes;
        public static readonly Action<Form> No = f => f.DialogResult = DialogResult.No;
        public static readonly Action<Form> Cancel = f => f.DialogResult = DialogResult.Cancel;

        /// <summary>
        /// Answers a file dialog with sPath.
        /// </summary>
        public static Action<Form> FileName(string sPath)
        {
            return f =>
            {
                // Types the path into the first combo box that is not a drop-down list, then
                // presses the button labelled Save or Open.
                Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = sPath;
                Controls(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }

        public static IEnumerable<Control> Controls(Control ctl)
        {
            // Depth first, with each parent yielded before its children.
            foreach (Control c in ctl.Controls)
            {
                yield return c;
                foreach (Control k in Controls(c)) yield return k;
            }
        }

        public static T Field<T>(object obj, string sName)
        {
            // An unknown field name makes GetField return null, and the call then throws.
            return (T)obj.GetType().GetField(sName, ALL).GetValue(obj);
        }
    }

    /// <summary>
    /// The main window made as Program makes it, reached through reflection.
    /// </summary>
    internal sealed class Viewer : IDisposable
    {
        private const BindingFlags ALL = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly fmMain Form;

        public Viewer(params string[] args)
        {
            Form = new fmMain(args);
            // The 100 ms of pumping lets the form's start-up work run before the test looks at it.
            Ui.Pump(100);
        }

        public object Call(string sName, params object[] args)
        {
            // The method is matched by name and argument count; two overloads with the same count
            // would make Single throw.
            MethodInfo m = typeof(fmMain).GetMethods(ALL).Single(x => x.Name == sName && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(Form, args);
            }
            catch (TargetInvocationException ex)
            {
                // The inner exception is rethrown so that a test sees the handler's own exception.
                throw ex.InnerException;
            }
        }

        public T Get<T>(string sName)
        {
            return Ui.Field<T>(Form, sName);
        }

        public void Set(string sName, object value)
        {
            typeof(fmMain).GetField(sName, ALL).SetValue(Form, value);
        }

        public string Log
        {
            get { return Get<TextBox>("txtLog").Text; }
        }

        public void Click(string sButton)
        {
            Get<Button>(sButton).PerformClick();
            // The short pump lets messages posted by the click run.
            Ui.Pump();
        }

        /// <summary>
        /// Drops the files on the file list, as a drag from a file manager does.
        /// </summary>
        public List<string> Drop(params string[] arrFile)
        {
            DataGridView dgv = Get<DataGridView>("dgvFileList");
            DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, arrFile), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
            // The grid's private drop handler is called with a FileDrop data object. Every message
            // box is answered OK and its text returned.
            return Ui.Answer(() => Call("dgvFileList_DragDrop", dgv, e), Ui.Ok);
        }

        public void Dispose()
        {
            if (!Form.IsDisposed)
            {
                // No is answered to any save prompt, so no file dialog opens during cleanup. A
                // form that is already disposed is skipped.
                Ui.Answer(() => Form.Close(), Ui.No);
                Form.Dispose();
            }
            // Pending messages are drained even when the form is already gone.
            Ui.Pump();
        }
    }
}
