/*
 * Pairs a ComboMultiTransaction with a MultiOperaRealtion. Each create, cut, delete or modify is
 * therefore both queued for execution and recorded as a parent-child relation. Every Add records
 * the relation first and then queues the operation, and GetParent and GetChildren query that
 * record. There is no Execute here; running the queued work goes through the exposed
 * ComboMultiTransaction property.
 */
namespace Pelretec.CommonTransaction
{
    using Pelretec.FrameWork;
    using System.Collections.Generic;

    public sealed class MultiTransactionWithRelation
    {
        private ComboMultiTransaction m_ComboMultiTransaction = new ComboMultiTransaction();
        private Pelretec.FrameWork.MultiOperaRealtion m_MultiOperaRealtion = new Pelretec.FrameWork.MultiOperaRealtion();

        public void AddCreated(NodeObject newNode, NodeObject parent)
        {
            this.m_MultiOperaRealtion.Add(newNode, parent);
            this.m_ComboMultiTransaction.AddCreated(newNode, parent);
        }

        public void AddCut(NodeObject node, NodeObject desParentNode)
        {
            this.m_MultiOperaRealtion.Cut(node, desParentNode);
            this.m_ComboMultiTransaction.AddCut(node, desParentNode);
        }

        public void AddDelete(NodeObject nodeToDelete)
        {
            this.m_MultiOperaRealtion.Delete(nodeToDelete);
            this.m_ComboMultiTransaction.AddDelete(nodeToDelete);
        }

        public void AddModify(NodeObject beforeModify, NodeObject afterModify)
        {
            this.m_MultiOperaRealtion.Modify(beforeModify, afterModify);
            this.m_ComboMultiTransaction.AddModify(beforeModify, afterModify);
        }

        public void AddModify(NodeObject beforeModify, NodeObject afterModify, bool isDraw)
        {
            this.m_MultiOperaRealtion.Modify(beforeModify, afterModify);
            this.m_ComboMultiTransaction.AddModify(beforeModify, afterModify, isDraw);
        }

        public List<NodeObject> GetChildren(NodeObject node)
        {
            return this.m_MultiOperaRealtion.GetChildren(node);
        }

        public NodeObject GetParent(NodeObject node)
        {
            return this.m_MultiOperaRealtion.GetParent(node);
        }

        public ComboMultiTransaction ComboMultiTransaction
        {
            get
            {
                return this.m_ComboMultiTransaction;
            }
        }
    }
}
