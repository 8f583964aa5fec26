/*
 * Wraps a curve object from the graphics interface layer so callers can use it through the CfCurve
 * facade and through IDBCurve. Each query or edit opens a CfDBObjectAccessor on this wrapper in
 * read or write mode, forwards the call to the accessor's WrappedDBObject, and lets the using
 * block dispose the accessor. Curve results are rewrapped through ConvertFrom, which picks a more
 * specific wrapper subclass where one matches, and collection results are rewrapped in
 * CfDBObjectCollection. The explicit IDBCurve members route back to the public methods, so both
 * entry points share the same access path.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// CfCurve
    /// </summary>
    public class CfCurve : CfEntity, Pelretec.Graphics.Interface.DatabaseServices.IDBCurve
    {
        #region Constructors

        /// <summary>
        /// Given object it is wrapping which is your own implementation of IDBCurve
        /// </summary>
        protected CfCurve(IDBCurve wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Builds the wrapper from an object id rather than from a curve instance; turning the id
        /// into an object is left to the CfEntity constructor.
        /// </summary>
        protected CfCurve(IObjectId wrappee)
            : base(wrappee)
        {
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Factory that picks the wrapper subclass matching the runtime interface of the given
        /// curve, so a projected or otherwise derived curve keeps its specific type in the facade.
        /// </summary>
        public static CfCurve ConvertFrom(IDBCurve wrappee)
        {
            // The tests run in order and the first match wins, so an object implementing more than
            // one of these interfaces gets the wrapper of the earliest test; reordering the
            // branches changes which wrapper is built. A null wrappee fails every test and reaches
            // the final fallback.
            if (wrappee is IDBLine)
            {
                return new CfLine((IDBLine)wrappee);
            }
            else if (wrappee is IDBArc)
            {
                return new CfArc((IDBArc)wrappee);
            }
            else if (wrappee is IDBCircle)
            {
                return new CfCircle((IDBCircle)wrappee);
            }
            else if (wrappee is IDBEllipse)
            {
                return new CfEllipse((IDBEllipse)wrappee);
            }
            else if (wrappee is IDBLightweightPolyline2d)
            {
                return new CfLightweightPolyline2d((IDBLightweightPolyline2d)wrappee);
            }
            else if (wrappee is IPolyline3d)
            {
                return new CfPolyline3d((IPolyline3d)wrappee);
            }
            else if (wrappee is ILeader)
            {
                return new CfLeader((ILeader)wrappee);
            }

            // Any curve type not listed above, such as a spline if one exists in the interface
            // layer, gets the generic CfCurve wrapper with only the base curve operations.
            return new CfCurve(wrappee);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Opens the curve for reading, asks it for its orthogonal projection onto the plane, and
        /// wraps the returned curve through ConvertFrom.
        /// </summary>
        public CfCurve GetOrthoProjectedCurve(GePlane planeToProjectOn)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                // Wrapping happens inside the using block, so the accessor is still open while
                // ConvertFrom builds the new wrapper.
                return CfCurve.ConvertFrom(accessor.WrappedDBObject.GetOrthoProjectedCurve(planeToProjectOn));
            }
        }

        /// <summary>
        /// Same as GetOrthoProjectedCurve but projects along the given direction instead of along
        /// the plane normal.
        /// </summary>
        public CfCurve GetProjectedCurve(GePlane planeToProjectOn, GeVector3d projectionDirection)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                return CfCurve.ConvertFrom(accessor.WrappedDBObject.GetProjectedCurve(planeToProjectOn, projectionDirection));
            }
        }

        /// <summary>
        /// Returns the offset copies of this curve as a CfDBObjectCollection; the raw collection is
        /// captured inside the block and wrapped only after the accessor is disposed.
        /// </summary>
        public CfDBObjectCollection GetOffsetCurves(double offsetDist)
        {
            // Declared outside the using block so the result survives the accessor's disposal.
            IDBObjectCollection retObject = null;

            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                retObject = accessor.WrappedDBObject.GetOffsetCurves(offsetDist);
            }

            // return a database object
            return new CfDBObjectCollection(retObject);
        }

        /// <summary>
        /// Like GetOffsetCurves but passes an explicit plane normal to the wrapped curve along with
        /// the distance.
        /// </summary>
        public CfDBObjectCollection GetOffsetCurvesGivenPlaneNormal(GeVector3d normal, double offsetDist)
        {
            IDBObjectCollection retObject = null;

            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                retObject =
                    accessor.WrappedDBObject.GetOffsetCurvesGivenPlaneNormal(normal, offsetDist);
            }

            // return a database object
            return new CfDBObjectCollection(retObject);

        }

        /// <summary>
        /// Splits the curve at the given parameter values and wraps the resulting pieces; the array
        /// is passed through unchanged, so ordering and range rules are those of the wrapped curve.
        /// </summary>
        public CfDBObjectCollection GetSplitCurves(double[] value)
        {
            IDBObjectCollection retObject = null;
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                retObject = accessor.WrappedDBObject.GetSplitCurves(value);
            }
            // return a database object
            return new CfDBObjectCollection(retObject);
        }

        /// <summary>
        /// Overload that splits at points on the curve instead of at parameter values, with the
        /// same read access and wrapping steps.
        /// </summary>
        public CfDBObjectCollection GetSplitCurves(IList<GePoint3d> points)
        {
            IDBObjectCollection retObject = null;
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                retObject = accessor.WrappedDBObject.GetSplitCurves(points);
            }
            // return a database object
            return new CfDBObjectCollection(retObject);
        }

        /// <summary>
        /// Changes the curve, so the accessor is opened in write mode rather than read mode.
        /// </summary>
        public void Extend(double newParameter)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForWrite))
            {
                accessor.WrappedDBObject.Extend(newParameter);
            }
        }

        /// <summary>
        /// Extends either the start or the end of the curve to the given point, chosen by
        /// extendStart; opened for writing because the geometry changes.
        /// </summary>
        public void Extend(bool extendStart, GePoint3d toPoint)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForWrite))
            {
                accessor.WrappedDBObject.Extend(extendStart, toPoint);
            }
        }

        /// <summary>
        /// Read-only query converting a curve parameter into a distance along the curve; the
        /// accessor is disposed when the block exits, including when the call throws.
        /// </summary>
        public double GetDistanceAtParameter(double value)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                return accessor.WrappedDBObject.GetDistanceAtParameter(value);
            }
        }

        public double GetDistAtPoint(GePoint3d point)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                return accessor.WrappedDBObject.GetDistAtPoint(point);
            }
        }

        /// <summary>
        /// Inverse of GetDistanceAtParameter, forwarded as is to the wrapped curve.
        /// </summary>
        public double GetParameterAtDistance(double dist)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                return accessor.WrappedDBObject.GetParameterAtDistance(dist);
            }
        }

        public double GetParameterAtPoint(GePoint3d point)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                return accessor.WrappedDBObject.GetParameterAtPoint(point);
            }
        }

        /// <summary>
        /// Returns the point lying at the given distance along the curve.
        /// </summary>
        public GePoint3d GetPointAtDist(double value)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                return accessor.WrappedDBObject.GetPointAtDist(value);
            }
        }

        public GePoint3d GetPointAtParameter(double value)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                return accessor.WrappedDBObject.GetPointAtParameter(value);
            }
        }

        /// <summary>
        /// Finds the point on the curve nearest to givenPoint; the extend flag is passed on to the
        /// wrapped curve without change.
        /// </summary>
        public GePoint3d GetClosestPointTo(GePoint3d givenPoint, bool extend)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                return accessor.WrappedDBObject.GetClosestPointTo(givenPoint, extend);
            }
        }

        /// <summary>
        /// Overload taking a direction vector, forwarded with the point and extend flag to the
        /// wrapped curve's matching overload.
        /// </summary>
        public GePoint3d GetClosestPointTo(GePoint3d givenPoint, GeVector3d direction, bool extend)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                return accessor.WrappedDBObject.GetClosestPointTo(givenPoint, direction, extend);
            }
        }

        /// <summary>
        /// Derivative at a parameter value; the overload below takes a point on the curve instead.
        /// </summary>
        public GeVector3d GetFirstDerivative(double value)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                return accessor.WrappedDBObject.GetFirstDerivative(value);
            }
        }

        public GeVector3d GetFirstDerivative(GePoint3d point)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                return accessor.WrappedDBObject.GetFirstDerivative(point);
            }
        }

        /// <summary>
        /// Second derivative, with the same parameter and point overloads as GetFirstDerivative.
        /// </summary>
        public GeVector3d GetSecondDerivative(double value)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                return accessor.WrappedDBObject.GetSecondDerivative(value);
            }
        }

        public GeVector3d GetSecondDerivative(GePoint3d point)
        {
            using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
            {
                return accessor.WrappedDBObject.GetSecondDerivative(point);
            }
        }

        #endregion

        #region IDBCurve Members

        /// <summary>
        /// Explicit interface members return the facade wrappers typed as the interface, so callers
        /// that hold an IDBCurve still go through the accessor path and ConvertFrom.
        /// </summary>
        IDBCurve IDBCurve.GetOrthoProjectedCurve(GePlane planeToProjectOn)
        {
            return GetOrthoProjectedCurve( planeToProjectOn);
        }

        IDBCurve IDBCurve.GetProjectedCurve(GePlane planeToProjectOn, GeVector3d projectionDirection)
        {
            return GetProjectedCurve( planeToProjectOn, projectionDirection);
        }

        /// <summary>
        /// CfDBObjectCollection is returned where IDBObjectCollection is expected, which compiles
        /// only because the wrapper collection implements that interface.
        /// </summary>
        IDBObjectCollection IDBCurve.GetOffsetCurves(double offsetDist)
        {
            return GetOffsetCurves( offsetDist);
        }

        IDBObjectCollection IDBCurve.GetOffsetCurvesGivenPlaneNormal(GeVector3d normal, double offsetDist)
        {
            return GetOffsetCurvesGivenPlaneNormal( normal, offsetDist);
        }

        IDBObjectCollection IDBCurve.GetSplitCurves(double[] value)
        {
            return GetSplitCurves(value);
        }

        IDBObjectCollection IDBCurve.GetSplitCurves(IList<GePoint3d> points)
        {
            return GetSplitCurves(points);
        }

        /// <summary>
        /// Whether the curve is closed can be read but not set through this wrapper.
        /// </summary>
        public bool Closed
        {
            get
            {
                using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                    new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
                {
                    return accessor.WrappedDBObject.Closed;
                }
            }

            set
            {
                // Every attempt to set Closed throws, whether it comes through CfCurve or through
                // IDBCurve.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Read-only flag taken from the wrapped curve each time it is read, so it reflects the
        /// object's current state rather than a cached value.
        /// </summary>
        public bool IsPeriodic
        {
            get
            {
                using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                    new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
                {
                    return accessor.WrappedDBObject.IsPeriodic;
                }
            }
        }

        /// <summary>
        /// Area is computed by the wrapped curve; this wrapper adds only the read access around the
        /// call.
        /// </summary>
        public double Area
        {
            get
            {
                using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                    new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
                {
                    return accessor.WrappedDBObject.Area;
                }
            }
        }

        /// <summary>
        /// StartParam and EndParam bound the parameter range that the parameter-based queries above
        /// take.
        /// </summary>
        public double StartParam
        {
            get
            {
                using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                    new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
                {
                    return accessor.WrappedDBObject.StartParam;
                }
            }
        }

        public double EndParam
        {
            get
            {
                using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                    new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
                {
                    return accessor.WrappedDBObject.EndParam;
                }
            }
        }

        /// <summary>
        /// Getter opens for reading and setter for writing, so moving the start point edits the
        /// curve object itself.
        /// </summary>
        public GePoint3d StartPoint
        {
            get
            {
                using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                    new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
                {
                    return accessor.WrappedDBObject.StartPoint;
                }
            }

            set
            {
                using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                    new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForWrite))
                {
                    accessor.WrappedDBObject.StartPoint = value;
                }
            }
        }

        /// <summary>
        /// Mirrors StartPoint for the curve's other end, with the same read and write access modes.
        /// </summary>
        public GePoint3d EndPoint
        {
            get
            {
                using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                    new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForRead))
                {
                    return accessor.WrappedDBObject.EndPoint;
                }
            }

            set
            {
                using (CfDBObjectAccessor<CfCurve, IDBCurve> accessor =
                    new CfDBObjectAccessor<CfCurve, IDBCurve>(this, AccessMode.kForWrite))
                {
                    accessor.WrappedDBObject.EndPoint = value;
                }
            }
        }

        #endregion
    }
}
