/*
 * Builds a torus segment with a rectangular cross-section. The update override outlines a
 * rectangle in the XZ plane with four lines, turns them into a region, revolves it about the Z
 * axis through EndAngle - StartAngle, and places the solid with TransformWrtEcs. Errors are
 * reported to ErrorManager, and the lines and region are disposed in every case. Clone copies the
 * wrapped solid together with all sweep and section values.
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
	public class ArxRectangularTorus : ArxTorus, IDBRectangularTorus
	{
		#region Members
		private double m_TubeWidth;
		private double m_TubeHeight;
		#endregion Members

		#region Construction/Destruction
		public ArxRectangularTorus()
		{

		}

		/// <summary>
		/// wrappee must be created by database, you can not set to new instance constructed by user
		/// if you really want to draw new instance, you must first write the instance into database,
		/// , than call this constructor, that means you have got a parameter named wrappee.
		/// </summary>
		/// <param name="wrappee">Original underlying AcdbEntity</param>
		public ArxRectangularTorus(Acad.Solid3d wrappee) : base(wrappee)
		{

		}
		#endregion Construction/Destruction

		public override object Clone()
		{
			ArxRectangularTorus clone = new ArxRectangularTorus(CloneAcadObject() as Acad.Solid3d);
			clone.Axis = Axis;
			clone.Radius = Radius;
			clone.StartAngle = StartAngle;
			clone.EndAngle = EndAngle;
			clone.m_TubeWidth = m_TubeWidth;
			clone.m_TubeHeight = m_TubeHeight;
			return clone;
		}

		#region Overrides
		public override void UpdateRepresentationOnDataChanged()
		{
			// The rectangle is centered at (Radius, 0, 0), with SectionWidth along X and
			// SectionHeight along Z; e.g. Radius 10, width 4 and height 2 give corners at x 8 and
			// 12, z -1 and 1.
			GePoint3d tubeCenter = GePoint3d.Origin + GeDirection3d.DX * Radius;
			
			double     dis1 = SectionWidth/2.0;
			double     dis2 = SectionHeight/2.0;
			
			GePoint3d  pt1 = tubeCenter + dis1*GeDirection3d.DX + dis2*GeDirection3d.DZ;
			GePoint3d  pt2 = tubeCenter - dis1*GeDirection3d.DX + dis2*GeDirection3d.DZ;
			GePoint3d  pt3 = tubeCenter - dis1*GeDirection3d.DX - dis2*GeDirection3d.DZ;
			GePoint3d  pt4 = tubeCenter + dis1*GeDirection3d.DX - dis2*GeDirection3d.DZ;
		
			ArxLine	line1 = null,line2 = null,line3 = null,line4 = null;
			ArxRegion  reg = null;

			try
			{
				// The lines join the corners in order and the last one returns to pt1, giving the
				// closed loop the region needs.
				line1 = new ArxLine(pt1, pt2);
				line2 = new ArxLine(pt2, pt3);
				line3 = new ArxLine(pt3, pt4);
				line4 = new ArxLine(pt4, pt1);

                
				reg = ArxRegion.CreateFromCurves(new ArxDBObject[]{line1,line2,line3,line4});

				// When no region comes back the revolve is skipped, yet TransformWrtEcs still
				// runs.
				if(reg != null)
				{
					this.Revolve(reg, GeAxis3d.OZ, EndAngle - StartAngle);
				}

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
				if (line3 != null) line3.Dispose();
				if (line4 != null) line4.Dispose();
				if (reg != null) reg.Dispose();
			}
		}
		#endregion

		public double SectionWidth
		{
			set
			{
				m_TubeWidth = value;
			}
			get
			{
				return m_TubeWidth;
			}
		}

		public double SectionHeight
		{
			set
			{
				m_TubeHeight = value;
			}
			get
			{
				return m_TubeHeight;
			}
		}
	}
}
