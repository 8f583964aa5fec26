/*
 * Wraps a cylinder database object whose two ends are described by X and Y slopes, exposing its
 * placement, radius, height and the four slopes as properties. Construction either wraps a given
 * IDBSlopeEndCylinder or takes a new one from the application's object factory. No constructor
 * takes dimensions, so a caller sets them one property at a time. Every get and set opens a
 * CfDBObjectAccessor in Read or Write mode just for that call and disposes it on leaving the using
 * block. Clone wraps a copy of the stored object.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade
{
    namespace DatabaseServices
    {
        public class CfSlopeEndCylinder :   CfPrimitiveSolid,
                                            IDBSlopeEndCylinder
		{
            /// <summary>
            /// Delegates to the wrapping constructor with a factory-made object, leaving every
            /// dimension at the factory's values.
            /// </summary>
            public CfSlopeEndCylinder() : this(Application.Instance.DBObjectFactory.CreateSlopeEndCylinder()) {}
			public CfSlopeEndCylinder(IDBSlopeEndCylinder wrappee) : base (wrappee) {}

            public override object Clone () 
            {
				// Because of the 'as' cast, a copy that is not an IDBSlopeEndCylinder reaches the
				// wrapping constructor as null.
				return new CfSlopeEndCylinder((CloneWrappedDBObject() as IDBSlopeEndCylinder));
            }

            /// <summary>
            /// Overrides the CfPrimitiveSolid placement so that reads and writes reach the wrapped
            /// object's coordinate system; the setter passes the value on without checks.
            /// </summary>
            public override GeGeneralCoordinateSystem3d Position
            {
                get
                {
					using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Read))
						return accessor.WrappedDBObject.Position;
                }

                set
                {
                    using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Write))
                        accessor.WrappedDBObject.Position = value;
                }
            }

            /// <summary>
            /// Radius and Height go to the wrapped object unchecked, so zero or negative values are
            /// left to it to accept or refuse.
            /// </summary>
            public double Radius
            {
                get
                {
					using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Read))
						return accessor.WrappedDBObject.Radius;
                }

                set
                {
                    using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Write))
                        accessor.WrappedDBObject.Radius = value;
                }
            }

            public double Height
            {
                get
                {
					using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Read))
						return accessor.WrappedDBObject.Height;
                }

                set
                {
                    using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Write))
                        accessor.WrappedDBObject.Height = value;
                }
            }

            /// <summary>
            /// The four slope properties (top X, top Y, bottom X, bottom Y) are independent.
            /// Setting one opens a write accessor for that slope alone and leaves the other three
            /// as they were.
            /// </summary>
            public double TopXSlope
            {
                get
                {
					using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Read))
						return accessor.WrappedDBObject.TopXSlope;
                }

                set
                {
                    using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Write))
                        accessor.WrappedDBObject.TopXSlope = value;
                }
            }

            public double TopYSlope
            {
                get
                {
					using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Read))
						return accessor.WrappedDBObject.TopYSlope;
                }

                set
                {
                    using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Write))
                        accessor.WrappedDBObject.TopYSlope = value;
                }
            }

            /// <summary>
            /// The bottom slopes follow the same pass-through pattern as the top pair, so a caller
            /// changing all four slopes opens four write accessors in sequence.
            /// </summary>
            public double BottomXSlope
            {
                get
                {
					using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Read))
						return accessor.WrappedDBObject.BottomXSlope;
                }

                set
                {
                    using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Write))
                        accessor.WrappedDBObject.BottomXSlope = value;
                }
            }

            public double BottomYSlope
            {
                get
                {
					using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Read))
						return accessor.WrappedDBObject.BottomYSlope;
                }

                set
                {
                    using (CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>(this, AccessMode.Write))
                        accessor.WrappedDBObject.BottomYSlope = value;
                }
            }
        }
    }
}
