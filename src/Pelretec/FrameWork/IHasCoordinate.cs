/*
 * Declares an object that can give a GeTransformation3d for a Type and can be moved by one.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.FrameWork
{
    public interface IHasCoordinate
    {
        GeTransformation3d GetTransform(Type type);
        void TransformBy(GeTransformation3d trans);
    }
}
