/*
 * Moves a design node by an offset built from three choices: a key point on the node, a reference
 * method, and a reference position method. Load subscribes to project closing and, when a node was
 * given, runs InitCurrentNode, which fills the node name and key point list and then calls the
 * BeforeInit and InitDirection hooks. OK and Apply both run OnApply, which may hide the window
 * while the position is picked, computes the offset in TryGetOffset and hands a moved clone to
 * Perform. The base direction and distance hooks return Z and 0, and the reference combo
 * initialisers are protected methods that take whatever combo box the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.CommonTransaction;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.CommandUI;
using Pelretec.Design.Pipe;

namespace Pelretec.Design.DesignTransaction
{
    public partial class PdmsOrientForm : PelretecBaseForm
    {
        #region fields

        /// <summary>
        /// Static, so every form instance shares these RefrenceMethod objects. SetComboxSelected
        /// falls back to index 0 when no tag matches, and index 0 here is the Only entry.
        /// </summary>
        static ComboBoxItem[] m_RefrenceMethods =
        {
            new ComboBoxItem("直接移动(Only)",new OnlyRefrence()), 
            new ComboBoxItem("最近点(Infront)",new InfrontRefrence()), 
            new ComboBoxItem("最远点(Behind)",new BehindRefrence()),
            new ComboBoxItem("最高点(Onto)",new OntoRefrence()),
            new ComboBoxItem("最低点(Under)",new UnderRefrence()),
            new ComboBoxItem("中心点远离(From)",new FromRefrence()),
            new ComboBoxItem("中心点靠近(To)",new ToRefrence()) 
        };

        /// <summary>
        /// The null entry is a separator. InitRefPositionCombox always adds the entries above it
        /// and adds the entries below it only when the node's owner is a Branch. The three
        /// SelectPostionMethod entries are separate instances, so they can be told apart by tag.
        /// </summary>
        static ComboBoxItem[] m_RefPositionMethods =
        {
            new ComboBoxItem("屏幕点",new SelectPostionMethod()),
            new ComboBoxItem("选取对象",new SelectObjectMethod()),
            new ComboBoxItem("捕捉点",new SelectPostionMethod()),
            new ComboBoxItem("输入坐标",new SelectPostionMethod()),
            new ComboBoxItem("当前节点",new CurrentObjectMethod()),
            null,                                                    //分割线下为扩展方法
            new ComboBoxItem("分支头",new BranchHeaderMehtod()),
            new ComboBoxItem("分支尾",new BranchTailMehtod()),
            new ComboBoxItem("上个管件",new PrePipeComponentMehtod()),
            new ComboBoxItem("下个管件",new NextPipeComponentMehtod())
        };

        protected DesignNodeObject m_CurrentNode;
        protected ComboBox m_ComboxKeyPoint;
        protected ComboBox m_ComboxRefrenceMethod;
        protected ComboBox m_ComboxRefPositionMethod;

        /// <summary>
        /// Holds the host form's visibility as HideStart found it, so HideEnd can restore that
        /// state instead of forcing the form visible.
        /// </summary>
        private bool m_bVisible = true;
        /// <summary>
        /// Uses key point 0 until InitKeyPointCombox replaces it with the strategy of the first
        /// list item.
        /// </summary>
        protected SelectSrcPositionStrategy m_SelectSrcPositionStrategy = new KeyPointStrategy(0);
        protected RefrenceMethod m_RefrenceMethod = new OnlyRefrence();
        /// <summary>
        /// This is the same instance stored in the static array, so SetComboxSelected can find it
        /// among the combo items.
        /// </summary>
        protected RefPositionMethod m_RefPositionMethod = m_RefPositionMethods[0].Tag as RefPositionMethod;
        #endregion

        #region creat

        public PdmsOrientForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only stores the node here. The controls are filled later, in the Load handler.
        /// </summary>
        public PdmsOrientForm(DesignNodeObject curNode)
        {
            m_CurrentNode = curNode;
            InitializeComponent();
  
        }
        #endregion

        #region event

        /// <summary>
        /// Replaces the working node with the active object of the DESI module. If that object is
        /// not a DesignNodeObject, the current node and lists stay as they were.
        /// </summary>
        private void button_CE_Click(object sender, EventArgs e)
        {

            Pelretec.FrameWork.Project project = Pelretec.FrameWork.Application.Instance().ActiveProject;
            Pelretec.FrameWork.Module module = project.OpenModule("DESI");
            DesignNodeObject activeNode = module.ActiveObject as DesignNodeObject;
            if (activeNode == null)
            {
                MessageBox.Show("当前节点不能用于定位操作");
                return;
            }
            m_CurrentNode = activeNode;
            InitCurrentNode(activeNode);
        }

        /// <summary>
        /// Closes even when OnApply returned early or showed an error, because OnApply catches its
        /// own exceptions.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            OnApply();
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_Apply_Click(object sender, EventArgs e)
        {
            OnApply();
        }

        /// <summary>
        /// 已经选取参考点，参考方向
        /// </summary>
        protected virtual GeDirection3d GetMoveDirection()
        {
            // Default move direction is global Z. Overrides supply the real direction.
            return GeDirection3d.DZ;
        }

        protected virtual GeDirection3d GetPlaneDirection()
        {
            // Unless overridden, the projection plane's normal follows the move direction.
            return GetMoveDirection();
        }

        protected GeDirection3d GetThroughDirection()
        {
            GeDirection3d planeDir = GetPlaneDirection();
            // The reference method turns the plane direction into the direction that the reference
            // plane is built along.
            return m_RefrenceMethod.GetThrough(planeDir);
        }

        protected virtual double GetDistance()
        {
            // Base distance is 0, so the reference plane passes through the reference point
            // itself.
            return 0;
        }

        protected virtual GePoint3d GetStartPoint()
        {
            // The chosen key point strategy produces the point on the current node that gets
            // moved.
            return m_SelectSrcPositionStrategy.GetSrcPoint(m_CurrentNode,GetThroughDirection(), m_RefrenceMethod);
        }
        private void PdmsOrientForm_Load(object sender, EventArgs e)
        {
            // Must be paired with the unsubscribe in FormClosed; otherwise the application would
            // keep calling OnProjectClosed on a form that is already closed.
            Pelretec.FrameWork.Application.Instance().ProjectClosed += OnProjectClosed;

            if (m_CurrentNode != null)
            { 
                InitCurrentNode(m_CurrentNode);
            }
        }

        private void PdmsOrientForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Pelretec.FrameWork.Application.Instance().ProjectClosed -= OnProjectClosed;
        }

        private void OnProjectClosed(object sender, EventArgs e)
        {
           // A dialog that edits a node cannot outlive the project that owns the node.
           Close();
        }

        #endregion

        #region virtual and protected

        /// <summary>
        /// 是否要执行交互过程
        /// </summary>
        protected bool ShouldHide()
        {
            // When no reference position method is selected, nothing interacts with the CAD view,
            // so the form stays shown.
            if (m_RefPositionMethod == null)
            {
                return false;
            }
            return m_RefPositionMethod.ShouldInteractWithCad;
        }
        protected void HideStart()
        {
            // Walks up the parent chain to the first Form, starting with this control itself, so
            // the hidden window is the top-level form that hosts it.
            Control control = this;
            while (control!=null &&(!(control is Form)))
            {
                control = control.Parent;
            }
            if (control != null)
            {
                m_bVisible = control.Visible;
                control.Hide();
            }
        }

        protected void HideEnd()
        {
            Control control = this;
            while (control != null && (!(control is Form)))
            {
                control = control.Parent;
            }
            if (control != null)
            {
                // Restores the visibility saved by HideStart, so the two calls must be made as a
                // pair.
                control.Visible = m_bVisible;
            }
        }
        /// <summary>
        /// init KeyPoint ,for selecting name
        /// </summary>
        /// <param name="box"></param>
        protected void InitKeyPointCombox(ComboBox box)
        {
            // Items added through AddComboxItemOfKeyPoint always go into comboBox_KeyPoint,
            // whatever box was passed in. The event handler is attached only on the first call, so
            // a second call from button_CE does not subscribe twice. On later calls, setting
            // SelectedIndex fires the handler, which also reruns InitDirection.
            box.Items.Clear();
            InitFirstSelectdPosition(box);
            box.SelectedIndex = 0;
            m_SelectSrcPositionStrategy = (box.Items[0] as ComboBoxItem).Tag as SelectSrcPositionStrategy;
            if (m_ComboxKeyPoint == null)
            {
                m_ComboxKeyPoint = box;
                box.SelectedValueChanged += comboBox_KeyPoint_SelectedValueChanged;
            } 
        }
        /// <summary>
        /// 在node未知情况下先添加第一个
        /// </summary>
        /// <param name="box"></param>
        protected virtual void InitFirstSelectdPosition(ComboBox box)
        {
            // A Branch gets two items, head then tail, each carrying its port number.
            // GetModifiedNode relies on this order.
            if (m_CurrentNode is Pelretec.Design.Pipe.Branch)
            {
                Branch branch = m_CurrentNode as Branch;
                GmPPoint pBranchHead = branch.GetBranchHeadPort();
                 AddComboxItemOfKeyPoint( new ComboBoxItem("分支头",new KeyPointStrategy(pBranchHead.Number)));
                 pBranchHead = branch.GetBranchTailPort();
                AddComboxItemOfKeyPoint(new ComboBoxItem("分支尾",new KeyPointStrategy(pBranchHead.Number)));
            }
            else
            {
                // Any other node gets a base point item for number 0, plus one item per nonzero
                // snap point. For example, snap points 0, 1 and 2 produce the items 基点, P1 and P2.
                box.Items.Add(new ComboBoxItem("基点",new KeyPointStrategy(0)));

                if (m_CurrentNode is IPPointComponent)
                {
                    IPPointComponent ppointComponent = m_CurrentNode as IPPointComponent;
                    IList<GmPPoint> pPoints = ppointComponent.GetSnapPointSet();
                    foreach (GmPPoint point in pPoints)
                    {
                        if (point.Number != 0)
                        {
                            AddComboxItemOfKeyPoint(new ComboBoxItem(string.Format("P{0}", point.Number), new KeyPointStrategy(point.Number)));
                        }
                    }
                }
            }
        }

        protected void AddComboxItemOfKeyPoint(ComboBoxItem item)
        {
            comboBox_KeyPoint.Items.Add(item); 
        }

        protected void comboBox_KeyPoint_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox box = sender as ComboBox;
            if (box != null)
            { 
                // A new key point changes the source point and its default direction, so the
                // direction hook runs again.
                m_SelectSrcPositionStrategy = (box.SelectedItem as ComboBoxItem).Tag as SelectSrcPositionStrategy;
                InitDirection();
            } 
        }

        protected void InitRefCombox(ComboBox box)
        {
            box.Items.Clear();

            foreach (var item in m_RefrenceMethods)
            { 
                box.Items.Add(item); 
            }

            // Shows the method that is currently held, so reopening the list keeps the user's
            // earlier choice.
            SetComboxSelected(box,m_RefrenceMethod);
             
            if (m_ComboxRefrenceMethod == null)
            {
                m_ComboxRefrenceMethod = box;
                box.SelectedValueChanged += comboBoxForMethod_SelectedValueChanged;
            }
        }

        private void comboBoxForMethod_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox box = sender as ComboBox;
            if (box != null)
            {
                // Only the Only method works without a reference position, so the enabled state of
                // the position combo is recomputed.
                m_RefrenceMethod = (box.SelectedItem as ComboBoxItem).Tag as RefrenceMethod;
                EnalbeRefPositionCombox();
            }
        }

        /// <summary>
        /// 无参考时，禁用参考位置comboBox
        /// </summary>
        private void EnalbeRefPositionCombox()
        {
            if (m_ComboxRefPositionMethod != null)
            {
                // With Only, TryGetOffset uses the node's own start point, so the reference
                // position combo has no effect and is disabled.
                m_ComboxRefPositionMethod.Enabled = !(m_RefrenceMethod is OnlyRefrence);
            }
        }

        protected void InitRefPositionCombox(ComboBox box)
        {
            box.Items.Clear();

            //装载扩充方法
            int total = m_RefPositionMethods.Length;
            int index = 0;
            // Stops at the separator and leaves index pointing at it.
            for (; index < total; index++)
            {
                ComboBoxItem item = m_RefPositionMethods[index];
                if (item == null) break;
                box.Items.Add(item);
            }

            // Compares the exact runtime type, so an owner of a type derived from Branch gets no
            // extension entries. With ten entries and the null at index 5, a Branch owner gets 9
            // items and any other owner gets 5. m_CurrentNode and its Owner must be non-null here.
            if (m_CurrentNode.Owner.GetType() == typeof(Pelretec.Design.Pipe.Branch))
            { 
                for (; index < total; index++)
                {
                    ComboBoxItem item = m_RefPositionMethods[index];
                    if (item != null)
                    {
                        box.Items.Add(item);
                    } 
                }
            }

            SetComboxSelected(box,m_RefPositionMethod);
            if (m_ComboxRefPositionMethod == null)
            {
                m_ComboxRefPositionMethod = box;
                box.SelectedValueChanged += comboBoxForRefPosition_SelectedValueChanged;
            }
           
        }

        private void comboBoxForRefPosition_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox box = sender as ComboBox;
            if (box != null)
            {
                m_RefPositionMethod = (box.SelectedItem as ComboBoxItem).Tag as RefPositionMethod;
            }
        }

        protected virtual void InitCurrentNode(DesignNodeObject curNode)
        {
           
            textBox_NodeName.Text = curNode.GetPdmsName();
            InitKeyPointCombox(comboBox_KeyPoint);

            BeforeInit();
            
            // EnalbeRefPositionCombox runs after the hooks, so the enabled state reflects whatever
            // reference method they leave set.
            InitDirection();      //最后初始化方向，确保其在重写的过程中打断                          

            EnalbeRefPositionCombox();
        }

        protected virtual void BeforeInit()
        { 
        }

        protected virtual void InitDirection()
        { 
        }

        protected GeDirection3d GetDefaultDirection(DesignNodeObject curNode)
        {
            // Asks the current key point strategy for the node's default direction.
            return m_SelectSrcPositionStrategy.GetDirection(curNode);
        }

        private void SetComboxSelected(ComboBox box, object tag)
        {
            // The first item whose tag equals the given object wins. If none matches, the first
            // item is selected.
            foreach (var item in box.Items)
            {
                if (tag.Equals((item as ComboBoxItem).Tag))
                { 
                    box.SelectedItem = item;
                    return; 
                }
            } 

            box.SelectedIndex = 0;
        }

        protected void OnApply()
        {
            try
            {
                // Returning inside the try still runs the finally block, which only restores
                // visibility when ShouldHide is true.
                if (m_RefPositionMethod == null)
                {
                    return;
                }
                //参考位置点可能是交互出来的，所有隐藏窗口
                if (ShouldHide())
                {
                    HideStart();
                }

                GeVector3d vOffset = GeVector3d.OrignAxis;
                if (!TryGetOffset(ref vOffset))
                {
                    return;
                }

                Perform(vOffset);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
                if (ShouldHide())
                {
                    HideEnd();
                }
            }
        }
        /// <summary>
        /// 取得偏移值，如果位置点不是世界坐标，需重写此函数
        /// </summary>
        protected virtual bool TryGetOffset(ref GeVector3d vOffset)
        {
            // The reference point is the start point for Only; otherwise the reference position
            // method must supply it, and a false result aborts without moving anything. The point
            // is shifted by GetDistance along the direction, and a plane with that normal is
            // placed through it. The start point is then projected onto the plane along the move
            // direction. Example: direction Z, reference point z=100 and distance 50 give the
            // plane z=150. A start point at z=20 moving along Z lands at z=150, so the offset is
            // (0,0,130).
            GeDirection3d  direction = GetThroughDirection();
            GePoint3d referencePoint = GePoint3d.Origin;
            //除了第一种方式，其它方式最终均需要参考点，如果得不到即返回
            if (m_RefrenceMethod is OnlyRefrence)
            {
                referencePoint = GetStartPoint();
            }
            else if(!(m_RefPositionMethod.TryGetPoint(m_CurrentNode,m_RefrenceMethod, direction, ref referencePoint)))
            {
                return false;
            } 
            // This value only shifts the reference point. vOffset is overwritten with the
            // projection result below.
            vOffset = new GeVector3d(direction) * GetDistance();

            referencePoint = referencePoint + vOffset;

            GePlane plane = new GePlane(referencePoint, new GeVector3d(direction));

            GePoint3d startPos = GetStartPoint();
            GeDirection3d moveDir = GetMoveDirection();

            GePoint3d[] projectPoints = plane.GetProjection(startPos,(GeVector3d)moveDir);
            // A null result means no projection exists for this move direction against the plane,
            // so nothing is moved.
            if (projectPoints == null)
            {
                MessageBox.Show("投影方向不能和移动方向垂直");
                return false;
            }
            vOffset = projectPoints[0] - startPos;
            return true;
        }


        protected virtual DesignNodeObject GetModifiedNode()
        {
            // For a branch, key point index 0 is the head item and any other index is the tail
            // item, matching the order used by InitFirstSelectdPosition.
            if (m_CurrentNode is Pelretec.Design.Pipe.Branch)
            {
                if(m_ComboxKeyPoint.SelectedIndex == 0)
                {
                    return (m_CurrentNode as Pelretec.Design.Pipe.Branch).GetBranchHead();
                }

                return (m_CurrentNode as Pelretec.Design.Pipe.Branch).GetBranchTail();
            }
            return m_CurrentNode;
        }

        protected virtual void Perform(GeVector3d vOffset)
        {
            // The offset is applied to a clone, and CommonTransInterface.ModifyNodeBy receives
            // both the old node and the moved copy. The old node is not transformed here.
            DesignNodeObject oldNodeObj = GetModifiedNode();
            DesignNodeObject newNodeObj = oldNodeObj.Clone() as DesignNodeObject;
            newNodeObj.TransformBy(vOffset);
            CommonTransInterface.ModifyNodeBy(oldNodeObj, newNodeObj,true);

        }
        #endregion 
    }
}
