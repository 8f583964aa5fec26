/*
 * Arc entity contract: an IDBCurve described by Center, Normal, Radius, StartAngle, EndAngle and
 * Thickness, all settable.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IDBArc :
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
        /// <summary>
        /// Typed GeDirection3d, whereas IDBCircle exposes its Normal as a GeVector3d.
        /// </summary>
        GeDirection3d Normal { get; set; }
        double Radius { get; set; }
        double StartAngle { get; set; }
        double EndAngle { get; set; }
        double Thickness { get; set; }

    }

}
