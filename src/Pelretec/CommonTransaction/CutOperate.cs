/*
 * Batch entry for one cut, holding its source node and destination in its own fields rather than
 * in the inherited list. Count is fixed at 1 so that ComboMultiTransaction.Add keeps it although
 * the list is empty, and Combo never merges cut batches.
 */
namespace Pelretec.CommonTransaction
{
    using Pelretec.FrameWork;

    internal class CutOperate : BaseMultiOperate
    {
        protected NodeObject m_destNode;
        protected NodeObject m_srcNode;

        public CutOperate(NodeObject srcNode, NodeObject parentNode)
        {
            this.m_srcNode = srcNode;
            this.m_destNode = parentNode;
        }

        public override int Count
        {
            get
            {
                return 1;
            }
        }

        public NodeObject DestNode
        {
            get
            {
                return this.m_destNode;
            }
            set
            {
                this.m_destNode = value;
            }
        }

        public NodeObject SrcNode
        {
            get
            {
                return this.m_srcNode;
            }
            set
            {
                this.m_srcNode = value;
            }
        }
    }
}
