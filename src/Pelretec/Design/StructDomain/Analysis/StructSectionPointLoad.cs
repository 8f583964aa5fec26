using System;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.StructDomain.Analysis
{
	/// <summary>
	/// Description:集中载荷
	/// </summary>
	public class StructSectionPointLoad : StructSectionLoad
	{
		public StructSectionPointLoad(){}
		#region IDomainObject 成员

		public override string Type
		{
			get
			{
				// Each point load reports this fixed type code.
				return "SPLO";
			}
		}

		#endregion
		#region 成员变量
		/// <summary>
		/// Description:在端点处的距离
		/// </summary>
		protected double m_dbZDistance;
		/// <summary>
		/// 载荷               
		/// </summary>
		protected StdArrayList m_strForce;

		/// <summary>
		/// 载荷              
		/// </summary>
		protected StdArrayList m_strMoment;

		#endregion


		/// <summary>
		/// 载荷
		/// </summary>
		public virtual StdArrayList Force {
			// Force and Moment are untyped lists; nothing here checks how many entries they hold
			// or what type those entries are.
			get { return m_strForce; }
			set { m_strForce = value; }
		}

		/// <summary>
		/// 载荷
		/// </summary>
		public virtual StdArrayList Moment {
			get { return m_strMoment; }
			set { m_strMoment = value; }
		}

		/// <summary>
		/// 在端点处的距离
		/// </summary>
		public virtual double ZDistance {
			// ZDistance is stored as given, and nothing here checks that it lies within the
			// member.
			get { return m_dbZDistance; }
			set { m_dbZDistance = value; }
		}

	}
}
