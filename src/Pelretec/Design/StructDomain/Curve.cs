using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricProcessor;


namespace Pelretec.Design.StructDomain
{
	/// <summary>
	/// Curved spine point. It stores bulge, radius, a centre position and a Z direction alongside
	/// the inherited spine point data.
	/// </summary>
	public class Curve : SpinePoint
	{
		protected double m_dbBulge;
		protected string m_strCurType;
		protected double m_dbRadius;
		/// <summary>
		/// Radsetflag is stored on its own. The setters here never keep it in step with Radius.
		/// </summary>
		protected bool m_bRadsetflag;
		protected GePoint3d m_ptCpos;
		protected GeDirection3d m_vZDirection;
		

        #region åæå½æ°

        /// <summary>
        /// Curve åæå½æ°
        /// </summary>
        public Curve()
		{
		}

		#endregion

		#region å±æ§

        /// <summary>
        /// Type å±æ§
        /// </summary>
		public override string Type
		{
			// The type code is fixed, so assignments to Type are ignored.
			get{ return "CURVE";} 
			set{}
		}

        /// <summary>
        /// Bulge å±æ§
        /// </summary>
		public virtual double Bulge
		{
			get{ return m_dbBulge;}
			set{ m_dbBulge = value;}
		}


        /// <summary>
        /// Cpos å±æ§
        /// </summary>
        public virtual GePoint3d Cpos
		{
			get{ return m_ptCpos;}
			set{ m_ptCpos = value;}
		}

        /// <summary>
        /// ZDirection å±æ§
        /// </summary>
        public virtual GeDirection3d ZDirection
		{
			get{ return m_vZDirection;}
			set{ m_vZDirection = value;}
		}

        /// <summary>
        /// CurType 属性
        /// </summary>
		public virtual string CurType
		{
			get{ return m_strCurType;}
			set{ m_strCurType = value;}
		}

        /// <summary>
        /// Radius 属性
        /// </summary>
		public virtual double Radius
		{
			get{ return m_dbRadius;}
			set{ m_dbRadius = value;}
		}

        /// <summary>
        /// Radsetflag 属性
        /// </summary>
		public virtual bool Radsetflag
		{
			get{ return m_bRadsetflag;}
			set{ m_bRadsetflag = value;}
		}

        #endregion    
    }
}
