/*
 * Holds the parameters of a directly specified rectangular torus as text: a start and an end
 * point, a width and length for each end section, a count and a shape flag. These add to the base
 * point and axis directions inherited from PelretecPrimitive. Every property passes straight
 * through to its field with no parsing or check, so a value stays null until set and is returned
 * exactly as stored. The Type override gives this class the code PSTR.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 矩形直接环状体类（Direct rectanglar torus）
    /// </summary>
    public class PelretecDirectRectanglarTorus : PelretecPrimitive
    {
        #region 变量
        /// <summary>
        /// This class has the same fields as the angular rectangular torus except that ShapeFlag
        /// takes the place of Normal and Angle.
        /// </summary>
        protected string m_strStartWidth;
        protected string m_strStartLength;
        protected string m_strEndWidth;
        protected string m_strEndLength;
        /// <summary>
        /// The points are stored as separate X, Y and Z strings rather than as point objects, so
        /// each coordinate can be set on its own.
        /// </summary>
        protected string m_strPtStartX;
        protected string m_strPtStartY;
        protected string m_strPtStartZ;
        protected string m_strPtEndX;
        protected string m_strPtEndY;
        protected string m_strPtEndZ;
        /// <summary>
        /// m_strFlag backs ShapeFlag; because the field and property names differ, field-based
        /// mappings must use m_strFlag.
        /// </summary>
        protected string m_strFlag;
        /// <summary>
        /// Number is text, so a count such as 4 is held as the string "4", and non-numeric text is
        /// accepted unchanged.
        /// </summary>
        protected string m_strNumber;
        #endregion

        #region 属性

        public virtual string ShapeFlag
        {
            get { return m_strFlag; }
            set { m_strFlag = value; }
        }
        public virtual string StartWidth
        {
            get { return m_strStartWidth; }
            set { m_strStartWidth = value; }
        }
        public virtual string StartLength
        {
            get { return m_strStartLength; }
            set { m_strStartLength = value; }
        }
        public virtual string EndWidth
        {
            get { return m_strEndWidth; }
            set { m_strEndWidth = value; }
        }
        public virtual string EndLength
        {
            get { return m_strEndLength; }
            set { m_strEndLength = value; }
        }
        public virtual string PtStartX
        {
            get { return m_strPtStartX; }
            set { m_strPtStartX = value; }
        }
        public virtual string PtStartY
        {
            get { return m_strPtStartY; }
            set { m_strPtStartY = value; }
        }
        public virtual string PtStartZ
        {
            get { return m_strPtStartZ; }
            set { m_strPtStartZ = value; }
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
        public virtual string Number
        {
            get { return m_strNumber; }
            set { m_strNumber = value; }
        }
        /// <summary>
        /// The type code is fixed and the setter discards any value.
        /// </summary>
        public override string Type
        {
            get
            {
                return "PSTR";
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
        public PelretecDirectRectanglarTorus()
        {
        }
        #endregion 
    }
}
