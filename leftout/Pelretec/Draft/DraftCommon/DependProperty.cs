/*
 * Flag-style enum for the properties an element's content depends on.
 */
using System.ComponentModel;

namespace Pelretec.Draft.DraftCommon
{
    public enum DependProperty
    {
        [Description("未定义")]
        UnDefined = 0,
        [Description("字体")]
        Font = 1 ,
        [Description("排列方向")]
        Orientation = 2,
        [Description("字体和排列方向")]
        Font_Orientation = Font | Orientation
    }
}
