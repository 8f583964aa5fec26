/*
 * DesLoop is a DesignLoop with type "LOOP" that carries an Orrf reference. DesVertex is a
 * DesignVertex with type "VERT" that stores a fillet radius, an Orrf reference, an integer
 * Rseqnumber and an Lname string. Every value is a plain virtual property without validation.
 */
using System;

using Pelretec.FrameWork;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Equip;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.StructDomain;
using Pelretec.Design.Primitives;
using System.ComponentModel;
using System.ComponentModel.Design;
using Pelretec.Converters;

namespace Pelretec.Design.Equip
{
	public class DesLoop: DesignLoop
	{
		protected ObjectId m_Orrf = null;

		[Browsable(false)]
		public virtual ObjectId Orrf
		{
			get { return m_Orrf; }
			set { m_Orrf = value; }
		}

		public override string Type
		{
			get { return "LOOP"; }
		}
	}

	public class DesVertex : DesignVertex
	{
		/// <summary>
		/// Defaults to 0. Fradius is the only DesVertex property visible in the property grid,
		/// because the others are marked Browsable(false).
		/// </summary>
		protected double m_nFradius = 0;
		protected ObjectId m_Orrf = null;
		protected int m_Rseqnumber = 0;
		protected string m_strLname;

		public override string Type
		{
			get { return "VERT"; }
		}

		[DisplayName("圆角半径")]
		[Category("几何属性")]
		[Description("圆角半径")]
		public virtual double Fradius
		{
			get { return m_nFradius; }
			set { m_nFradius = value; }
		}

		[Browsable(false)]
		public virtual ObjectId Orrf
		{
			get { return m_Orrf; }
			set { m_Orrf = value; }
		}

		[Browsable(false)]
		public virtual int Rseqnumber
		{
			get { return m_Rseqnumber; }
			set { m_Rseqnumber = value; }
		}

		[Browsable(false)]
		public virtual string Lname
		{
			get { return m_strLname; }
			set { m_strLname = value; }
		}
	}
}
