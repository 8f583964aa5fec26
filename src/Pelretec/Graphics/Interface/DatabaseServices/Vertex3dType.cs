/*
 * Kinds of 3D polyline vertex, simple, control or fit, numbered 0 to 2.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
  public enum Vertex3dType
  {
      SimpleVertex = 0x0,
      ControlVertex = 0x1,
      FitVertex = 0x2
  }
}
