/*
 * A batch of deletions; each Add call appends one DeleteOperate, with no check for duplicates.
 */
namespace Pelretec.CommonTransaction
{
    using Pelretec.FrameWork;

    public class MultiDeleteOperate : BaseMultiOperate
    {
        public void Add(NodeObject srcNode)
        {
            base.OperateList.Add(new DeleteOperate(srcNode));
        }
    }
}
