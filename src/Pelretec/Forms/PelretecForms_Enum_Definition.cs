using System;

namespace Pelretec.Forms
{
	/// <summary>
	/// Status codes for form read and save; eOK is 0 and each failure has its own fixed number.
	/// </summary>
	public enum RETURNVALUE
	{
		eOK=0,
		eHASNOFILE=1,
		eDONOTREWRITEFILE=2,
		eSAVEFALSE=3,
		eHASNOFILENAME=4,
		eREADFALSE=5,
		eDONOTFINDOWNERFORM=6,
		/// <summary>
		/// Returned when a delegate such as BeforeSaveDelegate returns false.
		/// </summary>
		eDELEGATEFALSE=7,
		// The user's answer when asked whether to overwrite an existing file.
		YES=8,
		NO=9,
		CANCEL=10,
	}
	
	public enum WorkMode
    {
        Query = 0,
        Create,
        Edit
    }
    public enum TextType
    {
        eText,
        eInt,
        eShort,
        eDouble,
        eDirection,
        eObjectId,
        eDesignParm,
        // The names the forms use for the same values.
        Text = eText,
        TextStr = eText,
        String = eText,
        STRING = eText,
        Int = eInt,
        Double = eDouble,
        Float = eDouble,
        Distance = eDouble,
        Direction = eDirection
    }
    /// <summary>
    /// Flags can be combined, such as Modified | ChildrenChanged, which is 10.
    /// </summary>
    [Flags]
    public enum ElementChangeStatus
    {
        /// <summary>
        /// Zero means no flag is set; test other values with HasFlag or a bitwise AND.
        /// </summary>
        NoChange = 0,
        /// <summary>
        /// Element is new.
        /// </summary>
        Created = 1,
        /// <summary>
        /// Element has been modified
        /// </summary>
        Modified = 2,
        /// <summary>
        /// Element has been deleted
        /// </summary>
        Deleted = 4,
        /// <summary>
        /// Element that is a container has had a child added, removed, or modified.
        /// </summary>
        ChildrenChanged = 8
    }
}
