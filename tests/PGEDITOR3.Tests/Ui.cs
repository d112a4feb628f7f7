using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace PGEDITOR3.Tests
{
    /// <summary>
    /// Runs each test on its own STA thread in a fresh copy of the sample run folder, and answers
    /// modal dialogs with a WinForms timer that finds them in Application.OpenForms.
    /// </summary>
    static class Ui
    {
        public static void Run(Action body)
        {
            Exception error = null;
            string home = Environment.CurrentDirectory;
            var thread = new Thread(() =>
            {
                try
                {
                    NewRunFolder();
                    body();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                    string run = Environment.CurrentDirectory;
                    Environment.CurrentDirectory = home;
                    try { Directory.Delete(run, true); } catch (IOException) { }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) ExceptionDispatchInfo.Capture(error is TargetInvocationException && error.InnerException != null ? error.InnerException : error).Throw();
        }

        /// <summary>
        /// A copy of sample/mtp as the current folder, with the MTP link to mtp.
        /// </summary>
        static void NewRunFolder()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "sample"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            string run = Path.Combine(Path.GetTempPath(), "pgeditor3-" + Guid.NewGuid().ToString("N"));
            string demo = Path.Combine(run, "mtp", "Demo");
            Directory.CreateDirectory(demo);
            foreach (string file in Directory.GetFiles(Path.Combine(root, "sample", "mtp", "Demo")))
                File.Copy(file, Path.Combine(demo, Path.GetFileName(file)));
            Process.Start("ln", "-s mtp " + Path.Combine(run, "MTP")).WaitForExit();
            Environment.CurrentDirectory = run;
        }

        public static string Demo(string file) => Path.Combine(Environment.CurrentDirectory, "mtp", "Demo", file);

        /// <summary>
        /// Calls a form's private handler as its control's event would.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == method && x.GetParameters().Length == (args.Length == 0 ? 2 : args.Length));
            return m.Invoke(target, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Press(Form form, string button)
        {
            Control c = form.Controls.Find(button, true)[0];
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// When a form that fits is shown, runs answer on it once (from a WinForms timer, so it also
        /// runs inside a modal dialog's loop).
        /// </summary>
        public static void WhenShown(Func<Form, bool> fits, Action<Form> answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && fits(f));
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            WhenShown(f => f is T, f => answer((T)f));
        }

        /// <summary>
        /// Answers the next message box with OK and keeps its text.
        /// </summary>
        public static Func<string> AnswerMessageBox()
        {
            string text = null;
            WhenShown(f => f.GetType().Name == "MessageBoxForm", f => { text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f); f.DialogResult = DialogResult.OK; f.Close(); });
            return () => text;
        }

        public static void Pump(Func<bool> until, int ms = 3000)
        {
            var watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
