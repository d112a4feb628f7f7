using System;
using System.IO;
using System.Windows.Forms;

namespace CommonLib.LOG
{
    public enum LogLevel { Trace, INFO, WARNING, Error, ERROR }

    /// <summary>
    /// Appends time, level and text to a daily file under .\Log\; callers log from timers and tasks.
    /// </summary>
    public class LogStorage
    {
        public static LogStorage Logs { get; } = new LogStorage();

        private readonly object sync = new object();

        public void Add(LogLevel level, string text)
        {
            lock (sync)
            {
                Directory.CreateDirectory("Log");
                File.AppendAllText(Path.Combine("Log", DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                    string.Format("{0:HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, level, text, Environment.NewLine));
            }
        }

        /// <summary>
        /// Logs each click of the buttons and check boxes of the control, found recursively.
        /// </summary>
        public void HookAllCtrlLogHandler(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (c is Button || c is CheckBox)
                    c.Click += (s, e) => Add(LogLevel.INFO, ((Control)s).FindForm()?.Name + " 点击 " + ((Control)s).Text);
                HookAllCtrlLogHandler(c);
            }
        }
    }
}
