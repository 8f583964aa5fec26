/*
 * Turns an end-type code into an EndType: null or empty gives NoEndType, a code whose first letter
 * is F or W gives Flange or WFlange whatever follows, a few exact codes give the other types, and
 * anything else gives NoEndType.
 */
using System;

namespace Pelretec.Draft.Specification
{
    public static class EndTypeConvert
    {
        public static EndType ConvertFromString(string strType)
        {
            if (strType == null || strType == "")
            {
                return EndType.NoEndType;
            }
            strType = strType.ToUpper();
            if (strType[0] == 'F')//法兰的PRPN是以F开始的
            {
                return EndType.Flange;
            }
            if (strType[0] == 'W')
            {
                return EndType.WFlange;
            }
            // Codes are compared after upper-casing, so "swm" matches SocketWeld.
            switch (strType)
            {
                case "BWD":
                    return EndType.ButtWeld;
                case "SCF":
                case "SCM":
                    return EndType.Screwed;
                case "SWF":
                case "SWM":
                    return EndType.SocketWeld;
                case "PL":
                    return EndType.Plain;
            }
            return EndType.NoEndType;
        }
    }
}
