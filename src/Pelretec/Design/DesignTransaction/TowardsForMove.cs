using System.Windows.Forms;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction
{
    public partial class TowardsForMove : PdmsOrientForm
    {
        /// <summary>
        /// Dialog that moves the element a set distance towards a reference position (as
        /// MoveTowardsAction: only the direction from the start point to the reference is used).
        /// </summary>
        public TowardsForMove(DesignNodeObject currentNode)
            : base(currentNode)
        {
            InitializeComponent();
        }

        protected override double GetDistance()
        {
            return selectDistance.Value;
        }
        protected override void BeforeInit()
        {
            // The reference is a position, so the method is fixed to FromRefrence (the picked
            // element's own position), as in ThroughForMove.
            m_RefrenceMethod = new FromRefrence();
            InitRefPositionCombox(comboBox_Towards);
        }

        protected override bool TryGetOffset(ref GeVector3d vOffset)
        {
            GePoint3d startPos = GetStartPoint();
            GePoint3d referencePoint = startPos;
            if (!m_RefPositionMethod.TryGetPoint(m_CurrentNode, m_RefrenceMethod, GetThroughDirection(), ref referencePoint))
            {
                return false;
            }
            GeVector3d vtMove = referencePoint - startPos;
            vOffset = vtMove.Normalized() * GetDistance();
            return true;
        }
    }
}
