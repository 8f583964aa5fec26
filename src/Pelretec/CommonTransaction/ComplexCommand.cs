/*
 * Groups several IUndoCommand objects so they act as one command. Execute runs them in list order
 * and stops at the first failure, Redo walks the list forwards, and Undo walks it backwards.
 * CommandManager reuses the protected list as its history.
 */
using System.Collections.Generic;

namespace Pelretec.CommonTransaction
{
    /// <summary>
    /// 复合命令，一个大命令中包括几个命令
    /// </summary>
    public class ComplexCommand : IUndoCommand
    {
        protected List<IUndoCommand> m_commandList = new List<IUndoCommand>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ComplexCommand()
        {
            m_commandList.Clear();
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        /// <returns>执行成功与否</returns>
        public virtual bool Execute()
        {
            // If the command at index i fails, commands i down to 0 are undone, including the one
            // that just failed, and false is returned.
            for (int i = 0; i < m_commandList.Count; i++)
            {
                if (!m_commandList[i].Execute())
                {
                    // 撤销该命令已经进行过的操作
                    for (int j = i; j >= 0; j--)
                    {
                        m_commandList[j].Undo();
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 再执行
        /// </summary>
        public virtual void Redo()
        {
            for (int i = 0; i < m_commandList.Count; i++)
            {
                m_commandList[i].Redo();
            }             
        }

        /// <summary>
        /// 撤销
        /// </summary>
        public virtual void Undo()
        {
            // Reverse order, so later commands are undone before the ones they were added after.
            for (int i = (m_commandList.Count-1); i >= 0; i--)
            {
                m_commandList[i].Undo(); 
            }             
        }

        public void Add(IUndoCommand cmd)
        {
            m_commandList.Add(cmd);
        }
    }
}
