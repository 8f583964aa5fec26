/*
 * Circle entity contract layered on IDBCurve, adding Center, Radius, Normal, Thickness and an
 * axis-typed Position.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IDBCircle :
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

        /// <summary>
        /// Position is a GeAxis3d, held beside the separate Center point and Normal vector.
        /// </summary>
        GeAxis3d Position { get; set; }
        GePoint3d Center { get; set; }
        GeVector3d Normal { get; set; }
        double Radius { get; set; }
        double Thickness { get; set; }

    }

}
