using System.Windows.Forms;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction
{
    public partial class ThroughForPlaneMove : PdmsOrientForm
    {
        /// <summary>
        /// Dialog that moves the element along one direction onto the plane through a reference
        /// point whose normal is chosen separately.
        /// </summary>
        public ThroughForPlaneMove(DesignNodeObject currentNode)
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
        protected override void BeforeInit()
        {
            // As in ThroughForMove, the reference method is fixed to FromRefrence.
            m_RefrenceMethod = new FromRefrence();
            InitRefPositionCombox(comboBox_Through);
        }

        protected override void InitDirection()
        {
            selectDirection.Value = GetDefaultDirection(m_CurrentNode);
            selectDirection_Plane.Value = GetDefaultDirection(m_CurrentNode);
        }
    }
}
