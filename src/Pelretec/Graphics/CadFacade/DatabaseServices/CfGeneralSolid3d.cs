using System;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// Class represents 3D general solid in DatabaseServices.
	/// </summary>
    public class CfGeneralSolid3d : CfSolid3d, IGeneralSolid3d
    {
        #region Constructor

        /// <summary>
        /// Default constructor. Create a new CfGeneralSolid3d object wrapping a newly created 3D solid.
        /// </summary>
        public CfGeneralSolid3d()
            : this(Application.Instance.DBObjectFactory.CreateSolid3d())
        {
        }

        /// <summary>
        /// Default constructor. Create a new CfGeneralSolid3d object with specified interface wrapper.
        /// </summary>
        /// <param name="wrappee">Provides the IGeneralSolid3d interface wrapper for the new CfGeneralSolid3d object.</param>
        public CfGeneralSolid3d(IGeneralSolid3d wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Default constructor. Wrap specified IGeneralSolid3d object.
        /// </summary>
        /// <param name="wrappee">Provides the object to be wrapped.</param>
        public CfGeneralSolid3d(IObjectId wrappee)
            : base(wrappee)
        {
        }

        #endregion
        #region Public functions.

        /// <summary>
        /// Clone the current object and return the compared object to it.
        /// </summary>
        /// <returns>A compared object to the current object.</returns>
        public override object Clone()
        {
            // The clone wraps a copy of the underlying database object, so the result is a new
            // wrapper and not one that shares this wrapper's object.
            return new CfGeneralSolid3d(this.CloneWrappedDBObject() as IGeneralSolid3d);
        }

        /// <summary>
        /// Create a Box using the specified parameters.
        /// </summary>
        /// <param name="pos">Position of the box.</param>
        /// <param name="lengthAlongX">Length of box along X</param>
        /// <param name="lengthAlongY">Length of box along Y </param>
        /// <param name="lengthAlongZ">Length of box along z</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool CreateBox(GeGeneralCoordinateSystem3d pos, double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            // The transform from pos to WCS is computed before the box is built. The box is
            // created at the entity origin and then moved into place.
            GeTransformation3d transform = GeTransformation3d.Transformation(pos, GeGeneralCoordinateSystem3d.WCS);
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
            {
                // This calls the interface overload on the wrapped object directly, so the
                // ModelingLimit checks in this class's own CreateBox(double, double, double) are
                // skipped on this path.
                if (thisSolidAccessor.WrappedDBObject.CreateBox(lengthAlongX, lengthAlongY, lengthAlongZ))
                {
                    // The transform is applied only after creation succeeds. On failure the solid
                    // is left untransformed and false is returned.
                    thisSolidAccessor.WrappedDBObject.Transform(transform);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Create a Frustum using the specified parameters.
        /// </summary>
        /// <param name="pos">Position of the Frustum.</param>
        /// <param name="height">Height of Frustum along z axis.</param>
        /// <param name="radiusAlongX">Radius along x axis of the base of the Frustum.</param>
        /// <param name="radiusAlongY">Radius along y axis of the base of the Frustum.</param>
        /// <param name="topRadius">Radius of the top of the Frustum.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool CreateFrustum(GeGeneralCoordinateSystem3d pos, double height, double radiusAlongX, double radiusAlongY, double topRadius)
        {
            // The frustum is built around the origin and then placed by the transform from pos to
            // WCS.
            GeTransformation3d transform = GeTransformation3d.Transformation(pos, GeGeneralCoordinateSystem3d.WCS);
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
            {
                // This bypasses the length checks in this class's CreateFrustum(double, double,
                // double, double), just as CreateBox above does.
                if (thisSolidAccessor.WrappedDBObject.CreateFrustum(height, radiusAlongX, radiusAlongY, topRadius))
                {
                    thisSolidAccessor.WrappedDBObject.Transform(transform);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Create a Sphere using the specified parameters.
        /// </summary>
        /// <param name="pos">Position of the sphere</param>
        /// <param name="radius">radius of the sphere</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool CreateSphere(GePoint3d pos, double radius)
        {
            // A non-positive radius returns false before any write access is taken. Unlike the
            // other positioned builders, this one checks its argument here.
            if (radius > 0)
            {
                // Only a translation is needed, because a sphere looks the same under any
                // rotation. For example, pos (1,2,3) gives a shift of (1,2,3) from the origin.
                GeTransformation3d transform = GeTransformation3d.Translation(pos - GePoint3d.Origin);
                using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
                {
                    if (thisSolidAccessor.WrappedDBObject.CreateSphere(radius))
                    {
                        thisSolidAccessor.WrappedDBObject.Transform(transform);
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Create a Torus using the specified parameters.
        /// </summary>
        /// <param name="pos">Position of the torus</param>
        /// <param name="majorRadius">major radius of the torus</param>
        /// <param name="minorRadius">minor radius of the torus</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool CreateTorus(GeAxis3d pos, double majorRadius, double minorRadius)
        {
            // The axis is turned into a coordinate system so the torus, built around the entity Z
            // axis, lines up with pos.
            GeTransformation3d transform = GeTransformation3d.Transformation(new GeGeneralCoordinateSystem3d(pos), GeGeneralCoordinateSystem3d.WCS);
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
            {
                if (thisSolidAccessor.WrappedDBObject.CreateTorus(majorRadius, minorRadius))
                {
                    thisSolidAccessor.WrappedDBObject.Transform(transform);
                    return true;
                }
                return false;
            }

        }

        /// <summary>
        /// Create a Wedge using the specified parameters.
        /// </summary>
        /// <param name="pos">Position of the wedge.</param>
        /// <param name="lengthAlongX">Length of box along X.</param>
        /// <param name="lengthAlongY">Length of box along Y.</param>
        /// <param name="lengthAlongZ">Length of box along Z.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool CreateWedge(GeGeneralCoordinateSystem3d pos, double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            // The wedge is built at the entity origin and then placed by the transform from pos to
            // WCS. As with the box, the transform is applied only if creation succeeds.
            GeTransformation3d transform = GeTransformation3d.Transformation(pos, GeGeneralCoordinateSystem3d.WCS);
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
            {
                if (thisSolidAccessor.WrappedDBObject.CreateWedge(lengthAlongX, lengthAlongY, lengthAlongZ))
                {
                    thisSolidAccessor.WrappedDBObject.Transform(transform);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Extrudes a 3D solid from the specified closed curve.
        /// </summary>
        /// <param name="closedCurve">Closed curve to be extruded.</param>
        /// <param name="height">Height of exturded area.</param>
        /// <param name="taperAngle">The angle between the wall tangent and the extruded æxisæ, measured in radians.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool Extrude(CfCurve closedCurve, double height, double taperAngle)
        {
            // The solid is opened for write, while the profile curve is only read and is left
            // unchanged.
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
            using (CfDBObjectAccessor<CfCurve, IDBCurve> closedCurveAccessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(closedCurve, AccessMode.Read))
                return thisSolidAccessor.WrappedDBObject.Extrude(closedCurveAccessor.WrappedDBObject, height, taperAngle);
        }

        /// <summary>
        /// Extrudes a 3D solid from the specified closed curve along a planar path.
        /// </summary>
        /// <param name="closedCurve">Closed curve to be extruded.</param>
        /// <param name="path">Path along which to extrude the curve.</param>
        /// <param name="taperAngle">The angle between the wall tangent and the extruded æxisæ, measured in radians.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool ExtrudeAlongPath(CfCurve closedCurve, CfCurve path, double taperAngle)
        {
            // Both the profile and the path are opened for read, and only this solid is written.
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
            using (CfDBObjectAccessor<CfCurve, IDBCurve> closedCurveAccessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(closedCurve, AccessMode.Read))
            using (CfDBObjectAccessor<CfCurve, IDBCurve> pathCurveAccessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(path, AccessMode.Read))
                return thisSolidAccessor.WrappedDBObject.ExtrudeAlongPath(closedCurveAccessor.WrappedDBObject, pathCurveAccessor.WrappedDBObject, taperAngle);
        }

        /// <summary>
        /// Revolve a 3D solid from the specified closed curve .
        /// </summary>
        /// <param name="closedCurve">Closed curve to be revolved.</param>
        /// <param name="axis">Axis around which to revolve the curve.</param>
        /// <param name="angleOfRevolution">Angle of revolution.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool Revolve(CfCurve closedCurve, GeAxis3d axis, double angleOfRevolution)
        {
            // The axis is a plain geometry value, so only the curve needs an accessor.
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
            using (CfDBObjectAccessor<CfCurve, IDBCurve> closedCurveAccessor = new CfDBObjectAccessor<CfCurve, IDBCurve>(closedCurve, AccessMode.Read))
                return thisSolidAccessor.WrappedDBObject.Revolve(closedCurveAccessor.WrappedDBObject, axis, angleOfRevolution);
        }

        #endregion
        #region Properties

        internal IGeneralSolid3d WrappedSolid3d
        {
            get { return WrappedDBObject as IGeneralSolid3d; }
        }

        #endregion

        #region IGeneralSolid3d Members

        /// <summary>
        /// Creates a box.
        /// </summary>
        /// <param name="lengthAlongX">Length of the box in the X direction of the 3D solid¡¯s Entity Coordinate System.</param>
        /// <param name="lengthAlongY">Length of the box in the Y direction of the 3D solid¡¯s Entity Coordinate System.</param>
        /// <param name="lengthAlongZ">Length of the box in the Z direction of the 3D solid¡¯s Entity Coordinate System.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool CreateBox(double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            // All three lengths must pass ModelingLimit.IsValidLength, or false is returned before
            // the solid is opened for write.
            if (!ModelingLimit.IsValidLength(lengthAlongX) || !ModelingLimit.IsValidLength(lengthAlongY) || !ModelingLimit.IsValidLength(lengthAlongZ))
                return false;

            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
                return thisSolidAccessor.WrappedDBObject.CreateBox(lengthAlongX, lengthAlongY, lengthAlongZ);
        }

        /// <summary>
        /// Creates a frustum.
        /// </summary>
        /// <param name="height">Height of the frustum in the Z direction of the 3D solid¡¯s Entity Coordinate System).</param>
        /// <param name="radiusAlongX">Radius of the frustum in the X direction of the 3D solid¡¯s Entity Coordinate System.</param>
        /// <param name="radiusAlongY">Radius of the frustum in the Y direction of the 3D solid¡¯s Entity Coordinate System.</param>
        /// <param name="topRadius">Radius of the top.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool CreateFrustum(double height, double radiusAlongX, double radiusAlongY, double topRadius)
        {
            // The "&&" binds tighter than "||", so this reads: height is invalid, or (either base
            // radius is invalid and topRadius is invalid). A single invalid base radius therefore
            // passes while topRadius is valid.
            if (!ModelingLimit.IsValidLength(height) || (!ModelingLimit.IsValidLength(radiusAlongX) ||
                !ModelingLimit.IsValidLength(radiusAlongY)) && !ModelingLimit.IsValidLength(topRadius))
                return false;

            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
                return thisSolidAccessor.WrappedDBObject.CreateFrustum(height, radiusAlongX, radiusAlongY, topRadius);
        }

        /// <summary>
        /// Creates a pyramid.
        /// </summary>
        /// <param name="height">Height of the pyramid in the Z direction of the 3D solid¡¯s Entity Coordinate System).</param>
        /// <param name="sides">Number of sides in the base of the pyramid.</param>
        /// <param name="radius">Radius describing the circle surrounding the base of the pyramid.</param>
        /// <param name="topRadius">Radius describing the circle surrounding the top of the pyramid.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool CreatePyramid(double height, int sides, double radius, double topRadius)
        {
            // A base with fewer than three sides cannot enclose a polygon, so it is rejected
            // before any length is checked.
            if (sides < 3)
                return false;
            // The height and radius must pass the length check, and the top radius too unless it is
            // zero, so the pyramid may end in an apex.
            bool bValidLength = ModelingLimit.IsValidLength(height) &&
                ModelingLimit.IsValidLength(radius) && (topRadius == 0 || ModelingLimit.IsValidLength(topRadius));
            if (!bValidLength)
                return false;

            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
                return thisSolidAccessor.WrappedDBObject.CreatePyramid(height, sides, radius, topRadius);
        }

        /// <summary>
        /// Creates a sphere
        /// </summary>
        /// <param name="radius">Radius of the sphere.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool CreateSphere(double radius)
        {
            if (!ModelingLimit.IsValidLength(radius))
                return false;

            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
                return thisSolidAccessor.WrappedDBObject.CreateSphere(radius);
        }

        /// <summary>
        /// Creates a torus.
        /// </summary>
        /// <param name="majorRadius">Major radius, the distance between the center of the torus and the center of the tube.</param>
        /// <param name="minorRadius">Minor radius, the radius of the tube.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool CreateTorus(double majorRadius, double minorRadius)
        {
            // The tube radius must always be a valid length, whatever sign majorRadius has.
            if (!ModelingLimit.IsValidLength(minorRadius))
                return false;
            // A negative majorRadius is accepted, but then the tube radius must exceed
            // |majorRadius| by more than LengthPrecision. For example, major -2 requires minor > 2
            // + LengthPrecision.
            if (majorRadius < 0)
            {
                if (!ModelingLimit.IsValidLength(Math.Abs(majorRadius)) || minorRadius <= Math.Abs(majorRadius) + ModelingLimit.LengthPrecision)
                    return false;
            }
            else
            {
                // For a non-negative majorRadius the rule is reversed: major must exceed minor +
                // LengthPrecision. For example, minor 1 requires major > 1 + LengthPrecision, so
                // major 1 is rejected.
                if (!ModelingLimit.IsValidLength(majorRadius) || majorRadius <= minorRadius + ModelingLimit.LengthPrecision)
                    return false;
            }

            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
                return thisSolidAccessor.WrappedDBObject.CreateTorus(majorRadius, minorRadius);
        }

        /// <summary>
        /// Creates a wedge.
        /// </summary>
        /// <param name="lengthAlongX">Length of the Wedge in the X direction of the 3D solid¡¯s Entity Coordinate System.</param>
        /// <param name="lengthAlongY">Length of the Wedge in the Y direction of the 3D solid¡¯s Entity Coordinate System.</param>
        /// <param name="lengthAlongZ">Length of the Wedge in the Z direction of the 3D solid¡¯s Entity Coordinate System.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool CreateWedge(double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            // This uses the same rule as CreateBox: each of the three lengths must be valid.
            if (!ModelingLimit.IsValidLength(lengthAlongX) || !ModelingLimit.IsValidLength(lengthAlongY) || !ModelingLimit.IsValidLength(lengthAlongZ))
                return false;

            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
                return thisSolidAccessor.WrappedDBObject.CreateWedge(lengthAlongX, lengthAlongY, lengthAlongZ);
        }

        /// <summary>
        /// Extrudes a 3D solid from the specified closed curve.
        /// </summary>
        /// <param name="closedCurve">Closed curve to be extruded.</param>
        /// <param name="height">Height of exturded area.</param>
        /// <param name="taperAngle">The angle between the wall tangent and the extruded æxisæ, measured in radians.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool Extrude(IDBCurve closedCurve, double height, double taperAngle)
        {
            // A curve that is not a CfCurve becomes null through the "as" cast and is passed on as
            // the profile.
            return Extrude(closedCurve as CfCurve, height, taperAngle);
        }

        /// <summary>
        /// Extrudes a 3D solid from the specified closed curve along a planar path.
        /// </summary>
        /// <param name="closedCurve">Closed curve to be extruded.</param>
        /// <param name="path">Path along which to extrude the curve.</param>
        /// <param name="taperAngle">The angle between the wall tangent and the extruded æxisæ, measured in radians.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool ExtrudeAlongPath(IDBCurve closedCurve, IDBCurve path, double taperAngle)
        {
            // Each argument is cast separately, so either one can become null on its own.
            return ExtrudeAlongPath(closedCurve as CfCurve, path as CfCurve, taperAngle);
        }

        /// <summary>
        /// Revolve a 3D solid from the specified closed curve .
        /// </summary>
        /// <param name="closedCurve">Closed curve to be revolved.</param>
        /// <param name="axis">Axis around which to revolve the curve.</param>
        /// <param name="angleOfRevolution">Angle of revolution.</param>
        /// <returns>Returns true if the operation succeeded, otherwise returns false.</returns>
        public bool Revolve(IDBCurve closedCurve, GeAxis3d axis, double angleOfRevolution)
        {
            return Revolve(closedCurve as CfCurve, axis, angleOfRevolution);
        }

        /// <summary>
        /// brepData is passed through untyped, so its format is defined only by the wrapped object.
        /// </summary>
        public bool CreateBrep(object brepData)
        {
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
                return thisSolidAccessor.WrappedDBObject.CreateBrep(brepData);
        }

        /// <summary>
        /// The transform is applied whether or not CreateBrep succeeds, and the result is returned
        /// afterwards. On failure, false is returned but the solid has still been transformed.
        /// </summary>
        public bool CreateBrep(GeGeneralCoordinateSystem3d pos, object brepData)
        {
            GeTransformation3d transform = GeTransformation3d.Transformation(pos, GeGeneralCoordinateSystem3d.WCS);
            using (CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d> thisSolidAccessor = new CfDBObjectAccessor<CfGeneralSolid3d, IGeneralSolid3d>(this, AccessMode.Write))
            {
                bool retVal = thisSolidAccessor.WrappedDBObject.CreateBrep(brepData);
                thisSolidAccessor.WrappedDBObject.Transform(transform);
                return retVal;
            }
        }

        #endregion
    }
}
