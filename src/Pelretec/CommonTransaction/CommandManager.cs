/*
 * Keeps a linear undo/redo history of IUndoCommand objects in the list inherited from
 * ComplexCommand. m_curCommandIndex points at the last applied command and is -1 when none is
 * applied. Add discards every command after that index before appending, so a new command made
 * after some undos drops the redo branch. The list is capped at N by evicting the oldest entry.
 * Redo and Undo move the index one step, call that command's own Redo or Undo, then raise
 * UndoRedoStatus with the new (canRedo, canUndo) pair; both send a "RefreshAutoCAD" message even
 * when nothing moved.
 */
using System;

namespace Pelretec.CommonTransaction
{
    public class CommandManager : ComplexCommand
    {
        public delegate void UndoRedoEventDelegate(bool redo, bool undo);

        private Pelretec.FrameWork.Module m_module;
        private UndoRedoEventDelegate m_undoRedoStatus;

        #region 属性 事件
        public event UndoRedoEventDelegate UndoRedoStatus
        {
            add
            {
                m_undoRedoStatus += value;
            }
            remove
            {
                m_undoRedoStatus -= value;
            }
        }

        public CommandManager(Pelretec.FrameWork.Module module)
        {
            m_module = module;
        }

        public CommandManager()
        {
            m_module = null;
        }
        #endregion

        #region 实现类方法
        protected const int N = 5000;
        /// <summary>
        /// Index of the last applied command. -1 means nothing can be undone, and Count-1 means
        /// nothing can be redone.
        /// </summary>
        private int m_curCommandIndex = -1;

        public void Add(IUndoCommand cmd)
        {
            // Example: with 5 commands and the index at 2 after two undos, the index becomes 3 and
            // the loop removes entries 3 and 4. The new command then lands at index 3.
            m_curCommandIndex++;
            // 从最后执行命令往前删除命令，将队列整理在控制范围
            while (m_curCommandIndex != m_commandList.Count)
            {
                m_commandList.RemoveAt(m_curCommandIndex);
            }

            m_commandList.Add(cmd);
            ControlCommandNumber();

            if (null != m_undoRedoStatus)
                // 激发事件
                m_undoRedoStatus(CanRedo(), CanUndo());
        }

        protected void ControlCommandNumber()
        {
            int curCommandNums = m_commandList.Count;
            // Add appends one command at a time, so at most one entry is over the cap. After index
            // 0 is dropped, the newest command sits at N-1.
            if (curCommandNums > N)
            {
                // 删除第一个
                m_commandList.RemoveAt(0);
                // 因为删除一个，所以当前位置必须重新调整
                m_curCommandIndex = N - 1;
            }
        }
        #endregion

        public void Clear()
        {
            // The index is reset before the handlers run, so they receive false for both redo and
            // undo. A handler exception here is logged through ErrorManager instead of
            // propagating, unlike in Add, Undo and Redo.
            m_curCommandIndex = -1;
            m_commandList.Clear();
            try
            {
                if (null != m_undoRedoStatus)
                    m_undoRedoStatus(CanRedo(), CanUndo());
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        #region IUndoCommand 成员
        /// 防止与 Redo、Undo方法冲突
        public override bool Execute()
        {
            // Overrides ComplexCommand.Execute, which would run every stored command again and
            // undo all of them on a failure.
            return true;
        }

        /// <summary>
        /// 重做
        /// </summary>
        public override void Redo()
        {
            if (CanRedo())
            {
                ++m_curCommandIndex;
                m_commandList[m_curCommandIndex].Redo();
                if (null != m_undoRedoStatus)
                    m_undoRedoStatus(CanRedo(), CanUndo());
            }

            Pelretec.Msg.Message msgTra = new Pelretec.Msg.Message("RefreshAutoCAD");
            msgTra.Invoke();
        }

        /// <summary>
        /// 撤销
        /// </summary>
        public override void Undo()
        {
            if (CanUndo())
            {
                // Post-decrement undoes the command at the current index, then leaves the index on
                // the one before it; for example, index 0 undoes the first command and leaves -1.
                m_commandList[m_curCommandIndex--].Undo();
                if (null != m_undoRedoStatus)
                    m_undoRedoStatus(CanRedo(), CanUndo());
            }

            Pelretec.Msg.Message msgTra = new Pelretec.Msg.Message("RefreshAutoCAD");
            msgTra.Invoke();

        }

        /// <summary>
        /// 命令是否可以继续执行
        /// </summary>
        /// <returns></returns>
        public bool CanRedo()
        {
            // Example: with 3 commands and the index at 2, 3 < 3 is false; after one undo, 2 < 3
            // is true.
            return ((m_curCommandIndex + 1) < (m_commandList.Count));
        }

        /// <summary>
        /// 命令是否可以返回
        /// </summary>
        /// <returns></returns>
        public bool CanUndo()
        {
            // -1，当未进行任何操作的时候，此时没办法再返回。
          return (m_curCommandIndex >= 0);
        }
        #endregion 

    }

}
