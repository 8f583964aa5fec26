/*
 * Representation categories numbered 0 to 6 in declaration order, so Pipe, 0, is the default
 * value.
 */
namespace Pelretec.Graphics.GeometricModel
{
    public enum GrEntityRepresentation
    {
        Pipe = 0,
        Nozzle = 1,
        Structure = 2,
        Mass = 3,
        Others = 4,
        DesignComponent = 5,
        Solid3d = 6
    }
}
