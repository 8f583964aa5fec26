// Host part of the user32 stand-in (stubs/User32): the plug-in's user32.dll calls arrive here
// and act on the host's WinForms window that has the handle. Register() is called once when the
// host starts.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Host
{
    public static class User32Host
    {
        private const int EnableWindow = 1;
        private const int ShowWindow = 2;
        private const int SetFocus = 3;
        private const int PostMessage = 4;

        private delegate IntPtr Handler(int function, IntPtr hwnd, IntPtr arg, IntPtr wParam, IntPtr lParam);

        // Kept in a field so that the delegate the native side holds is never collected.
        private static readonly Handler s_handler = Handle;

        // By the stand-in's file name: Mono maps the name user32.dll to a library of its own.
        [DllImport("libuser32")]
        private static extern void user32_set_handler(Handler handler);

        /// <summary>Hands the user32 stand-in its handler; without the stand-in nothing is done.</summary>
        public static void Register()
        {
            try
            {
                user32_set_handler(s_handler);
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
        }

        private static IntPtr Handle(int function, IntPtr hwnd, IntPtr arg, IntPtr wParam, IntPtr lParam)
        {
            Control control = Control.FromHandle(hwnd);
            if (control == null)
            {
                return IntPtr.Zero;
            }
            switch (function)
            {
                case EnableWindow:
                    {
                        bool wasDisabled = !control.Enabled;
                        control.Enabled = arg != IntPtr.Zero;
                        return (IntPtr)(wasDisabled ? 1 : 0);
                    }
                case ShowWindow:
                    {
                        bool wasVisible = control.Visible;
                        Show(control, arg.ToInt32());
                        return (IntPtr)(wasVisible ? 1 : 0);
                    }
                case SetFocus:
                    {
                        Form form = control.FindForm();
                        Control previous = form != null ? form.ActiveControl : null;
                        control.Focus();
                        return previous != null ? previous.Handle : IntPtr.Zero;
                    }
                case PostMessage:
                    {
                        // Called on any thread: the message waits in the window thread's queue
                        // and reaches the control's WndProc there.
                        Message message = Message.Create(hwnd, arg.ToInt32(), wParam, lParam);
                        try
                        {
                            control.BeginInvoke(new MethodInvoker(() => control.WindowTarget.OnMessage(ref message)));
                        }
                        catch (InvalidOperationException)
                        {
                            return IntPtr.Zero;
                        }
                        return (IntPtr)1;
                    }
                default:
                    return IntPtr.Zero;
            }
        }

        // The SW_ commands: 0 hide, 2 and 6 minimize, 3 maximize, 1 and 9 restore, others show.
        private static void Show(Control control, int command)
        {
            Form form = control as Form;
            if (command == 0)
            {
                control.Hide();
                return;
            }
            control.Show();
            if (form == null)
            {
                return;
            }
            if (command == 2 || command == 6)
            {
                form.WindowState = FormWindowState.Minimized;
            }
            else if (command == 3)
            {
                form.WindowState = FormWindowState.Maximized;
            }
            else if (command == 1 || command == 9)
            {
                form.WindowState = FormWindowState.Normal;
            }
        }
    }
}
