/*
 * An entity with area, perimeter and a normal that can be combined with another region through a
 * Boolean operation.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using Pelretec.Graphics.GeometricProcessor;

    public interface IRegion : IEntity
    {
        void BooleanOperation(GeBooleanOperationType operation, IRegion otherRegion);

        double Area { get; }
        bool IsNull { get; }
        GeVector3d Normal { get; }
        double Perimeter { get; }
    }
}
