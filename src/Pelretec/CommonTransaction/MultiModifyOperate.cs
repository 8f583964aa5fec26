/*
 * A batch of modifications. Each Add wraps the live node and its copy in a ModifyOperate, and the
 * four-argument form also sets the deep flag.
 */
namespace Pelretec.CommonTransaction
{
    using Pelretec.FrameWork;

    public class MultiModifyOperate : BaseMultiOperate
    {
        public void Add(NodeObject srcNode, NodeObject cloneNode, bool bDraw)
        {
            base.OperateList.Add(new ModifyOperate(srcNode, cloneNode, bDraw));
        }

        public void Add(NodeObject srcNode, NodeObject cloneNode, bool bDraw, bool isDeepModify)
        {
            base.OperateList.Add(new ModifyOperate(srcNode, cloneNode, bDraw, isDeepModify));
        }
    }
}
