/*
 * Wraps a three-point angular dimension database object, made of a center point, two extension
 * line points and an arc point, each read or written through a CfDBObjectAccessor scoped to one
 * get or set. Set builds the whole definition from a center, two points and a radius. It first
 * chooses a plane for the dimension, including when the three points are collinear, and then
 * assigns the points through the same properties.
 */
namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    using GeometricProcessor;
    using Interface.ApplicationServices;
    using Interface.DatabaseServices;
    using Interface.Runtime;

    public class CfPoint3AngularDimension : CfDimension, IPoint3AngularDimension
    {
        public CfPoint3AngularDimension(IPoint3AngularDimension acadP3AngularDimension)
            : base(acadP3AngularDimension) { }

        public CfPoint3AngularDimension(IObjectId id)
            : base(id) { }

        public CfPoint3AngularDimension()
            : this(Application.Instance.DBObjectFactory.CreatePoint3AngularDimension()) { }

        public CfPoint3AngularDimension(GePoint3d centerPoint, GePoint3d line1Point, GePoint3d line2Point, GePoint3d arcPoint, string dimensionText, IObjectId dimensionStyle) : this(Application.Instance.DBObjectFactory.CreatePoint3AngularDimension(centerPoint, line1Point, line2Point, arcPoint, dimensionText, dimensionStyle)) { }

        public override object Clone()
        {
            return new CfPoint3AngularDimension((IPoint3AngularDimension)this.CloneWrappedDBObject());
        }

        public void Set(GePoint3d center, GePoint3d xline1Pt, GePoint3d xline2Pt, double arcRadius)
        {
            GePoint3d projPoint;
            GePlane plane;
            // Both extension directions are measured from the center. If they are parallel, the
            // three points lie on one line and cannot fix a plane, so a plane containing that line
            // is chosen instead.
            GeVector3d endOffset = (xline2Pt - center);
            if (endOffset.IsParallelTo((xline1Pt - center)))
            {
                // The normal points from the origin to the foot of the perpendicular on the line,
                // and the elevation is that distance. If the line passes through the origin, the
                // projection is the origin, so the plane is taken through the line and a point off
                // it instead.
                projPoint = new GeLine3d(center, xline1Pt).GetOrthogonalProjection(GePoint3d.Origin);
                // Either test means the line passes through the origin: the center is the origin,
                // or the direction from the origin to the center runs along the line.
                if (center.DistanceTo(GePoint3d.Origin) == 0 || (center - GePoint3d.Origin).IsParallelTo(xline1Pt - center))
                {
                    // The third plane point needs a direction off the line, which is world Z, or
                    // world X when the line itself runs along Z. For a line from (0,0,0) to
                    // (0,0,2), the axis becomes (1,0,0) and the plane is the XZ plane.
                    GeVector3d axis = new GeVector3d(0, 0, 1);
                    if (axis.IsParallelTo(xline1Pt - center))
                    {
                        axis = new GeVector3d(1, 0, 0);
                    }
                    plane = new GePlane(center, xline1Pt, center + axis);
                    this.Normal = (GeVector3d)plane.Normal;
                    this.Elevation = plane.Elevation;
                }
                else
                {
                    // For example, center (1,0,0) and xline1Pt (1,1,0) give the foot (1,0,0), so
                    // the normal is (1,0,0) and the elevation is 1. That is the plane x = 1, which
                    // contains the line.
                    this.Normal = (GeVector3d)(projPoint - GePoint3d.Origin).Direction;
                    this.Elevation = projPoint.DistanceTo(GePoint3d.Origin);
                }
            }
            else
            {
                // Non-parallel directions give three non-collinear points, so the plane through
                // them is well defined.
                plane = new GePlane(center, xline1Pt, xline2Pt);
                this.Normal = (GeVector3d)plane.Normal;
                this.Elevation = plane.Elevation;
            }
            this.CenterPoint = center;
            this.XLine1Point = xline1Pt;
            this.XLine2Point = xline2Pt;
            // The arc point sits on the first extension direction at arcRadius from the center.
            // Center (0,0,0), xline1Pt (3,4,0) and radius 10 give direction (0.6,0.8,0) and arc
            // point (6,8,0); a negative radius puts it on the opposite side.
            GeVector3d startOffset = (xline1Pt - center);
            this.ArcPoint = center + (startOffset.Direction * arcRadius);
        }
        public GePoint3d ArcPoint
        {
            get {
                // Each access opens the wrapped object with the same extra accessor flags as the
                // aligned dimension wrapper, so the four point assignments in Set open it four
                // times.
                using (var dba = new CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>(this, AccessMode.ForRead, true, true)) {
                    return dba.WrappedDBObject.ArcPoint;
                }
            }
            set {
                using (var dba = new CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>(this, AccessMode.ForWrite, true, true)) {
                    dba.WrappedDBObject.ArcPoint = value;
                }
            }
        }
        public GePoint3d CenterPoint
        {
            get {
                using (var dba = new CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>(this, AccessMode.ForRead, true, true)) {
                    return dba.WrappedDBObject.CenterPoint;
                }
            }
            set {
                using (var dba = new CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>(this, AccessMode.ForWrite, true, true)) {
                    dba.WrappedDBObject.CenterPoint = value;
                }
            }
        }
        public GePoint3d XLine1Point
        {
            get {
                using (var dba = new CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>(this, AccessMode.ForRead, true, true)) {
                    return dba.WrappedDBObject.XLine1Point;
                }
            }
            set {
                using (var dba = new CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>(this, AccessMode.ForWrite, true, true)) {
                    dba.WrappedDBObject.XLine1Point = value;
                }
            }
        }
        public GePoint3d XLine2Point
        {
            get {
                using (var dba = new CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>(this, AccessMode.ForRead, true, true)) {
                    return dba.WrappedDBObject.XLine2Point;
                }
            }
            set {
                using (var dba = new CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>(this, AccessMode.ForWrite, true, true)) {
                    dba.WrappedDBObject.XLine2Point = value;
                }
            }
        }
    }
}
