/*
 * Menu handlers for PDMS macros. Each one asks for a file through a dialog that offers .mac files
 * first and all files second, and returns at once when no file comes back. Otherwise it runs the
 * NodeMacro work through Run, which logs any exception and shows its message, so no handler lets
 * an exception reach the menu.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Plugin.PdmsMacro
{
    /// <summary>
    /// The menu's PDMS macro jobs: each asks for its file, then hands it to NodeMacro. A failure is
    /// reported and shown; nothing is written or read when the dialog is cancelled.
    /// </summary>
    static class PdmsMacro
    {
        private const string MACRO_FILTER = "PDMS宏文件(*.mac)|*.mac|所有文件(*.*)|*.*";

        /// <summary>
        /// 输出节点及其子节点的宏
        /// </summary>
        public static void SaveMacro(NodeObject node)
        {
            string strFile = AskSaveFile(node.Name);
            if (strFile == null)
                return;
            Run(delegate { new NodeMacro(node).WriteToFile(strFile); });
        }

        /// <summary>
        /// 输出选择集的宏
        /// </summary>
        public static void SaveMacro(SelectSet nodes)
        {
            string strFile = AskSaveFile(null);
            if (strFile == null)
                return;
            Run(delegate { new NodeMacro(nodes).WriteToFile(strFile); });
        }

        /// <summary>
        /// 读入宏文件
        /// </summary>
        public static void ImportMacro(NodeObject node)
        {
            string strFile = AskOpenFile();
            if (strFile == null)
                return;
            Run(delegate { new NodeMacro(strFile); });
        }

        /// <summary>
        /// 读入规则宏文件
        /// </summary>
        public static void ImportPdmsRules(NodeObject node)
        {
            string strFile = AskOpenFile();
            if (strFile == null)
                return;
            Run(delegate { NodeMacro.ImportPdmsRules(strFile); });
        }

        private static string AskSaveFile(string strName)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = MACRO_FILTER;
                if (!string.IsNullOrEmpty(strName))
                    dlg.FileName = strName.TrimStart('/') + ".mac";
                // Null means the dialog was cancelled, and every caller returns on null before any
                // file is used.
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
            }
        }

        private static string AskOpenFile()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = MACRO_FILTER;
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
            }
        }

        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
