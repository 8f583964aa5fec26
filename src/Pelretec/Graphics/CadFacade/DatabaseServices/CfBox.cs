/*
 * Presents a box solid through the facade by forwarding Position and the three edge lengths to a
 * wrapped IDBBox. It opens a CfDBObjectAccessor for each access and requests AccessMode.Write for
 * assignments. Unlike the rotation-based solids, Position is stored on the wrapped box itself
 * rather than derived from an axis.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    public class CfBox : CfPrimitiveSolid, IDBBox
    {
        public CfBox(IDBBox wrappee) : base(wrappee) { }
        public CfBox() : this(Application.Instance.DBObjectFactory.CreateBox()) { }
        /// <summary>
        /// Chains to the parameterless constructor so the factory box exists before XLength,
        /// YLength and ZLength are set, in that order, each through its own write accessor; new
        /// CfBox(1, 2, 3) ends with lengths 1, 2 and 3.
        /// </summary>
        public CfBox(double theXLength, double theYLength, double theZLength) : this()
        {
            XLength = theXLength;
            YLength = theYLength;
            ZLength = theZLength;
        }

        public override object Clone()
        {
            // The as cast yields null instead of throwing when the cloned object is not an IDBBox.
            return new CfBox(CloneWrappedDBObject() as IDBBox);
        }

        #region IBox
        public override GeGeneralCoordinateSystem3d Position
        {
            get { using (CfDBObjectAccessor<CfBox, IDBBox> wrappeeBoxAccessor = new CfDBObjectAccessor<CfBox, IDBBox>(this))               return wrappeeBoxAccessor.WrappedDBObject.Position;                }
            set { using (CfDBObjectAccessor<CfBox, IDBBox> wrappeeBoxAccessor = new CfDBObjectAccessor<CfBox, IDBBox>(this, AccessMode.Write)) wrappeeBoxAccessor.WrappedDBObject.Position = value; }
        }
        /// <summary>
        /// Lengths pass through unchanged, with no check on zero or negative values at this layer.
        /// </summary>
        public double XLength
        {
            get { using (CfDBObjectAccessor<CfBox, IDBBox> wrappeeBoxAccessor = new CfDBObjectAccessor<CfBox, IDBBox>(this))               return wrappeeBoxAccessor.WrappedDBObject.XLength;                }
            set { using (CfDBObjectAccessor<CfBox, IDBBox> wrappeeBoxAccessor = new CfDBObjectAccessor<CfBox, IDBBox>(this, AccessMode.Write)) wrappeeBoxAccessor.WrappedDBObject.XLength = value; }
        }
        public double YLength
        {
            get { using (CfDBObjectAccessor<CfBox, IDBBox> wrappeeBoxAccessor = new CfDBObjectAccessor<CfBox, IDBBox>(this))               return wrappeeBoxAccessor.WrappedDBObject.YLength;                }
            set { using (CfDBObjectAccessor<CfBox, IDBBox> wrappeeBoxAccessor = new CfDBObjectAccessor<CfBox, IDBBox>(this, AccessMode.Write)) wrappeeBoxAccessor.WrappedDBObject.YLength = value; }
        }
        public double ZLength
        {
            get { using (CfDBObjectAccessor<CfBox, IDBBox> wrappeeBoxAccessor = new CfDBObjectAccessor<CfBox, IDBBox>(this))               return wrappeeBoxAccessor.WrappedDBObject.ZLength;                }
            set { using (CfDBObjectAccessor<CfBox, IDBBox> wrappeeBoxAccessor = new CfDBObjectAccessor<CfBox, IDBBox>(this, AccessMode.Write)) wrappeeBoxAccessor.WrappedDBObject.ZLength = value; }
        }
        #endregion IBox
    }
}
