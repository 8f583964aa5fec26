/*
 * Wraps an aligned dimension database object behind the facade, so every read or write of its
 * geometry goes through a CfDBObjectAccessor that opens the wrapped object in read or write mode
 * for one get or set and closes it when the using block ends. Constructors either wrap an existing
 * object, pass an object id to the base class, or ask the application's object factory for a new
 * one. The two Set overloads work out the dimension plane's normal and elevation from points, then
 * assign the extension line and dimension line points.
 */
namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    using GeometricProcessor;
    using Interface.ApplicationServices;
    using Interface.DatabaseServices;
    using Interface.Runtime;
    
    public class CfAlignedDimension : CfDimension, IAlignedDimension
    {
        public CfAlignedDimension(IAlignedDimension acadAlignedDimension)
            : base(acadAlignedDimension) { }

        public CfAlignedDimension(IObjectId id) : base(id) { }

        /// <summary>
        /// Chains to the wrapping constructor with an object from the application's factory, so a
        /// default-built instance has a wrapped object from the start.
        /// </summary>
        public CfAlignedDimension() : this(Application.Instance.DBObjectFactory.CreateAlignedDimension()) { }

        public CfAlignedDimension(GePoint3d line1Point, GePoint3d line2Point, GePoint3d dimensionLinePoint, string dimensionText, IObjectId dimensionStyle) : this(Application.Instance.DBObjectFactory.CreateAlignedDimension(line1Point, line2Point, dimensionLinePoint, dimensionText, dimensionStyle)) { }

        public override object Clone()
        {
            // The cast requires the object returned by CloneWrappedDBObject to implement
            // IAlignedDimension; otherwise it throws InvalidCastException before any new wrapper
            // exists.
            return new CfAlignedDimension((IAlignedDimension)this.CloneWrappedDBObject());
        }
        public void Set(GePoint3d xline1Pnt, GePoint3d xline2Pnt, GePoint3d dimLinePnt)
        {
            // The three points fix the plane. Its normal becomes the dimension normal, and the
            // elevation is the negated signed distance from the plane to the world origin.
            GePlane plane = new GePlane(dimLinePnt, xline1Pnt, xline2Pnt);
            this.Normal = (GeVector3d)plane.Normal;
            this.Elevation = -plane.SignedDistanceTo(GePoint3d.Origin);
            this.XLine1Point = xline1Pnt;
            this.XLine2Point = xline2Pnt;
            this.DimLinePoint = dimLinePnt;
        }
        public void Set(GePoint3d xline1Pnt, GePoint3d xline2Pnt, GeVector3d norm)
        {
            // Here the plane comes from one point and the caller's normal. The dimension line
            // point is placed on the first extension line point and can be moved later through
            // DimLinePoint.
            GePlane plane = new GePlane(xline1Pnt, norm);
            this.Normal = norm;
            this.Elevation = -plane.SignedDistanceTo(GePoint3d.Origin);
            this.XLine1Point = xline1Pnt;
            this.XLine2Point = xline2Pnt;
            this.DimLinePoint = xline1Pnt;
        }
        public GePoint3d DimLinePoint
        {
            get {
                // Every property access opens and closes the wrapped object anew, so reading
                // several properties opens it once per property.
                using (var dba = new CfDBObjectAccessor<CfAlignedDimension, IAlignedDimension>(this, AccessMode.ForRead, true, true)) {
                    return dba.WrappedDBObject.DimLinePoint;
                }
            }
            set {
                // The assignment sits inside the using block so that write access is still open
                // when it happens and is released right after.
                using (var dba = new CfDBObjectAccessor<CfAlignedDimension, IAlignedDimension>(this, AccessMode.ForWrite, true, true)) {
                    dba.WrappedDBObject.DimLinePoint = value;
                }
            }
        }
        public double Oblique
        {
            get {
                using (var dba = new CfDBObjectAccessor<CfAlignedDimension, IAlignedDimension>(this, AccessMode.ForRead, true, true)) {
                    return dba.WrappedDBObject.Oblique;
                }
            }
            set {
                using (var dba = new CfDBObjectAccessor<CfAlignedDimension, IAlignedDimension>(this, AccessMode.ForWrite, true, true)) {
                    dba.WrappedDBObject.Oblique = value;
                }
            }
        }
        public GePoint3d XLine1Point
        {
            get {
                using (var dba = new CfDBObjectAccessor<CfAlignedDimension, IAlignedDimension>(this, AccessMode.ForRead, true, true)) {
                    return dba.WrappedDBObject.XLine1Point;
                }
            }
            set {
                using (var dba = new CfDBObjectAccessor<CfAlignedDimension, IAlignedDimension>(this, AccessMode.ForWrite, true, true)) {
                    dba.WrappedDBObject.XLine1Point = value;
                }
            }
        }
        public GePoint3d XLine2Point
        {
            get {
                using (var dba = new CfDBObjectAccessor<CfAlignedDimension, IAlignedDimension>(this, AccessMode.ForRead, true, true)) {
                    return dba.WrappedDBObject.XLine2Point;
                }
            }
            set {
                using (var dba = new CfDBObjectAccessor<CfAlignedDimension, IAlignedDimension>(this, AccessMode.ForWrite, true, true)) {
                    dba.WrappedDBObject.XLine2Point = value;
                }
            }
        }
    }
}
