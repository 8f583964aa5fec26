/*
 * Groups the cylinder, cone and dish facades under a shared abstract base for solids described by
 * a rotation axis and a radius. The base derives Position from the abstract Axis, so these solids
 * expose a coordinate system without storing one. Its axis-and-radius constructor sets both values
 * through the derived overrides. Each concrete class forwards Axis, Radius, Height and, for the
 * dish, IsEllipse to its wrapped database object through a CfDBObjectAccessor, opened in write
 * mode only for assignment. Construction with parameters runs in a fixed order: the factory
 * creates the wrapped solid, the base sets Axis and then Radius, and the derived constructor sets
 * the remaining values.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Adds Axis and Radius as abstract members that subclasses back with their wrapped object;
    /// Position is built on top of Axis.
    /// </summary>
    public abstract class CfRotationBasedPrimitiveSolid : CfPrimitiveSolid
    {
        protected CfRotationBasedPrimitiveSolid(ISolid3d wrappee) : base(wrappee) { }
        /// <summary>
        /// Chains to the single-argument constructor first so the wrapped object is in place before
        /// Axis and Radius are assigned. These assignments call the derived overrides, which open
        /// an accessor on the wrapped object, so they cannot run earlier.
        /// </summary>
        protected CfRotationBasedPrimitiveSolid(ISolid3d wrappee, GeAxis3d theRotationAxis, double theRotationRadius) : this(wrappee)
        {
            Axis   = theRotationAxis;
            Radius = theRotationRadius;
        }

        public override GeGeneralCoordinateSystem3d Position
        {
            // A new coordinate system is built from Axis on each read, so changing the returned
            // value does not alter the solid; assign Position again to apply a change.
            get { return new GeGeneralCoordinateSystem3d(Axis); }
            // Only the Axis of the given system is kept; no other part of value is stored.
            set { Axis = value.Axis; }
        }

        public abstract GeAxis3d Axis { get; set; }
        public abstract double Radius { get; set; }
    }

    public class CfCylinder : CfRotationBasedPrimitiveSolid, IDBCylinder
    {
        public CfCylinder(IDBCylinder wrappee) : base(wrappee) { }
        public CfCylinder() : this(Application.Instance.DBObjectFactory.CreateCylinder()) { }
        /// <summary>
        /// Example: new CfCylinder(axis, 2.0, 5.0) gets a factory cylinder, then the base sets Axis
        /// to axis and Radius to 2.0, and only after that does this body set Height to 5.0. Each of
        /// the three assignments opens and disposes its own write accessor.
        /// </summary>
        public CfCylinder(GeAxis3d theRotationAxis, double theRotationRadius, double theHeight) : base(Application.Instance.DBObjectFactory.CreateCylinder(), theRotationAxis, theRotationRadius)
        {
            Height = theHeight;
        }

        public override object Clone()
        {
            // Wraps the result of CloneWrappedDBObject; the as cast gives null rather than
            // throwing if that object is not an IDBCylinder.
            return new CfCylinder(CloneWrappedDBObject() as IDBCylinder);
        }

        #region IGeCylinder
        /// <summary>
        /// Forwards the abstract Axis to the wrapped cylinder, so the base Position getter and
        /// setter reach the wrapped object through here.
        /// </summary>
        public override GeAxis3d Axis
        {
            get { using (CfDBObjectAccessor<CfCylinder, IDBCylinder> wrappeeCylinderAccessor = new CfDBObjectAccessor<CfCylinder, IDBCylinder>(this))               return wrappeeCylinderAccessor.WrappedDBObject.Axis;                }
            set { using (CfDBObjectAccessor<CfCylinder, IDBCylinder> wrappeeCylinderAccessor = new CfDBObjectAccessor<CfCylinder, IDBCylinder>(this, AccessMode.Write)) wrappeeCylinderAccessor.WrappedDBObject.Axis = value; }
        }

        public override double Radius
        {
            get { using (CfDBObjectAccessor<CfCylinder, IDBCylinder> wrappeeCylinderAccessor = new CfDBObjectAccessor<CfCylinder, IDBCylinder>(this))               return wrappeeCylinderAccessor.WrappedDBObject.Radius;                }
            set { using (CfDBObjectAccessor<CfCylinder, IDBCylinder> wrappeeCylinderAccessor = new CfDBObjectAccessor<CfCylinder, IDBCylinder>(this, AccessMode.Write)) wrappeeCylinderAccessor.WrappedDBObject.Radius = value; }
        }

        public double Height
        {
            get { using (CfDBObjectAccessor<CfCylinder, IDBCylinder> wrappeeCylinderAccessor = new CfDBObjectAccessor<CfCylinder, IDBCylinder>(this))               return wrappeeCylinderAccessor.WrappedDBObject.Height;                }
            set { using (CfDBObjectAccessor<CfCylinder, IDBCylinder> wrappeeCylinderAccessor = new CfDBObjectAccessor<CfCylinder, IDBCylinder>(this, AccessMode.Write)) wrappeeCylinderAccessor.WrappedDBObject.Height = value; }
        }
        #endregion IGeCylinder
    }


    public class CfCone : CfRotationBasedPrimitiveSolid, IDBCone
    {
        public CfCone(IDBCone wrappee) : base(wrappee) { }
        public CfCone() : this(Application.Instance.DBObjectFactory.CreateCone()) { }
        /// <summary>
        /// Same order as the cylinder: the factory cone is created, the base sets Axis from pos and
        /// then Radius, and Height is set last.
        /// </summary>
        public CfCone(GeAxis3d pos, double radius, double height) : base(Application.Instance.DBObjectFactory.CreateCone(), pos, radius)
        {
            Height = height;
        }

        public override object Clone()
        {
            // The as cast yields null instead of throwing when the cloned object is not an
            // IDBCone.
            return new CfCone(CloneWrappedDBObject() as IDBCone);
        }

        #region IGeCone
        public override GeAxis3d Axis
        {
            get { using (CfDBObjectAccessor<CfCone, IDBCone> wrappeeConeAccessor = new CfDBObjectAccessor<CfCone, IDBCone>(this))               return wrappeeConeAccessor.WrappedDBObject.Axis;                }
            set { using (CfDBObjectAccessor<CfCone, IDBCone> wrappeeConeAccessor = new CfDBObjectAccessor<CfCone, IDBCone>(this, AccessMode.Write)) wrappeeConeAccessor.WrappedDBObject.Axis = value; }
        }

        public override double Radius
        {
            get { using (CfDBObjectAccessor<CfCone, IDBCone> wrappeeConeAccessor = new CfDBObjectAccessor<CfCone, IDBCone>(this))               return wrappeeConeAccessor.WrappedDBObject.Radius;                }
            set { using (CfDBObjectAccessor<CfCone, IDBCone> wrappeeConeAccessor = new CfDBObjectAccessor<CfCone, IDBCone>(this, AccessMode.Write)) wrappeeConeAccessor.WrappedDBObject.Radius = value; }
        }

        public double Height
        {
            get { using (CfDBObjectAccessor<CfCone, IDBCone> wrappeeConeAccessor = new CfDBObjectAccessor<CfCone, IDBCone>(this))               return wrappeeConeAccessor.WrappedDBObject.Height;                }
            set { using (CfDBObjectAccessor<CfCone, IDBCone> wrappeeConeAccessor = new CfDBObjectAccessor<CfCone, IDBCone>(this, AccessMode.Write)) wrappeeConeAccessor.WrappedDBObject.Height = value; }
        }
        #endregion IGeCone
    }


    public class CfDish : CfRotationBasedPrimitiveSolid, IDBDish
    {
        public CfDish(IDBDish wrappee) : base(wrappee) { }
        public CfDish() : this(Application.Instance.DBObjectFactory.CreateDish()) { }
        /// <summary>
        /// After the base has set Axis and Radius, Height is set before IsEllipse, and isEllipse is
        /// passed straight to the wrapped dish.
        /// </summary>
        public CfDish(GeAxis3d theRotationAxis, double theRotationRadius, double theHeight, bool isEllipse) : base(Application.Instance.DBObjectFactory.CreateDish(), theRotationAxis, theRotationRadius)
        {
            Height    = theHeight;
            IsEllipse = isEllipse;
        }

        public override object Clone()
        {
            // The as cast yields null instead of throwing when the cloned object is not an
            // IDBDish.
            return new CfDish(CloneWrappedDBObject() as IDBDish);
        }

        #region IGeDish
        public override GeAxis3d Axis
        {
            get { using (CfDBObjectAccessor<CfDish, IDBDish> wrappeeDishAccessor = new CfDBObjectAccessor<CfDish, IDBDish>(this))               return wrappeeDishAccessor.WrappedDBObject.Axis;                }
            set { using (CfDBObjectAccessor<CfDish, IDBDish> wrappeeDishAccessor = new CfDBObjectAccessor<CfDish, IDBDish>(this, AccessMode.Write)) wrappeeDishAccessor.WrappedDBObject.Axis = value; }
        }

        public override double Radius
        {
            get { using (CfDBObjectAccessor<CfDish, IDBDish> wrappeeDishAccessor = new CfDBObjectAccessor<CfDish, IDBDish>(this))               return wrappeeDishAccessor.WrappedDBObject.Radius;                }
            set { using (CfDBObjectAccessor<CfDish, IDBDish> wrappeeDishAccessor = new CfDBObjectAccessor<CfDish, IDBDish>(this, AccessMode.Write)) wrappeeDishAccessor.WrappedDBObject.Radius = value; }
        }
        public double Height
        {
            get { using (CfDBObjectAccessor<CfDish, IDBDish> wrappeeDishAccessor = new CfDBObjectAccessor<CfDish, IDBDish>(this))               return wrappeeDishAccessor.WrappedDBObject.Height;                }
            set { using (CfDBObjectAccessor<CfDish, IDBDish> wrappeeDishAccessor = new CfDBObjectAccessor<CfDish, IDBDish>(this, AccessMode.Write)) wrappeeDishAccessor.WrappedDBObject.Height = value; }
        }
        /// <summary>
        /// Forwards the flag unchanged in both directions; the facade does not interpret it.
        /// </summary>
        public bool IsEllipse
        {
            get { using (CfDBObjectAccessor<CfDish, IDBDish> wrappeeDishAccessor = new CfDBObjectAccessor<CfDish, IDBDish>(this))               return wrappeeDishAccessor.WrappedDBObject.IsEllipse;                }
            set { using (CfDBObjectAccessor<CfDish, IDBDish> wrappeeDishAccessor = new CfDBObjectAccessor<CfDish, IDBDish>(this, AccessMode.Write)) wrappeeDishAccessor.WrappedDBObject.IsEllipse = value; }
        }
        #endregion IGeDish
    }
}
