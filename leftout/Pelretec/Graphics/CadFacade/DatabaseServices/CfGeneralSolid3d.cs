/*
 * Builds and reshapes a wrapped 3D solid through the wrapped IGeneralSolid3d object. Each
 * operation opens this wrapper through a CfDBObjectAccessor in write mode, forwards to the
 * same-named method on the wrapped object, and disposes the accessor when the using block ends,
 * including on early returns. The unpositioned IGeneralSolid3d overloads screen their sizes with
 * ModelingLimit before forwarding. The positioned overloads build the primitive in its local frame
 * and then apply a transformation from the given coordinate system to WCS. The interface methods
 * that take IDBCurve convert their arguments to CfCurve and call the CfCurve overloads, so curve
 * inputs are always reached through their own read-mode accessors.
 */
#region

using System;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

#endregion

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Wraps a managed object that represents a GeGeneralSolid3d
    /// </summary>
    public class CfGeneralSolid3d : CfSolid3d, IGeneralSolid3d
    {
        #region Constructors
        /// <summary>
        /// Create a CfGeneralSolid3d instance that wraps a new instance of 
        /// a managed type that implements the IGeneralSolid3d interface
        /// </summary>
        public CfGeneralSolid3d()
            : this(Application.Instance.DBObjectFactory.CreateSolid3d())
        { }

        /// <summary>
        /// Create a CfGeneralSolid3d instance that wraps an existing managed 
        /// type that implements the IGeneralSolid3d interface
        /// </summary>
        /// <param name="wrappee">The object to be wrapped by the CfGeneralSolid3d</param>
        public CfGeneralSolid3d(IGeneralSolid3d wrappee)
            : base(wrappee)
        { }

        /// <summary>
        /// Create a CfGeneralSolid3d instance that wraps an object that implements the IObjectId interface
        /// </summary>
        /// <param name="wrappee">The object to be wrapped by the CfGeneralSolid3d</param>
        public CfGeneralSolid3d(IObjectId wrappee)
            : base(wrappee)
        { }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Create a copy of the current CfGeneralSolid3d instance
        /// </summary>
        public override object Clone()
        {
            // Wraps the copy returned by CloneWrappedDBObject; the as cast gives a wrapper around
            // null if that copy does not implement IGeneralSolid3d.
            return new CfGeneralSolid3d(CloneWrappedDBObject() as IGeneralSolid3d);
        }
        #endregion

        #region CfGeneralSolid3d Members
        /// <summary>
        /// Calls CreateBox on the wrapped object directly, so the ModelingLimit checks in this
        /// class's unpositioned CreateBox are not run here and the wrapped object alone decides
        /// whether the sizes are accepted.
        /// </summary>
        public bool CreateBox(GeGeneralCoordinateSystem3d pos, double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            // The transformation is computed before the accessor is opened and is only applied if
            // the box is built, so a failed build leaves the solid untransformed.
            GeTransformation3d t = GeTransformation3d.Transformation(pos, GeGeneralCoordinateSystem3d.WCS);
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> accessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                if (accessor.WrappedDBObject.CreateBox(lengthAlongX, lengthAlongY, lengthAlongZ)) {
                    accessor.WrappedDBObject.Transform(t);
                    return true;
                }
                return false;
            }
        }
        
        /// <summary>
        /// Same build-then-transform order as CreateBox; the frustum is made in the local frame of
        /// pos and moved into WCS only when CreateFrustum returns true.
        /// </summary>
        public bool CreateFrustum(GeGeneralCoordinateSystem3d pos, double height, double radiusAlongX, double radiusAlongY, double topRadius)
        {
            GeTransformation3d t = GeTransformation3d.Transformation(pos, GeGeneralCoordinateSystem3d.WCS);
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> accessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                if (accessor.WrappedDBObject.CreateFrustum(height, radiusAlongX, radiusAlongY, topRadius)) {
                    accessor.WrappedDBObject.Transform(t);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Only a translation is needed because a sphere built at the origin has no orientation to
        /// set; for example pos (5,0,2) moves the center from the origin to (5,0,2).
        /// </summary>
        public bool CreateSphere(GePoint3d pos, double radius)
        {
            // The only screen on this path is radius > 0; zero or negative radii return false
            // without opening the accessor.
            if (radius > 0) {
                GeTransformation3d t = GeTransformation3d.Translation(pos-GePoint3d.Origin);
                using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> accessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                    if (accessor.WrappedDBObject.CreateSphere(radius)) {
                        accessor.WrappedDBObject.Transform(t);
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// The axis is turned into a full coordinate system so the torus built around the local Z
        /// axis ends up around the given axis.
        /// </summary>
        public bool CreateTorus(GeAxis3d pos, double majorRadius, double minorRadius)
        {
            GeTransformation3d t = GeTransformation3d.Transformation(new GeGeneralCoordinateSystem3d(pos), GeGeneralCoordinateSystem3d.WCS);
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> accessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                if (accessor.WrappedDBObject.CreateTorus(majorRadius, minorRadius)) {
                    accessor.WrappedDBObject.Transform(t);
                    return true;
                }
                return false;
            }
        }

        public bool CreateWedge(GeGeneralCoordinateSystem3d pos, double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            GeTransformation3d t = GeTransformation3d.Transformation(pos, GeGeneralCoordinateSystem3d.WCS);
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> accessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                if (accessor.WrappedDBObject.CreateWedge(lengthAlongX, lengthAlongY, lengthAlongZ)) {
                    accessor.WrappedDBObject.Transform(t);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Opens this solid for write and the profile curve for read; the nested accessors are
        /// disposed in reverse order when the call returns.
        /// </summary>
        public bool Extrude(CfCurve closedCurve, double height, double taperAngle)
        {
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> obj = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                using (CfDBObjectAccessor<CfCurve, IDBCurve> curve = new CfDBObjectAccessor<CfCurve, IDBCurve>(closedCurve, AccessMode.kForRead)) {
                    return obj.WrappedDBObject.Extrude(curve.WrappedDBObject, height, taperAngle);
                }
            }
        }

        /// <summary>
        /// Three accessors are held open at once, one for this solid in write mode and one each for
        /// the profile and the path in read mode.
        /// </summary>
        public bool ExtrudeAlongPath(CfCurve closedCurve, CfCurve path, double taperAngle)
        {
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> obj = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                using (CfDBObjectAccessor<CfCurve, IDBCurve> curve = new CfDBObjectAccessor<CfCurve, IDBCurve>(closedCurve, AccessMode.kForRead)) {
                    using (CfDBObjectAccessor<CfCurve, IDBCurve> pat = new CfDBObjectAccessor<CfCurve, IDBCurve>(path, AccessMode.kForRead)) {
                        return obj.WrappedDBObject.ExtrudeAlongPath(curve.WrappedDBObject, pat.WrappedDBObject, taperAngle);
                    }
                }
            }
        }

        /// <summary>
        /// The axis is passed through unchanged, so it is taken as given in WCS; no transformation
        /// is applied after the revolve.
        /// </summary>
        public bool Revolve(CfCurve closedCurve, GeAxis3d axis, double angleOfRevolution)
        {
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> obj = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                using (CfDBObjectAccessor<CfCurve, IDBCurve> curve = new CfDBObjectAccessor<CfCurve, IDBCurve>(closedCurve, AccessMode.kForRead)) {
                    return obj.WrappedDBObject.Revolve(curve.WrappedDBObject, axis, angleOfRevolution);
                }
            }
        }

        #endregion

        #region Internal properties

        /// <summary>
        /// The object wrapped by the current CfGeneralSolid3d instance
        /// </summary>
        internal IGeneralSolid3d WrappedSolid3d
        {
            // Returns null if the wrapped object does not implement IGeneralSolid3d.
            get { return WrappedDBObject as IGeneralSolid3d; }
        }

        #endregion

        #region IGeneralSolid3d Implementation

        #region IGeneralSolid3d Members

        /// <summary>
        /// All three edge lengths must pass ModelingLimit.IsValidLength; if any fails, false is
        /// returned and the accessor is never opened, so the solid is left as it was.
        /// </summary>
        public bool CreateBox(double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            if (ModelingLimit.IsValidLength(lengthAlongX) && ModelingLimit.IsValidLength(lengthAlongY) &&
                ModelingLimit.IsValidLength(lengthAlongZ)) {
                using (
                    CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> accessor =
                        new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                    return accessor.WrappedDBObject.CreateBox(lengthAlongX, lengthAlongY, lengthAlongZ);
                }
            }

            return false;
        }

        public bool CreateFrustum(double height, double radiusAlongX, double radiusAlongY, double topRadius)
        {
            // Height must be valid, and either both base radii are valid or the top radius is
            // valid; base radii that fail the check are accepted as long as topRadius passes, and
            // the reverse also holds.
            if (ModelingLimit.IsValidLength(height) &&
                ((ModelingLimit.IsValidLength(radiusAlongX) && ModelingLimit.IsValidLength(radiusAlongY)) ||
                ModelingLimit.IsValidLength(topRadius))) {
                using (
                    CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> accessor =
                        new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                    return accessor.WrappedDBObject.CreateFrustum(height, radiusAlongX, radiusAlongY, topRadius);
                }
            }

            return false;
        }

        /// <summary>
        /// Fewer than three sides returns false before any length is checked.
        /// </summary>
        public bool CreatePyramid(double height, int sides, double radius, double topRadius)
        {
            if (sides >= 3) {
                // The radius must be valid; the top radius must be valid or zero, so the pyramid may end in an apex.
                if (ModelingLimit.IsValidLength(height) && ModelingLimit.IsValidLength(radius) &&
                    (topRadius == 0 || ModelingLimit.IsValidLength(topRadius))) {
                    using (
                        CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> accessor =
                            new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                        return accessor.WrappedDBObject.CreatePyramid(height, sides, radius, topRadius);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// An invalid radius returns false without opening the solid for write.
        /// </summary>
        public bool CreateSphere(double radius)
        {
            if (ModelingLimit.IsValidLength(radius)) {
                using (
                    CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> accessor =
                        new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                    return accessor.WrappedDBObject.CreateSphere(radius);
                }
            }

            return false;
        }

        /// <summary>
        /// The minor radius is checked first; the sign of majorRadius then picks which of the two
        /// rules below applies.
        /// </summary>
        public bool CreateTorus(double majorRadius, double minorRadius)
        {
            if (ModelingLimit.IsValidLength(minorRadius)) {
                // With a negative major radius its absolute value must be a valid length and the
                // minor radius must exceed it by more than LengthPrecision; for example major -2
                // with minor 3 passes, while major -2 with minor 2 fails.
                if (majorRadius < 0) {
                    if (!ModelingLimit.IsValidLength(Math.Abs(majorRadius)) ||
                        minorRadius <= (Math.Abs(majorRadius) + ModelingLimit.LengthPrecision)) {
                        return false;
                    }
                } else if (!ModelingLimit.IsValidLength(majorRadius) ||
                           majorRadius <= (minorRadius + ModelingLimit.LengthPrecision)) {
                    // Reached for a non-negative major radius that is not a valid length or is not
                    // larger than the minor radius by more than LengthPrecision; for example major
                    // 10 with minor 2 builds, while major 2 with minor 2 returns false.
                    return false;
                }

                using (
                    CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> accessor =
                        new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                    return accessor.WrappedDBObject.CreateTorus(majorRadius, minorRadius);
                }
            }

            return false;
        }

        /// <summary>
        /// Same validation as CreateBox, applied to the three wedge lengths before forwarding to
        /// the wrapped object.
        /// </summary>
        public bool CreateWedge(double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            if (ModelingLimit.IsValidLength(lengthAlongX) && ModelingLimit.IsValidLength(lengthAlongY) &&
                ModelingLimit.IsValidLength(lengthAlongZ)) {
                using (
                    CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> accessor =
                        new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                    return accessor.WrappedDBObject.CreateWedge(lengthAlongX, lengthAlongY, lengthAlongZ);
                }
            }

            return false;
        }

        public bool Extrude(IDBCurve closedCurve, double height, double taperAngle)
        {
            // The as cast only passes CfCurve wrappers through; any other IDBCurve arrives at the
            // CfCurve overload as null.
            return Extrude(closedCurve as CfCurve, height, taperAngle);
        }

        public bool ExtrudeAlongPath(IDBCurve closedCurve, IDBCurve path, double taperAngle)
        {
            // Both the profile and the path are cast separately, so either one can become null if
            // it is not a CfCurve.
            return ExtrudeAlongPath(closedCurve as CfCurve, path as CfCurve, taperAngle);
        }

        public bool Revolve(IDBCurve closedCurve, GeAxis3d axis, double angleOfRevolution)
        {
            // Forwards to the CfCurve overload, which opens the curve for read and passes the axis
            // unchanged.
            return Revolve(closedCurve as CfCurve, axis, angleOfRevolution);
        }

        /// <summary>
        /// Passes brepData straight to the wrapped object; no validation of the data is done in
        /// this class.
        /// </summary>
        public bool CreateBrep(object brepData)
        {
            using (
                CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> obj =
                    new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                if (obj.WrappedDBObject.CreateBrep(brepData)) {
                    return true;
                }
                return false;
            }
        }

        public bool CreateBrep(GeGeneralCoordinateSystem3d pos, object brepData)
        {
            GeTransformation3d t = GeTransformation3d.Transformation(pos, GeGeneralCoordinateSystem3d.WCS);
            using (
                CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> obj =
                    new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.kForWrite)) {
                // Unlike the positioned primitive builders, the transformation below is applied
                // whether or not CreateBrep succeeded, and the result is returned only after that.
                var b = obj.WrappedDBObject.CreateBrep(brepData);
                obj.WrappedDBObject.Transform(t);
                return b;
            }
        }

        #endregion

        #endregion
    }

}
