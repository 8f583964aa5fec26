/*
 * Adds two north-arrow settings to the base property class: the arrow style and whether a box is
 * drawn around it. Their attributes give the property grid a category, display name, description
 * and default for each. The constructor passes the control on to the base class.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Pelretec.Draft;
using System.Security.Permissions;
using Pelretec.Layout.Propertys.Converters;
using Pelretec.Common;
using Pelretec.Draft.Specification;

namespace Pelretec.Layout.Propertys
{
    /// <summary>
    /// Makes the property grid select ArrowType when an object of this class is shown.
    /// </summary>
    [DefaultProperty("ArrowType")]
    public class PropertyForViewOfNorthArrow : PropertyForModelContacted
    {
        #region 属性
        /// <summary>
        /// Starts at ArrowWithAxis, the same value its DefaultValue attribute names.
        /// </summary>
        private NorthArrowType m_eType = NorthArrowType.ArrowWithAxis;
        [DefaultValue(typeof(NorthArrowType), "ArrowWithAxis"),
            Category("选项"),
            DisplayName("指北针类型"),
            Description("指北针的表示形式。\nArrowWithN: 带N的箭头形式的指北针；\nArrowWithAxis: 由XYZ表示的坐标轴形式的指北针。")]
        public NorthArrowType ArrowType
        {
            get { return m_eType; }
            set { m_eType = value; }
        }

        private bool m_bIncludeWithBox;
        [DefaultValue(true),
            Category("选项"),
            DisplayName("方框包围"),
            Description("是否使用方框包围指北针。")]
        public bool IncludeWithBox
        {
            get { return m_bIncludeWithBox; }
            set { m_bIncludeWithBox = value; }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// The control is passed straight to the base class; this class adds no setup of its own.
        /// </summary>
        public PropertyForViewOfNorthArrow(Control control)
            : base(control)
        {
        }
        #endregion
    }
}
