/*
 * Two projection modes: Parallel with value zero, Perspective with value one.
 */
namespace Pelretec.AutoCAD.GraphicsSystem
{
    public enum Projection
    {
        Parallel,
        Perspective
    }
}
