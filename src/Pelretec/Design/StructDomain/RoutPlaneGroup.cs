/*
 * Design node that groups routing planes and carries two free-text properties, a description and a
 * function; the constructor does nothing, so both start null.
 */
using System.ComponentModel;
using Pelretec.FrameWork;

namespace Pelretec.Design.StructDomain
{
    /// <summary>
    /// 路由面组封装类
    /// </summary>
    public class RoutPlaneGroup : DesignNodeObject
    {
        #region 字段
        /// <summary>
        /// 路由面组的说明
        /// </summary>
        protected string m_strDescription;
        /// <summary>
        /// 路由面组的功能
        /// </summary>
        protected string m_strFunction;
        #endregion

        #region 构造函数
        /// <summary>
        /// 路由面组构造函数
        /// </summary>
        public RoutPlaneGroup()
        {

        }
        #endregion

        #region 公共属性
        /// <summary>
        /// 路由面组的说明
        /// </summary>
        public virtual string Description
        {
            set { m_strDescription = value; }
            get { return m_strDescription; }
        }
        /// <summary>
        /// 路由面组的功能
        /// </summary>
        public virtual string Function
        {
            // Virtual like Description, so derived groups may override how the function text is
            // stored or returned.
            set { m_strFunction = value; }
            get { return m_strFunction; }
        }
        #endregion
    }
}
