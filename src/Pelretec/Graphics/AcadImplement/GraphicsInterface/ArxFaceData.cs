/*
 * Adapts an AutoCAD graphics-interface FaceData object to IFaceData by holding one native instance
 * and forwarding each property to its Get/Set pair. Layers, NormalVectors and TrueColors convert
 * between native element types and the program's own types in both directions, with
 * TranslatorForAcad handling the vectors. Colors and Visibility are passed through unchanged.
 * Implicit operators let the wrapper stand in for the native FaceData in drawing calls such as
 * ArxGeometry.Mesh and Shell.
 */
using System.ComponentModel;

namespace Pelretec.Graphics.AcadImplement.GraphicsInterface
{
  using Pelretec.Graphics.AcadImplement.DatabaseServices;
  using Pelretec.Graphics.Interface.DatabaseServices;
  using Pelretec.Graphics.Interface.GraphicsInterface;
  using Pelretec.Common.TechSupport;
  using AcRx = Autodesk.AutoCAD.Runtime;
  using Pelretec.Graphics.GeometricProcessor;
  using Pelretec.Graphics.GeometricTranslator;

  public sealed class ArxFaceData :
    ArxRXObject, IFaceData
	{
    /// <summary>
    /// AcDbFaceData member.
    /// </summary>
    private Autodesk.AutoCAD.GraphicsInterface.FaceData WrappedFaceData;

    /// <summary>
    /// ArxFaceData constructor.
    /// </summary>
    public ArxFaceData()
    {
      WrappedFaceData = new Autodesk.AutoCAD.GraphicsInterface.FaceData();
    }

    /// <summary>
    /// ArxFaceData constructor.
    /// </summary>
    public ArxFaceData(Autodesk.AutoCAD.GraphicsInterface.FaceData wrappee)
    {
      // Keeps the given native instance with no null check; a null wrappee makes each later
      // accessor throw NullReferenceException.
      WrappedFaceData = wrappee;
    }

    /// <summary>
    /// Colors accessor.
    /// </summary>
    public short[] Colors
    {
      get{return WrappedFaceData.GetColors();}
      set{WrappedFaceData.SetColors(value);}
    }

    /// <summary>
    /// Layers accessor.
    /// </summary>
    public ArxObjectId[] Layers
    {
      get
      {
        return ArxObjectId.ConvertToArray(WrappedFaceData.GetLayers());
      }
      set
      {
        WrappedFaceData.SetLayers(ArxObjectId.ConvertToArray(value));
      }
    }

    /// <summary>
    /// NormalVectors accessor.
    /// </summary>
    public GeVector3d[] NormalVectors
    {
      // The getter builds a GeVector3d array from the native normals and the setter converts back
      // before SetNormalVectors, so every read and write goes through TranslatorForAcad.
      get{return Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToVector3dArray(WrappedFaceData.GetNormalVectors());}
        set{ WrappedFaceData.SetNormalVectors(
          Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToVector3dArray(value));}
    }

    /// <summary>
    /// TrueColors accessor.
    /// </summary>
    public ArxEntityColor [] TrueColors
    {
      // Each read gives a fresh ArxEntityColor array copied from the native colors; to change a
      // color, modify the array and assign it back through this setter.
      get { return ArxEntityColor.ConvertToArray(WrappedFaceData.GetTrueColors()); }
      set { WrappedFaceData.SetTrueColors(ArxEntityColor.ConvertToArray(value)); }
    }

    /// <summary>
    /// Visibility accessor.
    /// </summary>
    public byte[] Visibility
    {
      get { return WrappedFaceData.GetVisibility(); }
      set{ WrappedFaceData.SetVisibility(value); }
    }

    /// <summary>
    /// Conversion operator from native type to smart wrapper type.
    /// </summary>
    public static implicit operator ArxFaceData(
      Autodesk.AutoCAD.GraphicsInterface.FaceData operand)
    {
      return new ArxFaceData(operand);
    }

    /// <summary>
    /// Conversion operator from smart wrapper type to native type.
    /// </summary>
    public static implicit operator Autodesk.AutoCAD.GraphicsInterface.FaceData(
      ArxFaceData operand)
    {
      // Throws NullReferenceException for a null operand, which is also what happens when
      // ArxGeometry passes a non-ArxFaceData argument through an as-cast.
      return operand.WrappedFaceData;
    }

    ///////////Interface implementations IFaceData  /////////////
    IObjectId[] IFaceData.Layers
    {
      get
      {
        return CollectionConverter<IObjectId, ArxObjectId>.ConvertToArray(Layers);
      }
      set { Layers = ArxObjectId.ConvertToArray(value); }
    }

    IEntityColor[] IFaceData.TrueColors
    {
      get
      {
        return CollectionConverter<IEntityColor, ArxEntityColor>.
          ConvertToArray(TrueColors);
      }
      // Every element must be an ArxEntityColor, since the conversion casts each interface element
      // to the struct; other implementations throw InvalidCastException.
      set { TrueColors = ArxEntityColor.ConvertToArray(value); }
    }
	}//public sealed class ArxFaceData
}//namespace Pelretec.Graphics.AcadImplement.GraphicsInterface
