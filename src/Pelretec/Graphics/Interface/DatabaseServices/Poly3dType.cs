/*
 * The three 3D polyline kinds, simple and two spline fits, numbered 0 to 2.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
  public enum Poly3dType
  {
      SimplePoly = 0x0,
      QuadSplinePoly = 0x1,
      CubicSplinePoly = 0x2
  }
}
