/*
 * Value type for a 2D position with X and Y doubles. Subtracting two Points gives the Vector
 * between them, and a Point moves by adding or subtracting a Vector or a Size. Each operator
 * builds a new Point and leaves its operands unchanged.
 */
using Pelretec.FrameWork;
using System.Runtime.InteropServices;

namespace Pelretec.Draft.DraftCommon
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Point
    {
        /// <summary>
        /// With sequential layout the Y field comes first in memory, then X, though the constructor
        /// and properties take X first.
        /// </summary>
        double m_dy;
        double m_dx;
        
        /// <summary>
        /// Assignable static field, not readonly, holding the point (0, 0).
        /// </summary>
        public static Point Origion = new Point(0, 0);

        /// <summary>
        /// 返回Vector
        /// </summary>
        /// <returns></returns>
        public Vector ToVector()
        {
            return new Vector(m_dx, m_dy);
        }

        public Point(double x, double y)
        {
            m_dx = x;
            m_dy = y;
        }

        public double X
        {
            get
            {
                return m_dx;
            }
            set
            {
                m_dx = value;
            }
        }

        public double Y
        {
            get
            {
                return m_dy;
            }
            set
            {
                m_dy = value;
            }
        }

        /// <summary>
        /// 计算向量并返回向量
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns>向量</returns>
        public static Vector operator -(Point point1, Point point2)
        {
            // Gives the vector from point2 to point1, e.g. (5, 3) - (2, 1) = (3, 2).
            return new Vector(point1.X - point2.X, point1.Y - point2.Y);
        }

        public static Point operator +(Point point, Vector vector)
        {
            return new Point(point.X + vector.X, point.Y + vector.Y);
        }

        public static Point operator -(Point point, Vector vector)
        {
            return new Point(point.X - vector.X, point.Y - vector.Y);
        }

        public static Point operator +(Point point, Size size)
        {
            // Width is added to X and Height to Y.
            return new Point(point.X + size.Width, point.Y + size.Height);
        }

        public static Point operator -(Point point, Size size)
        {
            return new Point(point.X - size.Width, point.Y - size.Height);
        }
    }
}
