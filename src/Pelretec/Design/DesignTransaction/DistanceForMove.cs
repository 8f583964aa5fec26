using System.Windows.Forms;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction
{
    public partial class DistanceForMove : PdmsOrientForm
    {
        /// <summary>
        /// Dialog that moves the element a set distance along one direction; the plane it is
        /// measured to is normal to that direction (GetPlaneDirection is not overridden).
        /// </summary>
        public DistanceForMove(DesignNodeObject currentNode)
            : base(currentNode)
        {
            InitializeComponent();
        }
        protected override GeDirection3d GetMoveDirection()
        {
            return selectDirection.Value;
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
        }
    }
}
