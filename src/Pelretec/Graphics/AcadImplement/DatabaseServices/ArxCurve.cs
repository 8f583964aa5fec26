/*
 * Wraps an AutoCAD Curve behind the neutral IDBCurve interface and forwards every query and edit
 * to the host curve. Points, vectors and planes are translated with TranslatorForAcad on the way
 * in, and results are translated back on the way out. Projections create new host curves, which
 * ConvertFrom wraps; offsets and splits come back as an ArxDBObjectCollection. The explicit
 * IDBCurve members only forward to the public methods, so both paths give the same objects. Every
 * member reads the host object through WrappedCurve, which casts the entity held by ArxEntity at
 * the time of each call.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Pelretec.Graphics.GeometricTranslator;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Wraps any AutoCAD Curve behind IDBCurve; ConvertFrom chooses the most specific wrapper for a
    /// known curve type.
    /// </summary>
    public class ArxCurve : ArxEntity, IDBCurve
    {
        /// <summary>
        /// The curve goes to ArxEntity, which holds it; WrappedCurve later reads it back from
        /// there.
        /// </summary>
        public ArxCurve(Curve acadCrv)
            : base(acadCrv)
        {
        }

        /// <summary>
        /// Lets derived wrappers call a base constructor without passing a curve.
        /// </summary>
        protected ArxCurve()
        {
        }

        /// <summary>
        /// The order of the checks matters where one curve type derives from another, because the
        /// first matching test wins; any other Curve gets the plain ArxCurve wrapper.
        /// </summary>
        public static ArxCurve ConvertFrom(Curve wrappee)
        {
            if (wrappee is Line)
                return new ArxLine(wrappee as Line);
            if (wrappee is Arc)
                return new ArxArc(wrappee as Arc);
            if (wrappee is Circle)
                return new ArxCircle(wrappee as Circle);
            if (wrappee is Ellipse)
                return new ArxEllipse(wrappee as Ellipse);
            if (wrappee is Polyline)
                return new ArxLightweightPolyline2d(wrappee as Polyline);
            if (wrappee is Polyline3d)
                return new ArxPolyline3d(wrappee as Polyline3d);
            if (wrappee is Leader)
                return new ArxLeader(wrappee as Leader);
            // A null wrappee fails every "is" test, so it reaches this line and gives a plain
            // ArxCurve around null.
            return new ArxCurve(wrappee);
        }

        #region Public methods
        /// <summary>
        /// The host lengthens the curve until one end sits at newParameter, which lies outside the
        /// range from StartParam to EndParam.
        /// </summary>
        public void Extend(double newParameter)
        {
            WrappedCurve.Extend(newParameter);
        }
        /// <summary>
        /// extendStart picks the end that moves: true for the start and false for the end; toPoint
        /// is translated before the call.
        /// </summary>
        public void Extend(bool extendStart, GePoint3d toPoint)
        {
            WrappedCurve.Extend(extendStart, TranslatorForAcad.ToPoint3d(toPoint));
        }

        /// <summary>
        /// The result is a length measured along the curve from its start, not a straight-line
        /// distance; GetParameterAtDistance maps a length back to a parameter.
        /// </summary>
        public double GetDistanceAtParameter(double value)
        {
            return WrappedCurve.GetDistanceAtParameter(value);
        }
        /// <summary>
        /// The point is expected to lie on the curve; it is translated to a Point3d and the host
        /// works out the length.
        /// </summary>
        public double GetDistAtPoint(GePoint3d point)
        {
            return WrappedCurve.GetDistAtPoint(TranslatorForAcad.ToPoint3d(point));
        }
        public double GetParameterAtDistance(double dist)
        {
            return WrappedCurve.GetParameterAtDistance(dist);
        }
        public double GetParameterAtPoint(GePoint3d point)
        {
            return WrappedCurve.GetParameterAtPoint(TranslatorForAcad.ToPoint3d(point));
        }
        public GePoint3d GetPointAtDist(double value)
        {
            return TranslatorForAcad.ToPoint3d(WrappedCurve.GetPointAtDist(value));
        }
        public GePoint3d GetPointAtParameter(double value)
        {
            return TranslatorForAcad.ToPoint3d(WrappedCurve.GetPointAtParameter(value));
        }
        /// <summary>
        /// With extend true the answer may lie on the curve's extension beyond its ends; with false
        /// it stays between StartPoint and EndPoint.
        /// </summary>
        public GePoint3d GetClosestPointTo(GePoint3d givenPoint, bool extend)
        {
            return TranslatorForAcad.ToPoint3d(
                WrappedCurve.GetClosestPointTo(TranslatorForAcad.ToPoint3d(givenPoint), extend));
        }
        /// <summary>
        /// This overload searches along direction instead of in plain 3D distance; direction is
        /// translated like the point.
        /// </summary>
        public GePoint3d GetClosestPointTo(GePoint3d givenPoint, GeVector3d direction, bool extend)
        {
            return TranslatorForAcad.ToPoint3d(
                WrappedCurve.GetClosestPointTo(TranslatorForAcad.ToPoint3d(givenPoint),
                    TranslatorForAcad.ToVector3d(direction), extend));
        }

        /// <summary>
        /// Overloads taking a double expect a curve parameter, and those taking a GePoint3d expect
        /// a point on the curve.
        /// </summary>
        public GeVector3d GetFirstDerivative(double value)
        {
            return TranslatorForAcad.ToVector3d(WrappedCurve.GetFirstDerivative(value));
        }
        public GeVector3d GetFirstDerivative(GePoint3d point)
        {
            return TranslatorForAcad.ToVector3d(WrappedCurve.GetFirstDerivative(TranslatorForAcad.ToPoint3d(point)));
        }
        public GeVector3d GetSecondDerivative(double value)
        {
            return TranslatorForAcad.ToVector3d(WrappedCurve.GetSecondDerivative(value));
        }
        public GeVector3d GetSecondDerivative(GePoint3d point)
        {
            return TranslatorForAcad.ToVector3d(WrappedCurve.GetSecondDerivative(TranslatorForAcad.ToPoint3d(point)));
        }

        /// <summary>
        /// The projected result is a new host curve, wrapped through ConvertFrom so callers get its
        /// specific wrapper type.
        /// </summary>
        public ArxCurve GetOrthoProjectedCurve(GePlane planeToProjectOn)
        {
            return ConvertFrom(WrappedCurve.GetOrthoProjectedCurve(TranslatorForAcad.ToPlane(planeToProjectOn)));
        }
        /// <summary>
        /// The curve is projected onto the plane along projectionDirection instead of along the
        /// plane normal.
        /// </summary>
        public ArxCurve GetProjectedCurve(GePlane planeToProjectOn, GeVector3d projectionDirection)
        {
            return ConvertFrom(WrappedCurve.GetProjectedCurve(TranslatorForAcad.ToPlane(planeToProjectOn),
                TranslatorForAcad.ToVector3d(projectionDirection)));
        }
        /// <summary>
        /// Wraps whatever collection the host returns; building the curves is left to AutoCAD.
        /// </summary>
        public ArxDBObjectCollection GetOffsetCurves(double offsetDist)
        {
            DBObjectCollection acadObjectSet = null;
            acadObjectSet = WrappedCurve.GetOffsetCurves(offsetDist);
            return new ArxDBObjectCollection(acadObjectSet);
        }
        /// <summary>
        /// normal sets the plane in which the offset is made; offsetDist is passed through
        /// unchanged.
        /// </summary>
        public ArxDBObjectCollection GetOffsetCurvesGivenPlaneNormal(GeVector3d normal, double offsetDist)
        {
            DBObjectCollection acadObjectSet = null;
            acadObjectSet = WrappedCurve.GetOffsetCurvesGivenPlaneNormal(TranslatorForAcad.ToVector3d(normal), offsetDist);
            return new ArxDBObjectCollection(acadObjectSet);

        }
        /// <summary>
        /// Each value is a curve parameter where the host cuts the curve; the pieces come back as
        /// new objects in the collection.
        /// </summary>
        public ArxDBObjectCollection GetSplitCurves(double[] value)
        {
            DBObjectCollection acadObjectSet = null;
            // The parameters are copied into a DoubleCollection because the host overload takes
            // that type.
            DoubleCollection acadValue = new DoubleCollection(value);
            acadObjectSet = WrappedCurve.GetSplitCurves(acadValue);
            return new ArxDBObjectCollection(acadObjectSet);
        }
        /// <summary>
        /// The points are gathered into a Point3dCollection, and the host cuts the curve at each of
        /// them.
        /// </summary>
        public ArxDBObjectCollection GetSplitCurves(IList<GePoint3d> points)
        {
            DBObjectCollection acadObjectSet = null;
            acadObjectSet = WrappedCurve.GetSplitCurves(TranslatorForAcad.ToPoint3dCollection(points));
            return new ArxDBObjectCollection(acadObjectSet);
        }

        #endregion

        #region Public attributes
        public bool Closed
        {
            get
            {
                return WrappedCurve.Closed;
            }
            // Closed is read-only through this wrapper; setting it always throws.
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Read-only; there is no setter in this wrapper.
        /// </summary>
        public bool IsPeriodic
        {
            get
            {
                return WrappedCurve.IsPeriodic;
            }
        }
        /// <summary>
        /// The value is the area the host reports for the curve.
        /// </summary>
        public double Area
        {
            get
            {
                return WrappedCurve.Area;
            }
        }
        /// <summary>
        /// StartParam and EndParam bound the parameters that the Get...AtParameter methods accept
        /// without extending the curve.
        /// </summary>
        public double StartParam
        {
            get
            {
                return WrappedCurve.StartParam;
            }
        }
        public double EndParam
        {
            get
            {
                return WrappedCurve.EndParam;
            }
        }
        /// <summary>
        /// The setter writes the translated point into the host curve, so it changes the geometry
        /// at once.
        /// </summary>
        public GePoint3d StartPoint
        {
            get
            {
                return TranslatorForAcad.ToPoint3d(WrappedCurve.StartPoint);
            }
            set
            {
                WrappedCurve.StartPoint = TranslatorForAcad.ToPoint3d(value);
            }
        }
        /// <summary>
        /// The getter and setter translate between GePoint3d and the host Point3d in the same way
        /// as StartPoint.
        /// </summary>
        public GePoint3d EndPoint
        {
            get { return TranslatorForAcad.ToPoint3d(WrappedCurve.EndPoint); }
            set
            {
                WrappedCurve.EndPoint = TranslatorForAcad.ToPoint3d(value);
            }
        }

        #endregion

        #region Implementation of IDBCurve
        /// <summary>
        /// Returns the ArxCurve produced by the public method, typed as IDBCurve; callers of the
        /// interface still get the specific wrapper from ConvertFrom.
        /// </summary>
        IDBCurve IDBCurve.GetOrthoProjectedCurve(GePlane planeToProjectOn)
        {
            return GetOrthoProjectedCurve(planeToProjectOn);
        }

        IDBCurve IDBCurve.GetProjectedCurve(GePlane planeToProjectOn, GeVector3d projectionDirection)
        {
            return GetProjectedCurve(planeToProjectOn, projectionDirection);
        }

        /// <summary>
        /// The ArxDBObjectCollection from the public method is returned as IDBObjectCollection
        /// without change.
        /// </summary>
        IDBObjectCollection IDBCurve.GetOffsetCurves(double offsetDist)
        {
            return GetOffsetCurves(offsetDist);
        }

        IDBObjectCollection IDBCurve.GetOffsetCurvesGivenPlaneNormal(GeVector3d normal, double offsetDist)
        {
            return GetOffsetCurvesGivenPlaneNormal(normal, offsetDist);
        }

        IDBObjectCollection IDBCurve.GetSplitCurves(double[] value)
        {
            return GetSplitCurves(value);
        }

        IDBObjectCollection IDBCurve.GetSplitCurves(IList<GePoint3d> points)
        {
            return GetSplitCurves(points);
        }

        #endregion

        #region Private
        /// <summary>
        /// Null if the wrapped entity is not a Curve.
        /// </summary>
        protected internal Curve WrappedCurve
        {
            // The cast runs on every read, so the result follows whatever entity ArxEntity holds
            // at that moment.
            get
            { return WrappedEntity as Curve; }
        }
        #endregion
    }
}
