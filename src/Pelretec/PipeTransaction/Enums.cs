/*
 * Enums for pipe transactions; the first two number from 1, TranType from 0.
 */
namespace Pelretec.PipeTransaction
{
    public enum REFERENCETYPE 
	{
		/// <summary>
		/// Starts at 1, so eCURSOR is 2 and eALIGNTOIDCURSOR is 14.
		/// </summary>
		eCURRENTELEMENT = 1,
		eCURSOR,
		eIDCURSOR,
		ePPOINTCURSOR,
		ePRECOMPONENT,
		eNEXTCOMPONENT,
		eBRANCHHEAD,
		eBRANCHTAIL,
		eCONNECTTOPRE,
		eCONNECTTONEXT,
		eCONNETCT,
		eALIGNTOPRE,
		eALIGNTONEXT,
		eALIGNTOIDCURSOR
	}

    internal enum SPECTYPE
    {
        ePSPEC = 1,
        eISPEC,
        eTSPEC,
    }

    public enum TranType
    {
        eCreate,
        eModify
    }
}
