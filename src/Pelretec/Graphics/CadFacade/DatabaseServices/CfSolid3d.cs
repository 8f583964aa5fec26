using System;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// Class represents 3D solid in DatabaseServices.
	/// </summary>
    public abstract class CfSolid3d : CfEntity, ISolid3d
    {
        #region Constructor

        /// <summary>
        /// Default constructor. Create a new ISolid3d object with specified interface wrapper.
        /// </summary>
        /// <param name="wrappee">Provides the ISolid3d interface wrapper for the new ISolid3d object.</param>
        public CfSolid3d(ISolid3d wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Default constructor. Wrap specified ISolid3d object.
        /// </summary>
        /// <param name="wrappee">Provides the object to be wrapped.</param>
        public CfSolid3d(IObjectId wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Get an instance of CfSolid3d, whose type is determined by the specified object.
        /// </summary>
        public static CfSolid3d ConvertFrom(ISolid3d wrappee)
        {
            // The checks run in this order and the first interface the object implements wins, so
            // an object that implements more than one is wrapped by the earliest match. A new
            // solid type needs its own branch here, otherwise it falls through to
            // NotSupportedException.
            if (wrappee is IGeneralSolid3d)
                return new CfGeneralSolid3d(wrappee as IGeneralSolid3d);
            else if (wrappee is IDBBox)
                return new CfBox(wrappee as IDBBox);
            else if (wrappee is IDBCircularTorus)
                return new CfCircularTorus(wrappee as IDBCircularTorus);
            else if (wrappee is IDBCone)
                return new CfCone(wrappee as IDBCone);
            else if (wrappee is IDBCylinder)
                return new CfCylinder(wrappee as IDBCylinder);
            else if (wrappee is IDBDish)
                return new CfDish(wrappee as IDBDish);
            else if (wrappee is IDBPyramid)
                return new CfPyramid(wrappee as IDBPyramid);
            else if (wrappee is IDBRectangularTorus)
                return new CfRectangularTorus(wrappee as IDBRectangularTorus);
            else if (wrappee is IDBRevolution)
                return new CfRevolution(wrappee as IDBRevolution);
            else if (wrappee is IDBSlopeEndCylinder)
                return new CfSlopeEndCylinder(wrappee as IDBSlopeEndCylinder);
            else if (wrappee is IDBSnout)
                return new CfSnout(wrappee as IDBSnout);
            else if (wrappee is IDBSphere)
                return new CfSphere(wrappee as IDBSphere);
            else if (wrappee is IDBStraightExtrusion)
                return new CfStraightExtrusion(wrappee as IDBStraightExtrusion);
            else
                throw new NotSupportedException();
        }

        #endregion
        #region Public functions

        /// <summary>
        /// Performs a boolean operation between the two solids.
        /// </summary>
        /// <param name="operation"> Boolean operation to be performed</param>
        /// <param name="solid">Solid operand for the operation</param>
        /// <returns>Returns true if operation is successful, otherwise returns false.</returns>
        public bool BooleanOperation(GeBooleanOperationType operation, CfSolid3d solid)
        {
            // Both solids are opened for write because the operation may change the operand as
            // well as this solid. The accessors are disposed in reverse order, so the operand is
            // released before this solid.
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Write))
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> targetSolidAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(solid, AccessMode.Write))
                return thisSolidAccessor.WrappedDBObject.BooleanOperation(operation, targetSolidAccessor.WrappedDBObject);
        }

        /// <summary>
        /// Checks if the two solids are interfered.
        /// </summary>
        /// <param name="solid">Solid operand to check the interference</param>
        /// <returns>Returns true if the interference exist, otherwise returns false.</returns>
        public bool CheckInterference(CfSolid3d solid)
        {
            // Interference is only queried, so both solids are opened for read and neither is
            // modified.
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Read))
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> targetSolidAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(solid, AccessMode.Read))
                return thisSolidAccessor.WrappedDBObject.CheckInterference(targetSolidAccessor.WrappedDBObject);
        }

        /// <summary>
        /// Performs a boolean operation between the two solids.
        /// </summary>
        /// <param name="operation"> Boolean operation to be performed</param>
        /// <param name="solid">Solid operand for the operation</param>
        /// <returns>Returns true if operation is successful, otherwise returns false.</returns>
        public bool BooleanOperation(GeBooleanOperationType operation, ISolid3d solid)
        {
            // The "as" cast gives null when the operand is an ISolid3d that is not a CfSolid3d.
            // That null is then passed on as the operand rather than being rejected here.
            return this.BooleanOperation(operation, solid as CfSolid3d);
        }

        /// <summary>
        /// Checks if the two solids are interfered.
        /// </summary>
        /// <param name="otherSolid">Solid operand to check the interference</param>
        /// <returns>Returns true if the interference exist, otherwise returns false.</returns>
        public bool CheckInterference(ISolid3d otherSolid)
        {
            // A non-CfSolid3d argument becomes null through the "as" cast, just as it does in
            // BooleanOperation.
            return CheckInterference(otherSolid as CfSolid3d);
        }

        /// <summary>
        /// Cleans the solid (removing small edge, merging two close faces).
        /// </summary>
        public void CleanBody()
        {
            // Cleaning rewrites the body, so write access is required.
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Write))
                thisSolidAccessor.WrappedDBObject.CleanBody();
        }

        /// <summary>
        /// Perform an offset operation on the surface of this 3D solid. 
        /// </summary>
        /// <param name="offsetDistance">Offset distance</param>
        public void OffsetBody(double offsetDistance)
        {
            // The offset is applied in place to this solid's surface, and the accessor is held for
            // write only while the call runs.
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Write))
                thisSolidAccessor.WrappedDBObject.OffsetBody(offsetDistance);
        }

        /// <summary>
        /// Separates a composite 3D solid into its components.
        /// </summary>
        /// <returns>The 3D solids into which the composite 3D solid is separate.</returns>
        ISolid3d[] ISolid3d.SeparateBody()
        {
            // This is an explicit interface implementation, so it is reachable only through an
            // ISolid3d reference. The solid is opened for write because separating may change the
            // composite body itself.
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Write))
                return thisSolidAccessor.WrappedDBObject.SeparateBody();
        }

        /// <summary>
        /// Slices the current solid by the specified plane and leaves the half of the solid that lies above the slicing plane in the relation to its normal.
        /// </summary>
        /// <param name="plane">The slicing plane. The normal of the plane pointing away from the solid to be sliced.</param>
        public void Slice(GePlane plane)
        {
            // Slicing discards part of this solid in place, so the solid is opened for write.
            using (CfDBObjectAccessor<CfSolid3d, ISolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Write))
                thisSolidAccessor.WrappedDBObject.Slice(plane);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the overall surface area of this 3D solid.
        /// </summary>
        public double Area
        {
            get
            {
                // The extra accessor flags are passed only by the Area and IsNull getters. No
                // other operation in these files uses them.
                using (CfDBObjectAccessor<CfSolid3d, ISolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Read, true, true))
                    return thisSolidAccessor.WrappedDBObject.Area;
            }
        }

        /// <summary>
        /// Indicates whether this 3D solid is null.
        /// </summary>
        public bool IsNull
        {
            get
            {
                // This uses the same read-access flags as Area.
                using (CfDBObjectAccessor<CfSolid3d, ISolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfSolid3d, ISolid3d>(this, AccessMode.Read, true, true))
                    return thisSolidAccessor.WrappedDBObject.IsNull;
            }
        }

        #endregion
    }
}
