/*
 * Declares vertex attributes as an orientation flag, normal vectors and colors, all readable and
 * writable.
 */
using System.Drawing;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.GraphicsInterface
{
  #region Oh Doctor!

  /// <summary>
  /// The sign encodes the orientation, and zero means no orientation.
  /// </summary>
  public enum OrientationType
  {
    Clockwise = -1,
    NoOrientation = 0,
    CounterClockwise = 1
  }

  #endregion

  public interface IVertexData : IRXObject
  {
    OrientationType OrientationFlag { get; set; }

    global::Pelretec.Graphics.GeometricProcessor.GeVector3d[] NormalVectors { get; set; }

    IEntityColor[] TrueColors { get; set; }
  }
}
