/*
 * Keeps a growing 2D occupied area as a GPC polygon and searches for free spots against it.
 * AddPersistent records rectangles or outlines into that area, dropping Z and casting coordinates
 * to float. IsVisible tests a candidate shape or point against the area, and the Claim methods
 * call it over and over, moving a candidate around an anchor until a test returns false. The Claim
 * methods only query and never add to the area, so a chosen placement must be recorded with a
 * separate AddPersistent call. Reset clears the area and the test counter.
 */
namespace Pelretec.Draft.Arrangement
{
    /// <summary>
    /// All state lives in two fields: the accumulated polygon and a count of tests run against it;
    /// a null polygon means nothing has been recorded yet.
    /// </summary>
    public class Arrangementor
    {
        /// <summary>
        /// Records an axis-aligned rectangle given by its centre and full size, so half of each
        /// size goes either side of the centre.
        /// </summary>
        public void AddPersistent(Pelretec.Graphics.GeometricProcessor.GePoint3d ptCenter, double dWidth, double dHeight)
        {
            float fCenterX = (float) ptCenter.X;
            float fCenterY = (float) ptCenter.Y;
            float fHalfWidth = (float)(dWidth / 2);
            float fHalfHeight = (float)(dHeight / 2);
            // Corners run top-left, bottom-left, bottom-right, top-right with Y up; for centre
            // (10,20), width 4 and height 2 that is (8,21), (8,19), (12,19), (12,21).
            System.Drawing.PointF[] points = new System.Drawing.PointF[4];
            points[0] = new System.Drawing.PointF(fCenterX - fHalfWidth, fCenterY + fHalfHeight);
            points[1] = new System.Drawing.PointF(fCenterX - fHalfWidth, fCenterY - fHalfHeight);
            points[2] = new System.Drawing.PointF(fCenterX + fHalfWidth, fCenterY - fHalfHeight);
            points[3] = new System.Drawing.PointF(fCenterX + fHalfWidth, fCenterY + fHalfHeight);
            if (m_polygon == null)
            {
                m_polygon = new Pelretec.Graphics.GpcWrapper.Polygon();
            }
            // The rectangle is passed to AddPolygon on the existing polygon rather than merged
            // through a union clip as the outline overload does.
            m_polygon.AddPolygon(points);
        }

        public void AddPersistent(Pelretec.Graphics.GeometricProcessor.GePoint3d[] polygonBorder)
        {
            // Fewer than four points is ignored without error, so triangles cannot be recorded
            // through this overload.
            if (polygonBorder == null || polygonBorder.Length < 4)
            {
                return;
            }
            // Only the first edge is measured; if it is 0.1 or shorter the whole outline is
            // skipped, even when the other edges are long.
            double dDistance = polygonBorder[0].DistanceTo(polygonBorder[1]);
            if (System.Math.Abs(dDistance) <= 0.1)
            {
                //什么都不做
                return;
            }
            // Only X and Y are kept, as float, so every point is projected onto the XY plane.
            System.Drawing.PointF[] points = new System.Drawing.PointF[polygonBorder.Length];
            for (int i = 0; i < polygonBorder.Length; i++)
            {
                Pelretec.Graphics.GeometricProcessor.GePoint3d pt = polygonBorder[i];
                points[i] = new System.Drawing.PointF((float)pt.X, (float)pt.Y);
            }
            Pelretec.Graphics.GpcWrapper.Polygon polygon = new 
                Pelretec.Graphics.GpcWrapper.Polygon(new Pelretec.Graphics.GpcWrapper.Contour(points));
            if (m_polygon == null)
            {
                m_polygon = polygon;
            }
            else
            {
                // After the first outline, each new outline is merged into the area by a GPC
                // union, so overlapping outlines become one region.
                m_polygon = m_polygon.Clip(Pelretec.Graphics.GpcWrapper.GpcOperation.gpc_union, polygon);
            }
        }

