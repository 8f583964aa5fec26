/*
 * Polyline contract built on IDBCurve whose vertices are addressed by int index, each with a
 * point, a bulge, and start and end widths. IDBRevolution and IDBStraightExtrusion use it as their
 * SectionProfile. Despite the 2d in its name, vertices go in and out as GePoint3d, with Elevation
 * and Normal kept as separate properties.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IDBLightweightPolyline2d :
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
        // Methods
        void AddVertexAt(int index, GePoint3d pt);
        /// <summary>
        /// The shorter AddVertexAt overloads omit bulge and widths; the full form sets all four
        /// per-vertex values at once.
        /// </summary>
        void AddVertexAt(int index, GePoint3d pt, double bulge);
        void AddVertexAt(int index, GePoint3d pt, double bulge, double startWidth, double endWidth);
        void RemoveVertexAt(int index);
        void Reset(bool reuse, int vertices);
        void ConvertFrom(IEntity entity, bool transferId);
        GePoint3d GetPoint3dAt(int value);
        double GetBulgeAt(int index);
        double GetStartWidthAt(int index);
        double GetEndWidthAt(int index);
        void SetPointAt(int index, GePoint3d pt);
        void SetBulgeAt(int index, double bulge);
        void SetStartWidthAt(int index, double startWidth);
        void SetEndWidthAt(int index, double endWidth);

        // Properties
        double ConstantWidth { get; set; }
        double Elevation { get; set; }
        bool HasBulges { get; }
        bool HasWidth { get; }
        bool IsOnlyLines { get; }
        GeVector3d Normal { get; set; }
        int NumberOfVertices { get; }
        bool Plinegen { get; set; }
        double Thickness { get; set; }
    }
}
