/*
 * Parameterized solid contract described by an IDBLightweightPolyline2d SectionProfile, a Height
 * and a TaperAngle, all settable. IDBRevolution uses the same profile type.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IDBStraightExtrusion :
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
        double Height { get; set; }
        double TaperAngle { get; set; }

    }
}
