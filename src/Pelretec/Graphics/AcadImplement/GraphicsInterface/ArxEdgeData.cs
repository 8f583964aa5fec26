/*
 * Adapts an AutoCAD graphics-interface EdgeData object to IEdgeData by holding one native instance
 * and forwarding each property to its Get/Set method pair. Colors and Visibility pass arrays
 * straight through. Layers, LineTypes and TrueColors convert element types in both directions, and
 * the explicit IEdgeData members add a second step between interface types and the Arx wrapper
 * types. Implicit operators switch between wrapper and native object, so the wrapper can be handed
 * to native drawing calls.
 */
using System.ComponentModel;

namespace Pelretec.Graphics.AcadImplement.GraphicsInterface
{
  using Pelretec.Graphics.Interface.DatabaseServices;
  using Pelretec.Graphics.Interface.GraphicsInterface;
  using Pelretec.Common.TechSupport;
  using AcRx = Autodesk.AutoCAD.Runtime;
  using Pelretec.Graphics.AcadImplement.DatabaseServices;

  public sealed class ArxEdgeData : ArxRXObject, IEdgeData
	{
    /// <summary>
    /// AcDbEdgeData member.
    /// </summary>
    private Autodesk.AutoCAD.GraphicsInterface.EdgeData WrappedEdgeData;

    /// <summary>
    /// ArxEdgeData constructor.
    /// </summary>
    public ArxEdgeData()
    {
      WrappedEdgeData = new Autodesk.AutoCAD.GraphicsInterface.EdgeData();
    }

    /// <summary>
    /// ArxEdgeData constructor.
    /// </summary>
    public ArxEdgeData(Autodesk.AutoCAD.GraphicsInterface.EdgeData wrappee)
    {
      // Stores the given native instance without a null check; a null wrappee makes every later
      // accessor throw NullReferenceException.
      WrappedEdgeData = wrappee;
    }

    /// <summary>
    /// Colors accessor.
    /// </summary>
    public short[] Colors
    {
      get { return WrappedEdgeData.GetColors(); }
      set{WrappedEdgeData.SetColors(value); }
    }

    /// <summary>
    /// Layers accessor.
    /// </summary>
    public ArxObjectId[] Layers
    {
      get 
      {
        return ArxObjectId.ConvertToArray(WrappedEdgeData.GetLayers());
      }
      set
      {
        WrappedEdgeData.SetLayers(ArxObjectId.ConvertToArray(value));        
      }
    }

    /// <summary>
    /// LineTypes accessor.
    /// </summary>
    public ArxObjectId[] LineTypes
    {
      get
      {
        return ArxObjectId.ConvertToArray(WrappedEdgeData.GetLineTypes());
      }
      set
      {
        WrappedEdgeData.SetLineTypes(ArxObjectId.ConvertToArray(value));
      }
    }

    /// <summary>
    /// TrueColors accessor.
    /// </summary>
    public ArxEntityColor [] TrueColors
    { 
      // Each read copies the native true colors into a new ArxEntityColor array, so editing its
      // elements changes nothing until the array is assigned back through the setter.
      get{ return ArxEntityColor.ConvertToArray(WrappedEdgeData.GetTrueColors());}
      set{ WrappedEdgeData.SetTrueColors(ArxEntityColor.ConvertToArray(value));}
    }

    /// <summary>
    /// Visibility accessor.
    /// </summary>
    public byte[] Visibility
    {
      get { return WrappedEdgeData.GetVisibility(); }
      set{ WrappedEdgeData.SetVisibility(value); }
    }

    /// <summary>
    /// Conversion operator from native type to smart wrapper type.
    /// </summary>
    public static implicit operator ArxEdgeData(
      Autodesk.AutoCAD.GraphicsInterface.EdgeData operand)
    {
      return new ArxEdgeData(operand);
    }
    /// <summary>
    /// Conversion operator from smart wrapper type to native type.
    /// COVARIANT
    /// </summary>
    public static implicit operator Autodesk.AutoCAD.GraphicsInterface.EdgeData(
      ArxEdgeData operand)
    {
      // A null operand throws NullReferenceException here, which matters because ArxGeometry.Mesh
      // and Shell pass their as-cast edge data through this conversion.
      return operand.WrappedEdgeData;
    }


    /////////// Interface Implementations IEdgeData //////////
    IObjectId[] IEdgeData.Layers
    {
      get
      {
        return CollectionConverter<IObjectId, ArxObjectId>.ConvertToArray(Layers);
      }
      // Two conversions run in order: the interface elements first become ArxObjectId values, then
      // the Layers setter converts those to native ids for SetLayers.
      set{Layers = ArxObjectId.ConvertToArray(value); }
    }

    IObjectId[] IEdgeData.LineTypes
    {
      get
      {
        return CollectionConverter<IObjectId, ArxObjectId>.ConvertToArray(LineTypes);
      }
      set { LineTypes = ArxObjectId.ConvertToArray(value); }
    }

    IEntityColor[] IEdgeData.TrueColors
    {
      get
      {
        return CollectionConverter<IEntityColor, ArxEntityColor>.
          ConvertToArray(TrueColors);
      }
      // Every element must be an ArxEntityColor, because ArxEntityColor.ConvertToArray casts each
      // one; any other IEntityColor implementation throws InvalidCastException, and a null array
      // throws when its Count is read.
      set{ TrueColors = ArxEntityColor.ConvertToArray(value); }
    }
	}//public class ArxEdgeData

}//namespace Pelretec.Graphics.AcadImplement.GraphicsInterface
