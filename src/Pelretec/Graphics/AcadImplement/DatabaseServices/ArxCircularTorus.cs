/*
 * Builds a torus segment whose cross-section is a circle. The update override revolves a circle
 * lying in the XZ plane about the Z axis through the sweep inherited from ArxTorus, then places
 * the result with TransformWrtEcs. Clone copies the wrapped solid and every sweep and section
 * value.
 */
using System;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using IRX = Pelretec.Graphics.Interface.Runtime;
using Acad = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;
using GIA = Pelretec.Graphics.AcadImplement;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	public class ArxCircularTorus : ArxTorus, IDBCircularTorus
	{
		#region Members
		private double m_TubeRadius;
		#endregion Members
        
		#region Construction/Destruction
		public ArxCircularTorus()
		{
		}

		public ArxCircularTorus(Acad.Solid3d wrappee) : base(wrappee)
		{
		}

		#endregion Construction/Destruction


		public override object Clone()
		{
			ArxCircularTorus clone = new ArxCircularTorus(CloneAcadObject() as Acad.Solid3d);
			clone.Axis = Axis;
			clone.Radius = Radius;
			clone.StartAngle = StartAngle;
			clone.EndAngle = EndAngle;
			clone.m_TubeRadius = m_TubeRadius;
			return clone;
		}

		#region Overrides
		public override void UpdateRepresentationOnDataChanged()
		{
			// The section circle is centered at (Radius, 0, 0) with its normal along Y, so it lies
			// in the XZ plane; e.g. Radius 10 and SectionRadius 2 give a tube spanning x 8 to 12.
			ArxCircle circle = new ArxCircle(new GeAxis3d(GePoint3d.Origin + GeDirection3d.DX * (Radius), GeDirection3d.DY), SectionRadius);

			try
			{
				Revolve( circle, GeAxis3d.OZ, EndAngle - StartAngle );
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}

			circle.Dispose();
			TransformWrtEcs();
		}
		#endregion

		public double SectionRadius
		{
			set
			{
				m_TubeRadius = value;
			}
			get
			{
				return m_TubeRadius;
			}
		}
	}
}
