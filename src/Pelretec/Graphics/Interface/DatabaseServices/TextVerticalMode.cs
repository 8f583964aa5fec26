/*
 * Four vertical text alignment modes, numbered 0 to 3 starting with TextBase.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
  public enum TextVerticalMode
  {
      TextBase = 0x0,
      TextBottom = 0x1,
      TextVerticalMid = 0x2,
      TextTop = 0x3
  }
}
