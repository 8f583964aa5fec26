/*
 * Models a dish whose local origin is at the centre of its base, given by a diameter, a height and
 * a Radius value kept as a double. GetPoint places world-space handles at the top at full height
 * (1, facing +Z), the base (2, facing -Z), four base-rim points at half the diameter (3–6) and
 * point 7 on the axis. GetPointSet returns points 1 to 6 only. Stretch(GmPPoint) changes the
 * height from handle 1 or 2 and passes the opposite handle's earlier location to SetCoorSystem.
 * Stretch(double) grows diameter and height together, and ScaleData scales those two.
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
	public class GTDesDish : DesPrimitive,IStretchable
	{
		protected double m_dbDiameter;
		protected double m_dbHeight;
		protected double m_nRadius;
		
		/// <summary>
		/// Only Diameter and Height are multiplied by the scale factor; Radius keeps its value.
		/// </summary>
		protected override void ScaleData(GeTransformation3d trans)
		{
			double dbScale = trans.ScaleFactor;
			m_dbDiameter *= dbScale;
			m_dbHeight *= dbScale;
		}
        
		public GTDesDish()
		{
			Type = "DISH";
		}
        private GeAxis3d GetBoundaryAxis(GeDirection3d dir)
        {
            return new GeAxis3d(GePoint3d.Origin + (GeVector3d)dir * (Diameter/2), dir);
        }

        public override IList<GmPPoint> GetPointSet()
        {
            IList<GmPPoint> lstSet = new List<GmPPoint>();

            // Starts at 1 because the switch has no case 0, and stops before 7, so point 7 is
            // reachable only by calling GetPoint directly.
            for (int i = 1; i<7 ; i++ )
            {
                lstSet.Add(GetPoint(i));
            }
            return lstSet;
        }

        public override GmPPoint GetPoint(int nIndex)
        {
            GmPPoint tempPoint = new GmPPoint();
			// With Height 50, point 1 is at local (0, 0, 50) and point 2 is at the origin. Point 7
			// sits on the axis at Height minus half the diameter, facing -Z; for example, 50 -
			// 100/2 = 0 for Diameter 100.
			switch(nIndex)
            {
                case 1:
                    tempPoint.Axis = new GeAxis3d(GePoint3d.Origin + GeDirection3d.DZ*m_dbHeight, GeDirection3d.DZ);
					break;
				case 2:
                    tempPoint.Axis = new GeAxis3d(GePoint3d.Origin , -GeDirection3d.DZ);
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
				case 7:
                    tempPoint.Axis = new GeAxis3d(new GePoint3d(0, 0, m_dbHeight - Diameter / 2), -GeDirection3d.DZ);
					break;
				default:
					break;
			}
			tempPoint.Number = nIndex;
            tempPoint.Description = string.Format("P{0} OF {1}", nIndex, GetPdmsName());
			tempPoint.TransformBy(GetTransform());
			return tempPoint;
		}
	
		public override void Stretch(GmPPoint pptResult)
		{
            GmPPoint pptStretch = GetPoint(pptResult.Number);

            GeLine3d line = new GeLine3d(pptStretch.Axis);

            GePoint3d ptResult = line.GetOrthogonalProjection(pptResult.Axis.Location);
			double dbDistance = ptResult.DistanceTo(pptStretch.Axis.Location);
			GeVector3d pt = ptResult - pptStretch.Axis.Location;
			if (pptStretch.Axis.Direction != new GeDirection3d(pt))
			{
				dbDistance = -dbDistance;
			}

			// The signed gap, negative when the projection lies inward, is rejected if it would
			// make the height negative. Rim handles 3–6 pass through without any change.
			if (Height + dbDistance < 0)
				return;

			if (1 == pptResult.Number)
			{
				GmPPoint pptEnd = GetPoint(2);
				Height += dbDistance;
                SetCoorSystem(2, pptEnd.Axis.Location, pptEnd.Axis.Direction);
            }
			else if (2 == pptResult.Number)
			{
				// Point 1 depends on Height, so it is read before the height changes.
				GmPPoint pptPos = GetPoint(1);
				Height += dbDistance;
                SetCoorSystem(1, pptPos.Axis.Location, pptPos.Axis.Direction);
            }
		}
		public override void Stretch(double scale)
		{
			// The guard looks at Height alone; when it passes, both dimensions change by the same
			// amount. For example, Diameter 200 and Height 50 with scale 10 become 210 and 60.
			if (Height + scale < 0)
				return;

			Diameter += scale;
			Height += scale;
		}
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("直径")]
		[Description("圆盘的直径")]
		public virtual double Diameter 
		{
			get {return m_dbDiameter;}
			set	{m_dbDiameter = value;}
		}
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("高度")]
		[Description("圆盘的高度")]
		public virtual double Height   
		{
			get {return m_dbHeight;}
			set	{m_dbHeight = value;}
		}
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("圆角标志")]
		[Description("0是倒角,非0圆角")]
		public virtual double Radius   
		{
			get{return m_nRadius;}
			set{m_nRadius = value;}
		}
	}
}
