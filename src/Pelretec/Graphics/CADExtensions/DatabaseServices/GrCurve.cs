/*
 * Adapts a CAD curve object to the GrEntity wrapper hierarchy. The static ConvertFrom overloads
 * pick a concrete Gr subclass from either a CAD-side curve interface or a geometric-model entity.
 * The instance members pass curve queries and edits on to the wrapped curve held by the base
 * class. Subclasses supply that wrapped object through the protected constructors, and the members
 * here read it back through WrappedCurve.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrCurve : GrEntity, IDBCurve
    {
        #region Static Factory Methods

        /// <summary>
        /// Type tests run in order and the first match wins, so an object implementing more than
        /// one of these interfaces gets the earliest listed wrapper. Any other curve type, or null,
        /// yields null rather than an exception.
        /// </summary>
        public static GrCurve ConvertFrom(IDBCurve wrappee)
        {
            if (wrappee is IDBLine) { return new GrLine(wrappee as IDBLine); }
            if (wrappee is IDBCircle) { return new GrCircle(wrappee as IDBCircle); }
            if (wrappee is IDBArc) { return new GrArc(wrappee as IDBArc); }
            if (wrappee is IDBEllipse) { return new GrEllipse(wrappee as IDBEllipse); }
            if (wrappee is IDBLightweightPolyline2d) { return new GrLightweightPolyline2d(wrappee as IDBLightweightPolyline2d); }
            if (wrappee is IPolyline3d) { return new GrPolyline3d(wrappee as IPolyline3d); }

            return null;
        }

        /// <summary>
        /// Maps geometric-model entities to wrappers: a GmPolyline becomes a lightweight 2D
        /// polyline and a Gm3dPolyline a 3D polyline. Entities of any other type, or null, give
        /// null, so callers must check the result.
        /// </summary>
        public static GrCurve ConvertFrom(GmEntity geomDef)
        {
            if (geomDef is GmLine) { return new GrLine(geomDef as GmLine); }
            if (geomDef is GmArc) { return new GrArc(geomDef as GmArc); }
            if (geomDef is GmPolyline) { return new GrLightweightPolyline2d(geomDef as GmPolyline); }
            if (geomDef is Gm3dPolyline) { return new GrPolyline3d(geomDef as Gm3dPolyline); }

            return null;
        }

        #endregion

        #region Implementation of IDBCurve

        /// <summary>
        /// Each member in this region passes its arguments straight to WrappedCurve and returns its
        /// result unchanged; if the wrapped entity is not an IDBCurve, WrappedCurve is null and
        /// these calls throw NullReferenceException.
        /// </summary>
        public void Extend(double newParameter) { WrappedCurve.Extend(newParameter); }

        public void Extend(bool extendStart, GePoint3d toPoint) { WrappedCurve.Extend(extendStart, toPoint); }

        public double GetDistanceAtParameter(double value) { return WrappedCurve.GetDistanceAtParameter(value); }

        public double GetDistAtPoint(GePoint3d point) { return WrappedCurve.GetDistAtPoint(point); }

        public double GetParameterAtDistance(double dist) { return WrappedCurve.GetParameterAtDistance(dist); }

        public double GetParameterAtPoint(GePoint3d point) { return WrappedCurve.GetParameterAtPoint(point); }

        public GePoint3d GetPointAtDist(double value) { return WrappedCurve.GetPointAtDist(value); }

        public GePoint3d GetPointAtParameter(double value) { return WrappedCurve.GetPointAtParameter(value); }

        public GePoint3d GetClosestPointTo(GePoint3d givenPoint, bool extend) { return WrappedCurve.GetClosestPointTo(givenPoint, extend); }

        public GePoint3d GetClosestPointTo(GePoint3d givenPoint, GeVector3d direction, bool extend) { return WrappedCurve.GetClosestPointTo(givenPoint, direction, extend); }

        public GeVector3d GetFirstDerivative(double value) { return WrappedCurve.GetFirstDerivative(value); }

        public GeVector3d GetFirstDerivative(GePoint3d point) { return WrappedCurve.GetFirstDerivative(point); }

        public GeVector3d GetSecondDerivative(double value) { return WrappedCurve.GetSecondDerivative(value); }

        public GeVector3d GetSecondDerivative(GePoint3d point) { return WrappedCurve.GetSecondDerivative(point); }

        /// <summary>
        /// Closed is read-only through this wrapper: reading forwards to the wrapped curve, while
        /// assigning always throws NotSupportedException.
        /// </summary>
        public bool Closed { get { return WrappedCurve.Closed; } set { throw new NotSupportedException(); } }

        public bool IsPeriodic { get { return WrappedCurve.IsPeriodic; } }

        public double Area { get { return WrappedCurve.Area; } }

        public double StartParam { get { return WrappedCurve.StartParam; } }

        public double EndParam { get { return WrappedCurve.EndParam; } }

        /// <summary>
        /// Unlike Closed, the endpoint setters write through to the wrapped curve; GrLine relies on
        /// this to push its geometric definition into the CAD object.
        /// </summary>
        public GePoint3d StartPoint { get { return WrappedCurve.StartPoint; } set { WrappedCurve.StartPoint = value; } }

        public GePoint3d EndPoint { get { return WrappedCurve.EndPoint; } set { WrappedCurve.EndPoint = value; } }

        public IDBCurve GetOrthoProjectedCurve(GePlane planeToProjectOn) { return WrappedCurve.GetOrthoProjectedCurve(planeToProjectOn); }

        public IDBCurve GetProjectedCurve(GePlane planeToProjectOn, GeVector3d projectionDirection) { return WrappedCurve.GetProjectedCurve(planeToProjectOn, projectionDirection); }

        public IDBObjectCollection GetOffsetCurves(double offsetDist) { return WrappedCurve.GetOffsetCurves(offsetDist); }

        public IDBObjectCollection GetOffsetCurvesGivenPlaneNormal(GeVector3d normal, double offsetDist) { return WrappedCurve.GetOffsetCurvesGivenPlaneNormal(normal, offsetDist); }

        public IDBObjectCollection GetSplitCurves(double[] value) { return WrappedCurve.GetSplitCurves(value); }

        public IDBObjectCollection GetSplitCurves(IList<GePoint3d> points) { return WrappedCurve.GetSplitCurves(points); }

        #endregion

        /// <summary>
        /// The overloads match those of GrEntity: wrap an existing CAD curve, start from a
        /// geometric definition alone, or pair both.
        /// </summary>
        protected GrCurve(IDBCurve wrappee) : base(wrappee) { }
        protected GrCurve(GmEntity geomDef) : base(geomDef) { }
        protected GrCurve(GmEntity geomDef, IDBCurve wrappee) : base(geomDef, wrappee) { }
        protected GrCurve() { }

        /// <summary>
        /// Uses an as-cast, so it is null rather than throwing when the wrapped entity is absent or
        /// not a curve.
        /// </summary>
        protected IDBCurve WrappedCurve { get { return WrappedEntity as IDBCurve; } }
    }
}
