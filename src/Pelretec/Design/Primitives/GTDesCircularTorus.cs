/*
 * A circular torus primitive, defined by an inner radius, an outer radius and a sweep angle, all
 * editable properties. GetPoint builds three connection points in local coordinates from those
 * values and then moves them by the primitive's transform; GetPointSet collects indices 0 to 2.
 * Scaling multiplies both radii, mirroring reverses local Z, and a numeric stretch shifts both
 * radii together.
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
    public class GTDesCircularTorus : DesPrimitive, IStretchable
    {
        protected double m_dbRinside;//全局环的内径
        protected double m_dbRoutside;//全局环的外径
        protected double m_nAngle;//全局环的启始角度
        /// <summary>
        /// Only the radii are lengths, so the angle is left unchanged by a scale.
        /// </summary>
        protected override void ScaleData(GeTransformation3d trans)
        {
            double dbScale = trans.ScaleFactor;
            m_dbRinside *= dbScale;
            m_dbRoutside *= dbScale;
        }

        public GTDesCircularTorus()
        {
            Type = "CTOR";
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
        protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            DirZ = -DirZ;
        }
        public override GmPPoint GetPoint(int nIndex)
        {
            GeDirection3d dirX = GeDirection3d.DX;
            GeDirection3d dirY = GeDirection3d.DY;
            GeDirection3d dirZ = GeDirection3d.DZ;
            // Rinside + fDl / 2 is the mean radius, halfway across the tube: Rinside 100 and
            // Routside 200 give 150.
            Double fDl = m_dbRoutside - m_dbRinside;
            var pPoint = new GmPPoint();
            switch (nIndex)
            {
                case 0:
                    pPoint.Axis = new GeAxis3d(GePoint3d.Origin, dirZ);
                    break;
                case 1:
                    // Angle is in degrees and converted to radians. Point 1 lies at the mean
                    // radius on DX turned about Z, pointing along Z crossed with that direction.
                    // At Angle 0 it sits at (150, 0, 0) pointing along DY, directly opposite point
                    // 2.
                    GeDirection3d geDire = dirX.Rotated(new GeAxis3d(GePoint3d.Origin, dirZ), m_nAngle / 180 * Math.PI);
                    pPoint.Axis = new GeAxis3d(GePoint3d.Origin + geDire * (m_dbRinside + fDl / 2), dirZ.Crossed(geDire));
                    break;
                case 2:
                    pPoint.Axis = new GeAxis3d(GePoint3d.Origin + dirX * (m_dbRinside + fDl / 2), -dirY);
                    break;
            }
            // Indices outside 0 to 2 fall through the switch with the point's default axis, but
            // they are still numbered, labelled and transformed.
            pPoint.Number = nIndex;
            pPoint.Description = string.Format("P{0} OF {1}", nIndex, GetPdmsName());
            pPoint.TransformBy(GetTransform());
            return pPoint;
        }

        public override void Stretch(GmPPoint pptResult)
        {
        }

        /// <summary>
        /// Both radii move by the same amount, so the tube width stays fixed. If either would go
        /// below zero, nothing changes: Rinside 2, Routside 6 and scale -3 is refused, while scale
        /// -2 gives 0 and 4.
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
        [Description("圆环中心到圆环内表面的长度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Rinside
        {
            get { return m_dbRinside; }
            set { m_dbRinside = value; }
        }
        [DisplayName("外半径")]
        [Description("圆环中心到圆环外表面的长度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Routside
        {
            get { return m_dbRoutside; }
            set { m_dbRoutside = value; }
        }
        [DisplayName("角度")]
        [Description("圆环的旋转角度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Angle
        {
            get { return m_nAngle; }
            set { m_nAngle = value; }
        }
        #endregion
    }
}
