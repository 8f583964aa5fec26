/*
 * Single-method contract for applying a GeTransformation3d to an object; IGeometricOccupying
 * builds on it.
 */
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.Interface
{
    public interface ITransformable
    {
        void Transform(GeTransformation3d trsf);
    }
}
