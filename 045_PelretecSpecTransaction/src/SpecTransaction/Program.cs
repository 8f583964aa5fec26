using System;
using System.Windows.Forms;
using Pelretec.Windows.Forms;
using Pelretec.SpecTransaction.UI;

namespace SpecTransaction
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // These must be called before any window is created, which is why they come before
            // Application.Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
