/*
 * Defines a pair of box shapes on PelretecPrimitive. The angular form adds height, length and
 * width strings to the inherited base point and directions. The centre form reuses those fields
 * and differs only by reporting PBOX1 instead of PBOX, and both Type setters discard their value.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 角式长方体类（Angular point rectanglar）
    /// </summary>
    public class PelretecAngularPtRectanglar : PelretecPrimitive
    {
        #region 变量
        protected string m_strHeight;
        protected string m_strLength;
        protected string m_width;
        #endregion 

        #region 属性
        public virtual string Height
        {
            get { return m_strHeight; }
            set { m_strHeight = value; }
        }
        public virtual string Length
        {
            get { return m_strLength; }
            set { m_strLength = value; }
        }
        /// <summary>
        /// Width reads and writes m_width, the one field here not named with m_str; because the
        /// field is protected, a subclass can also touch it directly.
        /// </summary>
        public virtual string Width
        {
            get { return m_width; }
            set { m_width = value; }
        }
        public override string Type
        {
            get
            {
                return "PBOX";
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
        public PelretecAngularPtRectanglar()
        {


        }
        #endregion
    }

    /// <summary>
    /// 中心式长方体类（Center point rectanglar）
    /// </summary>
    public class PelretecCenterPtRectanglar : PelretecAngularPtRectanglar
    {
        /// <summary>
        /// This subclass adds nothing else.
        /// </summary>
        public override string Type
        {
            get
            {
                return "PBOX1";
            }
            set
            {
            }
        }
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PelretecCenterPtRectanglar()
        {


        }
        #endregion
    }
}
