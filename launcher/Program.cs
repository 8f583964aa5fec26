/*
 * Starts the program by showing the login form and running the Windows Forms message loop until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace Pelretec.ProgramLogin
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // Enabling visual styles must come before any form is created so that its controls
            // pick them up.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new LoginForm());
        }
    }
}
