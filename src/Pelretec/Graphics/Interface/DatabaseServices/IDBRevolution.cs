/*
 * Parameterized solid contract described by three settable inputs: an IDBLightweightPolyline2d
 * SectionProfile, a GeAxis3d Axis and an Angle. IDBStraightExtrusion uses the same SectionProfile
 * type.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IDBRevolution :
        IDBParameterizedSolid3d,
        ISolid3d,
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

        IDBLightweightPolyline2d SectionProfile { get; set; }
        GeAxis3d Axis { get; set; }
        double Angle { get; set; }

    }
}
