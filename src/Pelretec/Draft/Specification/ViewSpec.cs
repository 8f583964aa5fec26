/*
 * Holds the settings for one named drawing view: projection direction, scale, north arrow type and
 * inclusion, area scales, size, an auto-adapt flag and a Tag owned by the caller. Values are
 * stored as given, with no checks. ToString returns the name when one is set.
 */
using Pelretec.Draft.DraftCommon;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Specification
{
    public class ViewSpec:BaseNode
    {
        string m_strName;
        /// <summary>
        /// Defaults are an ArrowWithAxis arrow, projection along DZ, scale 0.05, both area scales
        /// 1, the arrow not included, auto-adapt off, and width and height 0.
        /// </summary>
        NorthArrowType m_NorthArrowType = NorthArrowType.ArrowWithAxis;
        GeDirection3d m_ProjDir = GeDirection3d.DZ;
        double m_dScale = 0.05;
        double m_dGraphicAreaScale = 1;
        double m_dDrawingAreaScale = 1;


        bool m_bNorthArrowByIncluded = false;
        bool m_bAutoAdapt = false;
        object m_tag;
        double m_dWidth;
        double m_dHeight;
        /// <summary>
        /// Only stored here; nothing in this class acts on it.
        /// </summary>
        public bool AutoAdapt
        {
            get { return m_bAutoAdapt; }
            set { m_bAutoAdapt = value; }
        }
        public GeDirection3d ProjectionDirection
        {
            get { return m_ProjDir; }
            set { m_ProjDir = value; }
        }

        /// <summary>
        /// 视图整体区域包括指北针，是否包括指北针。
        /// </summary>
        public bool NorthArrowByIncluded
        {
            get { return m_bNorthArrowByIncluded; }
            set { m_bNorthArrowByIncluded = value; }
        }
        /// <summary>
        /// 视图比例
        /// </summary>
        public double Scale
        {
            get { return m_dScale; }
            set { m_dScale = value; }
        }
        /// <summary>
        /// 视图整体区域包括指北针，指北针所占整体区域大小。
        /// </summary>
        public double GraphicAreaScale
        {
            get { return m_dGraphicAreaScale; }
            set { m_dGraphicAreaScale = value; }
        }

        /// <summary>
        /// 指北针自己占有区域的比例。
        /// </summary>
        public double DrawingAreaScale
        {
            get { return m_dDrawingAreaScale; }
            set { m_dDrawingAreaScale = value; }
        }


        /// <summary>
        /// 视图名称。
        /// </summary>
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        /// <summary>
        /// 指北针类型。
        /// </summary>
        public NorthArrowType NorthArrowType
        {
            get { return m_NorthArrowType; }
            set { m_NorthArrowType = value; }
        }


        /// <summary>
        /// A null name falls back to the base text, while an empty name is returned as it is.
        /// </summary>
        public override string ToString()
        {
            if (Name != null)
                return Name;
            return base.ToString();
        }

        public double Width
        {
            get { return m_dWidth; }
            set { m_dWidth = value; }
        }
        public double Height
        {
            get { return m_dHeight; }
            set { m_dHeight = value; }
        }
        /// <summary>
        /// Holds any object for the caller; nothing in this class reads it.
        /// </summary>
        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }
    }
}