        /// <summary>
        /// Tests the axis-aligned rectangle built the same way as in the first AddPersistent
        /// against the area; a true result is what keeps the Claim searches moving.
        /// </summary>
        public bool IsVisible(Pelretec.Graphics.GeometricProcessor.GePoint3d ptCenterPos, double dWidth, double dHeight)
        {
            // With nothing recorded every overload answers false without counting, so any Claim
            // method accepts its first candidate.
            if (m_polygon == null)
            {
                return false;
            }
            // Counted only once the polygon exists, so VisibleTestCount reports the tests actually
            // run against the area.
            m_nVisibleCount++;
            float fCenterX = (float) ptCenterPos.X;
            float fCenterY = (float) ptCenterPos.Y;
            float fHalfWidth = (float)(dWidth / 2);
            float fHalfHeight = (float)(dHeight / 2);
            System.Drawing.PointF[] points = new System.Drawing.PointF[4];
            points[0] = new System.Drawing.PointF(fCenterX - fHalfWidth, fCenterY + fHalfHeight);
            points[1] = new System.Drawing.PointF(fCenterX - fHalfWidth, fCenterY - fHalfHeight);
            points[2] = new System.Drawing.PointF(fCenterX + fHalfWidth, fCenterY - fHalfHeight);
            points[3] = new System.Drawing.PointF(fCenterX + fHalfWidth, fCenterY + fHalfHeight);
            return m_polygon.IsVisible(points);
        }

        /// <summary>
        /// Tests an arbitrary outline; points must be non-null, and an empty array is passed
        /// through as an empty float array.
        /// </summary>
        public bool IsVisible(Pelretec.Graphics.GeometricProcessor.GePoint3d[] points)
        {
            if (m_polygon == null)
            {
                return false;
            }
            m_nVisibleCount++;
            System.Drawing.PointF[] ptfs = new System.Drawing.PointF[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                Pelretec.Graphics.GeometricProcessor.GePoint3d pt = points[i];
                ptfs[i] = new System.Drawing.PointF((float)pt.X, (float)pt.Y);
            }
            return m_polygon.IsVisible(ptfs);
        }

        /// <summary>
        /// Single-point form of the test, using only X and Y.
        /// </summary>
        public bool IsVisible(Pelretec.Graphics.GeometricProcessor.GePoint3d pt)
        {
            if (m_polygon == null)
            {
                return false;
            }
            m_nVisibleCount++;
            System.Drawing.PointF ptf = new System.Drawing.PointF((float)pt.X, (float)pt.Y);
            return m_polygon.IsVisible(ptf);
        }

