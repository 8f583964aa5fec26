/*
 * Defines a pair of regular-polygon shapes on PelretecPrimitive. The angular form stores a head
 * point, an end point and a Number value, all as strings, and the centre form inherits them
 * unchanged. Type is the only member the subclass overrides, returning PRSIM1 instead of PRSIM,
 * and both setters ignore what is assigned. No value is parsed here, so a non-numeric Number is
 * carried through as it is.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 角式正多边形类（Angular point gengon ）
    /// </summary>
    public class PelretecAngularPtGengon : PelretecPrimitive
    {
        #region 变量
        protected string m_strPtHeadX;
        protected string m_strPtHeadY;
        protected string m_strPtHeadZ;
        protected string m_strPtEndX;
        protected string m_strPtEndY;
        protected string m_strPtEndZ;
        protected string m_strNumber;
        #endregion

        #region 属性
        /// <summary>
        /// Kept as a string like every other value here, so whatever reads it must convert it
        /// itself and handle null or non-numeric text.
        /// </summary>
        public virtual string Number
        {
            get { return m_strNumber; }
            set { m_strNumber = value; }
        }
        public virtual string PtHeadX
        {
            get { return m_strPtHeadX; }
            set { m_strPtHeadX = value; }
        }
        public virtual string PtHeadY
        {
            get { return m_strPtHeadY; }
            set { m_strPtHeadY = value; }
        }
        public virtual string PtHeadZ
        {
            get { return m_strPtHeadZ; }
            set { m_strPtHeadZ = value; }
        }
        public virtual string PtEndX
        {
            get { return m_strPtEndX; }
            set { m_strPtEndX = value; }
        }
        public virtual string PtEndY
        {
            get { return m_strPtEndY; }
            set { m_strPtEndY = value; }
        }
        public virtual string PtEndZ
        {
            get { return m_strPtEndZ; }
            set { m_strPtEndZ = value; }
        }
        public override string Type
        {
            get
            {
                return "PRSIM";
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
        public PelretecAngularPtGengon()
        {
        }

        #endregion
    }
    /// <summary>
    /// 中心式正多边形类（Center point gengon ）
    /// </summary>
    public class PelretecCenterPtGengon : PelretecAngularPtGengon
    {
        /// <summary>
        /// Overrides only the code; all fields and properties come unchanged from the angular form.
        /// </summary>
        public override string Type
        {
            get
            {
                return "PRSIM1";
            }
            set
            {
            }
        }
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PelretecCenterPtGengon()
        {
        }

        #endregion
    }
}
