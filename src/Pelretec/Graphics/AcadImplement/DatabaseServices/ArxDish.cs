/*
 * Builds a dish as a solid of revolution about Z. The update override draws a quarter profile in
 * the XZ plane, either a quarter ellipse or a circular arc as chosen by IsEllipse, closes it with
 * two lines through the origin into a region, and revolves that region a full turn. When Radius or
 * Height fails ModelingLimit.IsValidLength the solid is left untouched, and the temporary curves
 * and region are disposed whether or not revolving fails.
 */
using System;

using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.Interface.DatabaseServices;
using IRX = Pelretec.Graphics.Interface.Runtime;

using Acad = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;
using GIA = Pelretec.Graphics.AcadImplement;


namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	public class ArxDish :  ArxRotationBasedPrimitiveSolid, IDBDish
	{
		#region Members
		private double m_Height;
		private bool m_UseCorner;

		#endregion Members

		#region Construction/Destruction
		public ArxDish()
		{
		}

		public ArxDish(Acad.Solid3d wrappee) : base(wrappee)
		{
		}

		#endregion Construction/Destruction
        
		public override object Clone()
		{
			ArxDish clone = new ArxDish(CloneAcadObject() as Acad.Solid3d);
			clone.Axis = Axis;
			clone.Radius = Radius;
			clone.m_Height = m_Height;
			clone.m_UseCorner = m_UseCorner;
			return clone;
		}

		#region Overrides
		public override void UpdateRepresentationOnDataChanged()
		{
			if (!ModelingLimit.IsValidLength(Radius) || !ModelingLimit.IsValidLength(Height))
			{
				return;
			}

			ArxCurve  profileCurve = null;
			ArxLine   line1 = null,line2 = null;
			ArxRegion profileRegion = null;

			try
			{
				
				if(IsEllipse)
				{
					Acad.Ellipse ellipse;
					// The longer of Radius and Height becomes the major axis, X for a wide dish
					// and Z for a deep one, with the shorter giving the ratio; the quarter ellipse
					// runs between the rim point (Radius, 0, 0) and the apex (0, 0, Height).
					if (Radius > Height)
					{
						ellipse = new Acad.Ellipse(AcGe.Point3d.Origin,AcGe.Vector3d.YAxis.Negate(),AcGe.Vector3d.XAxis*Radius,Height/Radius,0,Math.PI/2);
					}
					else
					{
						ellipse = new Acad.Ellipse(AcGe.Point3d.Origin,AcGe.Vector3d.YAxis,AcGe.Vector3d.ZAxis*Height,Radius/Height,0,Math.PI/2);
					}
					profileCurve = new ArxCurve(ellipse);
					line1 = new ArxLine(TranslatorForAcad.ToPoint3d(ellipse.EndPoint),GePoint3d.Origin);
					line2 = new ArxLine(GePoint3d.Origin,TranslatorForAcad.ToPoint3d(ellipse.StartPoint));
				}
				else
				{
					// D is the radius of the sphere through the apex (0, 0, Height) and the rim
					// circle of radius Radius at height zero, with its center on the axis at
					// Height - D; e.g. Radius 3 and Height 1 give D 5 and a center at z -4.
					double D = (Radius*Radius + Height*Height)/(2*Height);
					if (!ModelingLimit.IsValidLength(D))
					{
						return;
					}
					Acad.Arc arc = null;
					// The start angle has cosine Radius/D, which puts the arc's start on the rim;
					// its sign depends on whether the center lies above the base or below it. E.g.
					// Radius 3 and Height 4 give D 3.125, a center at z 0.875 and a start of
					// -acos(0.96).
					if (Height - D > 0) 
					{
						arc = new Acad.Arc(new AcGe.Point3d(0,0,Height - D), new AcGe.Vector3d(0,-1,0), D,-Math.Acos(Radius/D),Math.PI/2);
					}
					else
					{
						arc = new Acad.Arc(new AcGe.Point3d(0,0,Height - D), new AcGe.Vector3d(0,-1,0), D,Math.Acos(Radius/D),Math.PI/2);
					}
					profileCurve = new ArxCurve(arc);
					line1 = new ArxLine(TranslatorForAcad.ToPoint3d(arc.EndPoint),GePoint3d.Origin);
					line2 = new ArxLine(GePoint3d.Origin,TranslatorForAcad.ToPoint3d(arc.StartPoint));
				}
				profileRegion = ArxRegion.CreateFromCurves(new ArxDBObject[]{profileCurve,line1,line2});

				this.Revolve(profileRegion, GeAxis3d.OZ, 2 * Math.PI);

				TransformWrtEcs();
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
			finally
			{
				if (line1 != null) line1.Dispose();
				if (line2 != null) line2.Dispose();
				if (profileCurve != null) profileCurve.Dispose();
				if (profileRegion != null) profileRegion.Dispose();
			}
		}
		#endregion


		public double Height
		{
			set
			{
				m_Height = value;
			}
			get
			{
				return m_Height;
			}
		}


		public bool IsEllipse
		{
			set
			{
				m_UseCorner = value;
			}
			get
			{
				return m_UseCorner;
			}
		}


	}
}
