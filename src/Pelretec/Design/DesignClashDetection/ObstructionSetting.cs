/*
 * Holds shared clash display settings in one eagerly created instance reached through Instance.
 * Only the colours are public: red (255, 0, 0) for the clashing geometry and green (0, 128, 0) for
 * the obstructing geometry. The touch, branch and connection options and the distance values are
 * private fields with their defaults.
 */
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Design.DesignClashDetection
{
    public class ObstructionSetting
    {
        #region Fields

        private static ObstructionSetting m_Instance = new ObstructionSetting();

        private ClashContent m_IsTouches = ClashContent.Include;
        private ClashContent m_IsBranch = ClashContent.Include;
        private ClashContent m_IsConnection = ClashContent.Include;

        private double m_Touches;
        private double m_clearance;
        private double m_Overlap;
        private bool IsMidPoint;

        private Color m_clashColor = new Color(255, 0, 0);
        private Color m_ObstructColor = new Color(0, 128, 0);

        private bool m_IsMidPoint;
        #endregion //fields

        #region properties

        public static ObstructionSetting Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// 碰撞几何体的拾取的着色
        /// </summary>
        public Color ClashColor
        {
            get { return m_clashColor; }
            set { m_clashColor = value; }
        }

        /// <summary>
        /// 碰撞上的空间图元
        /// </summary>
        public Color ObstructColor
        {
            get { return m_ObstructColor; }
            set { m_ObstructColor = value; }
        }

        #endregion //properties
    }
}
