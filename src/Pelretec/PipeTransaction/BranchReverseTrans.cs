using System;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.CommonTransaction;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// 分支反向：分支头尾互换（位置、方向、管径、连接类型、引用），管件顺序倒过来，
    /// 每个管件的流入端/流出端互换，管子等级随之移位（新的 Hstube 是原最后一个管件的
    /// Lstube，每个管件的新 Lstube 是原先流入它的那段管子）。A component selects its branch.
    /// All changes go in one multi-node modify, so one undo restores the branch.
    /// </summary>
    public class BranchReverseTrans
    {
        private Branch m_branch;

        public BranchReverseTrans(NodeObject node)
        {
            m_branch = node as Branch;
            if (m_branch == null && node != null)
            {
                m_branch = node.Owner as Branch;
            }
        }

        public void Reverse()
        {
            try
            {
                if (m_branch == null)
                {
                    return;
                }
                Branch newBranch = m_branch.Clone() as Branch;
                GmPPoint head = m_branch.GetBranchHeadPort();
                GmPPoint tail = m_branch.GetBranchTailPort();
                newBranch.SetBranchHeadPort(tail);
                newBranch.SetBranchTailPort(head);
                newBranch.Href = m_branch.Tref;
                newBranch.Tref = m_branch.Href;

                MultiModifyOperate modifyCmdList = new MultiModifyOperate();
                int count = m_branch.SubObjects.Count;
                // The tube arriving at the component in the old flow: the head tube for the first.
                ObjectId arriveTube = m_branch.Hstube;
                for (int i = 0; i < count; i++)
                {
                    NodeObject node = m_branch.SubObjects[i];
                    NodeObject newNode = node.Clone() as NodeObject;
                    // The order is kept by ListKey: the i-th takes the key of the i-th from the end.
                    newNode.ListKey = m_branch.SubObjects[count - 1 - i].ListKey;
                    PipeComponent comp = node as PipeComponent;
                    if (comp != null)
                    {
                        PipeComponent newComp = newNode as PipeComponent;
                        newComp.Arrive = comp.Leave;
                        newComp.Leave = comp.Arrive;
                        newComp.Lstube = arriveTube;
                        arriveTube = comp.Lstube;
                    }
                    modifyCmdList.Add(node, newNode, true);
                }
                newBranch.Hstube = arriveTube;
                newBranch.SubObjects.m_list.Reverse();
                modifyCmdList.Add(m_branch, newBranch, true);

                if (!CommonTransInterface.ModifyMultiNode(modifyCmdList))
                {
                    MessageBox.Show("分支反向失败！");
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
    }
}
