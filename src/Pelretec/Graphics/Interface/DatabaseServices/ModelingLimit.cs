/*
 * Groups the modeling tolerances with the checks that apply them; most checks compare against the
 * 1e-06 ModelingPrecision.
 */
using System;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public static class ModelingLimit
    {
        public static readonly double ModelingPrecision = 1e-06;
        public static readonly double MaxExtrusionHeight = 100000;
        public static readonly double LengthPrecision = ModelingPrecision;
        public static readonly double AnglePrecision = ModelingPrecision;
        public static readonly double MinBoxSize = 2e-06;

        public static bool IsValidLength(double length)
        {
            // The comparison is strict, so a length of exactly 1e-06 is rejected.
            return length > LengthPrecision;
        }

        public static bool IsValidLengthForLoopConversion(double length)
        {
            // A fixed 0.01 threshold that does not follow ModelingPrecision.
            return length > 0.01;
        }
        public static bool IsValidResolutionAngle(double angle)
        {
            return Math.Abs(angle) >= ModelingPrecision;
        }
        public static bool IsValidTaperAngle(double angle)
        {
            // The limit is π/2 − 1e-06, about 1.5707953 rad, and the sign of the angle is ignored.
            return Math.Abs(angle) < Math.PI / 2 - AnglePrecision;
        }

        public static bool IsValidExtrusionHeight(double extrudeHeight)
        {
            // Accepts an absolute height in (1e-06, 100000]: −500 and 100000 pass, while 1e-06
            // fails.
            return Math.Abs(extrudeHeight) <= MaxExtrusionHeight && Math.Abs(extrudeHeight) > LengthPrecision;
        }        
    }
}
