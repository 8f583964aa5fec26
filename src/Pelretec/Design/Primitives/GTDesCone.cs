/*
 * Models a frustum standing on its local Z axis, with the local origin at mid-height, described by
 * top and bottom diameters and a height. GetPoint places three world-space handles: the centre and
 * the two end faces at plus and minus half the height. GetPointSet returns them in order.
 * Stretch(GmPPoint) turns a dragged end handle into a height change, then calls SetCoorSystem with
 * the opposite end's earlier location and direction. Stretch(double) changes only the height, and
 * ScaleData scales all three dimensions.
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
	// 同心圆台模型元素
	public class GTDesCone : DesPrimitive,IStretchable
	{
		protected double m_dbDtop;
		protected double m_dbDbottom;
		protected double m_dbHeight;

		protected override void ScaleData(GeTransformation3d trans)
		{
			double dbScale = trans.ScaleFactor;
			m_dbDtop *= dbScale;
			m_dbDbottom *= dbScale;
			m_dbHeight *= dbScale;
		}
		public GTDesCone()
		{
			Type = "CONE";
		}
        public override IList<GmPPoint> GetPointSet()
        {
            IList<GmPPoint> lstSet = new List<GmPPoint>();

            for (int i = 0; i < 3; i++)
            {
                lstSet.Add(GetPoint(i));
            }
            return lstSet;
        }        
		public override GmPPoint GetPoint(int nIndex)
		{
            GmPPoint tempPoint = new GmPPoint();
			// Point 1 lies at +Height/2 facing +Z and point 2 at -Height/2 facing -Z; with Height
			// 60 they are 30 above and below the centre. Indexes other than 0–2 fall through
			// without an axis being set, but still get a number, description and transform.
			switch(nIndex)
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

            // The dragged location is projected onto the handle's axis line. The gap becomes the
            // height change, negative when the projection lies on the inward side of the handle.
            GePoint3d ptResult = line.GetOrthogonalProjection(pptResult.Axis.Location);
			double dbDistance = ptResult.DistanceTo(pptStretch.Axis.Location);
			GeVector3d pt = ptResult - pptStretch.Axis.Location;
			if (pptStretch.Axis.Direction != new GeDirection3d(pt))
			{
				dbDistance = -dbDistance;
			}

            // A change that would make the height negative is dropped. For point 0 the check runs
            // but neither branch applies, so nothing changes.
            if (Height + dbDistance < 0)
                return;

            if (1 == pptResult.Number)
            {
                // The opposite end is read before Height changes, because GetPoint derives it from
                // the current height. Afterwards its old location and direction go to
                // SetCoorSystem.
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
            // Only the height grows by scale; the two diameters stay as they are.
            if (Height + scale < 0)
                return;

            Height += scale;
		}
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("顶面直径")]
		[Description("同心圆台的顶面直径")]
		public virtual double Dtop
		{
			get{	return m_dbDtop;}
			set	{	m_dbDtop = value;	}
		}
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("底面直径")]
		[Description("同心圆台的底面直径")]
		public virtual double Dbottom  
		{
			get{	return m_dbDbottom;	}
			set	{	m_dbDbottom = value;}
		}
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("高度")]
		[Description("同心圆台的高度")]
		public virtual double Height
		{
			get{	return m_dbHeight;	}
			set	{	m_dbHeight = value;	}
		}
	}
}
