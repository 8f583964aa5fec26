/*
 * Describes a direct circular torus as a PelretecPrimitive with its own start and end points,
 * start and end diameters and a shape flag, all strings stored without checks. Its start point is
 * kept apart from the inherited base point. The angular torus uses its own set of fields, so the
 * two torus classes share nothing beyond PelretecPrimitive. Type is fixed at PTOR.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 直接式环状体类（Direct circurlar torus）
    /// </summary>
    public class PelretecDirectCircularTorus : PelretecPrimitive
    {
        #region 变量
        protected string m_PtStartX;
        protected string m_PtStartY;
        protected string m_PtStartZ;
        protected string m_PtEndX;
        protected string m_PtEndY;
        protected string m_PtEndZ;
        protected string m_StardDiam;
        protected string m_EndDiam;
        protected string m_strFlag;
        #endregion
        #region 属性

        /// <summary>
        /// ShapeFlag is backed by m_strFlag, and no value set is checked against any list here.
        /// </summary>
        public virtual string ShapeFlag
        {
            get { return m_strFlag; }
            set { m_strFlag = value; }
        }
        public virtual string PtStartX
        {
            get { return m_PtStartX; }
            set { m_PtStartX = value; }
        }
        public virtual string PtStartY
        {
            get { return m_PtStartY; }
            set { m_PtStartY = value; }
        }
        public virtual string PtStartZ
        {
            get { return m_PtStartZ; }
            set { m_PtStartZ = value; }
        }
        public virtual string PtEndX
        {
            get { return m_PtEndX; }
            set { m_PtEndX = value; }
        }
        public virtual string PtEndY
        {
            get { return m_PtEndY; }
            set { m_PtEndY = value; }
        }
        public virtual string PtEndZ
        {
            get { return m_PtEndZ; }
            set { m_PtEndZ = value; }
        }
        /// <summary>
        /// StartDiam writes m_StardDiam, the same field name PelretecAnglarCircularTorus uses, but
        /// the two fields are separate because neither class inherits from the other.
        /// </summary>
        public virtual string StartDiam
        {
            get { return m_StardDiam; }
            set { m_StardDiam = value; }
        }
        public virtual string EndDiam
        {
            get { return m_EndDiam; }
            set { m_EndDiam = value; }
        }
        public override string Type
        {
            get
            {
                return "PTOR";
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
        public PelretecDirectCircularTorus()
        {
        }

        #endregion

    }
}
