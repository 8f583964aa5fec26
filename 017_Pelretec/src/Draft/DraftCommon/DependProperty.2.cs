using System.ComponentModel;

namespace Pelretec.Draft.DraftCommon
{
    /// <summary>
    /// Bit flags for the edges of a border; the values can be combined with OR.
    /// </summary>
    public enum DependProperty
    {
        [Description("左边线")]
        Left = 0x1,
        [Description("下边线")]
        Bottom = 0x2,
        [Description("右边线")]
        Right = 0x4,
        [Description("上边线")]
        Top = 0x8,
    }



}
