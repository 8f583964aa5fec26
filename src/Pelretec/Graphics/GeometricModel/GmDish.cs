/*
 * A dish on the axis-based body with a height, a distance to its top and a corner radius, all
 * three compared exactly in Equals before the base checks.
 */
using System;

using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{

	public sealed class GmDish : GmAxisBasedBody, IGeDish
	{
		private double m_Pheight;
		private double m_Pradius;
		private double m_Pdistance;
		
		public override bool Equals(object obj)
		{
			GmDish aDish = obj as GmDish;
			if (aDish == null)
				return false;
			if (DistanceToTop != aDish.DistanceToTop)
				return false;
			if (Height != aDish.Height)
				return false;
			if (CornerRadius != aDish.CornerRadius)
				return false;
			return base.Equals(obj);
		}

		public double DistanceToTop {
			set { m_Pdistance = value; }
			get { return m_Pdistance; }
		}

		public double Height {
			set { m_Pheight = value; }
			get { return m_Pheight; }
		}

		public double CornerRadius {
			set { m_Pradius = value; }
			get { return m_Pradius; }
		}

		/// <summary>
		/// Derived from CornerRadius: true stores 1 and false stores 0, while reading is true for
		/// any radius above 0, so 0.5 reads true and -1 reads false.
		/// </summary>
		public bool IsEllipse {
			set { CornerRadius = value? 1 : 0; }
			get { return CornerRadius > 0; }
		}

	};
}
