/*
 * Diametric dimension contract: an IDimension plus two chord points and a leader length, all
 * settable. Style values and text handling come from IDimension.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IDiametricDimension :
        IDimension,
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

        GePoint3d ChordPoint { get; set; }
        GePoint3d FarChordPoint { get; set; }
        double LeaderLength { get; set; }

    }

}
