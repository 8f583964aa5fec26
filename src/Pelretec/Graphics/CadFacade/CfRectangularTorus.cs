/*
 * Wraps a rectangular-section torus database object so that callers read and write its axis,
 * radius, sweep angles and rectangular section through ordinary properties. Every constructor ends
 * up holding an IDBRectangularTorus: either one handed in, or a fresh one from
 * Application.Instance.DBObjectFactory. Each property get or set opens its own CfDBObjectAccessor
 * in Read or Write mode and disposes it when the using block exits. So no accessor outlives a
 * single call, and setting several properties opens several accessors in turn. Clone copies the
 * wrapped object and wraps the copy in a new instance.
 */
using System;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade
{
    namespace DatabaseServices
    {
        public class CfRectangularTorus : CfTorus, IDBRectangularTorus
        {
            /// <summary>
            /// Wraps an existing database object, which the CfTorus base keeps; every property
            /// below reaches it through an accessor.
            /// </summary>
            public CfRectangularTorus(IDBRectangularTorus wrappee) : base(wrappee) {}
            /// <summary>
            /// Asks the application's factory for a new rectangular torus and wraps it, so its
            /// starting values are whatever the factory gives.
            /// </summary>
            public CfRectangularTorus() : this(Application.Instance.DBObjectFactory.CreateRectangularTorus()) {}

            /// <summary>
            /// Full-circle form that forwards a start angle of 0 and an end angle of 2π (about
            /// 6.2832), in the radians that Math.PI implies, so the torus sweeps a whole turn.
            /// </summary>
            public CfRectangularTorus(GeAxis3d theRotationAxis, double theRotationRadius, double theSectionWidth, double theSectionHeight)
                : this(theRotationAxis,theRotationRadius,0,2.0 * Math.PI,theSectionWidth,theSectionHeight) {}

            /// <summary>
            /// The CfTorus constructor receives a freshly created object together with the axis,
            /// radius and angles. The two section sizes go in afterwards through the property
            /// setters, each opening its own write accessor.
            /// </summary>
            public CfRectangularTorus(GeAxis3d theRotationAxis, double theRotationRadius, double theStartAngle, double theEndAngle, double theSectionWidth, double theSectionHeight)
                : base(Application.Instance.DBObjectFactory.CreateRectangularTorus(),theRotationAxis,theRotationRadius,theStartAngle,theEndAngle)
            {
                SectionWidth = theSectionWidth;
                SectionHeight = theSectionHeight;
            }

            /// <summary>
            /// Copies the wrapped object and wraps the copy; the 'as' cast hands null to the
            /// wrapping constructor if the copy is not an IDBRectangularTorus.
            /// </summary>
            public override object Clone () 
            {
                return new CfRectangularTorus((CloneWrappedDBObject() as IDBRectangularTorus));
            }

            /// <summary>
            /// Overrides the CfTorus member so the value comes from and goes to the wrapped
            /// IDBRectangularTorus. Radius, StartAngle and EndAngle below follow the same
            /// read/write pattern.
            /// </summary>
            public override GeAxis3d Axis
            {
                get
                {
                    // The return sits inside the using block, so the accessor is disposed after
                    // the value has been read.
                    using (CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor = new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>(this, AccessMode.Read))
                        return accessor.WrappedDBObject.Axis;
                }

                set
                {
                    using (CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor = new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>(this, AccessMode.Write))
                        accessor.WrappedDBObject.Axis = value;
                }
            }

            public override double Radius
            {
                get
                {
                    using (CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor = new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>(this, AccessMode.Read))
                        return accessor.WrappedDBObject.Radius;
                }

                set
                {
                    using (CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor = new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>(this, AccessMode.Write))
                        accessor.WrappedDBObject.Radius = value;
                }
            }

            public override double StartAngle
            {
                get
                {
                    using (CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor = new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>(this, AccessMode.Read))
                        return accessor.WrappedDBObject.StartAngle;
                }

                set
                {
                    using (CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor = new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>(this, AccessMode.Write))
                        accessor.WrappedDBObject.StartAngle = value;
                }
            }

            public override double EndAngle
            {
                get
                {
                    using (CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor = new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>(this, AccessMode.Read))
                        return accessor.WrappedDBObject.EndAngle;
                }

                set
                {
                    using (CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor = new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>(this, AccessMode.Write))
                        accessor.WrappedDBObject.EndAngle = value;
                }
            }

            /// <summary>
            /// Not part of CfTorus: the width and height of the rectangular section are passed
            /// straight through to the wrapped object. There is no range check here, so zero or
            /// negative values reach it unchanged.
            /// </summary>
            public double SectionWidth
            {
                get
                {
                    using (CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor = new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>(this, AccessMode.Read))
                        return accessor.WrappedDBObject.SectionWidth;
                }

                set
                {
                    using (CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor = new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>(this, AccessMode.Write))
                        accessor.WrappedDBObject.SectionWidth = value;
                }
            }

            public double SectionHeight
            {
                get
                {
                    using (CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor = new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>(this, AccessMode.Read))
                        return accessor.WrappedDBObject.SectionHeight;
                }

                set
                {
                    using (CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor = new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>(this, AccessMode.Write))
                        accessor.WrappedDBObject.SectionHeight = value;
                }
            }
        }
    }
}
