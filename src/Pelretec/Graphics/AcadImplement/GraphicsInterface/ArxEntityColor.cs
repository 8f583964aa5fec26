using System;
using System.Collections.Generic;
using AcDb = Autodesk.AutoCAD.Colors;

namespace Pelretec.Graphics.AcadImplement.GraphicsInterface
{
  /// <summary>
  /// Value-type wrapper around the AutoCAD EntityColor; copies of this struct carry their own copy
  /// of the wrapped colour, so changing one never affects another.
  /// </summary>
  public struct ArxEntityColor : Pelretec.Graphics.Interface.GraphicsInterface.IEntityColor
  {
    /// <summary>
    /// AcDbEntityColor memeber.
    /// </summary>
    private AcDb::EntityColor WrappedEntityColor;

    /// <summary>
    /// ArxEntityColor constructor.
    /// </summary>
    public ArxEntityColor(
      Pelretec.Graphics.Interface.GraphicsInterface.ColorMethod value)
    {
      // The interface ColorMethod value is handed straight to the native constructor, so both
      // layers must share the same colour-method type.
      WrappedEntityColor = new AcDb::EntityColor((AcDb::ColorMethod)value);
    }

    /// <summary>
    /// ArxEntityColor constructor.
    /// </summary>
    public ArxEntityColor(int trueColor)
    {
      WrappedEntityColor = new AcDb::EntityColor(trueColor);
    }

    /// <summary>
    /// ArxEntityColor constructor.
    /// </summary>
    public ArxEntityColor(
      Pelretec.Graphics.Interface.GraphicsInterface.ColorMethod value, short index)
    {
      WrappedEntityColor = new AcDb::EntityColor((AcDb::ColorMethod)value, index);
    }

    /// <summary>
    /// ArxEntityColor constructor.
    /// </summary>
    public ArxEntityColor(byte red, byte green, byte blue)
    {
      WrappedEntityColor = new AcDb::EntityColor(red, green, blue);
    }

    /// <summary>
    /// ArxEntityColor constructor.
    /// </summary>
    public ArxEntityColor(AcDb::EntityColor wrappee)
    {
      // Stores the given native colour as is; the conversion operators and the array copy methods
      // all build wrappers through this constructor.
      WrappedEntityColor = wrappee;
    }

    /// <summary>
    /// Blue accessor.
    /// </summary>
    public byte Blue { get { return WrappedEntityColor.Blue; } }

    /// <summary>
    /// ColorIndex accessor.
    /// </summary>
    public short ColorIndex { get { return WrappedEntityColor.ColorIndex; } }

    /// <summary>
    /// ColorMethod accessor.
    /// </summary>
    public Pelretec.Graphics.Interface.GraphicsInterface.ColorMethod ColorMethod
    { get { return (Pelretec.Graphics.Interface.GraphicsInterface.ColorMethod)WrappedEntityColor.ColorMethod; } }

    /// <summary>
    /// Green accessor.
    /// </summary>
    public byte Green { get { return WrappedEntityColor.Green; } }

    /// <summary>
    /// IsByAci accessor.
    /// </summary>
    public bool IsByAci { get { return WrappedEntityColor.IsByAci; } }

    /// <summary>
    /// IsByBlock accessor.
    /// </summary>
    public bool IsByBlock { get { return WrappedEntityColor.IsByBlock; } }

    /// <summary>
    /// Is by color accessor.
    /// </summary>
    public bool IsByColor { get { return WrappedEntityColor.IsByColor; } }

    /// <summary>
    /// IsByLayer accessor.
    /// </summary>
    public bool IsByLayer { get { return WrappedEntityColor.IsByLayer; } }

    /// <summary>
    /// IsByPen accessor.
    /// </summary>
    public bool IsByPen { get { return WrappedEntityColor.IsByPen; } }

    /// <summary>
    /// Is foreground accessor.
    /// </summary>
    public bool IsForeground { get { return WrappedEntityColor.IsForeground; } }

    /// <summary>
    /// IsLayerFrozen accessor.
    /// </summary>
    public bool IsLayerFrozen { get { return WrappedEntityColor.IsLayerFrozen; } }

