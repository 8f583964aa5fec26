/*
 * Shared numeric constants for the stress export. STRESS_PRECISION is compared against a squared
 * distance, not a distance.
 */
namespace Pelretec.Stress.StressInterface
{
    class StressConstant
    {
        public static readonly double STRESS_PRECISION = 0.001;
        public static readonly double STRESS_MAXDISP = 9999.99;
        public static readonly double STRESS_ENV_TEMPERATURE = 20.0;
        public static readonly double STRESS_NO_TEMPERATURE = -10000.0;
    }
    
}
