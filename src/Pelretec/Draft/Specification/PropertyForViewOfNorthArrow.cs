/*
 * Settings for a north-arrow view on top of the inherited model link: the arrow style,
 * ArrowWithAxis by default, and whether a box surrounds it, true by default. DisplayName and
 * Description supply the labels and help text that property editors show.
 */
using System.ComponentModel;

namespace Pelretec.Draft.Specification
{
    public class PropertyForViewOfNorthArrow : PropertyForModelContacted
    {
        NorthArrowType m_eType = NorthArrowType.ArrowWithAxis;
        [DisplayName("指北针类型")]
        [Description("指北针的表示形式。\nArrowWithN: 带N的箭头形式的指北针；\nArrowWithAxis: 由XYZ表示的坐标轴形式的指北针。")]
        public NorthArrowType ArrowType
        {
            get
            {
                return m_eType;
            }
            set
            {
                m_eType = value;
            }
        }

        bool m_bIncludeWithBox = true;
        [DisplayName("方框包围")]
        [Description("是否使用方框包围指北针。")]
        public bool IncludeWithBox
        {
            get
            {
                return m_bIncludeWithBox;
            }
            set
            {
                m_bIncludeWithBox = value;
            }
        }
    }
}
