using System;
using System.Linq;
using System.Windows.Forms;

namespace PGEDITOR3
{
    static class Program
    {
        /// <summary>
        /// "/admin" on the command line enables the pin map's SAVE and Apply.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain { IsAdmin = args.Contains("/admin") });
        }
    }
}