        /// <summary>
        /// Looks for a free centre for a width-by-height rectangle on rings around ptPersistentPos,
        /// trying positions that alternate either side of dir and stay within dAngle of it, and
        /// moving outward whenever a side runs out of angle.
        /// </summary>
        public Pelretec.Graphics.GeometricProcessor.GePoint3d ClaimRectangle(Pelretec.Graphics.GeometricProcessor.GePoint3d ptPersistentPos,
            double dWidth,
            double dHeight,
            Pelretec.Graphics.GeometricProcessor.GeDirection3d dir,
            double dMinRadii,
            double dAngle)
        {
            // The first candidate lies straight along dir, at dMinRadii from the anchor.
            Pelretec.Graphics.GeometricProcessor.GePoint3d ptOnRadii = ptPersistentPos + (dir * dMinRadii);
            if (!IsVisible(ptOnRadii, dWidth, dHeight))
            {
                return ptOnRadii;
            }
            // Toggled before each step, so the first rotated candidate is on the negative side.
            bool bPosition = true;
            // Starts at 15 degrees per step; each time the ring grows, the step shrinks to 0.825
            // of itself.
            double dStep = System.Math.PI/12;
            double dAnglePos = 0;
            double dAngleNeg = 0;
            Pelretec.Graphics.GeometricProcessor.GePoint3d ptPos = ptOnRadii;
            Pelretec.Graphics.GeometricProcessor.GePoint3d ptNeg = ptOnRadii;
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d transPos = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Rotation(new Pelretec.Graphics.GeometricProcessor.GeAxis3d(ptPersistentPos, Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ), dStep);
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d transNeg = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Rotation(new Pelretec.Graphics.GeometricProcessor.GeAxis3d(ptPersistentPos, Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ), -dStep);
            while (IsVisible(ptOnRadii, dWidth,dHeight))
            {
                bPosition = !bPosition;
                // A side advances only while its total turn stays within dAngle. With dAngle 0.5
                // and step about 0.2618, the candidates are -15 degrees, then +15 degrees; the
                // next negative turn would reach 0.5236, so the search moves to the next ring
                // instead.
                if (bPosition && dAnglePos + dStep <= dAngle)
                {
                    dAnglePos += dStep;
                    ptPos.Transform(transPos);
                }
                else if (!bPosition && -(dAngleNeg - dStep) <= dAngle)
                {
                    dAngleNeg -= dStep;
                    ptNeg.Transform(transNeg);
                }
                else
                {
                    // Opening a new ring adds 4 to the radius, tightens the step and puts both
                    // sides back on the straight radial point. If dAngle is smaller than the first
                    // step, every iteration lands here and the search becomes a straight walk
                    // outward.
                    dMinRadii = dMinRadii + 4;
                    dStep = 0.825 * dStep;
                    transPos = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Rotation(new Pelretec.Graphics.GeometricProcessor.GeAxis3d(ptPersistentPos, Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ), -dStep);
                    transNeg = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Rotation(new Pelretec.Graphics.GeometricProcessor.GeAxis3d(ptPersistentPos, Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ), dStep);
                    ptOnRadii = ptPersistentPos + (dir * dMinRadii);
                    ptPos = ptOnRadii;
                    ptNeg = ptOnRadii;
                    dAnglePos =0;
                    dAngleNeg = 0;
                }
                // After a ring change both sides hold the same radial point, so the next test is
                // that unrotated point at the larger radius.
                ptOnRadii = bPosition ? ptPos : ptNeg;
            }
            // Returns the side that produced the last tested candidate, which is the one IsVisible
            // rejected as false.
            return bPosition ? ptPos : ptNeg;
        }

        /// <summary>
        /// Simpler search: the rectangle centre moves straight out along dir from dMinRadii in
        /// steps of 2 until the test is false.
        /// </summary>
        public Pelretec.Graphics.GeometricProcessor.GePoint3d ClaimRectangle(Pelretec.Graphics.GeometricProcessor.GePoint3d ptPersistentPos,
            double dWidth,
            double dHeight,
            Pelretec.Graphics.GeometricProcessor.GeDirection3d dir,
            double dMinRadii)
        {
            double dR = dMinRadii;
            Pelretec.Graphics.GeometricProcessor.GePoint3d ptOnRadii = ptPersistentPos + dir * dR;
            if (!IsVisible(ptOnRadii, dWidth, dHeight))
            {
                return ptOnRadii;
            }
            do
            {
                dR = dR + 2;
                ptOnRadii = ptPersistentPos + dir * dR;
            } 
            while (IsVisible(ptOnRadii, dWidth, dHeight)) ;
            return ptOnRadii;
        }

