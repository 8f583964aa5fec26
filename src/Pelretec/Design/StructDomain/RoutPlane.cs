/*
 * Design node carrying descriptive plane attributes: description, function, purpose, a level list,
 * an Int16 obstruct value, and X and Y lengths. Each is exposed as a virtual get/set property over
 * a protected field.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.StructDomain
{
	public class RoutPlane : DesignNodeObject
	{
		protected string m_strDescription;
		protected string m_strFunction;
		/// <summary>
		/// The level list stays null until assigned, and the setter stores the caller's list
		/// reference rather than a new list.
		/// </summary>
		protected StdArrayList m_strLevel;
		/// <summary>
		/// Kept as a 16-bit integer, so values outside the Int16 range cannot be stored.
		/// </summary>
		protected Int16 m_shortObstruct;
		protected string m_strPurpose;
		/// <summary>
		/// Xlength and Ylength default to 0 and are not range-checked, so zero or negative lengths
		/// pass through unchanged.
		/// </summary>
		protected double m_dbXlength;
		protected double m_dbYlength;


        #region åæå½æ°

        /// <summary>
        /// RoutPlane åæå½æ°
        /// </summary>
        public RoutPlane()
		{
		}

		#endregion

		#region å±æ§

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
        /// Level å±æ§
        /// </summary>
		public virtual StdArrayList Level
		{
			get{ return m_strLevel;}
			set{ m_strLevel = value;}
		}

        /// <summary>
        /// Obstruct å±æ§
        /// </summary>
		public virtual Int16 Obstruct
		{
			get{ return m_shortObstruct;}
			set{ m_shortObstruct = value;}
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
        /// Xlength å±æ§
        /// </summary>
		public virtual double Xlength
		{
			get{ return m_dbXlength;}
			set{ m_dbXlength = value;}
		}

        /// <summary>
        /// Ylength å±æ§
        /// </summary>
		public virtual double Ylength
		{
			get{ return m_dbYlength;}
			set{ m_dbYlength = value;}
		}

        #endregion    
    }
}
