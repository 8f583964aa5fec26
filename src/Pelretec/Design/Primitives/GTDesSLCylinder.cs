/*
 * A cylinder primitive with sheared end faces, held as a height, a diameter and four tilt angles
 * for the top and bottom faces about X and Y. GetPoint places point 0 at the origin, point 1 at
 * the top and point 2 at the bottom of the local Z axis, each facing outward, then moves them by
 * the primitive's transform. Dragging an end point or stretching by a number changes only Height.
 * Scaling changes height and diameter, and mirroring negates the two X tilt angles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pelretec.Design.Equip;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.PropertyEditor.Attributes;


namespace Pelretec.Design.Primitives
{
    public class GTDesSLCylinder : DesPrimitive, IStretchable
    {
        protected double m_dbHeight;//斜截园柱的高度 
        protected double m_dbDiameter;//斜截圆柱的直径
        protected double m_nYtshear;//斜截圆柱的顶面Y轴向的翻转角度
        protected double m_nXtshear;//斜截圆柱的顶面X轴向的翻转角度
        protected double m_nYbshear;//斜截圆柱的底面Y轴向的翻转角度
        protected double m_nXbshear;//斜截圆柱的底面X轴向的翻转角度

        /// <summary>
        /// The four shear values are angles, not lengths, so only height and diameter follow the
        /// scale factor.
        /// </summary>
        protected override void ScaleData(GeTransformation3d trans)
        {
            double dbScale = trans.ScaleFactor;
            m_dbHeight *= dbScale;
            m_dbDiameter *= dbScale;
        }

        public GTDesSLCylinder()
        {
            Type = "SLCY";
        }

        /// <summary>
        /// Both the top and bottom X tilt angles change sign; the Y tilts are kept as they are.
        /// </summary>
        protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            Xbshear = -Xbshear;
            Xtshear = -Xtshear;
        }
        public override IList<GmPPoint> GetPointSet()
        {
            IList<GmPPoint> points = new List<GmPPoint>();
            for (int i = 0; i < 3; i++)
            {
                points.Add(GetPoint(i));
            }
            return points;
        }
        public override GmPPoint GetPoint(int nIndex)
        {
            GeDirection3d dirX = GeDirection3d.DX;
            GeDirection3d dirY = GeDirection3d.DY;
            GeDirection3d dirZ = GeDirection3d.DZ;
            var pPoint = new GmPPoint();
            switch (nIndex)
            {
                case 0:
                    pPoint.Axis = new GeAxis3d(GePoint3d.Origin, dirZ);
                    break;
                case 1:
                    dirX.Rotated(new GeAxis3d(GePoint3d.Origin, dirY), m_nXtshear / 180 * Math.PI);
                    dirY.Rotated(new GeAxis3d(GePoint3d.Origin, dirX), m_nYtshear / 180 * Math.PI);
                    // The top point sits half the height above the origin and faces +Z; Height 8
                    // puts it at (0, 0, 4).
                    pPoint.Axis = new GeAxis3d(GePoint3d.Origin + dirZ * (m_dbHeight / 2), dirZ);
                    break;
                case 2:
                    dirX.Rotated(new GeAxis3d(GePoint3d.Origin, dirY), -m_nXbshear / 180 * Math.PI);
                    dirY.Rotated(new GeAxis3d(GePoint3d.Origin, dirX), -m_nYbshear / 180 * Math.PI);
                    // The bottom point is its counterpart: Height 8 gives (0, 0, -4) facing -Z, so
                    // the two ends stay Height apart along the local axis.
                    pPoint.Axis = new GeAxis3d(GePoint3d.Origin + dirZ * (-m_dbHeight / 2), -dirZ);
                    break;
            }
            pPoint.Number = nIndex;
            pPoint.Description = string.Format("P{0} OF {1}", nIndex, GetPdmsName());
            pPoint.TransformBy(GetTransform());
            return pPoint;
        }


        /// <summary>
        /// Turns a dragged end point into a height change. The new location is projected onto the
        /// current point's axis line, and the distance is positive when the point moves outward
        /// along its direction. Dragging the top (facing +Z) from z = 4 to z = 6 gives +2; pulling
        /// it to z = 1 gives -3.
        /// </summary>
        public override void Stretch(GmPPoint pptResult)
        {
            GmPPoint oldPPoint = GetPoint(pptResult.Number);
            GmPPoint tmpPPt;
            GeLine3d line3d = new GeLine3d(oldPPoint.Axis);
            GePoint3d geLp = line3d.GetOrthogonalProjection(pptResult.Axis.Location);
            Double nDis = geLp.DistanceTo(oldPPoint.Axis.Location);
            GeVector3d geLp2 = geLp - oldPPoint.Axis.Location;
            if (oldPPoint.Axis.Direction != new GeDirection3d(geLp2))
            {
                nDis = -nDis;
            }
            // Any drag that would leave a negative height is rejected. Point 0 passes this test
            // but matches no case below, so it never changes anything.
            if (Height + nDis < 0)
            {
                return;
            }
            switch (pptResult.Number)
            {
                case 1:
                    // The bottom point is captured before Height changes, since GetPoint(2) reads
                    // Height. That earlier location and direction are then handed to SetCoorSystem
                    // for point 2.
                    tmpPPt = GetPoint(2);
                    Height += nDis;
                    SetCoorSystem(2, tmpPPt.Axis.Location, tmpPPt.Axis.Direction);
                    break;
                case 2:
                    tmpPPt = GetPoint(1);
                    Height += nDis;
                    SetCoorSystem(1, tmpPPt.Axis.Location, tmpPPt.Axis.Direction);
                    break;
            }
        }

        public override void Stretch(double scale)
        {
            // Height 5 with scale -6 is ignored; with scale -5 the height becomes exactly 0.
            if (Height + scale < 0)
            {
                return;
            }
            Height += scale;
        }
        #region Properties Categoriy:几何尺寸
        [DisplayName("高度")]
        [Description("斜截园柱的高度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Height
        {
            get { return m_dbHeight; }
            set { m_dbHeight = value; }
        }

        [DisplayName("直径")]
        [Description("金字塔的直径")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Diameter
        {
            get { return m_dbDiameter; }
            set { m_dbDiameter = value; }
        }
        [DisplayName("顶面Y翻转角度")]
        [Description("斜截圆柱的顶面Y轴向的翻转角度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Ytshear
        {
            get { return m_nYtshear; }
            set { m_nYtshear = value; }
        }
        [DisplayName("顶面X翻转角度")]
        [Description("斜截圆柱的顶面X轴向的翻转角度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Xtshear
        {
            get { return m_nXtshear; }
            set { m_nXtshear = value; }
        }
        [DisplayName("底面Y翻转角度")]
        [Description("斜截圆柱的底面Y轴向的翻转角度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Ybshear
        {
            get { return m_nYbshear; }
            set { m_nYbshear = value; }
        }
        [DisplayName("底面X翻转角度")]
        [Description("斜截圆柱的底面X轴向的翻转角度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Xbshear
        {
            get { return m_nXbshear; }
            set { m_nXbshear = value; }
        }
        #endregion
    }
}
