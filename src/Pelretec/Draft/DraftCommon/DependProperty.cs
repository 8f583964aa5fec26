using System.ComponentModel;

namespace Pelretec.Draft.DraftCommon
{
    /// <summary>
    /// Bit flags for the edges of a border; the values can be combined with OR. Also holds the
    /// members of the copy in leftout/ (Font, Orientation), which an enum cannot take as a partial.
    /// </summary>
    public enum DependProperty
    {
        [Description("未定义")]
        UnDefined = 0,
        [Description("字体")]
        Font = 1 ,
        [Description("排列方向")]
        Orientation = 2,
        [Description("字体和排列方向")]
        Font_Orientation = Font | Orientation,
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
