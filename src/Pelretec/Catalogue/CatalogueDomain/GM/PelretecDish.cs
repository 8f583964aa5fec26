/*
 * Describes a dish as a PelretecPrimitive holding a long radius, a short radius and a third Radius
 * value, each as a string. Nothing here relates the three values or parses them, and Type always
 * reports PDISH while ignoring assignment.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 碟形封头类（Dish）
    /// </summary>
    public class PelretecDish : PelretecPrimitive
    {
        #region 变量
        protected string m_strLongRadius;
        protected string m_strShortRadius;
        protected string m_Radius;
        #endregion

        #region 属性
        public virtual string LongRadius
        {
            get { return m_strLongRadius; }
            set { m_strLongRadius = value; }
        }
        public virtual string ShortRadius
        {
            get { return m_strShortRadius; }
            set { m_strShortRadius = value; }
        }
        /// <summary>
        /// Radius is its own field and is not derived from LongRadius or ShortRadius.
        /// </summary>
        public virtual string Radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }
        public override string Type
        {
            get
            {
                return "PDISH";
            }
            set
            {
            }
        }
        #endregion 

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PelretecDish()
        {
        }

        #endregion

    }
}
