/*
 * Removes a node from its owner as an undoable command, the mirror of CreateNodeCommand. Execute
 * and Redo remove it, and Undo recreates it through the import save path at the index recorded in
 * the constructor. The node must already be a child of the owner, otherwise the constructor
 * throws.
 */
namespace Pelretec.CommonTransaction
{
    using Pelretec.FrameWork;
    using Pelretec.Graphics.GeometricModel;
    using System;

    public class RemoveNodeCommand : CreateAndeRemoveCommand
    {
        public RemoveNodeCommand(NodeObject curNode, NodeObject owner, bool bDraw) : base(curNode, owner, bDraw)
        {
            this.m_index = this.m_curNodeOwner.SubObjects.IndexOf(curNode);
            if (this.m_index < 0)
            {
                throw new Exception("");
            }
        }

        public override bool Execute()
        {
            return this.RemoveNode();
        }

        public override void Redo()
        {
            this.RemoveNode();
        }

        public override void Undo()
        {
            this.CreateNode(true);
        }
    }
}
