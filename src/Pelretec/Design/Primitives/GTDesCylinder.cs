/*
 * Models a circular cylinder on its local Z axis, with the local origin at mid-height, given by a
 * diameter and a height. GetPoint produces seven world-space handles, each facing outward: the
 * centre, the two end faces at plus and minus half the height, and four rim points at half the
 * diameter along +X, +Y, -X and -Y. GetPointSet returns all seven. Stretch(GmPPoint) changes the
 * height from a dragged end handle and passes the opposite end's earlier location to
 * SetCoorSystem. Stretch(double) changes only the height, while ScaleData scales both dimensions.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics;
using Pelretec.PropertyEditor.Attributes;
using System.ComponentModel;


namespace Pelretec.Design.Primitives
{
	public class GTDesCylinder : DesPrimitive,IStretchable
	{
		protected double m_dbDiameter;
		protected double m_dbHeight;

		public GTDesCylinder()
		{
			Type = "CYLI";
		}
        public override IList<GmPPoint> GetPointSet()
        {
            IList<GmPPoint> lstSet = new List<GmPPoint>();

            for (int i = 0; i < 7;i++)
            {
                lstSet.Add(GetPoint(i));
            }
            return lstSet;
        }

        public override GmPPoint GetPoint(int nIndex)
        {
            GmPPoint tempPoint = new GmPPoint();
            // Cases 3–6 share GetBoundaryAxis. Any index past 6 or below 0 falls through with no
            // axis set, but is still numbered, described and transformed.
            switch (nIndex)
            {
                case 0:
                    tempPoint.Axis = new GeAxis3d(GePoint3d.Origin, GeDirection3d.DZ);
                    break;
                case 1:
                    tempPoint.Axis = new GeAxis3d(GePoint3d.Origin + GeDirection3d.DZ * (m_dbHeight / 2), GeDirection3d.DZ);
                    break;
                case 2:
                    tempPoint.Axis = new GeAxis3d(GePoint3d.Origin - GeDirection3d.DZ * (m_dbHeight / 2), -GeDirection3d.DZ);
                    break;
                case 3:
                    tempPoint.Axis = GetBoundaryAxis(GeDirection3d.DX);
                    break;
                case 4:
                    tempPoint.Axis = GetBoundaryAxis(GeDirection3d.DY);
                    break;
                case 5:
                    tempPoint.Axis = GetBoundaryAxis(-GeDirection3d.DX);
                    break;
                case 6:
                    tempPoint.Axis = GetBoundaryAxis(-GeDirection3d.DY);
                    break;
                default:
                    break;
            }
            tempPoint.Number = nIndex;
            tempPoint.Description = string.Format("P{0} OF {1}", nIndex, GetPdmsName());
            tempPoint.TransformBy(GetTransform());
            return tempPoint;
        }
    
        /// <summary>
        /// Starts from the local origin, so rim points sit at mid-height: Diameter 80 puts point 3
        /// at local (40, 0, 0) facing +X.
        /// </summary>
        private GeAxis3d GetBoundaryAxis(GeDirection3d dir)
        {
            return new GeAxis3d(GePoint3d.Origin + (GeVector3d)dir * (Diameter / 2), dir);
        }

		public override void Stretch(GmPPoint pptResult)
		{
            GmPPoint pptStretch = GetPoint(pptResult.Number);

            GeLine3d line = new GeLine3d(pptStretch.Axis);

			GePoint3d ptResult = line.GetOrthogonalProjection(pptResult.Axis.Location);
			double dbDistance = ptResult.DistanceTo(pptStretch.Axis.Location);
			GeVector3d pt = ptResult - pptStretch.Axis.Location;
			// The projection's gap from the handle is the height change, negated when it lies on
			// the inward side of the handle.
			if (pptStretch.Axis.Direction != new GeDirection3d(pt))
			{
				dbDistance = -dbDistance;
			}

            // A change driving the height below zero is ignored. Rim handles 3–6 and the centre
            // pass this check but match neither branch, so they never change the diameter or
            // height here.
            if (Height + dbDistance < 0)
                return;

            if (1 == pptResult.Number)
            {
                // Captured before Height changes, since GetPoint computes the end position from
                // the current height.
                GmPPoint pptEnd = GetPoint(2);
                Height += dbDistance;
                SetCoorSystem(2, pptEnd.Axis.Location, pptEnd.Axis.Direction);
            }
            else if (2 == pptResult.Number)
            {
                GmPPoint pptPos = GetPoint(1);
                Height += dbDistance;
                SetCoorSystem(1, pptPos.Axis.Location, pptPos.Axis.Direction);
            }
		}
		public override void Stretch(double scale)
		{
            // Diameter is untouched; only the height grows or shrinks by scale.
            if (Height + scale < 0)
                return;

            Height += scale;
		}
		protected override void ScaleData(GeTransformation3d trans)
		{
		    double dbScale = trans.ScaleFactor;
			m_dbDiameter *= dbScale;
			m_dbHeight *= dbScale;
	    }
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("直径")]
		[Description("圆柱的直径")]
		public virtual double Diameter 
		{
			get	{	return m_dbDiameter;	}
			set	{	m_dbDiameter = value;	}
		}
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("高度")]
		[Description("圆柱的高度")]
		public virtual double Height   
		{
			get	{	return m_dbHeight;	}
			set	{	m_dbHeight = value;	}
		}
	}
}
