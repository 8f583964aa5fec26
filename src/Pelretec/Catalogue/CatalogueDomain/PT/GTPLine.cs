/*
 * GTPLine is a line port holding step counts, an axis and two side lengths, all as strings, with
 * the fixed type code "PLIN". Unlike the sibling point types, none of its properties carries
 * display or category attributes.
 */
using System;

using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.PT
{
    /// <summary>
    /// 线性端口。
    /// </summary>
    public class GTPLine : GTPPoint
    {
        /// <summary>
        /// All five values are kept as unparsed text; nothing here checks that Dx and Dy are counts
        /// or that Plaxis matches Px.
        /// </summary>
        protected string m_strDx ;
        protected string m_strDy ;
        protected string m_strPlaxis ;
        protected string m_strPx;
        protected string m_strPy;

        public GTPLine() : base()
        {
        }

        /// <summary>
        /// 在世界坐标系下，线路沿X轴方向的阶梯数。在同一个Geometry的变体间有相同值，阶梯间的距离由绝对坐标PX定义。
        /// </summary>
        public virtual string Dx
        {
            get{return m_strDx;}
            set{m_strDx = value;}
        }
        /// <summary>
        /// 在世界坐标系下，线路沿Y轴方向的阶梯数。在同一个Geometry的变体间有相同值，阶梯间的距离由绝对坐标PY定义。
        /// </summary>
        public virtual string Dy
        {
            get{return m_strDy;}
            set{m_strDy = value;}
        }
        /// <summary>
        /// 线路的轴向,它是PX坐标轴的方向,必须与PLINGEO元件类型中的PX属性相联系。
        /// </summary>
        public virtual string Plaxis
        {
            get{return m_strPlaxis;}
            set{m_strPlaxis = value;}
        }
        /// <summary>
        ///  一个平行四边形的水平边的长度。
        /// </summary>
        public virtual string Px
        {
            get { return m_strPx; }
            set { m_strPx = value; }
        }
        /// <summary>
        /// 一个平行四边形的垂直边的长度。
        /// </summary>
        public virtual string Py
        {
            get { return m_strPy; }
            set { m_strPy = value; }
        }
        /// <summary>
        /// Fixed code for this subtype; the empty setter discards any assigned value.
        /// </summary>
        public override string Type
        {
            get
            {
                return "PLIN";
            }
            set
            {
                ;
            }
        }
    }
}
