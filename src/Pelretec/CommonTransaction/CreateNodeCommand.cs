/*
 * Creates a node under an owner as an undoable command: Execute and Redo insert and save it, and
 * Undo removes it. The constructors fix the insertion index from the owner's current child list.
 */
namespace Pelretec.CommonTransaction
{
    using Pelretec.FrameWork;
    using System;

    public class CreateNodeCommand : CreateAndeRemoveCommand
    {
        private bool m_bIsImport;

        public CreateNodeCommand(NodeObject curNode, NodeObject owner, bool bDraw) : base(curNode, owner, bDraw)
        {
            // Appends: the index equals the current child count.
            this.m_index = owner.SubObjects.Count;
        }

        public CreateNodeCommand(NodeObject curNode, NodeObject owner, int index, bool bDraw) : base(curNode, owner, bDraw)
        {
            // An index outside 0 to count-1 falls back to appending. Example: with 3 children, 5
            // becomes 3 and 1 stays 1.
            this.m_index = owner.SubObjects.Count;
            if ((index >= 0) && (index < this.m_index))
            {
                this.m_index = index;
            }
        }

        public CreateNodeCommand(NodeObject curNode, NodeObject owner, NodeObject afterBrother, bool bDraw) : base(curNode, owner, bDraw)
        {
            // Uses the sibling's current position as the insert index; a sibling not under the
            // owner throws.
            this.m_index = owner.SubObjects.IndexOf(afterBrother);
            if (this.m_index < 0)
            {
                throw new Exception("");
            }
        }

        public override bool Execute()
        {
            return this.CreateNode(this.IsImport);
        }

        public override void Redo()
        {
            // Redo always takes the import save path, while Execute follows IsImport.
            this.CreateNode(true);
        }

        public override void Undo()
        {
            this.RemoveNode();
        }

        public bool IsImport
        {
            get
            {
                return this.m_bIsImport;
            }
            set
            {
                this.m_bIsImport = value;
            }
        }
    }
}