    /// <summary>
    /// IsLayerFrozenOrOff accessor.
    /// </summary>
    public bool IsLayerFrozenOrOff { get { return WrappedEntityColor.IsLayerFrozenOrOff; } }

    /// <summary>
    /// IsLayerOff accessor.
    /// </summary>
    public bool IsLayerOff { get { return WrappedEntityColor.IsLayerOff; } }

    /// <summary>
    /// IsNone accessor.
    /// </summary>
    public bool IsNone { get { return WrappedEntityColor.IsNone; } }

    /// <summary>
    /// LayerIndex accessor.
    /// </summary>
    public short LayerIndex { get { return WrappedEntityColor.LayerIndex; } }

    /// <summary>
    /// PenIndex accessor.
    /// </summary>
    public short PenIndex { get { return WrappedEntityColor.PenIndex; } }

    /// <summary>
    /// Red accessor.
    /// </summary>
    public byte Red { get { return WrappedEntityColor.Red; } }

    /// <summary>
    /// TrueColor accessor.
    /// </summary>
    public int TrueColor { get { return WrappedEntityColor.TrueColor; } }

    /// <summary>
    /// LookUpAci static method.
    /// </summary>
    public static byte LookUpAci(
      byte red,
      byte green,
      byte blue)
    {
      return AcDb::EntityColor.LookUpAci(red, green, blue);
    }

    /// <summary>
    /// LookUpRgb static method.
    /// </summary>
    public static int LookUpRgb(byte colorIndex)
    {
      return AcDb::EntityColor.LookUpRgb(colorIndex);
    }
    /// <summary>
    /// Conversion operator from native type to smart wrapper type.
    /// </summary>
    public static implicit operator ArxEntityColor(AcDb::EntityColor operand)
    {
      // Being implicit, this lets native colours be assigned wherever a wrapper is expected, as in
      // the first ConvertToArray overload.
      return new ArxEntityColor(operand);
    }
    /// <summary>
    /// Conversion operator from smart wrapper type to native type.
    /// </summary>
    public static implicit operator AcDb::EntityColor(ArxEntityColor operand)
    {
      // The reverse implicit conversion returns the stored native value, which the second
      // ConvertToArray overload relies on.
      return operand.WrappedEntityColor;
    }
    ////////////////////////////////////////////////////////////
    // Copy methods: Conversion type safe copy operations that include 
    // type checking and have a implicitcast through type-safe interface.
    ////////////////////////////////////////////////////////////

    /// <summary>
    /// Wrapper Simple Arry Type Copy Method.
    /// </summary>
    public static ArxEntityColor[] ConvertToArray(
      IList<AcDb::EntityColor> source)
    {
      // Output length always equals the source count; an empty list gives an empty array, and a
      // null list throws when Count is read.
      ArxEntityColor[] returnValue = new ArxEntityColor[source.Count];
      for (int index = 0; index < returnValue.Length; index++)
        returnValue[index] = source[index];
      return returnValue;
    }

    /// <summary>
    /// Simple Native Array Type Copy Method.
    /// </summary>
    public static AcDb::EntityColor[] ConvertToArray(
      IList<ArxEntityColor> source)
    {
      AcDb::EntityColor[] returnValue = new AcDb::EntityColor[source.Count];
      // Each element goes through the implicit wrapper-to-native conversion, so the result can be
      // passed to native setters.
      for (int index = 0; index < returnValue.Length; index++)
        returnValue[index] = source[index];
      return returnValue;
    }//ConvertToArray
    /// <summary>
    /// Copy collection of interface type objects to an array of smart wrapper
    /// objects.
    /// </summary>
    public static ArxEntityColor[] ConvertToArray(IList< Pelretec.Graphics.Interface.GraphicsInterface.IEntityColor> source)
    {
      ArxEntityColor [] returnValue = new ArxEntityColor[source.Count];
      for (int index = 0; index < returnValue.Length; index++)
        returnValue[index] = (ArxEntityColor)source[index];
      return returnValue;
    }

  }// public struct ArxEntityColor
}// namespace Pelretec.Graphics.AcadImplement.GraphicsInterface
