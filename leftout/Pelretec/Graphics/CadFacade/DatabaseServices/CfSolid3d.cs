using System;

using Pelretec.Graphics.CadFacade.Core;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Abstract base for every solid wrapper; each operation opens a scoped accessor on the wrapped
    /// solid and forwards the call, so no operation touches the wrapped object outside an access
    /// scope.
    /// </summary>
    public abstract class CfSolid3d : CfEntity, ISolid3d
    {
        /// <summary>
        /// Constructs the Métal3D entity instance from an existing wrapped Métal3D database entity.
        /// </summary>
        /// <param name="wrappee">A wrapped Métal3D database entity.</param>
        public CfSolid3d(ISolid3d wrappee)
            : base((IEntity)wrappee)
        {
        }

        /// <summary>
        /// Constructs the Métal3D entity instance from an existing wrapped Métal3D database entity id.
        /// </summary>
        /// <param name="wrappee">A wrapped Métal3D database entity id.</param>
        public CfSolid3d(IObjectId wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Converts a Pelretec.Graphics.Interface.DatabaseServices.Solid3d
        /// instance to Pelretec.Graphics.CadFacade.DatabaseServices.Solid3d instance
        /// </summary>
        /// <param name="wrappee">Solid3d instance</param>
        /// <returns>Solid3d instance</returns>
        public static CfSolid3d ConvertFrom(ISolid3d wrappee)
        {
            // The general solid is tested first, so a wrapped object implementing several of these
            // interfaces becomes a general solid wrapper rather than a primitive one.
            if (wrappee is IGeneralSolid3d)
                return new CfGeneralSolid3d((IGeneralSolid3d)wrappee);
            // The primitive checks run in this order and the first matching interface decides the
            // wrapper type; reordering them changes the result only for objects matching more than
            // one interface.
            if (wrappee is IDBBox)
                return new CfBox((IDBBox)wrappee);
            if (wrappee is IDBCircularTorus)
                return new CfCircularTorus((IDBCircularTorus)wrappee);
            if (wrappee is IDBCone)
                return new CfCone((IDBCone)wrappee);
            if (wrappee is IDBCylinder)
                return new CfCylinder((IDBCylinder)wrappee);
            if (wrappee is IDBDish)
                return new CfDish((IDBDish)wrappee);
            if (wrappee is IDBPyramid)
                return new CfPyramid((IDBPyramid)wrappee);
            if (wrappee is IDBRectangularTorus)
                return new CfRectangularTorus((IDBRectangularTorus)wrappee);
            if (wrappee is IDBRevolution)
                return new CfRevolution((IDBRevolution)wrappee);
            if (wrappee is IDBSlopeEndCylinder)
                return new CfSlopeEndCylinder((IDBSlopeEndCylinder)wrappee);
            if (wrappee is IDBSnout)
                return new CfSnout((IDBSnout)wrappee);
            if (wrappee is IDBSphere)
                return new CfSphere((IDBSphere)wrappee);
            if (wrappee is IDBStraightExtrusion)
                return new CfStraightExtrusion((IDBStraightExtrusion)wrappee);

            // Any solid type not listed above is rejected rather than wrapped generically, so a
            // new solid kind needs its own branch here.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Perform a Boolean operation between an existing 3D solid and a second 3D solid.
        /// </summary>
        /// <param name="operation">operation's type like Union</param>
        /// <param name="solid">The other operand as a wrapped Métal3D database 3D solid</param>
        /// <returns>True if this 3d solids has intersected the other it might also be modified</returns>

        public bool BooleanOperation(GeBooleanOperationType operation, CfSolid3d solid)
        {
            // Both operands are opened for write, because the boolean operation can modify this
            // solid and may also alter or consume the other one.
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> thisAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Write))
            {
                // The second accessor is nested inside the first, so the other solid is released
                // before this one; passing this same solid as the operand opens it twice for
                // write.
                using (CfDBObjectAccessor<CfSolid3d, ISolid3d> otherAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(solid, AccessMode.Write))
                {
                    // The wrapped objects of both accessors are passed, so the operation works on
                    // the database solids rather than on the facades.
                    return thisAccessor.WrappedDBObject.BooleanOperation(operation, otherAccessor.WrappedDBObject);
                }
            }
        }

        /// <summary>
        /// Check for intersection of a given 3D solid with an existing 3D solid.
        /// </summary>
        /// <param name="solid">
        /// The existing wrapped Métal3D database 3D solid
        /// </param>
        /// <returns>True if the 3d solids intersect.</returns>
        public bool CheckInterference(CfSolid3d solid)
        {
            // Interference is only a query, so both solids are opened for read and neither is
            // changed.
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> thisAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Read))
            {
                using (CfDBObjectAccessor<CfSolid3d, ISolid3d> otherAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(solid, AccessMode.Read))
                {
                    return thisAccessor.WrappedDBObject.CheckInterference(otherAccessor.WrappedDBObject);
                }
            }
        }

        /// <summary>
        /// Perform a Boolean operation between an existing 3D solid and a second 3D solid (interface wrapper).
        /// </summary>
        public bool BooleanOperation(GeBooleanOperationType operation, ISolid3d solid)
        {
            // A solid that is not a CfSolid3d turns into null through the "as" cast, and null then
            // goes to the accessor as the operand.
            return BooleanOperation(operation, solid as CfSolid3d);
        }

        /// <summary>
        /// Check for intersection of a given 3D solid with an existing 3D solid (interface wrapper).
        /// </summary>
        public bool CheckInterference(ISolid3d otherSolid)
        {
            // As with the boolean wrapper, a non-facade solid reaches the accessor as null.
            return CheckInterference(otherSolid as CfSolid3d);
        }

        /// <summary>
        /// Cleanup the body of the solid.
        /// </summary>
        public void CleanBody()
        {
            // Cleanup rewrites the body, so write access is required.
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> accessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Write))
            {
                accessor.WrappedDBObject.CleanBody();
            }
        }

        /// <summary>
        /// Offset the Body.
        /// </summary>
        public void OffsetBody(double offsetDistance)
        {
            // The distance is passed through unchanged; its sign and range are left to the wrapped
            // solid.
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> accessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Write))
            {
                accessor.WrappedDBObject.OffsetBody(offsetDistance);
            }
        }

        /// <summary>
        /// Separates a body into seperated bodies.
        /// </summary>
        ISolid3d[] ISolid3d.SeparateBody()
        {
            // Write access is used because separating the body can change this solid; the returned
            // array comes straight from the wrapped solid and is not wrapped in facades.
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> accessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Write))
            {
                return accessor.WrappedDBObject.SeparateBody();
            }
        }

        /// <summary>
        /// Slice the body into 2 part
        /// </summary>
        public void Slice(GePlane plane)
        {
            // Slicing changes this solid in place, so it is opened for write; the method returns
            // nothing, so any part cut off is not handed back to the caller.
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> accessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Write))
            {
                accessor.WrappedDBObject.Slice(plane);
            }
        }
        
        /// <summary>
        /// Solid's area
        /// </summary>
        public double Area { get { using (CfDBObjectAccessor<CfSolid3d, ISolid3d> accessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Read, true, true)) { return accessor.WrappedDBObject.Area; } } }
        
        /// <summary>
        /// Solid's boolean null
        /// </summary>
        public bool IsNull { get { using (CfDBObjectAccessor<CfSolid3d, ISolid3d> accessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Read, true, true)) { return accessor.WrappedDBObject.IsNull; } } }
    }
}
