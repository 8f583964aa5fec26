/*
 * Describes a 3D solid entity. It can be combined with another solid by a Boolean operation or
 * checked against it for interference. Its body can be cleaned, offset, sliced, or split into an
 * array of separate solids.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.Interface.Runtime;

    [CADWrapper("Solid3d")]
    public interface ISolid3d : IEntity
    {
        bool BooleanOperation(GeBooleanOperationType operation, ISolid3d solid);
        bool CheckInterference(ISolid3d otherSolid);
        void CleanBody();
        void OffsetBody(double offsetDistance);
        ISolid3d[] SeparateBody();
        void Slice(GePlane plane);

        double Area { get; }
        bool IsNull { get; }
    }
}
