/*
 * A tool form for laying pipe along a base branch, driven by a RouteGroupBranchTrans. It lists
 * component types from the base branch's spec and inserts a new component after the application's
 * active node. It can hand the active component to the transaction to apply to other branches, or
 * call SetEndPoint. Rotation, projection and move requests are sent through OrientationTrans to
 * the active PipeComponent. Every handler reads the active object again when it runs, so it acts
 * on whatever node is current at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Graphics;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using Pelretec.Forms;
using Pelretec.CommonTransaction;
using Pelretec.CommandUI;

namespace Pelretec.PipeTransaction
{
    public partial class NewGroupBranchForm : PelretecBaseForm
    {
        /// <summary>
        /// Supplies the base branch (its SpecId and its Branch) plus ApplyToOthers and SetEndPoint.
        /// It must be set before Init runs, because Init reads it.
        /// </summary>
        private RouteGroupBranchTrans m_trans = null;
        public NewGroupBranchForm(RouteGroupBranchTrans trans)
        {
            InitializeComponent();
            m_trans = trans;

            // Init runs after InitializeComponent because it fills the controls created there.
            Init();
        }
        private void Init()
        {
            // Any exception stops the filling without a message, so every combo box not yet filled
            // stays empty.
            try
            {
                IList<string> types = SpecOperation.GetAllTypeBySpec(m_trans.BaseBranch.SpecId);

                if (types != null)
                {
                    foreach (string type in types)
                    {
                         //不添加BOLT,TUBE类型
                        if ((type != null) && (type != "BOLT") && (type != "TUBE"))
                        {
                            m_TypeListBox.Items.Add(type);
                        }
                    }

                    // Selecting the first type makes m_TypeListBox.Text non-empty, so the type
                    // test in Check passes without the user picking one.
                    if (m_TypeListBox.Items.Count > 0)
                    {
                        m_TypeListBox.SelectedIndex = 0;
                    }
                }

                //旋转
                m_cmdRotate.Items.Add("旋转30度");
                // The order of these items is a contract. Rotate_SelectedIndexChanged maps indices
                // 0–3 to 30, 45, 90 and 180 degrees, and indices 4–9 to +X, -X, +Y, -Y, +Z and -Z.
                // No item is selected here, so choosing any entry, including the first, raises the
                // handler.
                m_cmdRotate.Items.Add("旋转45度");
                m_cmdRotate.Items.Add("旋转90度");
                m_cmdRotate.Items.Add("旋转180度");
                m_cmdRotate.Items.Add("旋转到X轴");
                m_cmdRotate.Items.Add("旋转到-X轴");
                m_cmdRotate.Items.Add("旋转到Y轴");
                m_cmdRotate.Items.Add("旋转到-Y轴");
                m_cmdRotate.Items.Add("旋转到Z轴");
                m_cmdRotate.Items.Add("旋转到-Z轴");

                //移动
                m_cmbMove.Items.Add("Spool");
                m_cmbMove.Items.Add("Distance");
                // Index 0 (Spool) makes TextBox_Distance_KeyPress pass true to MoveDistance, and
                // index 1 (Distance) makes it pass false.
                m_cmbMove.SelectedIndex = 0;

                //投影
                m_cmbThrough.Items.Add("对齐前一个管件");
                // Indices 0–12 of this list match the case labels in Through_SelectedIndexChanged
                // one for one. Reordering the items changes which operation runs.
                m_cmbThrough.Items.Add("对齐后一个管件");
                m_cmbThrough.Items.Add("对齐指定管件");
                m_cmbThrough.Items.Add("连接前一个管件");
                m_cmbThrough.Items.Add("连接后一个管件");
                m_cmbThrough.Items.Add("指定管件");
                m_cmbThrough.Items.Add("指定关键点");
                m_cmbThrough.Items.Add("前一个管件");
                m_cmbThrough.Items.Add("后一个管件");
                m_cmbThrough.Items.Add("分支头");
                m_cmbThrough.Items.Add("分支尾");
                m_cmbThrough.Items.Add("居中");
                m_cmbThrough.Items.Add("轮廓居中");
            }
            catch (Exception)
            { 
            
            }
        }

        /// <summary>
        /// Check runs first, then a spec component is chosen for the selected type at the bore of
        /// the active node. The new component is built, placed, connected and given a tube
        /// reference, and only then is the create command executed.
        /// </summary>
        private void Button_Create_Click(object sender, EventArgs e)
        {
            //create new pipecomponent
            string type = m_TypeListBox.Text;
            if (!this.Check())
            {
                return;
            }

            SpcoSelectTrans spsel =new SpcoSelectTrans(m_trans.BaseBranch.SpecId,type, GetEnvirBoreValue());
            Spco sp = spsel.Select(false);
            // A null result from Select stops the method before any node is built, leaving nothing
            // half-made.
            if (sp == null) { return; }

            NodeObject curAct = this.GetCurActiveObject();
            PipeComponent pc=new PipeComponent();

            pc.Spref = new ObjectId(sp.Id);
            pc.Type = type;
            pc.Accessor = curAct.Accessor;
            pc.Shop = sp.GetShopFlag();
            pc.InitDesparam();

            Branch branch = null;
            CreateNodeCommand cnodecmd=null;
            // When the branch itself is active, the component goes to index 0. Otherwise it goes
            // right after the active node: an active node at index 2 gives an insert index of 3.
            if (curAct is Branch)
            {
                branch = curAct as Branch;
                cnodecmd = new CreateNodeCommand(pc, branch, 0, true);
            }
            else
            {
                branch = curAct.Owner as Branch;
                cnodecmd = new CreateNodeCommand(pc, branch, branch.GetSubObjectIndex(curAct) + 1, true);
            }
            // Owner is set before ComponentConnTrans and GetLeavePoint run on the new component.
            pc.Owner = branch; 

            ComponentConnTrans ccontrans = new ComponentConnTrans(curAct, pc,true);
            ccontrans.Connect(true);

            Pelretec.Graphics.GeometricModel.GmPPoint lPP = pc.GetLeavePoint();
            if(lPP!=null)
            {
                // The same selector is reused with the condition reset to TUBE at the leave
                // point's bore. If Select returns null, Lstube stays unset.
                spsel.ResetCondition(m_trans.BaseBranch.SpecId, "TUBE", lPP.Bore);
                sp = spsel.Select(true);
                if (sp != null)
                {
                    pc.Lstube = new ObjectId(sp.Id);
                }
            }

            // A failed command shows a message and is not pushed to the undo stack. Only a
            // successful command is added to the module's CommandManager.
            if (!cnodecmd.Execute())
            {
                MessageBox.Show("创建失败！");
                return;
            }
            //push the undocommand
            branch.GetModule().CommandManager.Add(cnodecmd); 
        }

        /// <summary>
        /// Accepts only a PipeComponent found in the base branch's SubObjects, and passes it to
        /// ApplyToOthers. Any other kind of node gets a message.
        /// </summary>
        private void Button_ApplyToOther_Click(object sender, EventArgs e)
        {
            NodeObject curAct = this.GetCurActiveObject();
            if (curAct == null) { return; }

            if (curAct is PipeComponent)
            {
                PipeComponent curPC = curAct as PipeComponent;
                if (curPC == null) { return; }
                if (m_trans.BaseBranch.Branch.SubObjects.IndexOf(curPC) < 0)
                {
                    MessageBox.Show("当前节点不为基准管线上的管件！");
                    return;
                }

                m_trans.ApplyToOthers(curAct);
                return;
            }

            MessageBox.Show("不能对该节点进行操作！");
        }

        private void Button_End_Click(object sender, EventArgs e)
        {
            this.m_trans.SetEndPoint();
        }

        /// <summary>
        /// Returns true only if a type is chosen and the active node is either the base branch
        /// itself (matched by Id) or a PipeComponent in its SubObjects. Each failure shows its own
        /// message. A null active object falls through to the last branch.
        /// </summary>
        private bool Check()
        {
            string type = m_TypeListBox.Text;
            if ((type == null) || (type == ""))
            {
                MessageBox.Show("请选择管件类型！");
                return false;
            }

            NodeObject curAct = this.GetCurActiveObject();
            if (curAct is Branch)
            {
                if (curAct.Id == m_trans.BaseBranch.Branch.Id)
                {
                    return true;
                }
                else
                {
                    MessageBox.Show("当前节点不在基准管线上！");
                    return false;
                }
            }

            if (curAct is PipeComponent)
            {
                Branch branch = m_trans.BaseBranch.Branch;
                int index = branch.SubObjects.IndexOf(curAct);
                if (index < 0)
                {
                    MessageBox.Show("当前节点不在基准管线上！");
                    return false;
                }

                return true;
            }
            else
            {
                MessageBox.Show("请将当前节点设置在基准管线上！");
                return false;
            }
        }
        /// <summary>
        /// Not cached: each call returns the application's current ActiveObject.
        /// </summary>
        private NodeObject GetCurActiveObject()
        {
            return Pelretec.FrameWork.Application.Instance().ActiveObject;
        }

        /// <summary>
        /// For a branch, the bore comes from its head port; for other nodes, it comes from the
        /// component's leave point. A null active node, a node that is not a PipeComponent (where
        /// "as" yields null) or a null leave point throws here, and the catch returns 0.0.
        /// </summary>
        private double GetEnvirBoreValue()
        {
            double bValue = 0.0;
            try
            {
                NodeObject curAct = this.GetCurActiveObject();

                //包括管线和管件的情况
                if (curAct is Branch)
                {
                    bValue = (curAct as Branch).GetBranchHeadPort().Bore;
                }
                else
                {
                    bValue = (curAct as PipeComponent).GetLeavePoint().Bore;
                }

                return bValue;
            }
            catch (Exception )
            {
                return bValue;
            }

        }

        private void Rotate_SelectedIndexChanged(object sender, EventArgs e)
        {
            NodeObject curAct = this.GetCurActiveObject();
            if (curAct is PipeComponent)
            {
                int index = m_cmdRotate.SelectedIndex;
                // Indices 0–3 are relative turns by a fixed number of degrees. Higher indices
                // point the component along an axis.
                if (index <= 3)
                {
                    double value = 0;
                    switch (index)
                    {
                        case 0:
                            value = 30;
                            break;
                        case 1:
                            value = 45;
                            break;
                        case 2:
                            value = 90;
                            break;
                        case 3:
                            value = 180;
                            break;
                    }
                    OrientationTrans.ComponentRotate(curAct as PipeComponent, value);
                    return;
                }

                // Z is the starting value. Indices 4–9 overwrite it with ±X, ±Y or ±Z in that
                // order.
                GeVector3d des = GeVector3d.ZAxis;
                switch (index)
                {
                    case 4:
                        des = GeVector3d.XAxis;
                        break;
                    case 5:
                        des = -GeVector3d.XAxis;
                        break;
                    case 6:
                        des = GeVector3d.YAxis;
                        break;
                    case 7:
                        des = -GeVector3d.YAxis;
                        break;
                    case 8:
                        des = GeVector3d.ZAxis;
                        break;
                    case 9:
                        des = -GeVector3d.ZAxis;
                        break;
                }
                OrientationTrans.ComponentDirecTo(curAct as PipeComponent, new GeDirection3d(des),false);
                return;
            }

            MessageBox.Show("不能对该节点进行操作！");
        }

        /// <summary>
        /// Runs the projection chosen by index on the active PipeComponent. Cases 2, 5 and 6 use
        /// REFERENCETYPE values ending in CURSOR, and the form is hidden for those.
        /// </summary>
        private void Through_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                NodeObject curAct = this.GetCurActiveObject();
                if (!(curAct is PipeComponent))
                {
                    MessageBox.Show("不能对当前节点进行投影操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                PipeComponent pc = curAct as PipeComponent;
                switch (m_cmbThrough.SelectedIndex)
                {
                    case 0:
                        OrientationTrans.Align(pc, REFERENCETYPE.eALIGNTOPRE);
                        break;
                    case 1:
                        OrientationTrans.Align(pc, REFERENCETYPE.eALIGNTONEXT);
                        break;
                    case 2:
                        this.Visible = false;
                        OrientationTrans.Align(pc, REFERENCETYPE.eALIGNTOIDCURSOR);
                        break;
                    case 3:
                        OrientationTrans.ConnectTo(pc, REFERENCETYPE.eCONNECTTOPRE);
                        break;
                    case 4:
                        OrientationTrans.ConnectTo(pc, REFERENCETYPE.eCONNECTTONEXT);
                        break;
                    case 5:
                        this.Visible = false;
                        OrientationTrans.ComponentThrough(pc, REFERENCETYPE.eIDCURSOR);
                        break;
                    case 6:
                        this.Visible = false;
                        OrientationTrans.ComponentThrough(pc, REFERENCETYPE.ePPOINTCURSOR);
                        break;
                    case 7:
                        OrientationTrans.ComponentThrough(pc, REFERENCETYPE.ePRECOMPONENT);
                        break;
                    case 8:
                        OrientationTrans.ComponentThrough(pc, REFERENCETYPE.eNEXTCOMPONENT);
                        break;
                    case 9:
                        OrientationTrans.ComponentThrough(pc, REFERENCETYPE.eBRANCHHEAD);
                        break;
                    case 10:
                        OrientationTrans.ComponentThrough(pc, REFERENCETYPE.eBRANCHTAIL);
                        break;
                    case 11:
                        OrientationTrans.ComponentToCenter(pc, false);
                        break;
                    case 12:
                        OrientationTrans.ComponentToCenter(pc, true);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through ErrorManager and not re-thrown.
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
            finally
            {
                // Runs on success and on exception alike, so a form hidden by cases 2, 5 or 6
                // always becomes visible again.
                this.Visible = true;
            }
        }

        /// <summary>
        /// Acts only on Enter. If the text cannot be read as a number, the method returns without a
        /// message. The move mode then decides the flag passed to MoveDistance, and any node that
        /// is not a PipeComponent gets a warning.
        /// </summary>
        private void TextBox_Distance_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                double distance = 0;
                try
                {
                    distance = (double)m_txtDistance.GetPelretecText();
                }
                catch
                {
                    return;
                }

                NodeObject curAct = this.GetCurActiveObject();
                if (curAct is PipeComponent)
                {
                    switch (m_cmbMove.SelectedIndex)
                    { 
                        case 0:
                            OrientationTrans.MoveDistance(curAct as PipeComponent, distance, true);
                            break;
                        case 1:
                            OrientationTrans.MoveDistance(curAct as PipeComponent, distance, false);
                            break;
                        
                    }
                    
                    return;
                   
                }

                MessageBox.Show("不能对该节点进行操作！");
            }
        }

        
    }
}
