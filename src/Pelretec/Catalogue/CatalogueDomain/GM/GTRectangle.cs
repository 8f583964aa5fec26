/*
 * Describes a rectangle shape as a GTBody whose nine exposed dimensions and positions are kept as
 * raw strings, so any numeric meaning is left to whoever reads them. Each property passes straight
 * through to its protected field with no conversion or validation, and a value never set reads
 * back as null. The Type property is fixed: it reports SREC whatever is assigned to it.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain.GM; 

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// This shape derives directly from GTBody, not from PelretecPrimitive, so it has no base point
    /// or direction fields.
    /// </summary>
    public class GTRectangle : GTBody
    {
        #region 变量

        /// <summary>
        /// Has no property in this class, so only this class or a subclass can read or write it.
        /// </summary>
        protected string m_strClflag;

        protected string m_strDx;

        protected string m_strDxl;

        protected string m_strDy;

        protected string m_strDyl;

        protected string m_strPlaxis;

        protected string m_strPx;

        protected string m_strPxlength;

        protected string m_strPy;

        protected string m_strPylength;
        #endregion 

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public GTRectangle()
        {
        }

	

 
		#endregion	


        #region 属性

        public virtual string Dx
        {
            set { m_strDx = value; }
            get { return m_strDx; }
        }

        public virtual string Dxl
        {
            set { m_strDxl = value; }
            get { return m_strDxl; }
        }

        public virtual string Dy
        {
            set { m_strDy = value; }
            get { return m_strDy; }
        }

        public virtual string Dyl
        {
            set { m_strDyl = value; }
            get { return m_strDyl; }
        }

        public virtual string Plaxis
        {
            set { m_strPlaxis = value; }
            get { return m_strPlaxis; }
        }

        public virtual string Px
        {
            set { m_strPx = value; }
            get { return m_strPx; }
        }

        public virtual string Pxlength
        {
            set { m_strPxlength = value; }
            get { return m_strPxlength; }
        }

        public virtual string Py
        {
            set { m_strPy = value; }
            get { return m_strPy; }
        }

        public virtual string Pylength
        {
            set { m_strPylength = value; }
            get { return m_strPylength; }
        }

        /// <summary>
        /// The setter discards its value, so a caller or loader that assigns Type cannot change the
        /// code; the reported type stays tied to the class and not to stored data.
        /// </summary>
        public override string Type
        {
            get
            {
                return "SREC";
            }
            set
            {
            }
        }
        #endregion

		
	}
}
