using System.ComponentModel;

namespace Pelretec.Graphics.AcadImplement.GraphicsInterface
{
  using Pelretec.Common.TechSupport;
  using Pelretec.Graphics.Interface.DatabaseServices;
  using Pelretec.Graphics.Interface.GraphicsInterface;
  using Pelretec.Graphics.GeometricProcessor;
  using Pelretec.Graphics.GeometricTranslator;
  using AcRx = Autodesk.AutoCAD.Runtime;
  using Pelretec.Graphics.AcadImplement.DatabaseServices;

  /// <summary>
  /// Wraps the native per-vertex data passed to Mesh and Shell, translating normals and colours
  /// between the neutral and native types on every access.
  /// </summary>
  public sealed class ArxVertexData :
    ArxRXObject, IVertexData
	{
    /// <summary>
    /// AcDbVertexData member.
    /// </summary>
    private Autodesk.AutoCAD.GraphicsInterface.VertexData WrappedVertexData;

    /// <summary>
    /// ArxVertexData constructor.
    /// </summary>
    public ArxVertexData()
    {
      WrappedVertexData = new	Autodesk.AutoCAD.GraphicsInterface.VertexData();
    }

    /// <summary>
    /// ArxVertexData constructor.
    /// </summary>
    public ArxVertexData(Autodesk.AutoCAD.GraphicsInterface.VertexData wrappee)
    {
      WrappedVertexData = wrappee;
    }

    /// <summary>
    /// OrientationFlag accessor.
    /// </summary>
    public OrientationType OrientationFlag
    {
      get { return (OrientationType)WrappedVertexData.OrientationFlag; }
      set { WrappedVertexData.OrientationFlag = (Autodesk.AutoCAD.GraphicsInterface.OrientationType)value; }
    }

    /// <summary>
    /// Normal vectors accessor.
    /// </summary>
    public GeVector3d[] NormalVectors
    {
      // The getter builds a new array on each read, so editing the returned array does not change
      // the wrapped data; assign the property to apply changes.
      get{ return Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToVector3dArray(WrappedVertexData.GetNormalVectors()) ;}
      set{ WrappedVertexData.SetNormalVectors(Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToVector3dArray( value)) ;}
    }

    /// <summary>
    /// TrueColors accessor.
    /// </summary>
    public ArxEntityColor [] TrueColors
    {
      // Returns a fresh converted copy per read; write back through the setter to change the
      // native colours.
      get { return ArxEntityColor.ConvertToArray(WrappedVertexData.GetTrueColors()); }
      set { WrappedVertexData.SetTrueColors(ArxEntityColor.ConvertToArray(value)); }
    }
    ////////////////////////////////////////////////////////////
    // Abstract class ArxRXObject derived methods:
    ////////////////////////////////////////////////////////////

    /// <summary>
    /// Clone the wrapee.
    /// </summary>
    public override object Clone()
    {
      // The branch tests the base-class wrapped object, not WrappedVertexData; when it is null a
      // new empty vertex data is returned instead of a copy.
      if (WrappedRXObject != null)
        return new ArxVertexData(WrappedRXObject.Clone()
          as Autodesk.AutoCAD.GraphicsInterface.VertexData);
      else
        return new ArxVertexData();
    }

    /// <summary>
    /// Conversion operator from native type to smart wrapper type.
    /// </summary>
    public static implicit operator ArxVertexData(
      Autodesk.AutoCAD.GraphicsInterface.VertexData operand)
    {
      return new ArxVertexData(operand);
    }
    /// <summary>
    /// Conversion operator from smart wrapper type to native type.
    /// COVARIANT
    /// </summary>
    public static implicit operator Autodesk.AutoCAD.GraphicsInterface.VertexData(
      ArxVertexData operand)
    {
      // Hands out the wrapped native instance itself, so changes made through it are seen by this
      // wrapper.
      return operand.WrappedVertexData;
    }

    ////////////// Interface Implementations. IVertexData //////////
    IEntityColor[] IVertexData.TrueColors
    {
      get
      {
        return CollectionConverter<IEntityColor, ArxEntityColor>.
          ConvertToArray(TrueColors);
      }
      // Elements must be ArxEntityColor values, or the conversion throws.
      set { TrueColors = ArxEntityColor.ConvertToArray(value); }
    }
	}//public sealed class ArxVertexData
}//namespace Pelretec.Graphics.AcadImplement.GraphicsInterface
