/*
 * Opens the single shared main form of the spec tool on the "CATA.CataTool" message, owned by the
 * CAD main window. That window is fetched once through the "GetAutoCADMainWindow" message and
 * cached in a static field. The form is also kept in a static field, so every handler instance
 * reuses the same form.
 */
using System;
using Pelretec.Msg;
using System.Windows.Forms;

namespace Pelretec.SpecTransaction
{
    public class MessageHandler
    {   
        /// <summary>
        /// 取的cad主窗口
        /// </summary>
        /// <returns>cad主窗口</returns>
        static System.Windows.Forms.IWin32Window ms_cadMainWnd;
        public static System.Windows.Forms.IWin32Window GetCadMainWnd()
        {
            if (ms_cadMainWnd == null)
            {
                // Only the first call sends the message. If Returns[0] is not an IWin32Window, the
                // field stays null and the next call asks again.
                Pelretec.Msg.Message msg = new Pelretec.Msg.Message("GetAutoCADMainWindow").Invoke();
                ms_cadMainWnd = msg.Returns[0] as System.Windows.Forms.IWin32Window;
            }
            return ms_cadMainWnd;
        }

        /// <summary>
        /// 响应显示指定模式设计界面
        /// </summary>
        [RegisterMessage("CATA.CataTool")]
        public void OnCataTool()
        {
            try
            {
                if (ms_formMain == null)
                {
                    ms_formMain = new Pelretec.SpecTransaction.UI.FormMain();
                }

                if (!ms_formMain.Visible) //窗口未打开则显示
                {
                    ms_formMain.Show(GetCadMainWnd());
                }
                else if (ms_formMain.WindowState == FormWindowState.Minimized) //窗口最小化则还原
                {
                    ms_formMain.WindowState = FormWindowState.Normal;
                }
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        private static Pelretec.SpecTransaction.UI.FormMain ms_formMain;
    }
}
