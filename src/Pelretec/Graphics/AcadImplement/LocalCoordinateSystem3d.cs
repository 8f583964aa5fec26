/*
 * Wraps a GeGeneralCoordinateSystem3d and projects points and vectors onto its three coordinate
 * planes and axes along the current viewport's view direction rather than perpendicularly. Every
 * projection reads the view direction afresh. Vector projections are taken as the difference of
 * two projected points. The class also exposes the world-to-local and local-to-world
 * transformations, the planes and the axis directions of Position, and converts implicitly to and
 * from GeGeneralCoordinateSystem3d.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.Interface.GraphicsInterface;
using System;

namespace Pelretec.Graphics.AcadImplement
{
    public class LocalCoordinateSystem3d
    {
        public LocalCoordinateSystem3d()
        {
            this.Position = GeGeneralCoordinateSystem3d.WCS;
        }
        public LocalCoordinateSystem3d(GeGeneralCoordinateSystem3d pos)
        {
            this.Position = pos;
        }
        /// <summary>
        /// The direction is converted from UCS to WCS. If the editor query fails, the error is
        /// logged and GeVector3d.OrignAxis is returned instead of throwing.
        /// </summary>
        public static GeVector3d ViewDirectionOfCurrentViewport
        {
            get
            {
                GeVector3d result = GeVector3d.OrignAxis;
                try
                {
                    result = ArxEdUtil.Ucs2Wcs(ArxEdUtil.GetViewDirectionForCurrentViewport());
                }
                catch (Exception e)
                {
                    ErrorManager.Error(e);
                }
                return result;
            }
        }
        /// <summary>
        /// LinePlaneIntersectionCOSnapMode calls this with the current UCS to compare snap
        /// candidates against the pick point.
        /// </summary>
        public GePoint3d ProjectOnXOYPlane(GePoint3d pt)
        {
            return LocalCoordinateSystem3d.ProjectOnPlane(this.XOYPlane, LocalCoordinateSystem3d.ViewDirectionOfCurrentViewport, pt);
        }
        public GePoint3d ProjectOnYOZPlane(GePoint3d pt)
        {
            return LocalCoordinateSystem3d.ProjectOnPlane(this.YOZPlane, LocalCoordinateSystem3d.ViewDirectionOfCurrentViewport, pt);
        }
        public GePoint3d ProjectOnZOXPlane(GePoint3d pt)
        {
            return LocalCoordinateSystem3d.ProjectOnPlane(this.ZOXPlane, LocalCoordinateSystem3d.ViewDirectionOfCurrentViewport, pt);
        }
        public GePoint3d ProjectOnXAxis(GePoint3d pt)
        {
            return LocalCoordinateSystem3d.ProjectOnAxis(new GeLine3d(this.Location, this.XDirection), LocalCoordinateSystem3d.ViewDirectionOfCurrentViewport, pt);
        }
        public GePoint3d ProjectOnYAxis(GePoint3d pt)
        {
            return LocalCoordinateSystem3d.ProjectOnAxis(new GeLine3d(this.Location, this.YDirection), LocalCoordinateSystem3d.ViewDirectionOfCurrentViewport, pt);
        }
        public GePoint3d ProjectOnZAxis(GePoint3d pt)
        {
            return LocalCoordinateSystem3d.ProjectOnAxis(new GeLine3d(this.Location, this.ZDirection), LocalCoordinateSystem3d.ViewDirectionOfCurrentViewport, pt);
        }
        public GeVector3d ProjectOnXOYPlane(GeVector3d v)
        {
            return LocalCoordinateSystem3d.ProjectOnPlane(this.XOYPlane, LocalCoordinateSystem3d.ViewDirectionOfCurrentViewport, v);
        }
        public GeVector3d ProjectOnYOZPlane(GeVector3d v)
        {
            return LocalCoordinateSystem3d.ProjectOnPlane(this.YOZPlane, LocalCoordinateSystem3d.ViewDirectionOfCurrentViewport, v);
        }
        public GeVector3d ProjectOnZOXPlane(GeVector3d v)
        {
            return LocalCoordinateSystem3d.ProjectOnPlane(this.ZOXPlane, LocalCoordinateSystem3d.ViewDirectionOfCurrentViewport, v);
        }
        /// <summary>
        /// Projects both Origin + v and Origin onto the axis and subtracts the second from the
        /// first, so the result depends only on how the axis maps the offset v.
        /// </summary>
        public GeVector3d ProjectOnXAxis(GeVector3d v)
        {
            return this.ProjectOnXAxis(GePoint3d.Origin + v) - this.ProjectOnXAxis(GePoint3d.Origin);
        }
        public GeVector3d ProjectOnYAxis(GeVector3d v)
        {
            return this.ProjectOnYAxis(GePoint3d.Origin + v) - this.ProjectOnYAxis(GePoint3d.Origin);
        }
        public GeVector3d ProjectOnZAxis(GeVector3d v)
        {
            return this.ProjectOnZAxis(GePoint3d.Origin + v) - this.ProjectOnZAxis(GePoint3d.Origin);
        }
        /// <summary>
        /// Builds the sight line through pt along viewDir and returns the first of the two points
        /// that OrthogonalProjectedIntersectWith reports for the axis and that sight line. Both out
        /// values start at Origin.
        /// </summary>
        public static GePoint3d ProjectOnAxis(GeLine3d ln, GeVector3d viewDir, GePoint3d pt)
        {
            GeLine3d ln2 = new GeLine3d(pt, viewDir);
            GePoint3d result = GePoint3d.Origin;
            GePoint3d result2 = GePoint3d.Origin;
            ln.OrthogonalProjectedIntersectWith(ln2, ref result, ref result2);
            return result;
        }
        public static GeVector3d ProjectOnAxis(GeLine3d ln, GeVector3d viewDir, GeVector3d v)
        {
            return LocalCoordinateSystem3d.ProjectOnAxis(ln, viewDir, GePoint3d.Origin + v) - LocalCoordinateSystem3d.ProjectOnAxis(ln, viewDir, GePoint3d.Origin);
        }
        public static GePoint3d ProjectOnPlane(GePlane pln, GeVector3d viewDir, GePoint3d pt)
        {
            // When the view direction lies in the plane, a sight line does not cross the plane at
            // a single point. The code then builds a trace line through the plane's Location along
            // viewDir crossed with Normal, and returns the second point reported for the sight
            // line and that trace line.
            if (viewDir.IsPerpendicularTo(pln.Normal))
            {
                GeLine3d ln = new GeLine3d(pt, viewDir);
                GeLine3d ln2 = new GeLine3d(pln.Location, viewDir.Crossed(pln.Normal));
                GePoint3d result = GePoint3d.Origin;
                GePoint3d result2 = GePoint3d.Origin;
                ln.OrthogonalProjectedIntersectWith(ln2, ref result, ref result2);
                return result2;
            }
            // Otherwise the plane's GetProjection along viewDir is used, and only the first
            // returned element is taken.
            return pln.GetProjection(pt, viewDir)[0];
        }
        public static GeVector3d ProjectOnPlane(GePlane pln, GeVector3d viewDir, GeVector3d v)
        {
            // Uses the same edge-on handling as the point version. Sight lines from Origin and
            // from Origin + v are both matched against the trace line, and the difference of the
            // two second points is returned.
            if (viewDir.IsPerpendicularTo(pln.Normal))
            {
                GePoint3d pt = GePoint3d.Origin;
                GePoint3d pt2 = GePoint3d.Origin;
                GePoint3d result = GePoint3d.Origin;
                GeLine3d ln = new GeLine3d(pln.Location, viewDir.Crossed(pln.Normal));
                GeLine3d ln2 = new GeLine3d(GePoint3d.Origin, viewDir);
                ln2.OrthogonalProjectedIntersectWith(ln, ref pt, ref pt2);
                // Moving ln2 to Origin + v keeps its direction, so the second call measures
                // against the same trace line. Its second point goes to result, so pt2 from the
                // first call is kept.
                ln2.Location = GePoint3d.Origin + v;
                ln2.OrthogonalProjectedIntersectWith(ln, ref pt, ref result);
                return result - pt2;
            }
            return pln.GetProjection(v, viewDir)[0];
        }
        public static implicit operator LocalCoordinateSystem3d(GeGeneralCoordinateSystem3d operand)
        {
            return new LocalCoordinateSystem3d(operand);
        }
        public static implicit operator GeGeneralCoordinateSystem3d(LocalCoordinateSystem3d operand)
        {
            return operand.Position;
        }
        /// <summary>
        /// Both transformations are recomputed from the current Position on every access.
        /// </summary>
        public GeTransformation3d W2LTransformation
        {
            get
            {
                return GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, this.Position);
            }
        }
        public GeTransformation3d L2WTransformation
        {
            get
            {
                return GeTransformation3d.Transformation(this.Position, GeGeneralCoordinateSystem3d.WCS);
            }
        }
        public GePlane XOYPlane
        {
            get
            {
                return new GePlane(this.Position);
            }
        }
        /// <summary>
        /// The YOZ and ZOX planes pair two of Position's axes in a new coordinate system at the
        /// same origin, and each is rebuilt from Position on every read.
        /// </summary>
        public GePlane YOZPlane
        {
            get
            {
                return new GePlane(new GeGeneralCoordinateSystem3d(this.Position.Location, this.Position.XDirection, this.Position.YDirection));
            }
        }
        public GePlane ZOXPlane
        {
            get
            {
                return new GePlane(new GeGeneralCoordinateSystem3d(this.Position.Location, this.Position.YDirection, this.Position.Direction));
            }
        }
        public GePoint3d Location
        {
            get
            {
                return this.Position.Location;
            }
            set
            {
                this.Position.Location = value;
            }
        }
        public GeDirection3d XDirection
        {
            get
            {
                return this.Position.XDirection;
            }
            set
            {
                this.Position.XDirection = value;
            }
        }
        public GeDirection3d YDirection
        {
            get
            {
                return this.Position.YDirection;
            }
            set
            {
                this.Position.YDirection = value;
            }
        }
        /// <summary>
        /// The Z axis is stored as Position.Direction.
        /// </summary>
        public GeDirection3d ZDirection
        {
            get
            {
                return this.Position.Direction;
            }
            set
            {
                this.Position.Direction = value;
            }
        }
        /// <summary>
        /// A shared instance created with the default constructor, so its Position starts as
        /// GeGeneralCoordinateSystem3d.WCS.
        /// </summary>
        public static LocalCoordinateSystem3d WCS = new LocalCoordinateSystem3d();

        /// <summary>
        /// Every projection, plane, transformation and axis property reads or writes this field
        /// directly.
        /// </summary>
        public GeGeneralCoordinateSystem3d Position;
    }
}
