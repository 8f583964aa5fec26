/*
 * Holds what single create, delete and modify operations share: the node acted upon and whether
 * drawing should be refreshed. Subclasses set the protected fields directly in their constructors.
 */
namespace Pelretec.CommonTransaction
{
    using Pelretec.FrameWork;

    internal abstract class BaseOperate
    {
        protected bool m_bDraw;
        protected NodeObject m_srcNode;

        protected BaseOperate()
        {
        }

        public bool Draw
        {
            get
            {
                return this.m_bDraw;
            }
            set
            {
                this.m_bDraw = value;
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
