/*
 * Ordered lists of component type codes for fitting groups, in which order and repeats are kept.
 * Each getter builds a new list on every call, so a caller may change its copy without affecting
 * later calls.
 */
using System.Collections.Generic;


namespace Pelretec.PipeTransaction
{
    class GroupTypes
    {
        public static IList<string> FlangeToEndTypes
        {
            get
            {
                IList<string> lsTypes = new List<string>();
                lsTypes.Add("FLAN");
                lsTypes.Add("GASK");
                return lsTypes;
            }
        }

        /// <summary>
        /// FLAN appears at both ends around GASK, giving three entries.
        /// </summary>
        public static IList<string> FlangeTypes
        {
            get
            {
                IList<string> lsTypes = new List<string>();
                lsTypes.Add("FLAN");
                lsTypes.Add("GASK");
                lsTypes.Add("FLAN");
                return lsTypes; 
            }
        }

        /// <summary>
        /// VALV sits in the middle, with GASK and FLAN mirrored on each side, giving five entries.
        /// </summary>
        public static IList<string> ValveTypes
        {
            get
            {
                IList<string> lsTypes = new List<string>();
                lsTypes.Add("FLAN");
                lsTypes.Add("GASK");
                lsTypes.Add("VALV");
                lsTypes.Add("GASK");
                lsTypes.Add("FLAN");
                return lsTypes;
            }
        }

        /// <summary>
        /// Same sequence as ValveTypes without the trailing FLAN, just as FlangeToEndTypes is
        /// FlangeTypes without its trailing FLAN.
        /// </summary>
        public static IList<string> ValveToEndTypes
        {
            get
            {
                IList<string> lsTypes = new List<string>();
                lsTypes.Add("FLAN");
                lsTypes.Add("GASK");
                lsTypes.Add("VALV");
                lsTypes.Add("GASK");
                return lsTypes;
            }
        }

    }
}
