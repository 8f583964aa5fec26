/*
 * A batch of node creations. Both Add overloads skip pseudo objects, so a batch can stay empty and
 * ComboMultiTransaction.Add(BaseMultiOperate) would then drop it. IsImport and SaveOnly apply to
 * the whole batch, and Combo merges only batches whose flags match.
 */
namespace Pelretec.CommonTransaction
{
    using Pelretec.FrameWork;

    public class MultiCreateOperate : BaseMultiOperate
    {
        private bool m_isImport;
        private bool m_SaveOnly;

        public void Add(NodeObject srcNode, NodeObject parentNode, int index)
        {
            if (!(srcNode is IPseudoObject))
            {
                base.OperateList.Add(new CreateOperate(srcNode, parentNode, index));
            }
        }

        public void Add(NodeObject srcNode, NodeObject parentNode)
        {
            if (!(srcNode is IPseudoObject))
            {
                base.OperateList.Add(new CreateOperate(srcNode, parentNode));
            }
        }

        public bool IsImport
        {
            get
            {
                return this.m_isImport;
            }
            set
            {
                this.m_isImport = value;
            }
        }

        public bool SaveOnly
        {
            get
            {
                return this.m_SaveOnly;
            }
            set
            {
                this.m_SaveOnly = value;
            }
        }
    }
}
