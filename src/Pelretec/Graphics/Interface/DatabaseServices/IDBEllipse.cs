/*
 * Ellipse curve contract whose shape is set in one call through Set, since MajorAxis, MinorAxis
 * and Normal are read-only here. Center, RadiusRatio and the angles can also be set one at a time.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IDBEllipse :
        IDBCurve,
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

        GePoint3d Center { get; set; }
        double StartAngle { get; set; }
        double EndAngle { get; set; }
        bool IsNull { get; }
        GeVector3d MajorAxis { get; }
        GeVector3d MinorAxis { get; }
        GeVector3d Normal { get; }
        double RadiusRatio { get; set; }

        /// <summary>
        /// Converts between an angle and a curve parameter, in both directions, for use with the
        /// parameter-based IDBCurve methods.
        /// </summary>
        double GetAngleAtParameter(double value);
        double GetParameterAtAngle(double angle);
        void Set(GePoint3d center, GeVector3d unitNormal, GeVector3d majorAxis, double radiusRatio, double startAngle, double endAngle);
    }
}
