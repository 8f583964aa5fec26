/*
 * Describes an angular circular torus as a PelretecPrimitive. It adds a start point, start and end
 * diameters and an angle to the inherited base point and directions. All values stay strings with
 * no conversion, and Type is fixed at PATOR.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 角式环状体类（Anglar circurlar torus）
    /// </summary>
    public class PelretecAnglarCircularTorus : PelretecPrimitive
    {
        #region 变量
        protected string m_PtStardX;
        protected string m_PtStardY;
        protected string m_PtStardZ;
        protected string m_StardDiam;
        protected string m_EndDiam;
        protected string m_Angle;
        #endregion

        #region 属性
        public virtual string PtStardZ
        {
            get { return m_PtStardZ; }
            set { m_PtStardZ = value; }
        }
        public virtual string PtStardY
        {
            get { return m_PtStardY; }
            set { m_PtStardY = value; }
        }
        public virtual string PtStardX
        {
            get { return m_PtStardX; }
            set { m_PtStardX = value; }
        }
        /// <summary>
        /// StartDiam reads and writes the field m_StardDiam, so renaming either side means keeping
        /// the pair in step.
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
        public virtual string Angle
        {
            get { return m_Angle; }
            set { m_Angle = value; }
        }

        /// <summary>
        /// Assignments are ignored, so stored data cannot change the code this shape reports.
        /// </summary>
        public override string Type
        {
            get
            {
                return "PATOR";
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
        public PelretecAnglarCircularTorus()
        {
        }

        #endregion
    }
}
