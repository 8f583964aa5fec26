/*
 * Wraps a point entity behind IDBPoint and forwards each of its four properties to it. Each get
 * opens a CfDBObjectAccessor in read mode and each set opens one in write mode, and the accessor
 * is disposed when that access ends. New points come from Application.Instance.DBObjectFactory,
 * either in the factory's default state or at a given position, while the other constructors wrap
 * an existing object or id.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CadFacade.DatabaseServices {
    public class CfDBPoint : CfEntity, IDBPoint {
        public CfDBPoint(IDBPoint wrappee) : base(wrappee) {
        }

        public CfDBPoint(IObjectId wrappee) : base(wrappee) {
        }

        /// <summary>
        /// The parameterless form keeps whatever position and settings the factory gives a new
        /// point; nothing is set here.
        /// </summary>
        public CfDBPoint() : this(Application.Instance.DBObjectFactory.CreateDBPoint()) {
        }

        public CfDBPoint(GePoint3d position) : this(Application.Instance.DBObjectFactory.CreateDBPoint(position)) {
        }

        /// <summary>
        /// The cast throws if CloneWrappedDBObject returns something other than an IDBPoint; the
        /// copy gets a wrapper of its own.
        /// </summary>
        public override object Clone() {
            return new CfDBPoint((IDBPoint)CloneWrappedDBObject());
        }

        public double EcsRotation {
            get {
                using (CfDBObjectAccessor<CfDBPoint, IDBPoint> theAccessor = new CfDBObjectAccessor<CfDBPoint, IDBPoint>(this, AccessMode.ForRead)) {
                    return theAccessor.WrappedDBObject.EcsRotation;
                }
            }
            set {
                using (CfDBObjectAccessor<CfDBPoint, IDBPoint> theAccessor = new CfDBObjectAccessor<CfDBPoint, IDBPoint>(this, AccessMode.ForWrite)) {
                    theAccessor.WrappedDBObject.EcsRotation = value;
                }
            }
        }

        public GeVector3d Normal {
            get {
                using (CfDBObjectAccessor<CfDBPoint, IDBPoint> theAccessor = new CfDBObjectAccessor<CfDBPoint, IDBPoint>(this, AccessMode.ForRead)) {
                    return theAccessor.WrappedDBObject.Normal;
                }
            }
            set {
                using (CfDBObjectAccessor<CfDBPoint, IDBPoint> theAccessor = new CfDBObjectAccessor<CfDBPoint, IDBPoint>(this, AccessMode.ForWrite)) {
                    theAccessor.WrappedDBObject.Normal = value;
                }
            }
        }

        /// <summary>
        /// Each get or set opens and closes its own accessor, so reading Position and then Normal
        /// makes two separate accesses to the wrapped object.
        /// </summary>
        public GePoint3d Position {
            get {
                using (CfDBObjectAccessor<CfDBPoint, IDBPoint> theAccessor = new CfDBObjectAccessor<CfDBPoint, IDBPoint>(this, AccessMode.ForRead)) {
                    return theAccessor.WrappedDBObject.Position;
                }
            }
            set {
                using (CfDBObjectAccessor<CfDBPoint, IDBPoint> theAccessor = new CfDBObjectAccessor<CfDBPoint, IDBPoint>(this, AccessMode.ForWrite)) {
                    theAccessor.WrappedDBObject.Position = value;
                }
            }
        }

        public double Thickness {
            get {
                using (CfDBObjectAccessor<CfDBPoint, IDBPoint> theAccessor = new CfDBObjectAccessor<CfDBPoint, IDBPoint>(this, AccessMode.ForRead)) {
                    return theAccessor.WrappedDBObject.Thickness;
                }
            }
            set {
                using (CfDBObjectAccessor<CfDBPoint, IDBPoint> theAccessor = new CfDBObjectAccessor<CfDBPoint, IDBPoint>(this, AccessMode.ForWrite)) {
                    theAccessor.WrappedDBObject.Thickness = value;
                }
            }
        }
    }
}
