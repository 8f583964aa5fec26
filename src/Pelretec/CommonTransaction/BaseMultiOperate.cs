/*
 * Groups single node operations of one kind into a batch that can absorb a following batch and be
 * reversed in place. Combo moves the other batch's operations into this one only when certain
 * conditions hold: both batches are the same concrete type, neither is a cut, and each incoming
 * source node reports the same module as this batch's first one. Create batches must also agree on
 * IsImport and SaveOnly. Subclasses fill the shared list through OperateList, and Count reports
 * its size unless a subclass overrides it.
 */
namespace Pelretec.CommonTransaction
{
    using System;
    using System.Collections.Generic;

    public abstract class BaseMultiOperate
    {
        private IList<BaseOperate> m_operateList = new List<BaseOperate>();

        protected BaseMultiOperate()
        {
        }

        public bool Combo(BaseMultiOperate opers)
        {
            bool flag = (opers.GetType() == base.GetType()) && !(opers.GetType() == typeof(CutOperate));
            // With an empty batch the module is null, so the merge passes only if every incoming
            // node's GetModule also returns null.
            Pelretec.FrameWork.Module module = (flag && (this.m_operateList.Count > 0)) ? this.m_operateList[0].SrcNode.GetModule() : null;
            for (int j = 0; (j < opers.Count) && (flag != false); j++)
            {
                if (opers.OperateList[j].SrcNode.GetModule() != module)
                {
                    flag = false;
                }
            }
            // Equal types were required above, so when opers is a create batch this one is too and
            // both casts below are non-null.
            if (opers is MultiCreateOperate)
            {
                if (flag)
                {
                    MultiCreateOperate left = this as MultiCreateOperate;
                    MultiCreateOperate right = opers as MultiCreateOperate;
                    if ((left.IsImport != right.IsImport) || (left.SaveOnly != right.SaveOnly))
                    {
                        flag = false;
                    }
                }
            }
            if (flag)
            {
                // On success the other batch is emptied, so the caller can discard it. Example:
                // this holds two creates in module M and opers holds one matching create, so this
                // ends with three, opers with none, and the result is true.
                foreach (BaseOperate operate in opers.OperateList)
                {
                    this.m_operateList.Add(operate);
                }
                opers.OperateList.Clear();
            }
            return flag;
        }

        /// <summary>
        /// Swaps from both ends toward the middle; with an odd count the middle entry stays.
        /// Example: count 5 swaps 0 with 4 and 1 with 3.
        /// </summary>
        public void Reverse()
        {
            for (int i = 0; i < (this.m_operateList.Count / 2); i++)
            {
                BaseOperate operate = this.m_operateList[i];
                this.m_operateList[i] = this.m_operateList[(this.m_operateList.Count - i) - 1];
                this.m_operateList[(this.m_operateList.Count - i) - 1] = operate;
            }
        }

        internal IList<BaseOperate> OperateList
        {
            get
            {
                return this.m_operateList;
            }
        }

        public virtual int Count
        {
            get
            {
                return this.m_operateList.Count;
            }
        }
    }
}
