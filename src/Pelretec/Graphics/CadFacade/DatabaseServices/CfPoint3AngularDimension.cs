using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using System;

namespace Pelretec.Graphics.CadFacade.DatabaseServices {
    /// <summary>
    /// A type of dimension object that specifies a center point followed by 
    /// two endpoints to define the angle to be measured by the dimension.
    /// </summary>
    public class CfPoint3AngularDimension : CfDimension, IPoint3AngularDimension {
        /// <summary>
        /// Initializes a new instance of the Point3AngularDimension class 
        /// that wraps the given angular dimension object.
        /// </summary>
        public CfPoint3AngularDimension(IPoint3AngularDimension acadP3AngularDimension) : base(acadP3AngularDimension) {
        }

        /// <summary>
        /// Initializes a new instance of the Point3AngularDimension class 
        /// for the object with the given identifier.
        /// </summary>
        /// <param name="id">Identifier of the CAD object.</param>
        public CfPoint3AngularDimension(IObjectId id) : base(id) { }

        /// <summary>
        /// Initializes a new instance of the Point3AngularDimension class. 
        /// Constructs an empty dimension. 
        /// </summary>
        public CfPoint3AngularDimension() : this(Application.Instance.DBObjectFactory.CreatePoint3AngularDimension()) {
        }

        /// <summary>
        /// Initializes a new instance of the Point3AngularDimension class. 
        /// Constructs a dimension with the given parameters. 
        /// </summary>
        /// <param name="centerPoint">
        /// Dimension center point (vertex). 
        /// </param>
        /// <param name="line1Point">
        /// An endpoint of the first extension line. 
        /// </param>
        /// <param name="line2Point">
        /// An endpoint of the second extension line. 
        /// </param>
        /// <param name="arcPoint">
        /// Point that defines the dimension arc location. 
        /// </param>
        /// <param name="dimensionText">
        /// String containing the text to be displayed. 
        /// </param>
        /// <param name="dimensionStyle">
        /// Dimension style identifier. 
        /// </param>
        public CfPoint3AngularDimension( GePoint3d centerPoint,
			GePoint3d line1Point, GePoint3d line2Point, GePoint3d arcPoint,
			string dimensionText, IObjectId dimensionStyle )
			: this( Application.Instance.DBObjectFactory.CreatePoint3AngularDimension( centerPoint,
			line1Point, line2Point, arcPoint, dimensionText, dimensionStyle ) ) {
        }

        /// <summary>
        /// Copies the underlying object and wraps the copy, so the clone is independent of this
        /// dimension.
        /// </summary>
        public override object Clone() {
            return new CfPoint3AngularDimension((IPoint3AngularDimension)CloneWrappedDBObject());
        }

        /// <summary>
        /// Sets the dimension from a center point, two extension line points and an arc radius.
        /// </summary>
        /// <param name="center">dimension center point.</param>
        /// <param name="xline1Pt">A point on the first extension line.</param>
        /// <param name="xline2Pt">A point on the second extension line.</param>
        /// <param name="arcRadius">The length of the arc radius.</param>
        public void Set( GePoint3d center, GePoint3d xline1Pt, GePoint3d xline2Pt,
			double arcRadius ) {
			GePoint3d pnt;
			GePlane plane2d;

            // The vectors from the center to each extension point decide whether the three points
            // span a plane.
            GeVector3d vec = xline2Pt - center;
            // Check if the xline1Pt and xline2Pt lie on one line through the center
            if (vec.IsParallelTo(xline1Pt - center)) {
                // They do, so the plane is derived from that line
                GeLine3d geLine = new GeLine3d(center, xline1Pt);
                // With collinear points the three-point plane cannot be built. Instead, the normal
                // points from the origin to the nearest point on the line, so the line lies in the
                // plane.
                pnt = geLine.GetOrthogonalProjection(GePoint3d.Origin);
                // When the line passes through the origin, the projection is the origin itself, so
                // the plane is instead taken through the line and a point off it.
                if (center.DistanceTo(GePoint3d.Origin) == 0 ||
                    (center - GePoint3d.Origin).IsParallelTo(xline1Pt - center)) {
                    GeVector3d axis = new GeVector3d(0, 0, 1);
                    if (axis.IsParallelTo(xline1Pt - center)) {
                        axis = new GeVector3d(1, 0, 0);
                    }
                    plane2d = new GePlane(center, xline1Pt, center + axis);
                    Normal = (GeVector3d)plane2d.Normal;
                    Elevation = plane2d.Elevation;
                } else {
                Normal = (GeVector3d)(pnt - GePoint3d.Origin).Direction;
                
                // The distance from the origin to the projected point is the plane's offset along
                // that normal. For example, a line through (0,3,0) parallel to X gives a normal of
                // +Y and an elevation of 3.
                Elevation = pnt.DistanceTo(GePoint3d.Origin);
                }
            } else {
                // Non-collinear points: the plane passes through the center and both extension
                // points.
                plane2d = new GePlane(center, xline1Pt, xline2Pt);
                Normal = (GeVector3d)plane2d.Normal;
                Elevation = plane2d.Elevation;
            }

            // The points are written only after Normal and Elevation, so they are stored against
            // the final plane.
            this.CenterPoint = center;
            this.XLine1Point = xline1Pt;
            this.XLine2Point = xline2Pt;
            // The arc point lies on the ray from the center toward the first extension point,
            // arcRadius away. For example, center (0,0,0), xline1Pt (2,0,0) and radius 5 give
            // (5,0,0). A zero radius puts it on the center; if xline1Pt equals the center, the
            // direction is undefined.
            this.ArcPoint = center + (xline1Pt - center).Direction * arcRadius;
        }

