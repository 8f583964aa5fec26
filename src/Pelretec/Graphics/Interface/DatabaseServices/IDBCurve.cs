/*
 * Base contract for curve entities, built around three ways of naming a place on a curve: a
 * parameter value, a distance and a point. The Get...At... methods convert among these forms, and
 * the derivative methods accept either a parameter or a point. The offset, split and projection
 * methods produce new curves. The arc, circle, ellipse and lightweight polyline interfaces all
 * extend it.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IDBCurve : 
        IEntity, 
        IDBObject, 
        IRXObject, 
        System.ICloneable, 
        ICopyable, 
        IComparable, 
        IDisposableWrapper, 
        IObjectWrapper, 
        IDisposable, 
        IDrawableTraits 
    {
        // Methods
        void Extend(double newParameter);
        /// <summary>
        /// This Extend form picks an end with extendStart and gives a target point, instead of a
        /// new parameter value.
        /// </summary>
        void Extend(bool extendStart, GePoint3d toPoint);
        double GetDistanceAtParameter(double value);
        double GetDistAtPoint(GePoint3d point);
        double GetParameterAtDistance(double dist);
        double GetParameterAtPoint(GePoint3d point);
        GePoint3d GetPointAtDist(double value);
        GePoint3d GetPointAtParameter(double value);
        GePoint3d GetClosestPointTo(GePoint3d givenPoint, bool extend);
        GePoint3d GetClosestPointTo(GePoint3d givenPoint, GeVector3d direction, bool extend);
        GeVector3d GetFirstDerivative(double value);
        GeVector3d GetFirstDerivative(GePoint3d point);
        GeVector3d GetSecondDerivative(double value);
        GeVector3d GetSecondDerivative(GePoint3d point);
        /// <summary>
        /// Returns an IDBCurve directly, unlike the offset and split methods, whose
        /// IDBObjectCollection items are typed IDBObject and need casting back to a curve.
        /// </summary>
        IDBCurve GetOrthoProjectedCurve(GePlane planeToProjectOn);
        IDBCurve GetProjectedCurve(GePlane planeToProjectOn, GeVector3d projectionDirection);
        IDBObjectCollection GetOffsetCurves(double offsetDist);
        IDBObjectCollection GetOffsetCurvesGivenPlaneNormal(GeVector3d normal, double offsetDist);
        IDBObjectCollection GetSplitCurves(double[] value);
        IDBObjectCollection GetSplitCurves(IList<GePoint3d> points);

        // Properties
        bool Closed { get; set; }
        bool IsPeriodic { get; }
        double Area { get; }
        double StartParam { get; }
        double EndParam { get; }
        GePoint3d StartPoint { get; set; }
        GePoint3d EndPoint { get; set; }
    }
}
