/*
 * Places vertical columns under the parent node, one for each point the user picks, until the
 * point prompt returns anything other than OK. Check runs once beforehand and fills
 * m_ColumnSetting from the existing sections under the parent. DoIt then builds each column upward
 * from m_Point by DefaultLength and creates it directly under the parent.
 */
using System;
using System.Windows.Forms;
using Pelretec.CommonTransaction;
using Pelretec.Design.DesignTransaction;
using Pelretec.Design.StructDomain;
using Pelretec.Design.StructureTransaction.BeamsColumns;
using Pelretec.FrameWork;
using Pelretec.Graphics;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Msg;

namespace Pelretec.Design.StructureTransaction
{
    internal class CreateColumnAction : StructBaseAction
    {

        GePoint3d m_Point;

        /// <summary>
        /// Filled by Check; DoIt dereferences ColumnProfileRef, so Check must succeed first.
        /// </summary>
        BeamColumnSetting m_ColumnSetting;

        public CreateColumnAction(NodeObject parent)
            : base(parent) { }

        public void Start()
        {
            if (!CanCreate(PdmsTypeManager.SCTN))
            {
                return;
            }
            if (!Check())
            {
                return;
            }
            while (true)
            {
                PromptPointResult promptPointResult = GetEditor().GetPoint("\n请输入柱的位置:");
                if (promptPointResult.Status == PromptStatus.OK)
                {
                    m_Point = promptPointResult.Value;
                    DoIt();
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Visits every SCTN child without stopping, so the last one sets the height, lines and
        /// profile. For example, children with Height 3000 and then 4000 give DefaultLength 4000. A
        /// BEAM child raises the mixing question, and answering No aborts.
        /// </summary>
        bool Check()
        {
            m_ColumnSetting = new BeamColumnSetting();
            foreach (NodeObject nodeObject in m_Parent.SubObjects)
            {
                if (nodeObject.Type == PdmsTypeManager.SCTN)
                {
                    StructSection sctn = nodeObject as StructSection;
                    if (sctn.Purpose == "BEAM" && DialogResult.No == MessageBox.Show("建议不要将梁柱混建在一起，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                    {
                        return false;
                    }
                    m_ColumnSetting.DefaultLength = sctn.Height;
                    m_ColumnSetting.ColumnJustificationLine = sctn.Jusline;
                    m_ColumnSetting.ColumnMemberLine = sctn.MemLine;
                    m_ColumnSetting.ColumnJointLine = sctn.Jline;
                    m_ColumnSetting.ColumnProfileRef = sctn.GetSpco();
                }
            }
            // Returns false whether or not the user opens the default-profile settings.
            if (m_ColumnSetting.ColumnProfileRef == null)
            {
                DialogResult ret = MessageBox.Show("【确定】进行设置，【取消】则取消本次创建操作！", "请设置系统默认的截面型材!", MessageBoxButtons.OKCancel);
                if (ret == DialogResult.OK)
                {
                    Pelretec.Msg.Message message = new Pelretec.Msg.Message("Pelretec.Steel.DefaultProfile");
                    message.Invoke();
                }
                return false;
            }
            return true;
        }

        void DoIt()
        {
            StructSection column = NodeObject.CreateInstance(PdmsTypeManager.SCTN) as StructSection;
            GeTransformation3d transform = (m_Parent as DesignNodeObject).GetTransform(null).Inverted();
            column.StartPosition = transform * m_Point;
            // The top is offset along world Z before the transform is applied, so the column is
            // vertical in world space; a pick at (10,20,0) with DefaultLength 3000 ends at
            // (10,20,3000) before conversion.
            column.EndPosition = transform * (m_Point + GeVector3d.ZAxis * m_ColumnSetting.DefaultLength);
            column.Jusline = m_ColumnSetting.ColumnJustificationLine;
            column.Jline = m_ColumnSetting.ColumnJointLine;
            column.MemLine = m_ColumnSetting.ColumnMemberLine;
            column.Spref = m_ColumnSetting.ColumnProfileRef.Id;
            column.Purpose = "COLUMN";
            column.Accessor = m_Parent.Accessor;
            column.InitDesparam();
            // Each column is created in its own call, not batched.
            CommonTransInterface.CreateNodeToParent(column, m_Parent, true);
        }

    }

}