        /// <summary>
        /// Places a polygon outline near ptPersistentPos: it first tries the outline centred on the
        /// anchor, then runs the same alternating ring search as the angled ClaimRectangle, with
        /// rings 5 apart.
        /// </summary>
        public Pelretec.Graphics.GeometricProcessor.GePoint3d[] ClaimPolygon(Pelretec.Graphics.GeometricProcessor.GePoint3d ptPersistentPos,
            Pelretec.Graphics.GeometricProcessor.GePoint3d[] borders,
            Pelretec.Graphics.GeometricProcessor.GeDirection3d dir,
            double dMinRadii, double dAngle)
        {
            // The centre takes X from points 0 and 2 and Y from points 0 and 1, which matches the
            // corner order used for rectangles here; borders must hold at least three points in
            // that order.
            Pelretec.Graphics.GeometricProcessor.GePoint3d ptContainerCenter = new Pelretec.Graphics.GeometricProcessor.GePoint3d((borders[0].X + borders[2].X) / 2, (borders[0].Y + borders[1].Y) / 2, 0);
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d translation = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Translation(ptContainerCenter, ptPersistentPos);
            Pelretec.Graphics.GeometricProcessor.GePoint3d[] containerOnPersistent = new Pelretec.Graphics.GeometricProcessor.GePoint3d[borders.Length];
            for (int i = 0; i < borders.Length; i++)
            {
                // The caller's borders array is overwritten with the outline centred on the
                // anchor, and the loop below relies on that.
                containerOnPersistent[i] = borders[i] = borders[i].Transformed(translation);
            }
            // The first test is at the anchor itself, not at dMinRadii.
            if (!IsVisible(containerOnPersistent))
            {
                return containerOnPersistent;
            }
            // Because rotation happens before the first test, the unrotated point at the starting
            // radius is never tried; the first candidate is already turned by one negative step.
            Pelretec.Graphics.GeometricProcessor.GePoint3d ptOnRadii = ptPersistentPos + dir * dMinRadii;
            bool bPosition = true;
            double dStep = System.Math.PI/12;
            double dAnglePos = 0;
            double dAngleNeg = 0;
            Pelretec.Graphics.GeometricProcessor.GePoint3d ptBorderCenter = ptOnRadii;
            Pelretec.Graphics.GeometricProcessor.GePoint3d ptPos = ptOnRadii;
            Pelretec.Graphics.GeometricProcessor.GePoint3d ptNeg = ptOnRadii;
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d transPos = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Rotation(new Pelretec.Graphics.GeometricProcessor.GeAxis3d(ptPersistentPos, Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ), dStep);
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d transNeg = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Rotation(new Pelretec.Graphics.GeometricProcessor.GeAxis3d(ptPersistentPos, Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ), -dStep);
            do
            {
                bPosition = !bPosition;
                if (bPosition && dAnglePos + dStep <= dAngle)
                {
                    dAnglePos += dStep;
                    ptPos.Transform(transPos);
                }
                else if (!bPosition && -(dAngleNeg - dStep) <= dAngle)
                {
                    dAngleNeg -= dStep;
                    ptNeg.Transform(transNeg);
                }
                else
                {
                    // Same ring change as in ClaimRectangle, except the radius grows by 5.
                    dMinRadii = dMinRadii + 5;
                    dStep = 0.825 * dStep;
                    transPos = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Rotation(new Pelretec.Graphics.GeometricProcessor.GeAxis3d(ptPersistentPos, Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ), -dStep);
                    transNeg = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Rotation(new Pelretec.Graphics.GeometricProcessor.GeAxis3d(ptPersistentPos, Pelretec.Graphics.GeometricProcessor.GeDirection3d.DZ), dStep);
                    ptBorderCenter = ptPersistentPos + dir * dMinRadii;
                    ptPos = ptBorderCenter;
                    ptNeg = ptBorderCenter;
                    dAnglePos = 0;
                    dAngleNeg = 0;
                }
                ptBorderCenter = bPosition ? ptPos : ptNeg;
                // Every candidate moves the shape from the anchor, where borders is already
                // centred, to the new centre.
                translation = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Translation(ptPersistentPos, ptBorderCenter);
                for (int i = 0; i < borders.Length; i++)
                {
                    containerOnPersistent[i] = borders[i].Transformed(translation);
                }
            }
            while (IsVisible(containerOnPersistent));
            // The same array object is returned from either exit, holding the last translated
            // outline.
            return containerOnPersistent;
        }

