using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using System;

namespace Pelretec.Graphics.CadFacade.DatabaseServices {
    /// <summary>
    /// A type of dimension object that specifies the extension lines 
    /// originating at the two given points and measures the distance 
    /// between those points along the dimension line.
    /// </summary>
    public class CfAlignedDimension : CfDimension, IAlignedDimension {
        /// <summary>
        /// Initializes a new instance of the AlignedDimension class 
        /// that wraps the given aligned dimension object.
        /// </summary>
        public CfAlignedDimension(IAlignedDimension acadAlignedDimension) : base(acadAlignedDimension) {
        }

        /// <summary>
        /// Initializes a new instance of the AlignedDimension class 
        /// for the object with the given identifier.
        /// </summary>
        /// <param name="id">Identifier of the CAD object.</param>
        public CfAlignedDimension(IObjectId id) : base(id) {
        }

        /// <summary>
        /// Initializes a new instance of the AlignedDimension class. 
        /// This constructor constructs an empty dimension.
        /// </summary>
        public CfAlignedDimension() : this(Application.Instance.DBObjectFactory.CreateAlignedDimension()) {
        }

        /// <summary>
        /// Initializes a new instance of the AlignedDimension class. 
        /// This constructor constructs an aligned dimension from the given parameters.
        /// </summary>
        /// <param name="line1Point">
		/// A point on the 1st extension line ("XLine1").
        /// </param>
        /// <param name="line2Point">
		/// A point on the 2nd extension line ("XLine2").
        /// </param>
        /// <param name="dimensionLinePoint">
		/// A point on the dimension line.
        /// </param>
        /// <param name="dimensionText">
        /// String containing the text to be displayed.
        /// </param>
        /// <param name="dimensionStyle">
        /// Identifier for the dimension style.
        /// </param>
		public CfAlignedDimension( GePoint3d line1Point, GePoint3d line2Point,
			GePoint3d dimensionLinePoint, string dimensionText, IObjectId dimensionStyle )
			: this( Application.Instance.DBObjectFactory.CreateAlignedDimension(line1Point, line2Point,
			dimensionLinePoint, dimensionText, dimensionStyle) ) {
        }


        /// <summary>
        /// Copies the underlying drawing object and wraps the copy in a new wrapper, so changes to
        /// the clone do not reach this dimension.
        /// </summary>
        public override object Clone() {
            return new CfAlignedDimension((IAlignedDimension)CloneWrappedDBObject());
        }

        /// <summary>
        /// Sets the dimension line to the given plane defined by 3 points.
        /// </summary>
        /// <param name="xline1Pnt">
        /// A point on the 1st extension line ("XLine1").
        /// </param>
        /// <param name="xline2Pnt">
        /// A point on the 2nd extension line ("XLine2").
        /// </param>
		/// <param name="dimLinePnt">A point on the dimension line.</param>
        public void Set(GePoint3d xline1Pnt, GePoint3d xline2Pnt, GePoint3d dimLinePnt) {
            // The plane passes through all three points; they must not be collinear, or no single
            // normal exists.
            GePlane gePlane = new GePlane(dimLinePnt, xline1Pnt, xline2Pnt);
            this.Normal = (GeVector3d)gePlane.Normal;
            // Elevation is the plane's offset along its normal, taken as the negated signed
            // distance of the origin. For example, a plane z = 5 with normal +Z gives a signed
            // distance of -5 for the origin, so the elevation is 5.
            this.Elevation = -gePlane.SignedDistanceTo(GePoint3d.Origin);
            // Normal and elevation are set before the points, so each point is written while the
            // dimension already lies in its final plane.
            this.XLine1Point = xline1Pnt;
            this.XLine2Point = xline2Pnt;
            this.DimLinePoint = dimLinePnt;
        }

        /// <summary>
        /// Sets the dimension line to the given plane defined by a point and a normal.
        /// </summary>
        /// <param name="xline1Pnt">
        /// A point on the 1st extension line ("XLine1").
        /// </param>
        /// <param name="xline2Pnt">
        /// A point on the 2nd extension line ("XLine2").
        /// </param>
		/// <param name="norm">The normal to the plane.</param>
		public void Set( GePoint3d xline1Pnt, GePoint3d xline2Pnt, GeVector3d norm ) {
            // Here the plane comes from the first point and the caller's normal, so the second
            // point and the dimension line are not checked against it.
            GePlane gePlane = new GePlane(xline1Pnt, norm);
            this.Normal = norm;
            Elevation = -gePlane.SignedDistanceTo(GePoint3d.Origin);
            this.XLine1Point = xline1Pnt;
            this.XLine2Point = xline2Pnt;
            // No separate dimension line point is given, so the first extension point is used for
            // it and the dimension line starts at that point.
            this.DimLinePoint = xline1Pnt;
        }

        /// <summary>
        /// Each access opens the wrapped object for reading or writing only for the length of the
        /// using block and releases it on dispose.
        /// </summary>
        public GePoint3d DimLinePoint {
            get { 
                using( CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension> wrapper = new CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension>( this, AccessMode.Read, true, true ) ) {
                    return wrapper.WrappedDBObject.DimLinePoint;
                }
            }
            set { 
                using(CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension> wrapper = new CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension>( this, AccessMode.Write, true, true ) ) {
                    wrapper.WrappedDBObject.DimLinePoint = value;
                }
            }
        }

        /// <summary>
        /// The extension line angle, passed straight through to the wrapped object.
        /// </summary>
        public double Oblique {
            get { 
                using (CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension> wrapper = new CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension>( this, AccessMode.Read, true, true ) ) {
                    return wrapper.WrappedDBObject.Oblique;
                }
            }
            set { 
                using (CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension> wrapper = new CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension>( this, AccessMode.Write, true, true ) ) {
                    wrapper.WrappedDBObject.Oblique = value;
                }
            }
        }

        /// <summary>
        /// The setter needs write access; a getter that opened for write would lock the object in
        /// the same way.
        /// </summary>
        public GePoint3d XLine1Point {
            get { 
                using(CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension> wrapper = new CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension>( this, AccessMode.Read, true, true ) ) {
                    return wrapper.WrappedDBObject.XLine1Point;
                }
            }
            set { 
                using(CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension> wrapper = new CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension>( this, AccessMode.Write, true, true ) ) {
                    wrapper.WrappedDBObject.XLine1Point = value;
                }
            }
        }

        /// <summary>
        /// Same access pattern as XLine1Point, but for the second extension point.
        /// </summary>
        public GePoint3d XLine2Point {
            get { 
                using(CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension> wrapper = new CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension>( this, AccessMode.Read, true, true ) ) {
                    return wrapper.WrappedDBObject.XLine2Point;
                }
            }
            set { 
                using(CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension> wrapper = new CfDBObjectAccessor<CfAlignedDimension,
					IAlignedDimension>( this, AccessMode.Write, true, true ) ) {
                    wrapper.WrappedDBObject.XLine2Point = value;
                }
            }
        }
    }
}
