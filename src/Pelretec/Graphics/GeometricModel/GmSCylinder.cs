/*
 * A cylinder on the axis-based body stored by its distance to the bottom and its own Height, with
 * end visibility flags that start as true. Equals compares Height and DistanceToBottom exactly,
 * leaving the flags out, before the base checks; unlike GmLCylinder, Height here is stored and
 * settable.
 */
using System;

using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{

	public sealed class GmSCylinder : GmAxisBasedBody, IGeCylinder
	{
		private double m_Pdistance;
		private double m_Pheight;
		private bool m_bTopVisibility = true;
		private bool m_bBottomVisibility = true;
		
		public override bool Equals(object obj)
		{
			GmSCylinder aSCylinder = obj as GmSCylinder;
			if (aSCylinder == null)
				return false;
			if (Height != aSCylinder.Height)
				return false;
			if (DistanceToBottom != aSCylinder.DistanceToBottom)
				return false;
			return base.Equals(obj);
		}

		public double DistanceToBottom {
			set { m_Pdistance = value; }
			get { return m_Pdistance; }
		}

		public double Height {
			set { m_Pheight = value; }
			get { return m_Pheight; }
		}

		public bool TopVisibility {
			set { m_bTopVisibility = value; }
			get { return m_bTopVisibility; }
		}

		public bool BottomVisibility {
			set { m_bBottomVisibility = value; }
			get { return m_bBottomVisibility; }
		}
	};
}
