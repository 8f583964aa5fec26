/*
 * Wraps a two-line angular dimension database object. Its two pairs of line endpoints and its arc
 * point are properties, and each get or set opens the wrapped object through a CfDBObjectAccessor
 * for read or write and closes it when the using block ends. Unlike the other dimension wrappers
 * here, these accessors are built with only the object and the access mode. There is no Set
 * helper, so a full definition comes either from the five-point constructor or from setting each
 * property.
 */
namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    using GeometricProcessor;
    using Interface.ApplicationServices;
    using Interface.DatabaseServices;
    using Interface.Runtime;

    public class CfLine2AngularDimension : CfDimension, ILine2AngularDimension
    {
        public CfLine2AngularDimension(ILine2AngularDimension wrappee) : base(wrappee) { }
        /// <summary>
        /// The object id is handed to the base class, and no wrapped object is created here.
        /// </summary>
        public CfLine2AngularDimension(IObjectId wrappee) : base(wrappee) { }
        /// <summary>
        /// A default instance gets a new factory-created object, with no geometry passed in.
        /// </summary>
        public CfLine2AngularDimension() : this(Application.Instance.DBObjectFactory.CreateLine2AngularDimension()) { }
        /// <summary>
        /// All five points, the text and the style id go straight to the factory in the same order,
        /// and nothing is validated or derived in this wrapper.
        /// </summary>
        public CfLine2AngularDimension(
            GePoint3d line1Start,
            GePoint3d line1End,
            GePoint3d line2Start,
            GePoint3d line2End,
            GePoint3d arcPoint,
            string dimensionText, 
            IObjectId dimensionStyle
        ) : this(Application.Instance.DBObjectFactory.CreateLine2AngularDimension(
              line1Start, 
              line1End, 
              line2Start, 
              line2End, 
              arcPoint, 
              dimensionText, 
              dimensionStyle)){ }
        /// <summary>
        /// Clone wraps whatever CloneWrappedDBObject returns. The cast throws InvalidCastException
        /// if that object is not an ILine2AngularDimension.
        /// </summary>
        public override object Clone() { return new CfLine2AngularDimension((ILine2AngularDimension)this.CloneWrappedDBObject()); }
        public GePoint3d ArcPoint
        {
            get {
                // Read access lasts only for this one return, and the point is fetched from the
                // wrapped object on every call rather than cached.
                using (var dba = new CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>(this, AccessMode.ForRead)) {
                    return dba.WrappedDBObject.ArcPoint;
                }
            }
            set{
                // Write access is opened for this single assignment, so changing all five points
                // opens the object five times.
                using (var dba = new CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>(this, AccessMode.ForWrite)) {
                    dba.WrappedDBObject.ArcPoint = value;
                }
            }
        }
        public GePoint3d XLine1End
        {
            get {
                using (var dba = new CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>(this, AccessMode.ForRead)) {
                    return dba.WrappedDBObject.XLine1End;
                }
            }
            set {
                using (var dba = new CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>(this, AccessMode.ForWrite)) {
                    dba.WrappedDBObject.XLine1End = value;
                }
            }
        }
        public GePoint3d XLine1Start
        {
            get {
                using (var dba = new CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>(this, AccessMode.ForRead)) {
                    return dba.WrappedDBObject.XLine1Start;
                }
            }
            set {
                using (var dba = new CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>(this, AccessMode.ForWrite)) {
                    dba.WrappedDBObject.XLine1Start = value;
                }
            }
        }
        public GePoint3d XLine2End
        {
            get {
                using (var dba = new CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>(this, AccessMode.ForRead)) {
                    return dba.WrappedDBObject.XLine2End;
                }
            }
            set {
                using (var dba = new CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>(this, AccessMode.ForWrite)) {
                    dba.WrappedDBObject.XLine2End = value;
                }
            }
        }
        public GePoint3d XLine2Start
        {
            get {
                using (var dba = new CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>(this, AccessMode.ForRead)) {
                    return dba.WrappedDBObject.XLine2Start;
                }
            }
            set {
                using (var dba = new CfDBObjectAccessor<CfLine2AngularDimension, ILine2AngularDimension>(this, AccessMode.ForWrite)) {
                    dba.WrappedDBObject.XLine2Start = value;
                }
            }
        }
    }
}
