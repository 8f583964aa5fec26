/*
 * Stores a distance and a path string for a linear-cycle primitive on top of the PelretecPrimitive
 * base point and directions. The fields are private, so subclasses must go through the virtual
 * properties, and Type is fixed at PLCY.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 线性循环的基本体（Liner Cycle Primitives）
    /// </summary>
    public class PelretecLinerCyclePrimitives : PelretecPrimitive
    {
        #region 变量
        private string m_strDiatance;
        private string m_strPath;
        #endregion

        #region 属性
        public virtual string Diatance
        {
            get { return m_strDiatance; }
            set { m_strDiatance = value; }
        }
        public virtual string Path
        {
            get { return m_strPath; }
            set { m_strPath = value; }
        }
        public override string Type
        {
            get
            {
                return "PLCY";
            }
            set
            {
            }
        }
        #endregion 
    }
}
