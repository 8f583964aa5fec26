/*
 * Six surface kinds, from kSphere at zero to kOthers at five.
 */
namespace Pelretec.AutoCAD.BrepModel
{
    public enum SurfaceType
    {
        kSphere,
        kCylinder,
        kCone,
        kTorus,
        kPlane,
        kOthers
    }
}
