/*
 * Stores the settings of a circular-cycle primitive: a start point, a total angle and an interval
 * angle, held as strings on top of the PelretecPrimitive base point and directions. Type always
 * reports PCCY and ignores assignment.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 圆形循环的基本体（Circular Cycle Primitives）
    /// </summary>
    public class PelretecCircularCyclePrimitives : PelretecPrimitive
    {
        #region 变量
        /// <summary>
        /// Unlike most shape classes here, these fields are private, so a subclass can reach them
        /// only through the virtual properties, which it may also override.
        /// </summary>
        private string m_strartPx;     //基准点X坐标
        private string m_strartPy;     //基准点Y坐标
        private string m_strartPz;     //基准点Z坐标
        private string m_TotalAngle;
        private string m_IntervalAngle;
        #endregion

        #region 属性
        public virtual string PtStartX
        {
            get { return m_strartPx; }
            set { m_strartPx = value; }
        }
        public virtual string PtStartY
        {
            get { return m_strartPy; }
            set { m_strartPy = value; }
        }
        public virtual string PtStartZ
        {
            get { return m_strartPz; }
            set { m_strartPz = value; }
        }
        public virtual string TotalAngle
        {
            get { return m_TotalAngle; }
            set { m_TotalAngle = value; }
        }
        public virtual string IntervalAngle
        {
            get { return m_IntervalAngle; }
            set { m_IntervalAngle = value; }
        }
        public override string Type
        {
            get
            {
                return "PCCY";
            }
            set
            {
            }
        }
        #endregion 
    }
}
