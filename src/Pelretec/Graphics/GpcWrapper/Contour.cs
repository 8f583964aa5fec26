using System.Drawing;

namespace Pelretec.Graphics.GpcWrapper
{
    /// <summary>
    /// 多边形的一个轮廓: one closed outline, its corners in order.
    /// </summary>
    public class Contour
    {
        private PointF[] m_points;

        public Contour(PointF[] points)
        {
            m_points = points;
        }

        public PointF[] Points
        {
            get { return m_points; }
        }
    }
}
