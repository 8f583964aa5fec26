using System;

namespace Pelretec.Graphics.GeometricProcessor
{
    /// <summary>
    /// Tolerances of the geometry: which values stand for an unbounded parameter.
    /// </summary>
    public static class Precision
    {
        /// <summary>
        /// Values at least this large in magnitude stand for infinity (an unbounded end).
        /// </summary>
        private const double m_dInfinite = 1e100;

        public static bool IsInfinite(double R)
        {
            return Math.Abs(R) >= m_dInfinite;
        }
    }
}
