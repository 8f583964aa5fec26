/*
 * A disc on the axis-based body that adds DistanceToCenter; two discs are equal only when that
 * distance matches exactly and the base checks pass.
 */
using System;

using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{

	public sealed class GmDisc : GmAxisBasedBody, IGeDisc
	{
		private double m_Pdistance;

		public override bool Equals(object obj)
		{
			GmDisc aDisc = obj as GmDisc;
			if (aDisc == null)
				return false;
			if (DistanceToCenter != aDisc.DistanceToCenter)
				return false;
			return base.Equals(obj);
		}

		public double DistanceToCenter {
			set { m_Pdistance = value; }
			get { return m_Pdistance; }
		}
	};
}
