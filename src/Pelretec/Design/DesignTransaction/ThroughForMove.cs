/*
 * A PdmsOrientForm dialog with one direction control that serves as both the move direction and
 * the plane normal. BeforeInit sets the reference method to FromRefrence and fills the through
 * combo box, and InitDirection gives the control the current node's default direction.
 */
using System.Windows.Forms;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction
{
    public partial class ThroughForMove : PdmsOrientForm
    {
        public ThroughForMove(DesignNodeObject currentNode)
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
            return GetMoveDirection();
        }
        protected override void BeforeInit()
        {
            m_RefrenceMethod = new FromRefrence();
            InitRefPositionCombox(comboBox_Through);
        }

        protected override void InitDirection()
        {
            selectDirection.Value = GetDefaultDirection(m_CurrentNode);
        }
    }
}
