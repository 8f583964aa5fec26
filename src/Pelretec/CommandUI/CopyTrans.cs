/*
 * Copies the nodes selected in the active project's active module to PelretecClipboard; any
 * exception is logged through ErrorManager and its message is shown in a message box.
 */
using System;
using Pelretec.FrameWork;
using System.Windows.Forms;

namespace Pelretec.CommandUI
{
    static class CopyTrans
    {
        public static void Execute()
        {
            try
            {
                PelretecClipboard.Copy(Pelretec.FrameWork.Application.Instance().ActiveProject.ActiveModule.SelectNodes);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
