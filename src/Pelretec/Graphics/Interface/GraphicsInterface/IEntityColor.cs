/*
 * A read-only color description. It carries the ColorMethod, one flag for each method value plus a
 * combined frozen-or-off flag, color, layer and pen indexes, and red, green, blue and packed
 * true-color values.
 */
namespace Pelretec.Graphics.Interface.GraphicsInterface
{
  public interface IEntityColor
  {
      byte Blue { get; }
      short ColorIndex { get; }
      /// <summary>
      /// Returns the color method of this entity
      /// </summary>
      ColorMethod ColorMethod { get; }
      byte Green { get; }
      bool IsByAci { get; }
      bool IsByBlock { get; }
      bool IsByColor { get; }
      bool IsByLayer { get; }
      bool IsByPen { get; }
      bool IsForeground { get; }
      bool IsLayerFrozen { get; }
      bool IsLayerFrozenOrOff { get; }
      bool IsLayerOff { get; }
      bool IsNone { get; }
      short LayerIndex { get; }
      short PenIndex { get; }
      byte Red { get; }
      int TrueColor { get; }
  }
}
