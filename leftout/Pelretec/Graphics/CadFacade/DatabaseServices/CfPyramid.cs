/*
 * Presents a pyramid solid through the facade by forwarding each of its properties to a wrapped
 * IDBPyramid. Each getter opens a CfDBObjectAccessor on this object in its default mode, reads the
 * value from the accessor's WrappedDBObject, and disposes the accessor when the using block ends.
 * Each setter does the same with AccessMode.Write. No value is cached here, so every read reflects
 * the wrapped object's current state, and every assignment takes its own accessor.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    public class CfPyramid : CfPrimitiveSolid, IDBPyramid
    {
        /// <summary>
        /// Stores nothing itself; all pyramid state lives in the wrapped object and is reached
        /// through an accessor on each access.
        /// </summary>
        public CfPyramid(IDBPyramid wrappee) : base(wrappee) { }
        /// <summary>
        /// Asks the factory held by Application.Instance for a new pyramid, so Application.Instance
        /// and its DBObjectFactory must be available before this constructor runs.
        /// </summary>
        public CfPyramid() : this(Application.Instance.DBObjectFactory.CreatePyramid()) { }

        /// <summary>
        /// Wraps whatever CloneWrappedDBObject returns in a new CfPyramid; the as cast gives null
        /// instead of throwing when that object is not an IDBPyramid.
        /// </summary>
        public override object Clone()
        {
            return new CfPyramid(CloneWrappedDBObject() as IDBPyramid);
        }

        #region IPyramid
        /// <summary>
        /// Overrides the base Position by reading and writing the wrapped pyramid's own Position,
        /// so no coordinate system is built here.
        /// </summary>
        public override GeGeneralCoordinateSystem3d Position
        {
            // The accessor is created and disposed around the single read, so the read happens
            // inside the accessor's lifetime and nothing stays open afterwards.
            get { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this))               return wrappeePyramidAccessor.WrappedDBObject.Position;                }
            // Write mode is requested for assignment; the setters below follow this same pattern
            // for their own property.
            set { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write)) wrappeePyramidAccessor.WrappedDBObject.Position = value; }
        }

        /// <summary>
        /// Height and the six X and Y values below are doubles passed through unchanged, with no
        /// range or sign check at this layer, so any limits belong to the wrapped object.
        /// </summary>
        public double Height
        {
            get { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this))               return wrappeePyramidAccessor.WrappedDBObject.Height;                }
            set { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write)) wrappeePyramidAccessor.WrappedDBObject.Height = value; }
        }

        public double BottomX
        {
            get { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this))               return wrappeePyramidAccessor.WrappedDBObject.BottomX;                }
            set { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write)) wrappeePyramidAccessor.WrappedDBObject.BottomX = value; }
        }

        public double BottomY
        {
            get { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this))               return wrappeePyramidAccessor.WrappedDBObject.BottomY;                }
            set { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write)) wrappeePyramidAccessor.WrappedDBObject.BottomY = value; }
        }

        public double TopX
        {
            get { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this))               return wrappeePyramidAccessor.WrappedDBObject.TopX;                }
            set { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write)) wrappeePyramidAccessor.WrappedDBObject.TopX = value; }
        }

        public double TopY
        {
            get { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this))               return wrappeePyramidAccessor.WrappedDBObject.TopY;                }
            set { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write)) wrappeePyramidAccessor.WrappedDBObject.TopY = value; }
        }

        public double OffsetX
        {
            get { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this))               return wrappeePyramidAccessor.WrappedDBObject.OffsetX;                }
            set { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write)) wrappeePyramidAccessor.WrappedDBObject.OffsetX = value; }
        }

        public double OffsetY
        {
            get { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this))               return wrappeePyramidAccessor.WrappedDBObject.OffsetY;                }
            set { using (CfDBObjectAccessor<CfPyramid, IDBPyramid> wrappeePyramidAccessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write)) wrappeePyramidAccessor.WrappedDBObject.OffsetY = value; }
        }
        #endregion IPyramid
    }
}
