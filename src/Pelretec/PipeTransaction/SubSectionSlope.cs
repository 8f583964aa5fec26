/*
 * Lets the user set a pipe slope either as a rise-over-run ratio or as an angle, and applies it
 * through SlopeTrans with an up or down direction. CheckInput validates whichever form is active
 * and rewrites the other text box from it, so both slope buttons then read the angle box. The
 * plain slope button acts on the application's active branch or pipe component. The quick slope
 * button acts on a first and second node that the user picks in CAD through the connect-to combo
 * box. Each pick goes through SelectObject into SaveNode, then into SaveFirstNode or
 * SaveSecondNode (chosen by the start/end radio buttons), which check that both picks lie on one
 * branch and in order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.CommandUI;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricModel;
namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// 分段放坡
    /// </summary>
    public partial class SubSectionSlope : PelretecBaseForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public SubSectionSlope()
        {
            this.InitializeComponent();
            //初始化输入框
            Init();

        }

        /// <summary>
        /// Fills the inputs with consistent defaults: a ratio of 1/100 gives atan(0.01) ≈ 0.5729
        /// degrees, the value put in the angle box, with upward slope in ratio mode.
        /// </summary>
        private void Init()
        {
         
            this.m_txtTimes.Text = "1";
            this.m_txtRate.Text = "100";
            this.m_txtAngle.Text = "0.5729";
            this.m_radUp.Checked = true;
            this.m_radRate.Checked = true;
        }

        /// <summary>
        /// 检查输入
        /// </summary>
        private bool CheckInput()
        {
            try
            {
                // In ratio mode the angle is derived from the times/rate pair; in angle mode the
                // rate box gets the cotangent, which is n for m = 1, and the times box is left as
                // it is.
                if (this.m_radRate.Checked)
                {   //按坡度比例
                    double m = (double)this.m_txtTimes.GetPelretecText();
                    double n = (double)this.m_txtRate.GetPelretecText();
                    // Zero or negative values on either side are refused, which also keeps n = 0
                    // out of the division below.
                    if (n <= 0 || m <= 0)
                    {
                        MessageBox.Show("输入放坡比例应为大于0的数！");
                        return false;
                    }
                    // Example: m = 1, n = 100 gives atan(0.01) × 180/π ≈ 0.57294, written with
                    // five significant digits; callers read this rounded text back, so the slope
                    // applied is the rounded angle.
                    double fAngle = Math.Atan(m / n) * 180 / Math.PI;
                    this.m_txtAngle.Text = String.Format("{0:g5}", fAngle);
                    this.m_radRate.Checked = true;
                }
                else
                {  //按角度
                    double fAngle = (double)this.m_txtAngle.GetPelretecText();
                    // 90 is excluded because its tangent is unbounded; 0 is allowed and handled
                    // below.
                    if (fAngle < 0 || fAngle >= 90)
                    {
                        MessageBox.Show("输入角度应为0—90度之间！");
                        return false;
                    }
                    double t = 0;
                    // tan(0) is 0, so an angle of 0 would divide by zero; the rate is written as 0
                    // instead. Example: 45 degrees gives 1/tan(π/4) = 1.
                    if (fAngle != 0)
                    {
                        t = 1 / Math.Tan(fAngle / 180 * Math.PI);
                    }
                    this.m_txtRate.Text = String.Format("{0:g5}", t);
                    this.m_radAngle.Checked = true;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Non-numeric input that makes GetPelretecText or the cast throw ends here with
                // its message, and the input counts as invalid.
                MessageBox.Show(ex.Message);
                return false;
            }
           
        }
    
        /// <summary>
        /// 放坡
        /// </summary>
        private void Button_Forword_Click(object sender, EventArgs e)
        {
            // Only an active Branch or PipeComponent can be sloped here; anything else, including
            // no active object, gets the refusal message.
            NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if (node is Branch || node is PipeComponent)
            {
                if (!CheckInput())
                    return;
                bool bUp = m_radUp.Checked;
                // Read after CheckInput so that in ratio mode it is the angle just derived from
                // the ratio.
                double fSlopeAngle = (double)this.m_txtAngle.GetPelretecText();

                SlopeTrans tran = new SlopeTrans(fSlopeAngle, bUp);
                tran.AutoSlope(node);
            }
            else
                MessageBox.Show("不能对该节点进行放坡！");
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void Button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 节点选择控制

        /// <summary>
        /// Holds the last node picked from CAD; a cancelled pick leaves the earlier value in place.
        /// </summary>
        NodeObject SaveNode;//记录选中的节点
        NodeObject m_FirstNode;//第一个点
        NodeObject m_SecondNode;//第二个点
        /// <summary>
        /// Set only by a click on the combo box, and cleared whenever the start radio changes
        /// state, so a start/end switch needs a new click before a selection change picks from CAD.
        /// </summary>
        bool m_bUerChangedFlag;//用户是否点击了

        private void m_cmbConnectTo_Click(object sender, EventArgs e)
        {
            m_bUerChangedFlag = true;
        }
        
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            m_bUerChangedFlag = false;
        }

        private void m_cmbConnectTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index changes without a preceding click on the combo, or after a start/end
                // switch, do nothing.
                if (!m_bUerChangedFlag)
                    return;
                // Fills SaveNode for the chosen connection type, then stores it as the first node
                // when the start radio is checked, otherwise as the second.
                SelObjectFromCAD();
                if (m_radBranchHead.Checked)
                {
                    SaveFirstNode();
                }
                else
                    SaveSecondNode();

            }
            catch (Exception ex)
            {
                MessageBox.Show("在连接分支头尾时发生错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorManager.Error(ex);
            }

        }

        /// <summary>
        /// 选择一个对象
        /// </summary>
        /// <param name="eType">选择的类型</param>
        /// <returns>返回满足条件的节点，如果没有满足条件则返回null</returns>
        private NodeObject SelectObject(ConnectType eType)
        {
            try
            {
                // The form is hidden while the user picks in CAD and shown again in the finally
                // block, whether the pick succeeds, is cancelled or throws.
                this.Visible = false;
                Pelretec.Graphics.EditorInput.IEditor editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;

                editor.SetFocusToCad();

                // Prompts again after each wrong pick until the user cancels or picks a node of
                // the wanted kind.
                while (true)
                {
                    //从CAD选择
                    Pelretec.Graphics.EditorInput.PromptEntityResult res = editor.GetEntity("\n选择对象:");
                    if (res.Status == Pelretec.Graphics.EditorInput.PromptStatus.eCancel)
                        break;

                    NodeObject node = res.PickObject as NodeObject;
                    if (node == null)
                    {
                        MessageBox.Show("所选节点不是PDMAX节点，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        continue;
                    }

                    switch (eType)
                    {
                        case ConnectType.eBranchHead:
                        case ConnectType.eBranchTail:
                            {
                                // For a branch head or tail, a picked component stands for the
                                // branch that owns it.
                                if (node is Branch)//分支
                                    return node;
                                else if (node is PipeComponent)//如果是管件取其父指针，分支
                                    return node.Owner;
                                else
                                {
                                    MessageBox.Show("请选择一个分支或分支下的任意管件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    continue;
                                }
                            }
                        // For another component only a PipeComponent is accepted.
                        case ConnectType.eElse:
                            {
                                if (node is PipeComponent)
                                {
                                    PipeComponent pComponent = node as PipeComponent;
                                    pComponent.GetConnectPointSet();
                                    return node;
                                }
                                else
                                {
                                    MessageBox.Show("该节点不属于管件，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    continue;
                                }
                            }                                                       
                    }
                }

                // Reached only on cancel, so null here means the user gave up.
                return null;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                return null;
            }
            finally
            {
                this.Visible = true;
            }
        }

        /// <summary>
        /// 从CAD中选择对象
        /// </summary>
        private void SelObjectFromCAD()
        {
            // The combo text is mapped to a ConnectType; a value with no case here leaves SaveNode
            // unchanged.
            switch (ConnectTypeTool.StringToEnum(m_cmbConnectTo.Text))
            {
                case ConnectType.eBranchHead:
                    SelBranchHead();
                    break;
                case ConnectType.eBranchTail:
                    SelBranchTail();
                    break;
                case ConnectType.eElse:
                    SelElseComponent();
                    break;
                default:
                    break;
            }
        }

        private void SelBranchHead()
        {
            NodeObject node = SelectObject(ConnectType.eBranchHead);
            if (node == null)
                return;

            // The owner returned for a picked component may not be a Branch, in which case nothing
            // is saved.
            Branch branch = node as Branch;
            if (branch == null)
                return;

            GmPPoint pt = branch.GetBranchHeadPort();
            SaveNode = branch;
            // Shows the branch name if set, otherwise its Id.
            this.m_txtHTRef.Text = branch.Name == null ? branch.Id.ToString() : branch.Name;

            // Tag keeps the branch head object, while SaveNode keeps the branch itself.
            this.m_txtHTRef.Tag = branch.GetBranchHead();
            ConnectEndType.Instance.GetFullDescription(pt.ConnectionType);
        }

        private void SelBranchTail()
        {
            NodeObject node = SelectObject(ConnectType.eBranchTail);
            if (node == null)
                return;

            Branch branch = node as Branch;
            if (branch == null)
                return;

            GmPPoint pt = branch.GetBranchTailPort();
            SaveNode = branch;
            this.m_txtHTRef.Text = branch.Name == null ? branch.Id.ToString() : branch.Name;

            // As in the head case, but Tag keeps the branch tail.
            this.m_txtHTRef.Tag = branch.GetBranchTail();
            ConnectEndType.Instance.GetFullDescription(pt.ConnectionType);
        }

        private void SelElseComponent()
        {

            //检验选择的对象是否满足要求
            NodeObject node = SelectObject(ConnectType.eElse);
            if (node == null)
                return;

            PipeComponent selectedComponent = node as PipeComponent;
            if (selectedComponent == null)
                return;

            IList<GmPPoint> PPList = selectedComponent.GetConnectPointSet();
            // A component with several connection points asks the user through CrefSelect;
            // cancelling that dialog abandons the pick and leaves SaveNode as it was.
            if (PPList.Count > 1)
            {
                CrefSelect select = new CrefSelect(PPList);
                DialogResult dialogResult = select.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    int index = select.ListBox.SelectedIndex;
                }
                else
                    return;
            }
            // Here SaveNode and Tag both hold the component itself.
            SaveNode = selectedComponent;
            this.m_txtHTRef.Text = selectedComponent.Name == null ? selectedComponent.Id.ToString() : selectedComponent.Name;
            this.m_txtHTRef.Tag = selectedComponent;
        }

        /// <summary>
        /// 保存第一个节点
        /// </summary>
        private void SaveFirstNode()
        {
            // A first node is stored only if it is a Branch or PipeComponent; with no second node
            // yet it is taken as is.
            if ((SaveNode is Branch) || (SaveNode is PipeComponent))
            {
                //说明是第一个端点
                if (m_SecondNode == null)
                {
                    m_FirstNode = SaveNode;
                    return;
                }

                // Both picks are reduced to their branches, a component standing for its owner, so
                // they can be compared by Id.
                Branch mBranch;
                if (m_SecondNode is Branch)
                    mBranch = m_SecondNode as Branch;
                else if (m_SecondNode is PipeComponent)
                    mBranch = m_SecondNode.Owner as Branch;
                else
                {
                    MessageBox.Show("该节点不属于管件或分支，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Branch FromBranch;
                if (SaveNode is Branch)
                    FromBranch = SaveNode as Branch;
                else if (SaveNode is PipeComponent)
                    FromBranch = SaveNode.Owner as Branch;
                else
                {
                    MessageBox.Show("该节点不属于管件或分支，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (FromBranch.Id == mBranch.Id)//同一分支
                {
                    // When the second pick is a whole branch there is no position to compare, so
                    // the first is accepted.
                    if (m_SecondNode is Branch)
                    {
                        m_FirstNode = SaveNode;
                    }
                    else if (FromBranch.SubObjects.IndexOf(SaveNode) > mBranch.SubObjects.IndexOf(m_SecondNode))
                    {
                        // Example: first component at index 5 in the branch, second at index 2: 5
                        // > 2, so the user must confirm; on cancel the old first node stays.
                        if (MessageBox.Show("您选择的第二个点在分支中位于第一个点前面，\n是否继续", "确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
                            m_FirstNode = SaveNode;
                        
                        return;
                    }

                    m_FirstNode = SaveNode;
                }
                else
                    MessageBox.Show("您选择的元件不在同一分支上，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        /// <summary>
        /// 保存第二个节点
        /// </summary>
        private void SaveSecondNode()
        {
            // Mirrors SaveFirstNode; with no first node yet the pick is stored directly, without a
            // type check.
            if (m_FirstNode == null)
            {
                m_SecondNode = SaveNode;
                return;
            }

            Branch mBranch;
            if (m_FirstNode is Branch)
                mBranch = m_FirstNode as Branch;
            else if (m_FirstNode is PipeComponent)
                mBranch = m_FirstNode.Owner as Branch;
            else
            {
                MessageBox.Show("该节点不属于管件或分支，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Branch FromBranch;
            if (SaveNode is Branch)
                FromBranch = SaveNode as Branch;
            else if (SaveNode is PipeComponent)
                FromBranch = SaveNode.Owner as Branch;
            else
            {
                MessageBox.Show("该节点不属于管件或分支，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Positions are compared only within one branch; a pick on another branch is rejected
            // and the stored second node is kept.
            if (FromBranch.Id == mBranch.Id)//同一分支
            {
                if (SaveNode is Branch)
                {
                    m_SecondNode = SaveNode;
                }
                else if (FromBranch.SubObjects.IndexOf(SaveNode) < mBranch.SubObjects.IndexOf(m_FirstNode))
                {
                    // Example: first at index 4, new second at index 1: 1 < 4, so the user must
                    // confirm or the old second node stays.
                    if (MessageBox.Show("您选择的第二个点在分支中位于第一个点前面，\n是否继续", "确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        m_SecondNode = SaveNode;

                    return;
                }

                m_SecondNode = SaveNode;
            }
            else
                MessageBox.Show("您选择的元件不在同一分支上，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #endregion

        private void m_btnForFast_Click(object sender, EventArgs e)
        {
            // Only the first node is required; the second may still be null when passed to
            // AutoSlope.
            if (m_FirstNode == null )
            {
                MessageBox.Show("请通过起始管，和收尾管选择要放坡的节点！");
                return;
            }
            if (m_FirstNode is Branch || m_FirstNode is PipeComponent)
            {
                if (!CheckInput())
                    return;
                bool bUp = m_radUp.Checked;
                double fSlopeAngle = (double)this.m_txtAngle.GetPelretecText();

                SlopeTrans tran = new SlopeTrans(fSlopeAngle, bUp);
                // Slopes the span from the first node to the second with the angle CheckInput left
                // in the angle box.
                tran.AutoSlope(m_FirstNode, m_SecondNode);
            }
            else
                MessageBox.Show("不能对该节点进行放坡！");
        }
    }
}
