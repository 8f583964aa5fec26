using Pelretec.FrameWork;

namespace Pelretec.Design.StructDomain
{
    /// <summary>
    /// Bit flags meant to be combined with OR. Each member is a distinct power of two, and 0x0001
    /// is not used by the e* members. FIRST and SECOND come from the second copy of this enum that
    /// stood in GridLineInfo.cs (bit values, so FIRST and SECOND can be set together as 0x03).
    /// </summary>
    [System.Flags]
    public enum GridLineFlag
    {
        FIRST  = 0x01,
        SECOND = 0x02,
        eKey = 0x0002,
        eLayer = 0x0004,
        eCircle = 0x0008,
        eElevation = 0x10,

        ePlanInterval = 0x20,
        eEleInterval = 0x40,
        eLayerInterval = 0x80,
        eDoubleKey = 0x0100,
        eXLabelUp = 0x200,
        eXLabelDown = 0x400,
        eYLabelLeft = 0x800,
        eYLabelRight = 0x1000,
        eLeftDownLabel = 0x2000,
        eLeftUpLabel = 0x4000,
        eRightDownLabel = 0x8000,
        eRightUpLabel = 0x10000,
    }
}
