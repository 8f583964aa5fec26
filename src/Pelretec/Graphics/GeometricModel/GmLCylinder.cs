/*
 * A cylinder on the axis-based body placed by a distance to its bottom and a distance to its top,
 * with visibility flags for both ends that start as true. Equality compares the two distances
 * exactly, not the flags, and then the base checks.
 */
using System;

using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{
	public sealed class GmLCylinder : GmAxisBasedBody, IGeCylinder
	{
		private double m_Ptdistance;
		private double m_Pbdistance;
		private bool m_bTopVisibility = true;
		private bool m_bBottomVisibility = true;

		public override bool Equals(object obj)
		{
			GmLCylinder aLCylinder = obj as GmLCylinder;
			if (aLCylinder == null)
				return false;
			if (DistanceToTop != aLCylinder.DistanceToTop)
				return false;
			if (DistanceToBottom != aLCylinder.DistanceToBottom)
				return false;
			return base.Equals(obj);
		}
		
		public double DistanceToBottom {
			set { m_Pbdistance = value; }
			get { return m_Pbdistance; }
		}
		
		public double DistanceToTop {
			set { m_Ptdistance = value; }
			get { return m_Ptdistance; }
		}

		public bool TopVisibility {
			set { m_bTopVisibility = value; }
			get { return m_bTopVisibility; }
		}

		public bool BottomVisibility {
			set { m_bBottomVisibility = value; }
			get { return m_bBottomVisibility; }
		}
		
		/// <summary>
		/// Derived from the two distances: DistanceToTop 10 and DistanceToBottom 4 give 6, and
		/// assigning it throws NotSupportedException, so change the distances instead.
		/// </summary>
		public double Height {
			set { throw new NotSupportedException(); }
			get { return this.DistanceToTop - this.DistanceToBottom; }
		}
	};
}
