/*
 * Point entity contract; unlike the curve interfaces it extends IEntity directly, adding a
 * Position plus Normal, Thickness and EcsRotation.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IDBPoint :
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

        // Properties
        double EcsRotation { get; set; }
        GeVector3d Normal { get; set; }
        GePoint3d Position { get; set; }
        double Thickness { get; set; }
    }
}
