using System;

namespace Pelretec.Graphics.GeometricProcessor
{
    /// <summary>
    /// Angle helpers of the geometry.
    /// </summary>
    public static class GeMathHelper
    {
        public const double HalfPI = Math.PI / 2;

        /// <summary>
        /// Degrees to radians; 180 gives PI.
        /// </summary>
        public static double ToRadian(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }
    }
}
