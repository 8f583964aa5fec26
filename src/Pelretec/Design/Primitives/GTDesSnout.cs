/*
 * Models an eccentric frustum whose end centres are shifted from each other by X and Y offsets,
 * with the local origin halfway between them. GetPoint builds world-space handles for the origin
 * and for the two end centres. The end centres sit at minus and plus half the vector (Xoffset,
 * Yoffset, Height) and face -Z and +Z. GetPointSet returns those three. Stretch(GmPPoint) changes
 * the height from a dragged end handle and passes the opposite end's earlier location to
 * SetCoorSystem. Stretch(double) changes only the height, and ScaleData scales all five
 * dimensions.
 */
using System;
using System.Collections.Generic;

using Pelretec.PropertyEditor.Attributes;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics;
using System.ComponentModel;

namespace Pelretec.Design.Primitives
{
	// 偏心圆台模型元素
	public class GTDesSnout : DesPrimitive, IStretchable
	{
		protected double m_dbDtop;
		protected double m_dbDbottom;
		protected double m_dbXoffset;
		protected double m_dbYoffset;
		protected double m_dbHeight;

		public GTDesSnout()
		{
			Type = "SNOU";
		}
		public override IList<GmPPoint> GetPointSet()
		{
			IList<GmPPoint> lstSet = new List<GmPPoint>();

			for(int i=0; i<3; i++)
			{
				lstSet.Add(GetPoint(i));
			}
			return lstSet;
		}

        /// <summary>
        /// Negating Xoffset reverses the X shift between the two end centres; neither
        /// transformation argument is read.
        /// </summary>
        protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            Xoffset = -Xoffset;
        }

		public override GmPPoint GetPoint(int nIndex)
		{
			double dbXoffset = m_dbXoffset;
			double dbYoffset = m_dbYoffset;

			GeDirection3d vecX = GeDirection3d.DX;
			GeDirection3d vecY = GeDirection3d.DY;
			GeDirection3d vecZ = GeDirection3d.DZ;

			// Both end handles lie on this offset vector, while their axes stay on local Z.
			// Xoffset 20, Yoffset 0 and Height 100 put point 1 at (-10, 0, -50) and point 2 at
			// (10, 0, 50).
			GeVector3d vecOffset = vecX * dbXoffset + vecY * dbYoffset + vecZ * m_dbHeight;
			
			GmPPoint tempPoint = new GmPPoint();
			switch(nIndex)
			{
				case 0:
					tempPoint.Axis =new GeAxis3d( GePoint3d.Origin, vecZ);
					break;
				case 1:
					tempPoint.Axis = new GeAxis3d(GePoint3d.Origin - vecOffset/ 2, -vecZ);
					break;
				case 2:
					tempPoint.Axis = new GeAxis3d(GePoint3d.Origin + vecOffset / 2 , vecZ);
					break;
				default:
					break;
			}
			tempPoint.Number = nIndex;
			tempPoint.Description = string.Format("P{0} OF {1}",nIndex,GetPdmsName());
			tempPoint.TransformBy(GetTransform());

			return tempPoint;
		}
		
		public override void Stretch(GmPPoint pptResult)
        {
            GmPPoint pptStretch = GetPoint(pptResult.Number);

            GeLine3d line = new GeLine3d(pptStretch.Axis);
            // Projection is onto the handle's Z-facing axis, so only the drag's component along
            // that axis counts toward the height change. The change is negated when the projection
            // lies inward.
            GePoint3d ptResult = line.GetOrthogonalProjection(pptResult.Axis.Location);
			double dbDistance = ptResult.DistanceTo(pptStretch.Axis.Location);
			GeVector3d pt = ptResult - pptStretch.Axis.Location;

			if (pptStretch.Axis.Direction != new GeDirection3d(pt))
			{
				dbDistance = - dbDistance;
			}

			// A change that would make the height negative is dropped; point 0 passes the check
			// but changes nothing.
			if (Height + dbDistance < 0)
				return;

			if (1 == pptResult.Number)
			{
				// The opposite end depends on Height through the offset vector, so it is read
				// before the height changes.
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
			if (Height + scale < 0)
				return;

			Height += scale;
		}
		protected override void ScaleData(GeTransformation3d trans)
		{
			double dbScale = trans.ScaleFactor;
			// The offsets scale together with the diameters and height, keeping the shift between
			// the end centres proportional.
			m_dbDbottom *= dbScale;
			m_dbDtop *= dbScale;
			m_dbXoffset *= dbScale;
			m_dbYoffset *= dbScale;
			m_dbHeight *= dbScale;
		}
        
        [RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("底面直径")]
		[Description("偏心圆台的底面直径")]
		public virtual double Dbottom 
		{
			get  { return m_dbDbottom;}
			set { m_dbDbottom = value;}
		}
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("顶面直径")]
		[Description("偏心圆台的顶面直径")]
		public virtual double Dtop        
		{
			get { return m_dbDtop;}
			set { m_dbDtop = value;}
		}
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("X偏移")]
		[Description("偏心圆台的X轴向偏移")]
		public virtual double Xoffset    
		{
			get {return m_dbXoffset; }
			set {m_dbXoffset = value;}
		}
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("Y偏移")]
		[Description("偏心圆台的Y轴向偏移")]
		public virtual double Yoffset    
		{
			get {return m_dbYoffset;}
			set {m_dbYoffset = value;}
		}
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("高度")]
		[Description("偏心圆台的高度")]
		public virtual double Height      
		{
			get {return m_dbHeight;}
			set {m_dbHeight = value;}
		}
	}
}
