/*
 * Stores a hanger design node's attributes as virtual get/set properties over protected fields,
 * with no validation, conversion or side effects, so derived types can override any accessor or
 * work on the fields directly. Several attributes come in H and T pairs (bore, connect, position,
 * reference, direction), and each side of a pair is stored on its own. Nothing here keeps a pair
 * consistent or computes one value from another.
 */
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.HangerDomain
{
	/// <summary>
	/// 表示管道吊架类型
	/// </summary>
	public class Hanger : DesignNodeObject
	{
		#region Fields
		protected double m_dbArea;
		protected bool m_bBuilt;
		protected string m_strDescription;
		protected string m_strFunction;
		protected string m_strPurpose;
		/// <summary>
		/// Despite the str prefix, the Hspec, Hsrod, Href, Tref and Orrf fields hold ObjectId
		/// references, not text.
		/// </summary>
		protected ObjectId m_strHspec;
		protected string m_strHtype;
		protected ObjectId m_strHsrod;
		protected double m_dbHbore;
		protected string m_strHconnect;
		protected GePoint3d m_HPosition;
		protected ObjectId m_strHref;
		protected double m_dbTbore;
		protected string m_strTconnect;
		protected ObjectId m_strTref;
		protected GePoint3d m_TPosition;
		protected string m_strInvfarray;
		protected bool m_bLhead;
		protected bool m_bLtail;
		protected double m_dbNload;
		protected int m_nNumber;
		protected string m_strOHDIR;
		protected ObjectId m_strOrrf;
		#endregion

		/// <summary>
		/// Assigns nothing, so numbers start at zero, flags at false and strings at null. Only the
		/// two direction fields get initial values, from their initializers.
		/// </summary>
		public Hanger()
		{
		}

		#region Properties
		/// <summary>
		/// Every property in this region stores the given value unchanged and returns it unchanged.
		/// Any extra behaviour can come only from an override in a derived type.
		/// </summary>
		public virtual double Area
		{
			set { m_dbArea = value; }
			get { return m_dbArea; }
		}

		public virtual bool Built
		{
			set { m_bBuilt = value; }
			get { return m_bBuilt; }
		}

		public virtual string Description
		{
			set { m_strDescription = value; }
			get { return m_strDescription; }
		}

		public virtual string Function
		{
			set { m_strFunction = value; }
			get { return m_strFunction; }
		}

		public virtual string Invfarray
		{
			set { m_strInvfarray = value; }
			get { return m_strInvfarray; }
		}

		public virtual bool Lhead
		{
			set { m_bLhead = value; }
			get { return m_bLhead; }
		}

		public virtual bool Ltail
		{
			set { m_bLtail = value; }
			get { return m_bLtail; }
		}

		public virtual double Nload
		{
			set { m_dbNload = value; }
			get { return m_dbNload; }
		}

		public virtual int Number
		{
			set { m_nNumber = value; }
			get { return m_nNumber; }
		}

		public virtual string OHDIR
		{
			set { m_strOHDIR = value; }
			get { return m_strOHDIR; }
		}

		public virtual ObjectId Orrf
		{
			set { m_strOrrf = value; }
			get { return m_strOrrf; }
		}

		public virtual string Purpose
		{
			set { m_strPurpose = value; }
			get { return m_strPurpose; }
		}

		public virtual double Hbore
		{
			set { m_dbHbore = value; }
			get { return m_dbHbore; }
		}

		public virtual string Hconnect
		{
			set { m_strHconnect = value; }
			get { return m_strHconnect; }
		}

		/// <summary>
		/// A new hanger's H direction starts as DZ, and the T direction below starts as its
		/// negation, so the two ends point opposite ways until a setter runs.
		/// </summary>
		protected Graphics.GeometricProcessor.GeDirection3d m_HDirection = Graphics.GeometricProcessor.GeDirection3d.DZ;
		public virtual GeDirection3d HDirection
		{
			set { m_HDirection = value; }
			get { return m_HDirection; }
		}

		public virtual GePoint3d HPosition
		{
			set { m_HPosition = value; }
			get { return m_HPosition; }
		}

		public virtual ObjectId Href
		{
			set { m_strHref = value; }
			get { return m_strHref; }
		}

		public virtual ObjectId Hspec
		{
			set { m_strHspec = value; }
			get { return m_strHspec; }
		}

		public virtual ObjectId Hsrod
		{
			set { m_strHsrod = value; }
			get { return m_strHsrod; }
		}

		public virtual string Htype
		{
			set { m_strHtype = value; }
			get { return m_strHtype; }
		}

		public virtual double Tbore
		{
			set { m_dbTbore = value; }
			get { return m_dbTbore; }
		}

		public virtual string Tconnect
		{
			set { m_strTconnect = value; }
			get { return m_strTconnect; }
		}

		/// <summary>
		/// Negates DZ to get the opposite of HDirection's default. Setting either direction later
		/// does not update the other.
		/// </summary>
		protected Graphics.GeometricProcessor.GeDirection3d m_TDirection = -Graphics.GeometricProcessor.GeDirection3d.DZ;
		public virtual GeDirection3d TDirection
		{
			set { m_TDirection = value; }
			get { return m_TDirection; }
		}

		public virtual GePoint3d TPosition
		{
			set { m_TPosition = value; }
			get { return m_TPosition; }
		}

		public virtual ObjectId Tref
		{
			set { m_strTref = value; }
			get { return m_strTref; }
		}
		#endregion
	}
}
