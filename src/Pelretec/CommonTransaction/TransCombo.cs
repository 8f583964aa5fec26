/*
 * Runs a list of undoable commands as one. Execute stops at the first failure, undoes the ones
 * already run in reverse order and returns false. After each complete run the list is reversed, so
 * the next Undo or Redo walks it from the last command and then reverses it again.
 */
namespace Pelretec.CommonTransaction
{
    using System;
    using System.Collections.Generic;

    internal class TransCombo : IUndoCommand
    {
        private List<IUndoCommand> m_commandList;

        public void Add(IUndoCommand com)
        {
            this.CommandList.Add(com);
        }

        /// <summary>
        /// Example with A, B, C: Execute runs A, B, C and leaves C, B, A; Undo runs C, B, A and
        /// restores A, B, C; Redo runs A, B, C. If B fails, only A is undone and the order stays
        /// unchanged.
        /// </summary>
        public bool Execute()
        {
            List<IUndoCommand> list = new List<IUndoCommand>();
            foreach (IUndoCommand command in this.CommandList)
            {
                if (command.Execute())
                {
                    list.Add(command);
                    continue;
                }
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    list[i].Undo();
                }
                return false;
            }
            this.Reverse();
            return true;
        }

        public void Redo()
        {
            foreach (IUndoCommand command in this.CommandList)
            {
                command.Redo();
            }
            this.Reverse();
        }

        private void Reverse()
        {
            int count = this.CommandList.Count;
            for (int i = 0; i < (count / 2); i++)
            {
                IUndoCommand command = this.m_commandList[i];
                this.CommandList[i] = this.CommandList[(count - 1) - i];
                this.CommandList[(count - 1) - i] = command;
            }
        }

        public void Undo()
        {
            foreach (IUndoCommand command in this.CommandList)
            {
                command.Undo();
            }
            this.Reverse();
        }

        /// <summary>
        /// Created on first use; Reverse reads the field directly only after CommandList has made
        /// sure it exists.
        /// </summary>
        protected List<IUndoCommand> CommandList
        {
            get
            {
                if (this.m_commandList == null)
                {
                    this.m_commandList = new List<IUndoCommand>();
                }
                return this.m_commandList;
            }
        }
    }
}
