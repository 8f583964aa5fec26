/*
 * Wraps a face entity behind IFace and passes vertex reads and writes, and edge visibility queries
 * and changes, through to it by index. Queries open a CfDBObjectAccessor for reading and changes
 * open one for writing, each disposed when the single call ends. New faces come from
 * Application.Instance.DBObjectFactory with three or four corner points.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;

using debug = System.Diagnostics.Debug;

namespace Pelretec.Graphics.CadFacade.DatabaseServices {
    public class CfFace : CfEntity, IFace {
        public CfFace(IFace wrappee) : base(wrappee) {
        }

        public CfFace(IObjectId wrappee) : base(wrappee) {
        }

        public CfFace() : this(Application.Instance.DBObjectFactory.CreateFace()) {
        }

        /// <summary>
        /// The three-point form and the four-point form below both pass the points and all four
        /// flags to the factory unchanged.
        /// </summary>
        public CfFace(GePoint3d pointer1, GePoint3d pointer2, GePoint3d pointer3, bool value1, bool value2, bool value3, bool value4) : this(Application.Instance.DBObjectFactory.CreateFace(pointer1, pointer2, pointer3, value1, value2, value3, value4)) {
        }

        public CfFace(GePoint3d pointer1, GePoint3d pointer2, GePoint3d pointer3, GePoint3d pointer4, bool value1, bool value2, bool value3, bool value4) : this(Application.Instance.DBObjectFactory.CreateFace(pointer1, pointer2, pointer3, pointer4, value1, value2, value3, value4)) {
        }

        /// <summary>
        /// Copies the wrapped face and wraps the copy; the cast throws if the copy is not an IFace.
        /// </summary>
        public override object Clone() {
            return new CfFace((IFace)CloneWrappedDBObject());
        }

        /// <summary>
        /// No range check is done here; the short index goes to the wrapped face as given, and so
        /// do the indices of the edge and SetVertexAt calls below.
        /// </summary>
        public GePoint3d GetVertexAt(short value) {
            using (CfDBObjectAccessor<CfFace, IFace> theAccessor = new CfDBObjectAccessor<CfFace, IFace>(this, AccessMode.ForRead)) {
                return theAccessor.WrappedDBObject.GetVertexAt(value);
            }
        }

        public bool IsEdgeVisibleAt(short vertexIndex) {
            using (CfDBObjectAccessor<CfFace, IFace> theAccessor = new CfDBObjectAccessor<CfFace, IFace>(this, AccessMode.ForRead)) {
                return theAccessor.WrappedDBObject.IsEdgeVisibleAt(vertexIndex);
            }
        }

        /// <summary>
        /// Opens a write accessor, unlike IsEdgeVisibleAt, because it changes the stored face.
        /// </summary>
        public void MakeEdgeInvisibleAt(short vertexIndex) {
            using (CfDBObjectAccessor<CfFace, IFace> theAccessor = new CfDBObjectAccessor<CfFace, IFace>(this, AccessMode.ForWrite)) {
                theAccessor.WrappedDBObject.MakeEdgeInvisibleAt(vertexIndex);
            }
        }

        public void MakeEdgeVisibleAt(short vertexIndex) {
            using (CfDBObjectAccessor<CfFace, IFace> theAccessor = new CfDBObjectAccessor<CfFace, IFace>(this, AccessMode.ForWrite)) {
                theAccessor.WrappedDBObject.MakeEdgeVisibleAt(vertexIndex);
            }
        }

        public void SetVertexAt(short vertexIndex, GePoint3d vertexPosition) {
            using (CfDBObjectAccessor<CfFace, IFace> theAccessor = new CfDBObjectAccessor<CfFace, IFace>(this, AccessMode.ForWrite)) {
                theAccessor.WrappedDBObject.SetVertexAt(vertexIndex, vertexPosition);
            }
        }
    }
}
