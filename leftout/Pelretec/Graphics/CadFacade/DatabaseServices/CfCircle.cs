/*
 * Wraps a database circle so that each property read or write opens a scoped accessor on the
 * wrapped object, in read mode for getters and write mode for setters, and closes it when the call
 * ends. Constructors either wrap an existing circle or object id, or first create a new circle
 * through the application's object factory and then wrap it. Position is derived from Center and
 * Normal. Setting Position relies on the Position getter and the inherited Transform, so it moves
 * the circle as a whole instead of assigning center and normal separately. Clone wraps a copy of
 * the underlying database object.
 */
using System;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Wrapper of the IDBCircle.
    /// </summary>
    public class CfCircle : CfCurve, IDBCircle
    {
        #region Constructors

        /// <summary>
        /// Constructs a new CfCircle with the specified IDBCircle
        /// </summary>
        /// <param name="wrappee"></param>
        public CfCircle(IDBCircle wrappee) : base(wrappee)
        {
        }

        /// <summary>
        /// Constructs a new CfCircle with the specified IObjectId
        /// </summary>
        /// <param name="wrappee"></param>
        public CfCircle(IObjectId wrappee) : base(wrappee)
        {
        }

        /// <summary>
        /// Construct an empty circle
        /// </summary>
        public CfCircle()
            : this(Application.Instance.DBObjectFactory.CreateCircle())
        {
        }

        /// <summary>
        /// Construct a circle.
        /// </summary>
        /// <param name="pos">Position of this circle</param>
        /// <param name="radius">Radius</param>
        public CfCircle(GeAxis3d pos, double radius)
            : this(pos.Location, pos.Direction, radius)
        {
        }

        /// <summary>
        /// Construct a circle.
        /// </summary>
        /// <param name="center">Center</param>
        /// <param name="normal">Normal vector</param>
        /// <param name="radius">Radius</param>
        public CfCircle(GePoint3d center, GeVector3d normal, double radius)
            : this(Application.Instance.DBObjectFactory.CreateCircle(center, normal, radius))
        {
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Clones this DBCircle object. 
        /// </summary>
        public override object Clone()
        {
            // The as cast yields null when the cloned object is not an IDBCircle, and that null is
            // passed straight to the wrapping constructor.
            return new CfCircle(CloneWrappedDBObject() as IDBCircle);
        }

        #endregion

        #region IDBCircle Members

        /// <summary>
        /// Position.
        /// </summary>
        public GeAxis3d Position
        {
            get
            {
                // The axis is built inside the read accessor and returned only after the accessor
                // is disposed, so the access stays open just for the two reads.
                GeAxis3d axis;
                using (CfDBObjectAccessor<CfCircle, IDBCircle> dao = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.kForRead))
                {
                    // The axis direction is taken from the normal's Direction, so the returned
                    // axis has the normal's direction rather than the raw normal vector.
                    axis = new GeAxis3d(dao.WrappedDBObject.Center, dao.WrappedDBObject.Normal.Direction);
                }
                return axis;
            }
            set
            {
                // The current Position is read once, before any change, to build the coordinate
                // system that the circle currently occupies.
                GeTransformation3d trans = GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, new GeGeneralCoordinateSystem3d(Position));
                // Pre-multiplying the transformation between the new position's system and WCS
                // onto the first one gives a single combined transformation, which maps the
                // circle's current placement onto the requested one.
                trans.PreMultiply(GeTransformation3d.Transformation(new GeGeneralCoordinateSystem3d(value), GeGeneralCoordinateSystem3d.WCS));
                // Applying the combined transformation through Transform moves the whole entity in
                // one write, instead of assigning Center and Normal separately.
                Transform(trans);
            }
        }

        /// <summary>
        /// Center
        /// </summary>
        public GePoint3d Center
        {
            get
            {
                // The value is returned from inside the using block, and the accessor is still
                // disposed after the value has been read.
                using (CfDBObjectAccessor<CfCircle, IDBCircle> dao = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.kForRead))
                {
                    return dao.WrappedDBObject.Center;
                }
            }
            set
            {
                // Write mode is required for assignment, and the change is committed within this
                // accessor's scope.
                using (CfDBObjectAccessor<CfCircle, IDBCircle> dao = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.kForWrite))
                {
                    dao.WrappedDBObject.Center = value;
                }
            }
        }

        /// <summary>
        /// Normal direction
        /// </summary>
        public GeVector3d Normal
        {
            get
            {
                using (CfDBObjectAccessor<CfCircle, IDBCircle> dao = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.kForRead))
                {
                    return dao.WrappedDBObject.Normal;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfCircle, IDBCircle> dao = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.kForWrite))
                {
                    // The vector is handed over unchanged, and no normalisation is done at this
                    // level.
                    dao.WrappedDBObject.Normal = value;
                }
            }
        }

        /// <summary>
        /// Radius.
        /// </summary>
        public double Radius
        {
            get
            {
                using (CfDBObjectAccessor<CfCircle, IDBCircle> dao = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.kForRead))
                {
                    return dao.WrappedDBObject.Radius;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfCircle, IDBCircle> dao = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.kForWrite))
                {
                    // No range check happens here, so the wrapped circle decides how a zero or
                    // negative radius is handled.
                    dao.WrappedDBObject.Radius = value;
                }
            }
        }

        /// <summary>
        /// Thickness
        /// </summary>
        public double Thickness
        {
            get
            {
                using (CfDBObjectAccessor<CfCircle, IDBCircle> dao = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.kForRead))
                {
                    return dao.WrappedDBObject.Thickness;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfCircle, IDBCircle> dao = new CfDBObjectAccessor<CfCircle, IDBCircle>(this, AccessMode.kForWrite))
                {
                    dao.WrappedDBObject.Thickness = value;
                }
            }
        }

        #endregion        
    }
}
