/*
 * A dialog derived from PdmsOrientForm whose overrides supply the move direction, plane normal and
 * distance from its own controls. BeforeInit fills the reference-position and method combo boxes,
 * InitDirection gives both direction controls the current node's default direction, and
 * InitFirstSelectdPosition sets a bound-point strategy as the source position and adds one
 * matching item to the given box.
 */
using System.Windows.Forms;
using Pelretec.Design.DesignTransaction.OrientationTransaction;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction
{
    public partial class ClearanceForPlaneMove : PdmsOrientForm
    {
        public ClearanceForPlaneMove(DesignNodeObject currentNode)
            : base(currentNode)
        {
            InitializeComponent();
        }
        protected override GeDirection3d GetMoveDirection()
        {
            return selectDirection.Value;
        }
        protected override GeDirection3d GetPlaneDirection()
        {
            return selectDirectionControl_Plane.Value;
        }
        protected override double GetDistance()
        {
            return selectDistance.Value;
        }
        protected override void BeforeInit()
        {
            InitRefPositionCombox(comboBoxForRefPosition);
            InitRefCombox(comboBoxForMethod);
        }
        protected override void InitDirection()
        {
            selectDirection.Value = GetDefaultDirection(m_CurrentNode);
            selectDirectionControl_Plane.Value = GetDefaultDirection(m_CurrentNode);
        }
        protected override void InitFirstSelectdPosition(ComboBox box)
        {
            // The field and the combo item each get their own BoundPointStrategy instance, so the
            // field is set even before an item is chosen.
            m_SelectSrcPositionStrategy = new BoundPointStrategy();
            box.Items.Add(new ComboBoxItem("轮廓", new BoundPointStrategy()));
        }
    }
}
