/*
 * Line spacing modes for multi-line text; the values start at one, not zero.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
  public enum LineSpacingStyle
  {
      AtLeast = 0x1,
      Exactly = 0x2
  }
}
