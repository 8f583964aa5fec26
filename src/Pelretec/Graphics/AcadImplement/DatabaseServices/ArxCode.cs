using System;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	internal enum ArxCode : int
	{
		/// <summary>
		/// Values after an explicit one count up by one each, so RTREAL is 5001 and RTLONG is 5010.
		/// The gaps at 5011 to 5013, 5015 and so on come from the explicit assignments.
		/// </summary>
		RTNONE = 5000, /* No result for this xstction */
		RTREAL, /* Real number result */
		RTPOINT, /* 2D WCS point result (only X and Y valid) */
		RTSHORT, /* Short integer result */
		RTANG, /* Angle result, in radians */
		RTSTR, /* String result */
		RTENAME, /* entity name */
		RTPICKS, /* Selection set */
		RTORINT, /* Orientation X (0=0) +/-1, Y (0=1) +/-2, Z (0=2) +/-3 */
		RT3DPOINT, /* 3d WCS point result */
		RTLONG, /* Integer Xtended precision (long) */
		RTVOID = 5014, /* blank symbol returned from `X function */
		RTLB = 5016, /* Begin list */
		RTLE, /* End list */
		RTDOTE, /* Dotted pair marker */
		RTNIL, /* Nil */
		RTDXF0, /* DXF code 0 for an `SSGET filter list */
		RTT, /* T */
		RTRESBUF = 5023, /* `SETQ return value for rb chain */
		RTMODELESS = 5027, /* no dialog box result; used with `(start_dialog) */

		/// <summary>
		/// Success is 5100 and errors are negative. Callers can tell success from failure by
		/// comparing against RTNORM rather than by sign alone, since the result-type codes are
		/// positive too.
		/// </summary>
		RTNORM = 5100, /* Normal return from "C" function */
		RTERROR = -5001, /* General Xtended error code */
		RTCAN = -5002, /* User cancels xstction; equivalent to ^C */
		RTREJ = -5003, /* xstction request was rejected */
		RTFAIL = -5004, /* xstction call failed */
		RTKWORD = -5005, /* No key word found after `GETKWORD */
		RTINPUTTRUNCATED = -5008
	}
}
