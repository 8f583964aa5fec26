/*
 * Design node holding description, function and purpose strings, a Level list, a floating-point
 * Number, a PosLine string and a Y direction. All of them are plain virtual properties without
 * validation. Only YDirection has display-name, category and description attributes for the
 * property grid.
 */
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using System.ComponentModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.StructDomain
{
	public class PlineDatum : DesignNodeObject
	{
		protected string m_strDescription;
		protected string m_strFunction;
		/// <summary>
		/// Despite its str prefix, this holds a StdArrayList; it is null until assigned.
		/// </summary>
		protected StdArrayList m_strLevel;
		/// <summary>
		/// A double here, unlike the integer Number used by DesSetBase and Equipment.
		/// </summary>
		protected double m_dbNumber;
		protected string m_strPosLine;
		protected string m_strPurpose;
		protected GeDirection3d m_vYDirection; 

		public PlineDatum() { }

		public virtual string Description
		{
			get { return m_strDescription; }
			set { m_strDescription = value; }
		}

		public virtual string Function
		{
			get { return m_strFunction; }
			set { m_strFunction = value; }
		}

		public virtual StdArrayList Level
		{
			get { return m_strLevel; }
			set { m_strLevel = value; }
		}

		public virtual double Number
		{
			get { return m_dbNumber; }
			set { m_dbNumber = value; }
		}

		public virtual string PosLine
		{
			get { return m_strPosLine; }
			set { m_strPosLine = value; }
		}

		public virtual string Purpose
		{
			get { return m_strPurpose; }
			set { m_strPurpose = value; }
		}


		[DisplayName("Y方向")]
		[Category("属性")]
		[Description("Y方向")]
		public virtual GeDirection3d YDirection
		{
			get { return m_vYDirection; }
			set { m_vYDirection = value; }
		}
    }
}
