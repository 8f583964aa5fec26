using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using System;

namespace Pelretec.Graphics.CadFacade.DatabaseServices {
    /// <summary>
    /// A type of dimension object that specifies two connected lines to 
    /// measure the angle between.
    /// </summary>
	public class CfLine2AngularDimension : CfDimension, ILine2AngularDimension {
        /// <summary>
        /// Initializes a new instance of the Line2AngularDimension class 
        /// that wraps the given angular dimension object.
        /// </summary>
        public CfLine2AngularDimension(ILine2AngularDimension wrappee) : base(wrappee) {
        }

        /// <summary>
        /// Initializes a new instance of the Line2AngularDimension class 
        /// for the object with the given identifier.
        /// </summary>
        /// <param name="wrappee">Identifier of the CAD object.</param>
        public CfLine2AngularDimension(IObjectId wrappee) : base(wrappee) { }

        /// <summary>
        /// Initializes a new instance of the Line2AngularDimension class. 
        /// Constructs an empty dimension. 
        /// </summary>
        public CfLine2AngularDimension() : this(Application.Instance.DBObjectFactory.CreateLine2AngularDimension()) {
        }

        /// <summary>
        /// Initializes a new instance of the Line2AngularDimension class. 
        /// Constructs a dimension with the given parameters. 
        /// </summary>
		/// <param name="line1Start">An end point on the 1st extension line ("XLine1")</param>
		/// <param name="line1End">The other end point on the 1st extension line ("XLine1").</param>
		/// <param name="line2Start">An end point on the 2nd extension line ("XLine2").</param>
        /// <param name="line2End">The other end point on the 2nd extension line ("XLine2").</param>
        /// <param name="arcPoint">
        /// Point that defines the dimension arc location. 
        /// </param>
        /// <param name="dimensionText">
        /// String containing the text to be displayed. 
        /// </param>
        /// <param name="dimensionStyle">
        /// Dimension style identifier. 
        /// </param>
		public CfLine2AngularDimension( GePoint3d line1Start, GePoint3d line1End,
			GePoint3d line2Start, GePoint3d line2End, GePoint3d arcPoint, string dimensionText,
			IObjectId dimensionStyle )
			: this( Application.Instance.DBObjectFactory.CreateLine2AngularDimension( line1Start,
			line1End, line2Start, line2End, arcPoint, dimensionText, dimensionStyle ) ) {
        }

        /// <summary>
        /// Copies the underlying object and wraps the copy, so edits to the clone stay separate
        /// from this dimension.
        /// </summary>
        public override object Clone() {
            return new CfLine2AngularDimension((ILine2AngularDimension)CloneWrappedDBObject());
        }

        /// <summary>
        /// Unlike the other two dimension types, this wrapper opens the object with only the mode
        /// argument, so the accessor's remaining options take their defaults.
        /// </summary>
        public GePoint3d ArcPoint {
            get {
                using (CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension> wrapper =
					new CfDBObjectAccessor<CfLine2AngularDimension,
					ILine2AngularDimension>( this, AccessMode.Read ) ) {
                    return wrapper.WrappedDBObject.ArcPoint;
                }
            }
            // Write access is held only while this single value is stored, and is released at the
            // end of the using block.
            set {
                using (CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>
					wrapper = new CfDBObjectAccessor<CfLine2AngularDimension,
					ILine2AngularDimension>( this, AccessMode.Write ) ) {
                    wrapper.WrappedDBObject.ArcPoint = value;
                }
            }
        }

        /// <summary>
        /// The far end of the first line. Together with XLine1Start it fixes the first line's
        /// direction, so the two ends must differ.
        /// </summary>
        public GePoint3d XLine1End {
            get {
                using (CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>
					wrapper = new CfDBObjectAccessor<CfLine2AngularDimension,
					ILine2AngularDimension>( this, AccessMode.Read ) ) {
                    return wrapper.WrappedDBObject.XLine1End;
                }
            }
            set {
                using (CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>
					wrapper = new CfDBObjectAccessor<CfLine2AngularDimension,
					ILine2AngularDimension>( this, AccessMode.Write ) ) {
                    wrapper.WrappedDBObject.XLine1End = value;
                }
            }
        }

        /// <summary>
        /// Start and end are separate properties; changing one end alone turns the line about the
        /// other end.
        /// </summary>
        public GePoint3d XLine1Start {
            get {
                using (CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>
					wrapper = new CfDBObjectAccessor<CfLine2AngularDimension,
					ILine2AngularDimension>( this, AccessMode.Read ) ) {
                    return wrapper.WrappedDBObject.XLine1Start;
                }
            }
            set {
                using (CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>
					wrapper = new CfDBObjectAccessor<CfLine2AngularDimension,
					ILine2AngularDimension>( this, AccessMode.Write ) ) {
                    wrapper.WrappedDBObject.XLine1Start = value;
                }
            }
        }

        /// <summary>
        /// The far end of the second line. The angle is measured between this line and the first
        /// one.
        /// </summary>
        public GePoint3d XLine2End {
            get {
                using (CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>
					wrapper = new CfDBObjectAccessor<CfLine2AngularDimension,
					ILine2AngularDimension>( this, AccessMode.Read ) ) {
                    return wrapper.WrappedDBObject.XLine2End;
                }
            }
            set {
                using (CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>
					wrapper = new CfDBObjectAccessor<CfLine2AngularDimension,
					ILine2AngularDimension>( this, AccessMode.Write ) ) {
                    wrapper.WrappedDBObject.XLine2End = value;
                }
            }
        }

        /// <summary>
        /// The start of the second line. Like the other points, it is written without any check
        /// that it lies on the dimension's plane.
        /// </summary>
        public GePoint3d XLine2Start {
            get {
                using (CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>
					wrapper = new CfDBObjectAccessor<CfLine2AngularDimension,
					ILine2AngularDimension>( this, AccessMode.Read ) ) {
                    return wrapper.WrappedDBObject.XLine2Start;
                }
            }
            set {
                using (CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>
					wrapper = new CfDBObjectAccessor<CfLine2AngularDimension,
					ILine2AngularDimension>( this, AccessMode.Write ) ) {
                    wrapper.WrappedDBObject.XLine2Start = value;
                }
            }
        }
    }
}
