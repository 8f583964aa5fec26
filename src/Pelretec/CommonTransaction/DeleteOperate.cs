/*
 * Records one node to delete; only the source node is set.
 */
namespace Pelretec.CommonTransaction
{
    using Pelretec.FrameWork;

    internal class DeleteOperate : BaseOperate
    {
        public DeleteOperate(NodeObject srcNode)
        {
            this.m_srcNode = srcNode;
        }
    }
}
