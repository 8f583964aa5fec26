/*
 * Keeps a list of CAD command names to switch off and back on together. Names are lowercased and
 * stored once through AddUndefineCommand and removed through RemoveRedefineCommand.
 * UndefineAllCommand and RedefineAllCommand send undefine or redefine for each name to the current
 * document and set two menu flags. A boolean stops either of them from running twice in a row, and
 * the message handlers share one static instance.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec;

namespace DaldaZo
{
    internal class ReplaceCadCommandManager
    {
        /// <summary>
        /// Lowercasing on both add and remove keeps LINE and line as one entry.
        /// </summary>
        IList<string> m_List = new List<string>();

        IGrDocument GetDocument()
        {
            return Application.DocumentManager.CurrentDocument;
        }

        #region Redefine，undefine cad命令

        /// <summary>
        /// 对一些需要重新定义的CAD的命令进行保存
        /// </summary>
        /// <param name="command"></param>
        public void AddUndefineCommand(string command)
        {
            string strComand = command.ToLower();
            if (!m_List.Contains(strComand))
            {
                m_List.Add(strComand);
            }
        }

        /// <summary>
        /// 取消所有CAD命令
        /// </summary>
        bool m_bUndefineCommand = false;
        /// <summary>
        /// The flag starts false, as the CAD system starts with all its commands defined, so a
        /// first call switches them off.
        /// </summary>
        public void UndefineAllCommand()
        {
            if (m_bUndefineCommand)
            {
                return;
            }

            // The flag is set before anything is sent, so the commands count as switched off even
            // if some sends fail.
            m_bUndefineCommand = true;
            foreach (string strCommand in m_List)
            {
                try
                {
                    // The undefine command and the name are each ended by a newline acting as
                    // Enter. A failure on one name is logged, and the loop goes on with the rest.
                    GetDocument().SendStringToExecute("undefine\n" + strCommand + "\n", false, false, false);
                }
                catch (Exception)
                {
                    ErrorManager.Error(strCommand + "执行undefin命令不正确");
                }
            }
            // The menu flags follow the state: 屏蔽CAD命令 is on and 使用CAD命令 is off here, and
            // RedefineAllCommand sets them the other way round.
            PelretecMenuManager.Instance().EnableFlag("屏蔽CAD命令", true);
            PelretecMenuManager.Instance().EnableFlag("使用CAD命令", false);
        }

        /// <summary>
        /// 把不进行替换的命令从列表中删除
        /// </summary>
        /// <param name="command"></param>
        public void RemoveRedefineCommand(string command)
        {
            string strCommand = command.ToLower();
            if (m_List.Contains(strCommand))
            {
                m_List.Remove(strCommand);
            }
        }
        /// <summary>
        /// 恢复所有CAD命令
        /// </summary>
        public void RedefineAllCommand()
        {
            // Does nothing unless the commands are switched off, as they are not at the start.
            if (!m_bUndefineCommand)
            {
                return;
            }

            m_bUndefineCommand = false;
            foreach (string strCommand in m_List)
            {
                try
                {
                    // Redefine is given the dot-prefixed name, for example .line, which in AutoCAD
                    // addresses the built-in command even while it is undefined.
                    GetDocument().SendStringToExecute("redefine\n" + "." + strCommand + "\n", false, false, false);
                }
                catch (Exception)
                {
                    ErrorManager.Error(strCommand + "执行redefin命令不正确");
                }
            }

            PelretecMenuManager.Instance().EnableFlag("屏蔽CAD命令", false);
            PelretecMenuManager.Instance().EnableFlag("使用CAD命令", true);
        }
        #endregion

        /// <summary>
        /// Public static field, created when the type is first used. The message handlers reach the
        /// shared command list through it.
        /// </summary>
        public static ReplaceCadCommandManager Instance = new ReplaceCadCommandManager();
    }
}
