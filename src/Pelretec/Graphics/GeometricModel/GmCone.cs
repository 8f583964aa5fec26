/*
 * A cone on the axis-based body that adds a Height, which must match exactly in Equals before the
 * base axis, diameter and child checks.
 */
using System;

using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{

	public sealed class GmCone : GmAxisBasedBody, IGeCone
	{
		private double m_Pdistance;

		public override bool Equals(object obj)
		{
			GmCone aCone = obj as GmCone;
			if (aCone == null)
				return false;
			if (Height != aCone.Height)
				return false;
			return base.Equals(obj);
		}
		
		public double Height {
			set { m_Pdistance = value; }
			get { return m_Pdistance; }
		}
	};
}