        /// <summary>
        /// Each read or write opens the wrapped object only for the using block and releases it
        /// when the block ends.
        /// </summary>
        public GePoint3d ArcPoint {
            get { 
                using(CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension> wrapper =
						new CfDBObjectAccessor<CfPoint3AngularDimension,IPoint3AngularDimension>
						( this, AccessMode.Read, true, true ) ) {
                    return wrapper.WrappedDBObject.ArcPoint;
                }
            }
            set { 
                using(CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>
					wrapper = new CfDBObjectAccessor<CfPoint3AngularDimension,
					IPoint3AngularDimension>( this, AccessMode.Write, true, true ) ) {
                    wrapper.WrappedDBObject.ArcPoint = value;
                }
            }
        }

        /// <summary>
        /// The vertex of the measured angle. Set above, after the plane is fixed.
        /// </summary>
        public GePoint3d CenterPoint {
            get { 
                using(CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>
					wrapper = new CfDBObjectAccessor<CfPoint3AngularDimension,
					IPoint3AngularDimension>( this, AccessMode.Read, true, true ) ) {
                    return wrapper.WrappedDBObject.CenterPoint;
                }
            }
            set { 
                using(CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>
					wrapper = new CfDBObjectAccessor<CfPoint3AngularDimension,
					IPoint3AngularDimension>( this, AccessMode.Write, true, true ) ) {
                    wrapper.WrappedDBObject.CenterPoint = value;
                }
            }
        }

        /// <summary>
        /// The first extension point; together with CenterPoint it gives the direction the arc
        /// point is derived from.
        /// </summary>
        public GePoint3d XLine1Point {
            get { 
                using(CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>
					wrapper = new CfDBObjectAccessor<CfPoint3AngularDimension,
					IPoint3AngularDimension>( this, AccessMode.Read, true, true ) ) {
                    return wrapper.WrappedDBObject.XLine1Point;
                }
            }
            set { 
                using( CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>
					wrapper = new CfDBObjectAccessor<CfPoint3AngularDimension,
					IPoint3AngularDimension>( this, AccessMode.Write, true, true ) ) {
                    wrapper.WrappedDBObject.XLine1Point = value;
                }
            }
        }

        /// <summary>
        /// The second extension point; the measured angle lies between the rays from the center to
        /// this point and to XLine1Point.
        /// </summary>
        public GePoint3d XLine2Point {
            get {
                using(CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension> 
					wrapper = new CfDBObjectAccessor<CfPoint3AngularDimension,
					IPoint3AngularDimension>( this, AccessMode.Read, true, true ) ) {
                    return wrapper.WrappedDBObject.XLine2Point;
                }
            }
            set { 
                using(CfDBObjectAccessor<CfPoint3AngularDimension, IPoint3AngularDimension>
					wrapper = new CfDBObjectAccessor<CfPoint3AngularDimension,
					IPoint3AngularDimension>( this, AccessMode.Write, true, true ) ) {
                    wrapper.WrappedDBObject.XLine2Point = value;
                }
            }
        }
    }
}
