/*
 * Cuts the active module's selected nodes to the clipboard, reporting any failure instead of
 * letting it escape.
 */
using System;
using Pelretec.FrameWork;
using System.Windows.Forms;

namespace Pelretec.CommandUI
{
    /// <summary>
    /// 剪切事务类
    /// </summary>
    static class CutClipTrans
    {
        public static void Execute()
        {
            try
            {
                PelretecClipboard.CutClip(Pelretec.FrameWork.Application.Instance().ActiveProject.ActiveModule.SelectNodes);
            }
            catch (Exception ex)
            {
                // Log the failure, then tell the user its message.
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
