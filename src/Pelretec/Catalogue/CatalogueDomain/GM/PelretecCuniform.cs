/*
 * Describes the Cuniform shape as a PelretecPrimitive. Beyond the inherited base point, it stores
 * a second point and a third point, each as X, Y and Z strings, plus a height. Every property
 * passes straight through to its protected field without conversion, so any geometry check happens
 * in whatever consumes these values. Type is fixed at PWED and ignores assignment.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 楔形体类（Cuniform）
    /// </summary>
    public class PelretecCuniform : PelretecPrimitive
    {
        #region 变量
        /// <summary>
        /// Points are split into separate X, Y and Z strings, so setting one coordinate leaves the
        /// other two as they were, or null if never set.
        /// </summary>
        protected string m_strPtSecondX;
        protected string m_strPtSecondY;
        protected string m_strPtSecondZ;
        protected string m_strPtThirdX;
        protected string m_strPtThirdY;
        protected string m_strPtThirdZ;
        protected string m_strHeight;
        #endregion

        #region 属性
        public virtual string PtSecondX
        {
            get { return m_strPtSecondX; }
            set { m_strPtSecondX = value; }
        }
        public virtual string PtSecondY
        {
            get { return m_strPtSecondY; }
            set { m_strPtSecondY = value; }
        }
        public virtual string PtSecondZ
        {
            get { return m_strPtSecondZ; }
            set { m_strPtSecondZ = value; }
        }
        public virtual string PtThirdX
        {
            get { return m_strPtThirdX; }
            set { m_strPtThirdX = value; }
        }
        public virtual string PtThirdY
        {
            get { return m_strPtThirdY; }
            set { m_strPtThirdY = value; }
        }
        public virtual string PtThirdZ
        {
            get { return m_strPtThirdZ; }
            set { m_strPtThirdZ = value; }
        }
        public virtual string Height
        {
            get { return m_strHeight; }
            set { m_strHeight = value; }
        }
        /// <summary>
        /// The setter discards its value.
        /// </summary>
        public override string Type
        {
            get
            {
                return "PWED";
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
        public PelretecCuniform()
        {
        }

        #endregion

    }
}
