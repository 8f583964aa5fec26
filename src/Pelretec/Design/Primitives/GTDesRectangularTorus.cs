/*
 * A rectangular torus primitive, with the same ring layout as the circular torus (inner radius,
 * outer radius, sweep angle) plus a section height. Its three connection points come from the
 * radii and angle alone, so Height is scaled and edited but never read by GetPoint. Scaling
 * multiplies radii and height, mirroring reverses local Z, and a numeric stretch shifts both radii
 * by the same amount.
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
    public class GTDesRectangularTorus : DesPrimitive, IStretchable
    {
        protected double m_dbRinside;//方环中心到方环内表面的长度
        protected double m_dbRoutside;//方环中心到方环外表面的长度
        protected double m_dbHeight;//方环的高度
        protected double m_nAngle;//方环的旋转角度
        /// <summary>
        /// Angle is not a length, so a scale leaves it alone. With factor 2, radii 100/200 and
        /// height 30 become 200/400 and 60.
        /// </summary>
        protected override void ScaleData(GeTransformation3d trans)
        {
            double dbScale = trans.ScaleFactor;
            m_dbRinside *= dbScale;
            m_dbRoutside *= dbScale;
            m_dbHeight *= dbScale;
        }

        public GTDesRectangularTorus()
        {
            Type = "RTOR";
        }
        protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            DirZ = -DirZ;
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
            // fDl is the radial width of the section, and Rinside + fDl / 2 is the mean radius:
            // 100 and 200 give 150.
            Double fDl = m_dbRoutside - m_dbRinside ;
            var pPoint = new GmPPoint();
            switch (nIndex)
            {
                case 0:
                    pPoint.Axis = new GeAxis3d(GePoint3d.Origin, dirZ);
                    break;
                case 1:
                    // Angle is in degrees and converted to radians. At Angle 0, points 1 and 2
                    // share the location (150, 0, 0) and point in opposite directions, DY and -DY.
                    GeDirection3d geDire = dirX.Rotated(new GeAxis3d(GePoint3d.Origin, dirZ), m_nAngle / 180 * Math.PI);
                    pPoint.Axis = new GeAxis3d(GePoint3d.Origin + geDire * (m_dbRinside + fDl / 2), dirZ.Crossed(geDire));
                    break;
                case 2:
                    pPoint.Axis = new GeAxis3d(GePoint3d.Origin + dirX * (m_dbRinside + fDl / 2), -dirY);
                    break;
            }
            pPoint.Number = nIndex;
            pPoint.Description = string.Format("P{0} OF {1}", nIndex, GetPdmsName());
            pPoint.TransformBy(GetTransform());
            return pPoint;
        }


        public override void Stretch(GmPPoint pptResult)
        {
           
        }

        /// <summary>
        /// The whole change is refused when either radius would go below zero, so the section width
        /// Routside - Rinside is never altered here.
        /// </summary>
        public override void Stretch(double scale)
        {
            if (Rinside + scale < 0 || Routside + scale < 0)
            {
                return;
            }
            Rinside += scale;
            Routside += scale;
        }


        #region Properties Categoriy:几何尺寸
        [DisplayName("内半径")]
        [Description("方环中心到方环内表面的长度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Rinside
        {
            get { return m_dbRinside; }
            set { m_dbRinside = value; }
        }
        [DisplayName("外半径")]
        [Description("方环中心到方环外表面的长度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Routside
        {
            get { return m_dbRoutside; }
            set { m_dbRoutside = value; }
        }
        [DisplayName("角度")]
        [Description("方环的旋转角度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Angle
        {
            get { return m_nAngle; }
            set { m_nAngle = value; }
        }
        [DisplayName("高度")]
        [Description("方环的高度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Height
        {
            get { return m_dbHeight; }
            set { m_dbHeight = value; }
        }
        #endregion
    }
}
