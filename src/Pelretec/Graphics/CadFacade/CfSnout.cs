/*
 * Wraps a snout database object, exposing its placement, bottom and top radii, height and center
 * offset as properties that each open a short-lived CfDBObjectAccessor. The dimension constructor
 * first creates a factory object through the parameterless constructor and only then assigns the
 * four values. That order means each assignment already has a wrapped object to write into. Clone
 * wraps a copy of the stored object.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade
{
    namespace DatabaseServices
    {
        public class CfSnout :  CfPrimitiveSolid,
                                IDBSnout
		{
            public CfSnout() : this(Application.Instance.DBObjectFactory.CreateSnout()) {}
            public CfSnout(IDBSnout wrappee) : base (wrappee) {}
			/// <summary>
			/// Runs this() first, then four separate setters in the order height, bottom radius,
			/// top radius, offset, each opening its own write accessor. Position is not set and
			/// keeps the factory value. For example, CfSnout(2.0, 1.0, 0.5, 0.0) writes 2.0, 1.0,
			/// 0.5 and 0.0 in that order.
			/// </summary>
			public CfSnout(double height, double bottomRadius, double topRadius, double centerOffset) : this()
			{
				Height = height;
				BottomRadius = bottomRadius;
				TopRadius = topRadius;
				CenterOffset = centerOffset;
			}

            public override object Clone () 
            {
				// The 'as' cast passes null to the wrapping constructor if the copy is not an
				// IDBSnout.
				return new CfSnout((CloneWrappedDBObject() as IDBSnout));
            }

            /// <summary>
            /// Overrides the CfPrimitiveSolid placement; the value is read from or written to the
            /// wrapped snout's coordinate system.
            /// </summary>
            public override GeGeneralCoordinateSystem3d Position
            {
                get
                {
					using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.Read))
						return accessor.WrappedDBObject.Position;
                }

                set
                {
                    using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.Write))
                        accessor.WrappedDBObject.Position = value;
                }
            }

            public double BottomRadius
            {
                get
                {
					using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.Read))
						return accessor.WrappedDBObject.BottomRadius;
                }

                set
                {
                    using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.Write))
                        accessor.WrappedDBObject.BottomRadius = value;
                }
            }

            public double TopRadius
            {
                get
                {
					using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.Read))
						return accessor.WrappedDBObject.TopRadius;
                }

                set
                {
                    using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.Write))
                        accessor.WrappedDBObject.TopRadius = value;
                }
            }

            public double Height
            {
                get
                {
					using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.Read))
						return accessor.WrappedDBObject.Height;
                }

                set
                {
                    using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.Write))
                        accessor.WrappedDBObject.Height = value;
                }
            }

            /// <summary>
            /// Passed through unchecked like the radii and height, with no conversion of the offset
            /// in this class.
            /// </summary>
            public double CenterOffset
            {
                get
                {
					using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.Read))
						return accessor.WrappedDBObject.CenterOffset;
                }

                set
                {
                    using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.Write))
                        accessor.WrappedDBObject.CenterOffset = value;
                }
            }
		}
	}
}
