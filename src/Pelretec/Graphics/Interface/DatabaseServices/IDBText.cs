/*
 * Single-line text entity contract: the string, its style as an IObjectId, placement through
 * Position and AlignmentPoint, and shape settings such as height, width factor, oblique angle,
 * rotation and mirroring.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IDBText : 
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
        TextHorizontalMode HorizontalMode { get; set; }
        TextVerticalMode VerticalMode { get; set; }
        bool IsDefaultAlignment { get; }
        bool IsMirroredInX { get; set; }
        bool IsMirroredInY { get; set; }
        double Oblique { get; set; }
        double Rotation { get; set; }
        double Height { get; set; }
        double Thickness { get; set; }
        double WidthFactor { get; set; }
        string TextString { get; set; }
        /// <summary>
        /// The text style is held only as an IObjectId, whereas layer and linetype from
        /// IDrawableTraits can also be read or set by name.
        /// </summary>
        IObjectId TextStyle { get; set; }
        GePoint3d Position { get; set; }
        GePoint3d AlignmentPoint { get; set; }
        GeVector3d Normal { get; set; }
    }

}
