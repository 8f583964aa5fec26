/*
 * Reselects the catalogue entries for a pipe branch and every component on it, using new spec ids
 * and bores. The constructor finds the branch from a component's owner or from the branch itself.
 * Reselect first queues a clone of the branch with the new bores, specs and head tube. It then
 * queues a clone of each component with a reselected catalogue entry and leave tube, passing each
 * component's leave bore on to the next one. All changes are collected in m_modifyNodeList and
 * applied to the model only by the single ModifyMultiNode call at the end. The branch step, the
 * component step and the commit must therefore run in that order.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.CommonTransaction;

namespace Pelretec.PipeTransaction
{
    class ReslectAllElementOfBranchTrans 
    {
        private double m_hBore = 100;
        private double m_tBore;
        private Branch m_curBranch;
        private ObjectId m_specId;
        private ObjectId m_ispecId;
        private ObjectId m_tspecId;
        /// <summary>
        /// Holds pairs of original object and modified clone; the model itself is unchanged until
        /// Reselect passes this list to ModifyMultiNode.
        /// </summary>
        private MultiModifyOperate m_modifyNodeList = new MultiModifyOperate();
        /// <summary>
        /// If obj is neither a PipeComponent nor a Branch, or a component's owner is not a Branch,
        /// m_curBranch stays null and Reselect returns without doing anything.
        /// </summary>
        public ReslectAllElementOfBranchTrans(NodeObject obj,ObjectId specId, ObjectId ispecId, 
                                    ObjectId tspecId,double hBore,double tBore)
        {
            if (obj is PipeComponent)
            {
               this.m_curBranch = obj.Owner as Branch;
            }
            else if (obj is Branch)
            {
                this.m_curBranch = obj as Branch;
            }
            this.m_hBore = hBore;
            this.m_tBore = tBore;

            this.m_specId = specId;
            this.m_ispecId = ispecId;
            this.m_tspecId = tspecId;
        }

        /// <summary>
        /// 重选所有分支上的管件
        /// </summary>
        /// <param name="bAuto">是否自动重选次规格，主规格</param>
        public void Reselect(bool bAuto)
        {
            // Any exception from selection or from the commit is caught and ignored, so no message
            // is shown in that case.
            try
            {
                if (this.m_curBranch == null)
                {
                    return;
                }
                //先计算Branch上的焊接端管汇
                ReSelectBranch();

                ReSelectPipeComponent(bAuto);

                // Commits every queued change at once; only a false result from this call shows
                // the failure message.
                if (!CommonTransInterface.ModifyMultiNode(m_modifyNodeList))
                {
                    MessageBox.Show("修改整个分支失败！");
                }
            }
            catch(System.Exception)
            {
            }

        }

        //分支重选
        private void ReSelectBranch()
        {
            // A clone is edited so the original branch stays as it is until the commit, which
            // receives both objects through the pair added below.
            Branch newBranch = this.m_curBranch.Clone() as Branch;
            if (newBranch == null)
            {
                return;
            }
            newBranch.Hbore = this.m_hBore;
            newBranch.Tbore = this.m_tBore;
            newBranch.Ispec = this.m_ispecId;
            newBranch.Tspec = this.m_tspecId;
            newBranch.Pspec = this.m_specId;

            //取得焊接端管汇库中合适的规格
            SpcoSelectTrans spcoTrans = new SpcoSelectTrans(m_specId, "TUBE",m_hBore);
            // The head tube is always selected automatically (true), whatever bAuto is.
            Catalogue.CatalogueDomain.Spco spcoData = spcoTrans.Select(true);
            if (spcoData == null)
            {
                // An empty ObjectId is stored when the primary spec has no tube for the head bore.
                newBranch.Hstube = new ObjectId();
            }
            else
            {
                newBranch.Hstube = new ObjectId(spcoData.Id);
            }
            m_modifyNodeList.Add(m_curBranch, newBranch, true);
        }

        //管件列表的重选
        /// <param name="bAuto">是否自动重选</param>
        private void ReSelectPipeComponent(bool bAuto)
        {
            // Start from the new head bore, since the branch change is only queued and not yet
            // applied.
            double curBore = this.m_hBore;
            // Only sub-objects whose clone is a PipeComponent are reselected; others are skipped
            // and not queued.
            foreach (NodeObject obj in m_curBranch.SubObjects)
            {
                PipeComponent newPipeComponent = obj.Clone() as PipeComponent;
                if (newPipeComponent == null)
                {
                    continue;
                }
                newPipeComponent.ISpec = this.m_ispecId;
                newPipeComponent.TSpec = this.m_tspecId;

                // Each component is looked up by its own type in the primary spec at the bore
                // carried over from the previous component.
                SpcoSelectTrans spcoTrans = new SpcoSelectTrans(m_specId, obj.Type, curBore);
                Catalogue.CatalogueDomain.Spco spcoData = spcoTrans.Select(bAuto);
                if (spcoData == null)
                {
                    // With no catalogue match, the component is neither changed nor queued, and
                    // curBore stays the same, so the next component is selected at the same bore.
                    continue;
                }
                newPipeComponent.Spref = new ObjectId(spcoData.Id);
                newPipeComponent.Shop = spcoData.GetShopFlag();

                //重新取得设计参数
                newPipeComponent.InitDesparam();

                //取得离开点直径，用于计算下一个管件的重选
                Graphics.GeometricModel.GmPPoint oLeavePt = newPipeComponent.GetLeavePoint();
                // If the new reference gives no leave point, Lstube keeps its cloned value and
                // curBore does not change.
                if (oLeavePt != null)
                {

                    // For example, a head bore of 100 and a component whose leave bore is 80 give
                    // a leave tube chosen at 80, and the next component is then selected at 80.
                    spcoTrans.ResetCondition(this.m_specId, "TUBE", oLeavePt.Bore);
                    spcoData = spcoTrans.Select(true);
                    if (spcoData == null)
                    {
                        newPipeComponent.Lstube = new ObjectId();
                    }
                    else
                    {
                        newPipeComponent.Lstube = new ObjectId(spcoData.Id);
                    }
                    //新的离开点直径传给下一个管件
                    curBore = oLeavePt.Bore;
                }

                // Queued against the original sub-object so the commit replaces it with this
                // clone.
                m_modifyNodeList.Add(obj, newPipeComponent, true);
            }

        }

        private bool CheckConnect()
        {
            return true;
        }
    }

}