        /// <summary>
        /// Tries the border on a circle of radius dRadii around ptPersistent: first at dAngleMin
        /// from dir, then at minus that angle, with the angle rising by dAngleAdded up to
        /// dAngleMax; ptBorderCenter is the point in border that is moved onto each candidate.
        /// </summary>
        public Pelretec.Graphics.GeometricProcessor.GePoint3d[] ClaimPolygon(Pelretec.Graphics.GeometricProcessor.GePoint3d ptPersistent,
            Pelretec.Graphics.GeometricProcessor.GePoint3d[] border,
            Pelretec.Graphics.GeometricProcessor.GePoint3d ptBorderCenter,
            Pelretec.Graphics.GeometricProcessor.GeDirection3d dir,
            double dRadii,
            double dAngleMin, double dAngleMax, double dAngleAdded)
        {
            // Fixed at four entries, so border may hold at most four points; any unused entries
            // keep their default value.
            Pelretec.Graphics.GeometricProcessor.GePoint3d[] centerContainer = new Pelretec.Graphics.GeometricProcessor.GePoint3d[4];
            Pelretec.Graphics.GeometricProcessor.GePoint3d ptContainerCenter = ptBorderCenter;
            // An empty angle range returns null before any test.
            if (dAngleMin > dAngleMax)
            {
                return null;
            }
            do
            {
                Pelretec.Graphics.GeometricProcessor.GePoint3d pt = ptPersistent + (dir.Rotated(Pelretec.Graphics.GeometricProcessor.GeAxis3d.OZ, dAngleMin) * dRadii);

                for (int i = 0; i < border.Length; i++)
                {
                    centerContainer[i] = border[i].Translated(ptContainerCenter, pt);
                }
                if (!IsVisible(centerContainer))
                {
                    return centerContainer;
                }
                // At zero only one side is tried, since plus and minus zero give the same point.
                if (dAngleMin > 0)
                {
                    pt = ptPersistent + (dir.Rotated(Pelretec.Graphics.GeometricProcessor.GeAxis3d.OZ, -dAngleMin) * dRadii);

                    for (int i = 0; i < border.Length; i++)
                    {
                        centerContainer[i] = border[i].Translated(ptContainerCenter, pt);
                    }
                    if (!IsVisible(centerContainer))
                    {
                        return centerContainer;
                    }
                }
                // With min 0, max 0.5 and added 0.2, the angles tried are 0, then +0.2 and -0.2,
                // then +0.4 and -0.4; 0.6 exceeds the maximum, so null follows.
                dAngleMin += dAngleAdded;
            } while (dAngleMin <= dAngleMax);
            // Null means no tried angle was free; the array filled during the search is not
            // returned.
            return null;
        }

        public int VisibleTestCount
        {
            get
            {
                return m_nVisibleCount;
            }
        }

        /// <summary>
        /// Clears both the area and the counter, so later Claim calls accept their first candidate
        /// until something is added again.
        /// </summary>
        public void Reset()
        {
            m_polygon = null;
            m_nVisibleCount = 0;
        }

        /// <summary>
        /// Converts the area to a System.Drawing region through a graphics path.
        /// </summary>
        public System.Drawing.Region ToRegion()
        {
            if(m_polygon == null)
            {
                // The parameterless Region constructor creates an infinite region, so with nothing
                // recorded the result is unbounded rather than empty.
                return new System.Drawing.Region();
            }
            return new System.Drawing.Region(m_polygon.ToGraphicsPath());
        }

        /// <summary>
        /// Raised by each IsVisible call that reaches the polygon; cleared only by Reset.
        /// </summary>
        private int m_nVisibleCount = 0;
        /// <summary>
        /// Built up by AddPersistent and replaced with a new polygon after each union.
        /// </summary>
        private Pelretec.Graphics.GpcWrapper.Polygon m_polygon = null;
    }
}
