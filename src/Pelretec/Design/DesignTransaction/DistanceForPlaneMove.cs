/*
 * A PdmsOrientForm dialog whose overrides pass the move direction, plane normal and distance from
 * its controls to the base form. BeforeInit fills the reference-position and method combo boxes,
 * and InitDirection sets both direction controls to the current node's default direction.
 */
using System.Windows.Forms;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction
{
    public partial class DistanceForPlaneMove : PdmsOrientForm
    {
        public DistanceForPlaneMove(DesignNodeObject currentNode)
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
            return selectDirection_Plane.Value;
        }
        /// <summary>
        /// The distance is read straight from the distance control, which the designer sets to 0.
        /// </summary>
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
            selectDirection_Plane.Value = GetDefaultDirection(m_CurrentNode);
        }
    }
}
