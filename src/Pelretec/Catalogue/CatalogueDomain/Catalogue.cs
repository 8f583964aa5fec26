/*
 * Two catalogue node types built on NodeObject hold plain string values with no parsing or checks.
 * Catalogue carries a standard, a description and a purpose, and stamps its own type code when it
 * is built. BoltTable carries only a description and leaves the type as NodeObject supplies it.
 * The DisplayName attributes give each class and property its Chinese and English label text,
 * joined by a newline, for tools that read that attribute.
 */
using System.ComponentModel;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain 
{
    /// <summary>
    /// 元件目录Catalogue
    /// </summary>
    [DisplayName("元件目录（Catalogue）")]
    public class Catalogue : NodeObject
    {
        #region 变量
        protected string m_strCstandard;
        protected string m_strDescription;
        protected string m_strPurpose;
        #endregion 

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Catalogue()
        {
            // Sets the inherited Type so that a new Catalogue starts with the code CATA; the
            // BoltTable constructor has no such step.
            Type = "CATA";
        }

        #endregion	

        #region 属性
        [DisplayName("标准\nStandard")]
        public virtual string Cstandard
        {
            get { return m_strCstandard; }
            set { m_strCstandard = value; }
        }

        [DisplayName("描述\nDescription")]
        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        [DisplayName("目的\nPurpose")]
        public virtual string Purpose
        {
            get { return m_strPurpose; }
            set { m_strPurpose = value; }
        }
        #endregion	
    }

    /// <summary>
    /// 螺栓表
    /// </summary>
    [DisplayName("螺栓表（Bolt Table）")]
    public class BoltTable : NodeObject
    {
        #region 变量
        protected string m_strDescription;
        #endregion 

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public BoltTable()
        {
        }

        #endregion	

        #region 属性

        [DisplayName("描述\nDescription")]
        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }
        #endregion	
    }
}
