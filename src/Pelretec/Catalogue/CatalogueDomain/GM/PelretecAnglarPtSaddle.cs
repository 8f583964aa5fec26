/*
 * Defines a family of saddle shapes on PelretecPrimitive. The angular saddle declares width,
 * length, height, angle and radius as strings, and two subclasses reuse all of those fields
 * unchanged. The three classes differ only in the fixed code their Type property reports: PSAD,
 * PSAD1 or PSAD2. Code that needs to tell the variants apart must read Type or the runtime class,
 * and assigning Type never changes it.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 角式鞍型体类（Anglar point saddle）
    /// </summary>
    public class PelretecAnglarPtSaddle : PelretecPrimitive
    {
        #region 变量
        protected string m_strWidth;
        protected string m_strLength;
        protected string m_strHeight;
        protected string m_strAngle;
        protected string m_strRadius;
        #endregion

        #region 属性
        public virtual string Width
        {
            get { return m_strWidth; }
            set { m_strWidth = value; }
        }
        public virtual string Length
        {
            get { return m_strLength; }
            set { m_strLength = value; }
        }
        public virtual string Height
        {
            get { return m_strHeight; }
            set { m_strHeight = value; }
        }
        public virtual string Angle
        {
            get { return m_strAngle; }
            set { m_strAngle = value; }
        }
        public virtual string Radius
        {
            get { return m_strRadius; }
            set { m_strRadius = value; }
        }
        /// <summary>
        /// The two subclasses override this property again; every setter in the family drops its
        /// value, so each code stays tied to its class.
        /// </summary>
        public override string Type
        {
            get
            {
                return "PSAD";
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
        public PelretecAnglarPtSaddle()
        {
        }
        #endregion 
    }
    /// <summary>
    /// 中心式鞍型体类（Center point saddle）
    /// </summary>
    public class PelretecCenterPtSaddle : PelretecAnglarPtSaddle
    {
        /// <summary>
        /// Inherits every field and property of the angular saddle; this code is its only
        /// difference.
        /// </summary>
        public override string Type
        {
            get
            {
                return "PSAD1";
            }
            set
            {
            }
        }
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PelretecCenterPtSaddle()
        {
        }
        #endregion 
    }
    /// <summary>
    /// 另一种（没图archetype为PSAD0）
    /// </summary>
    public class PelretecAnotherPtSaddle : PelretecAnglarPtSaddle
    {
        /// <summary>
        /// Also adds no fields of its own, so it stores exactly what the angular saddle stores.
        /// </summary>
        public override string Type
        {
            get
            {
                return "PSAD2";
            }
            set
            {
            }
        }
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PelretecAnotherPtSaddle()
        {
        }
        #endregion 
    }
}
