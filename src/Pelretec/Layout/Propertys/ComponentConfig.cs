/*
 * Holds four colours that layout drawing reads through one shared instance. The constructor is
 * private, so Instance is the only way to get the object; the first read of Instance creates it
 * and every later read returns the same object. A setter called through Instance therefore changes
 * the colour for every caller. Three colours start as white and two start as white smoke.
 */
using System.Drawing;

namespace Pelretec.Layout.Propertys
{
    /// <summary>
    /// 设置组件特性的属性类
    /// </summary>
    public class ComponentConfig
    {
        #region  域

        /// <summary>
        /// Null until Instance is first read.
        /// </summary>
        private static ComponentConfig ms_instance;

        #endregion

        #region 属性

        /// <summary>
        /// 背景颜色
        /// </summary>
        public Color PaperBackgroundColor
        {
            get { return m_paperBackgroundColor; }
            set { m_paperBackgroundColor = value; }
        }

        /// <summary>
        /// 纸张背景颜色
        /// </summary>
        public Color PaperDrawAeraColor
        {
            get { return m_paperDrawAeraColor; }
            set { m_paperDrawAeraColor = value; }
        }

        /// <summary>
        /// 视图背景颜色
        /// </summary>
        public Color ViewBackgroundColor
        {
            get { return m_viewBackgroundColor; }
            set { m_viewBackgroundColor = value; }
        }

        /// <summary>
        /// 容器背景颜色
        /// </summary>
        public Color ContianerBackgroundColor
        {
            get { return m_contianerBackgroundColor; }
            set { m_contianerBackgroundColor = value; }
        }
        #endregion

        #region 变量

        /// <summary>
        /// Starting values, used until a setter replaces them.
        /// </summary>
        private Color m_viewBackgroundColor = Color.White;
        private Color m_paperBackgroundColor = Color.WhiteSmoke;
        private Color m_paperDrawAeraColor = Color.White;
        private Color m_contianerBackgroundColor = Color.WhiteSmoke;
        #endregion

        #region 方法

        /// <summary>
        /// Private, so no code outside this class can create a second instance.
        /// </summary>
        private ComponentConfig()
        {
        }

        public static ComponentConfig Instance
        {
            get
            {
                // The first call sees null and creates the instance; every later call skips this
                // block.
                if (ms_instance == null)
                {
                    ms_instance = new ComponentConfig();
                }
                return ms_instance;
            }
        }
        #endregion
    }
}
