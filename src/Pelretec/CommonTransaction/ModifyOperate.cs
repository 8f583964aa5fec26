/*
 * Records one modification for a batch: the live node, a copy holding the other state, whether to
 * redraw, and a deep flag fixed at construction. The three-argument constructor leaves
 * IsDeepModify false.
 */
namespace Pelretec.CommonTransaction
{
    using Pelretec.FrameWork;

    internal class ModifyOperate : BaseOperate
    {
        private NodeObject m_destNode;

        public ModifyOperate(NodeObject srcNode, NodeObject cloneNode, bool bDraw)
        {
            this.m_srcNode = srcNode;
            this.m_destNode = cloneNode;
            this.m_bDraw = bDraw;
        }

        public ModifyOperate(NodeObject srcNode, NodeObject cloneNode, bool bDraw, bool deepModify)
        {
            this.m_srcNode = srcNode;
            this.m_destNode = cloneNode;
            this.m_bDraw = bDraw;
            this.IsDeepModify = deepModify;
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

        public readonly bool IsDeepModify;
    }
}
