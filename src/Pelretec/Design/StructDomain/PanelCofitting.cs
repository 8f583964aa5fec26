/*
 * Base for members attached to a panel, adding a description and an object id reference to the
 * enclosing panel on top of the design node base.
 */
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics;
using System.ComponentModel;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork;

namespace Pelretec.Design.StructDomain
{
    /// <summary>
    /// 与板件相连的构件基类
    /// </summary>
    public class PanelCofitting : DesignNodeObject
    {
        #region 字段

        /// <summary>
        /// 构件说明属性
        /// </summary>
        protected string m_strDescription;
        /// <summary>
        /// 包络板
        /// </summary>
        protected ObjectId m_strPfreference;

        #endregion
        #region 公共属性

        /// <summary>
        /// 构件说明属性
        /// </summary>
        public virtual string Description
        {
            set { m_strDescription = value; }
            get { return m_strDescription; }
        }

        /// <summary>
        /// 获取板件参考引用
        /// </summary>
        public virtual ObjectId Pfref
        {
            // Holds only the id; turning it into the panel object is left to callers, and until it
            // is set it keeps the field's default value.
            get { return m_strPfreference; }
            set { m_strPfreference = value; }
        }


        #endregion
    }
}
