/*
 * Value type for a 2D displacement with X and Y doubles, as produced by subtracting two Points.
 * Unary minus returns the opposite vector, e.g. -(3, -2) = (-3, 2).
 */
using Pelretec.FrameWork;
using System.Runtime.InteropServices;

namespace Pelretec.Draft.DraftCommon
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Vector
    {
        /// <summary>
        /// Y is declared first, so under sequential layout it precedes X in memory.
        /// </summary>
        double m_dy;
        double m_dx;

        public static Vector operator -(Vector vector)
        {
            return new Vector(-vector.X, -vector.Y);
        }

        public Vector(double x, double y)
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
    }
}
