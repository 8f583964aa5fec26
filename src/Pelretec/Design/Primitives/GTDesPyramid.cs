/*
 * A pyramid primitive, defined by bottom and top face sizes, a height, and an X/Y offset of the
 * top relative to the bottom. GetPoint derives three connection points from the height and offsets
 * only, then applies the primitive's transform. Both stretch methods change Height; the
 * point-based one turns a dragged connection point into a height change and a coordinate-system
 * update. Scaling multiplies all seven lengths, and mirroring negates the X offset.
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
    public class GTDesPyramid : DesPrimitive, IStretchable
    {
        protected double m_dbXbottom;//金字塔的底面X长度
        protected double m_dbYbottom;//金字塔的底面Y长度
        protected Double m_dbXtop;//金字塔的顶面X长度
        protected double m_dbYtop;//金字塔的顶面Y长度
        protected double m_dbHeight;//金字塔的高度
        protected double m_dbXoffset;//金字塔的X轴向偏移
        protected double m_dbYoffset;//金字塔的Y轴向偏移


        protected override void ScaleData(GeTransformation3d trans)
        {
            double dbScale = trans.ScaleFactor;
            m_dbXbottom *= dbScale;
            m_dbYbottom *= dbScale;
            m_dbXtop *= dbScale;
            m_dbYtop *= dbScale;
            m_dbXoffset *= dbScale;
            m_dbYoffset *= dbScale;
            m_dbHeight *= dbScale;
        }

        public GTDesPyramid()
        {
            Type = "PYRA";
        }

        /// <summary>
        /// Only the X offset flips under a mirror, so a top face shifted toward +X ends up shifted
        /// toward -X.
        /// </summary>
        protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            Xoffset = -Xoffset;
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
            double xOffset = m_dbXoffset;
            double yOffset = m_dbYoffset;

            // DY crossed with DZ is DX, so this vector is (Xoffset, Yoffset, Height), the span
            // from the bottom-face centre to the top-face centre. Points 1 and 2 sit at plus and
            // minus half of it, which puts the local origin midway between them. Xoffset 2,
            // Yoffset 0 and Height 10 put point 1 at (1, 0, 5) and point 2 at (-1, 0, -5).
            GeVector3d yOff = GeDirection3d.DY.Crossed(GeDirection3d.DZ) * xOffset + GeDirection3d.DY*yOffset + GeDirection3d.DZ * m_dbHeight;
            var pPoint = new GmPPoint();
            switch (nIndex)
            {
                case 0:
                    pPoint.Axis = new GeAxis3d(GePoint3d.Origin, GeDirection3d.DZ);
                    break;
                case 1:
                    pPoint.Axis = new GeAxis3d(GePoint3d.Origin + yOff / 2, GeDirection3d.DZ);
                    break;
                case 2:
                    pPoint.Axis = new GeAxis3d(GePoint3d.Origin - yOff / 2, -GeDirection3d.DZ);
                    break;
            }
            pPoint.Number = nIndex;
            pPoint.Description = string.Format("P{0} OF {1}", nIndex, GetPdmsName());
            pPoint.TransformBy(GetTransform());
            return pPoint;
        }

        /// <summary>
        /// Measures how far the dragged point moved along its own axis. The new location is
        /// projected onto the current point's line, and the distance is positive when the shift
        /// runs along the point's direction and negative otherwise. Dragging point 1 (facing +Z) up
        /// by 3 gives +3; dragging it down by 3 gives -3.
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
            // A stretch that would make Height negative is ignored; reaching exactly zero is
            // allowed.
            if (Height + nDis < 0)
            {
                return;
            }
            // Point 0, or any other number, passes the height check but matches no case, so it
            // changes nothing.
            switch (pptResult.Number)
            {
                case 1:
                    // The opposite point is read before Height changes, because afterwards
                    // GetPoint(2) would already report the moved position. Its pre-stretch
                    // location and direction are what SetCoorSystem receives.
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

        /// <summary>
        /// Adds scale straight to Height: Height 4 with scale -5 is refused, and with scale -4 it
        /// becomes 0.
        /// </summary>
        public override void Stretch(double scale)
        {
            if (Height+scale<0)
            {
                return;
            }
            Height += scale;
        }
        #region Properties Categoriy:几何尺寸
        [DisplayName("底面X长度")]
        [Description("金字塔的底面X长度")]
        [RedrawWhenChanged]
        [Category("几何尺寸")]
        public virtual double Xbottom
        {
            get { return m_dbXbottom; }
            set { m_dbXbottom = value; }
        }
        [DisplayName("底面Y长度")]
        [Description("金字塔的底面Y长度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Ybottom
        {
            get { return m_dbYbottom; }
            set { m_dbYbottom = value; }
        }
        [DisplayName("顶面X长度")]
        [Description("金字塔的顶面X长度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual Double Xtop
        {
            get { return m_dbXtop; }
            set { m_dbXtop = value; }
        }
        [DisplayName("顶面Y长度")]
        [Description("金字塔的顶面Y长度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Ytop
        {
            get { return m_dbYtop; }
            set { m_dbYtop = value; }
        }
        [DisplayName("Y偏移")]
        [Description("金字塔的Y轴向偏移长度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Yoffset
        {
            get { return m_dbYoffset; }
            set { m_dbYoffset = value; }
        }
        [DisplayName("X偏移")]
        [Description("金字塔的X轴向偏移长度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Xoffset
        {
            get { return m_dbXoffset; }
            set { m_dbXoffset = value; }
        }
         [DisplayName("高度")]
        [Description("金字塔的高度")]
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
