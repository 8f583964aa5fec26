/*
 * A dialog that moves a design node so that a picked point on it is carried through a reference
 * position along a typed direction. On load, the base class's SelectGmPoint supplies the point
 * (m_ppoint) and its owning node (m_RefNode), whose location becomes m_ptBase. Apply first
 * refreshes that base point. It then turns the direction text into a vector and asks
 * MoveThroughAction for the new point. The node is shifted by the difference, and the change is
 * committed through CommonTransInterface.ModifyNodeBy. m_ptBase is the state shared by Load,
 * OnPropertyChanged and Apply.
 */
namespace Pelretec.Design.Equip.UI
{
    using Pelretec.Design;
    using Pelretec.Design.DesignOrientation;
    using Pelretec.Design.DesignTransaction;
    using Pelretec.FrameWork;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Msg;
    using RalriNo;
    using System;
    using System.Windows.Forms;
    using Pelretec.CommandUI;

    public partial class EquipMoveThrough : EquipMoveBase
    {
        /// <summary>
        /// Location of the picked point, used as the start of every move offset; it stays at the
        /// origin until Load or OnPropertyChanged sets it.
        /// </summary>
        private GePoint3d m_ptBase = GePoint3d.Origin;

        public EquipMoveThrough(DesignNodeObject currentNode)
        {
            this.m_currentNode = currentNode;
            // The node is stored and handed to SetScoutObject before the controls are built.
            this.SetScoutObject(this.m_currentNode);
            this.InitializeComponent();
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            try
            {
                // Re-reads the point from its owning node, so a node moved by an earlier Apply
                // gives the current base location.
                this.OnPropertyChanged(null);
                // The text is upper-cased before parsing, so "y" and "Y" give the same vector.
                string localPosXYZ = this.MoveDirect.GetPelretecText().ToString().ToUpper();
                GeVector3d gev = (GeVector3d) DirectionParse.ParseStringToVector(localPosXYZ);
                CurNormalDirection directDirection = new CurNormalDirection(gev);
                CurNormalPosition srcPosition = new CurNormalPosition(this.m_ptBase);
                DesOrientPosition dstPosition = this.refCombox1.GetSelectValue();
                MoveThroughAction actio = new MoveThroughAction(srcPosition, srcPosition, dstPosition, directDirection);
                GePoint3d resultPoint = GePoint3d.Origin;
                // A clone is edited so ModifyNodeBy receives both the untouched original and the
                // moved copy.
                DesignNodeObject newDesNode = this.m_currentNode.Clone() as DesignNodeObject;
                if (actio.GetNewPosition(ref resultPoint))
                {
                    // Example: base (100,0,0) and result (100,250,0) give an offset of (0,250,0),
                    // which translates the whole clone.
                    GeVector3d newMoveDirection = resultPoint - this.m_ptBase;
                    newDesNode.TransformBy(newMoveDirection);
                    CommonTransaction.CommonTransInterface.ModifyNodeBy(this.m_currentNode, newDesNode, true);
                }
                this.m_ptBase = resultPoint;
            }
            catch (Exception exception)
            {
                // Any exception, such as a failed direction parse, is shown as a message box.
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Reopens this command for whatever object is active in the "DESI" module; a
        /// non-DesignNodeObject only gets a message box.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Project activeProject = Pelretec.FrameWork.Application.Instance().ActiveProject;
            Module Curmod = activeProject.OpenModule("DESI");
            DesignNodeObject activeObject = Curmod.ActiveObject as DesignNodeObject;
            if (activeObject == null)
            {
                MessageBox.Show("当前节点不能用于移动操作");
            }
            else
            {
                Pelretec.Msg.Message message = new Pelretec.Msg.Message(PelretecEnum.DesignCommand, PelretecEnum.EquipMoveThrough);
                message.AddParam(activeObject);
                message.Invoke();
            }
        }

        /// <summary>
        /// Climbs the Owner chain until a node whose exact type is Equipment is found; subclasses
        /// do not match. On success the ref argument holds that equipment and it is sent as the
        /// current equipment. A null owner ends the walk with false.
        /// </summary>
        public static bool CheckNode(ref NodeObject node)
        {
            if (node == null)
            {
                return false;
            }
            if (node.GetType() != typeof(Equipment))
            {
                node = node.Owner;
                return CheckNode(ref node);
            }
            Pelretec.Msg.Message message = new Pelretec.Msg.Message(PelretecEnum.EquipmentCommand, PelretecEnum.SetCurrentEquipment);
            message.AddParam(node).Invoke();
            return true;
        }

        private void EquipMoveThrough_Load(object sender, EventArgs e)
        {
            // If no point was picked, the reference combo and Apply stay disabled and a red error
            // text is shown instead.
            if (this.SelectGmPoint())
            {
                this.PPtNumber.Text = this.m_ppoint.ToString();
                this.m_ptBase = this.m_ppoint.Axis.Location;
                this.PtNodeName.Text = this.m_RefNode.GetPdmsName();
                this.EquipName.Text = this.m_currentNode.GetPdmsName();
                this.refCombox1.SetCurrentNode(this.m_currentNode);
                // Direction defaults to "Y".
                this.MoveDirect.SetPelretecText("Y");
            }
            else
            {
                this.refCombox1.Enabled = false;
                this.Apply.Enabled = false;
                this.PPtNumber.ForeColor = System.Drawing.Color.Red;
                this.label3.Text = "";
                this.PPtNumber.Text = "你没有正确选择到设备上的关键点";
            }
        }

        protected override void OnPropertyChanged(NodeObject srcNode)
        {
            if ((this.m_ppoint != null) && ((this.m_RefNode != null) && (this.m_RefNode is IPPointComponent)))
            {
                IPPointComponent component = this.m_RefNode as IPPointComponent;
                // The point is looked up again by its number on the owning node; if that returns
                // null, m_ptBase keeps its last value.
                this.m_ppoint = component.GetPoint(this.m_ppoint.Number);
                if (this.m_ppoint != null)
                {
                    this.m_ptBase = this.m_ppoint.Axis.Location;
                }
            }
        }

        private void Quit_Click(object sender, EventArgs e)
        {
            base.Close();
        }
    }
}
