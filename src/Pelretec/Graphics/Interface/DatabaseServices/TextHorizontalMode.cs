/*
 * Six horizontal text alignment modes, numbered from 0 starting with TextLeft.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
  public enum TextHorizontalMode
  {
      TextLeft = 0x0,
      TextCenter = 0x1,
      TextRight = 0x2,
      TextAlign = 0x3,
      TextMid = 0x4,
      TextFit = 0x5
  }
}
