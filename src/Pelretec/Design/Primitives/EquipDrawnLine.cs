using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.Primitives
{
	/// <summary>
	/// Equipment drawn line. Its properties are plain stored values with no validation.
	/// </summary>
	public class EquipDrawnLine : DesPrimitive
	{
		protected string m_strDescription;
		protected string m_strFunction;
		protected string m_strPurpose;
		/// <summary>
		/// The maximum counts can hold any int, and nothing here checks them against each other or
		/// against zero.
		/// </summary>
		protected int m_nJmaximum;
		protected int m_nPmaximum;
		protected int m_nSmaximum;
		protected int m_nWmaximum;
		protected bool m_bLissue;
		protected string m_strRev;
		protected string m_strSkey;
		protected string m_strSplprefix;


        #region åæå½æ°

        /// <summary>
        /// EquipDrawnLine åæå½æ°
        /// </summary>
        public EquipDrawnLine()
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
			get{ return "DRAW";} 
			set{}
		}

        /// <summary>
        /// Description å±æ§
        /// </summary>
		public virtual string Description
		{
			get{ return m_strDescription;}
			set{ m_strDescription = value;}
		}

        /// <summary>
        /// Function å±æ§
        /// </summary>
		public virtual string Function
		{
			get{ return m_strFunction;}
			set{ m_strFunction = value;}
		}

        /// <summary>
        /// Jmaximum å±æ§
        /// </summary>
		public virtual int Jmaximum
		{
			get{ return m_nJmaximum;}
			set{ m_nJmaximum = value;}
		}

        /// <summary>
        /// Lissue å±æ§
        /// </summary>
		public virtual bool Lissue
		{
			get{ return m_bLissue;}
			set{ m_bLissue = value;}
		}

        /// <summary>
        /// Pmaximum å±æ§
        /// </summary>
		public virtual int Pmaximum
		{
			get{ return m_nPmaximum;}
			set{ m_nPmaximum = value;}
		}

        /// <summary>
        /// Purpose å±æ§
        /// </summary>
		public virtual string Purpose
		{
			get{ return m_strPurpose;}
			set{ m_strPurpose = value;}
		}

        /// <summary>
        /// Rev å±æ§
        /// </summary>
		public virtual string Rev
		{
			get{ return m_strRev;}
			set{ m_strRev = value;}
		}

        /// <summary>
        /// Skey å±æ§
        /// </summary>
		public virtual string Skey
		{
			get{ return m_strSkey;}
			set{ m_strSkey = value;}
		}

        /// <summary>
        /// Smaximum å±æ§
        /// </summary>
		public virtual int Smaximum
		{
			get{ return m_nSmaximum;}
			set{ m_nSmaximum = value;}
		}

        /// <summary>
        /// Splprefix å±æ§
        /// </summary>
		public virtual string Splprefix
		{
			get{ return m_strSplprefix;}
			set{ m_strSplprefix = value;}
		}

        /// <summary>
        /// Wmaximum å±æ§
        /// </summary>
		public virtual int Wmaximum
		{
			get{ return m_nWmaximum;}
			set{ m_nWmaximum = value;}
		}

        #endregion    
    }
}
