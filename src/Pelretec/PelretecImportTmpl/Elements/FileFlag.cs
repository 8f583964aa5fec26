/*
 * Defines the bracketed section markers of an import template file and a test for whether a string
 * is one of them.
 */
using System;

namespace Pelretec.PelretecImportTmpl.Elements
{
    public struct FileFlag
    {
        public static String PARAM = "[PARAM]";
        public static String CENTER = "[CENTER]";
        public static String INSERT = "[INSERT]";
        public static String MODEL = "[MODEL]";
        public static String COLLISION = "[COLLISION]";
        public static String REALITY = "[REALITY]";
        public static String PLANE = "[PLANE]";
        public static String FRONT = "[FRONT]";
        public static String REAR = "[REAR]";
        public static String LEFT = "[LEFT]";
        public static String RIGHT = "[RIGHT]";

        /// <summary>
        /// Uses exact, case-sensitive string equality, so "[MODEL]" returns true while "[MODEL] "
        /// or "[model]" returns false; surrounding whitespace must be removed before the call.
        /// </summary>
        public static Boolean IsSegment( String strFlag )
        {
            if( strFlag == PARAM ||
                strFlag == CENTER||
                strFlag == INSERT||
                strFlag == MODEL||
                strFlag == COLLISION||
                strFlag == REALITY||
                strFlag == PLANE||
                strFlag == FRONT||
                strFlag == REAR||
                strFlag == LEFT||
                strFlag == RIGHT
                )
                return true;
            else
                return false;
        }
    }
}
