/*
 * Thin wrappers over MessageBox.Show for the editor's prompts. Both overloads accept the key
 * argument, but it does not change the box shown.
 */
using System.Windows.Forms;

namespace Pelretec.SymbolsEditor
{
    /// <summary>
    /// 编辑器的提示，按键值(如 "SP"、"EP"、"TAPPING")发出。
    /// </summary>
    public static class FormInformation
    {
        public enum Buttons
        {
            eOK,
            eOKCancel,
        }

        /// <summary>
        /// 确定/取消的提示
        /// </summary>
        public static DialogResult ShowMessage(IWin32Window owner, string strKey, string strMessage)
        {
            // The short form always shows OK and Cancel with the information icon, under the
            // editor's fixed caption.
            return ShowMessage(owner, strKey, "Pdmax符号编辑器", strMessage, Buttons.eOKCancel, false);
        }

        public static DialogResult ShowMessage(IWin32Window owner, string strKey, string strCaption, string strMessage, Buttons buttons, bool bWarning)
        {
            // eOK gives only an OK button, and any other value gives OK and Cancel.
            return MessageBox.Show(owner, strMessage, strCaption,
                buttons == Buttons.eOK ? MessageBoxButtons.OK : MessageBoxButtons.OKCancel,
                bWarning ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }
    }
}
