/*
 * Forwards drawing requests from the program's IGeometry interface to an AutoCAD
 * graphics-interface Geometry object. Each method converts its GePoint3d, GeVector3d,
 * GeTransformation3d and list arguments through TranslatorForAcad, casts enums such as ArcType to
 * their native counterparts, and returns the native call's bool result unchanged. Interface-typed
 * entities, polylines and edge, face and vertex data are downcast to their Arx wrapper classes and
 * unwrapped, so callers must supply those wrapper implementations. PushModelTransform and
 * PopModelTransform forward to the native transform stack, so a push is paired with a pop around
 * the calls it should affect.
 */
using System.Collections.Generic;

#pragma warning disable 1591

namespace Pelretec.Graphics.AcadImplement.GraphicsInterface
{
  using Pelretec.Graphics.GeometricProcessor;
  using Pelretec.Graphics.Interface.DatabaseServices;
  using Pelretec.Graphics.Interface.GraphicsInterface;
  using AcRx = Autodesk.AutoCAD.Runtime;
  using Pelretec.Graphics.AcadImplement.DatabaseServices;
  using Pelretec.Graphics.GeometricTranslator;

  public sealed class ArxGeometry :
    ArxRXObject, IGeometry
	{
    /// <summary>
    /// AcDbGeometry.
    /// </summary>
    private Autodesk.AutoCAD.GraphicsInterface.Geometry WrappedGeometry;

    /// <summary>
    /// ArxGeometry constructor.
    /// </summary>
    public ArxGeometry(Autodesk.AutoCAD.GraphicsInterface.Geometry wrappee)
    {
      // Keeps the given native Geometry as is with no null check; a null wrappee makes every
      // drawing call throw NullReferenceException.
      WrappedGeometry = wrappee;
    }



    ////////////////////////////////////////////////////////////
    // C# Only Wrapper Properties and Methods
    ////////////////////////////////////////////////////////////

 
    /// <summary>
    /// Model To World transform accessor.
    /// </summary>
    public GeTransformation3d ModelToWorldTransform
    {
      // Converted from the native matrix on every access; nothing is cached.
      get { return Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToTransformation3d(WrappedGeometry.ModelToWorldTransform); }
    }

    /// <summary>
    /// World To Model transform accessor.
    /// </summary>
    public GeTransformation3d WorldToModelTransform
    {
      get { return Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToTransformation3d(WrappedGeometry.WorldToModelTransform); }
    }

    /// <summary>
    /// Circle.
    /// </summary>
    public bool Circle(GePoint3d center, double radius, GeVector3d normal)
    {
      // Center-radius-normal form: center and normal are translated, radius is passed unchanged,
      // and the bool result is whatever the native Circle returns.
      return WrappedGeometry.Circle(Pelretec.Graphics.
        GeometricTranslator.TranslatorForAcad.ToPoint3d(center), radius, 
        Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.ToVector3d(normal));
    }

    /// <summary>
    /// Circle.
    /// </summary>
    public bool Circle(GePoint3d firstPoint, GePoint3d secondPoint, 
      GePoint3d thirdPoint)
    {
      return WrappedGeometry.Circle(Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.
        ToPoint3d(firstPoint), Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.
        ToPoint3d(secondPoint), Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToPoint3d(thirdPoint));
    }
    /// <summary>
    /// <see cref="Pelretec.Graphics.Interface.GraphicsInterface.IGeometry.CircularArc"/>
    /// </summary>
    public bool CircularArc(
      GePoint3d start, GePoint3d point,
      GePoint3d endingPoint, ArcType arcType)
    {
      // ArcType is converted by a plain enum cast, so the two ArcType enums must keep the same
      // numeric value for each member.
      return WrappedGeometry.CircularArc(
       Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.ToPoint3d(start),
        Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.ToPoint3d(point), 
        Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.ToPoint3d(endingPoint),
        (Autodesk.AutoCAD.GraphicsInterface.ArcType)arcType);

    }//CircularArc

    public bool CircularArc(GePoint3d center, double radius, GeVector3d normal,
      GeVector3d startVector, double sweepAngle, ArcType arcType)
    {
      // Center-based arc: center, normal and start vector are translated, while radius and
      // sweepAngle pass through unchanged, so the caller supplies them in the units the native
      // call expects.
      return WrappedGeometry.CircularArc(Pelretec.Graphics.
        GeometricTranslator.TranslatorForAcad.
        ToPoint3d(center), radius, Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.
        ToVector3d(normal), Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.
        ToVector3d(startVector),
        sweepAngle, (Autodesk.AutoCAD.GraphicsInterface.ArcType)arcType);
    }//CircularArc()

    /// <summary>
    /// Draw.
    /// </summary>
    public bool Draw(IEntity value)
    {
      // A value that is not an ArxEntity, or is null, gives null here, and the next line then
      // throws NullReferenceException instead of drawing.
      var arxEntity = (value as ArxEntity);
      return WrappedGeometry.Draw(arxEntity.WrappedEntity);
    }//Draw()


    /// <summary>
    /// Mesh.
    /// </summary>
    public bool Mesh(int rows, int columns, IList<GePoint3d> points,
      IEdgeData edgeData, IFaceData faceData, IVertexData vertexData)
    {
      // Points become a native collection; the three data arguments are downcast with as and then
      // go through the wrappers' implicit operators to native types, so each must be a non-null
      // Arx wrapper or that conversion throws NullReferenceException.
      return WrappedGeometry.Mesh(rows, columns, 
        Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.ToPoint3dCollection(points), 
        (edgeData as ArxEdgeData), (faceData as ArxFaceData), 
        (vertexData as ArxVertexData), true);
    }

    /// <summary>
    /// Polygon.
    /// </summary>    
    public bool Polygon(IList<GePoint3d> points)
    {
      return WrappedGeometry.Polygon(Pelretec.Graphics.
        GeometricTranslator.TranslatorForAcad.ToPoint3dCollection(points));
    }
    
    
    /// <summary>
    /// Polyline.
    /// </summary>
    public bool Polyline(IList<GePoint3d> points, GeVector3d normal, int subEntityMarker)
    {
      return WrappedGeometry.Polyline(Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToPoint3dCollection(points), Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToVector3d(normal), subEntityMarker);
    }

    /// <summary>
    /// Polyline.
    /// </summary>    
    public bool Polyline(IDBLightweightPolyline2d value, int fromIndex, int segments)
    {
      var arxValue = value as ArxLightweightPolyline2d;
      // The value must be an ArxLightweightPolyline2d; otherwise arxValue is null and this access
      // throws NullReferenceException, while fromIndex and segments go to the native call
      // unchanged.
      return WrappedGeometry.Polyline(arxValue.WrappedPolyline, fromIndex, segments);
    }

    /// <summary>
    /// PopModelTransform.
    /// </summary>
    public bool PopModelTransform()
    {
      // Undoes the most recent PushModelTransform made on the same native object.
      return WrappedGeometry.PopModelTransform();
    }
    /// <summary>
    /// PushModelTransform.
    /// </summary>    
    public bool PushModelTransform(GeTransformation3d matrix)
    {
      return WrappedGeometry.PushModelTransform(Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToMatrix3d(matrix));
    }

    /// <summary>
    /// PushModelTransform.
    /// </summary>    
    public bool PushModelTransform(GeVector3d normal)
    {
      // This overload pushes a transform built by the native call from a single normal vector
      // rather than a full matrix.
      return WrappedGeometry.PushModelTransform(Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToVector3d(normal));
    }
    /// <summary>
    /// Ray.
    /// </summary>
    public bool Ray(GePoint3d point1, GePoint3d point2)
    {
      return WrappedGeometry.Ray(Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.
        ToPoint3d(point1), Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToPoint3d(point2));
    }

    /// <summary>
    /// Shell.
    /// </summary>    
    public bool Shell(IList<GePoint3d> points, IList<int> faces,
      IEdgeData edgeData, IFaceData faceData, IVertexData vertexData)
    {
      // Each as-cast gives null for a non-Arx implementation; the implicit operators then throw
      // NullReferenceException when the call below converts these to native data objects.
      var arxEdgeData = (edgeData as ArxEdgeData);
      var arxFaceData = (faceData as ArxFaceData);
      var arxVertexData = (vertexData as ArxVertexData);

      // faces is translated to a native integer collection alongside the points, and its entries
      // refer into points in the layout the native Shell call defines.
      return
        WrappedGeometry.Shell(Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToPoint3dCollection(points), Pelretec.Graphics.
        GeometricTranslator.TranslatorForAcad.ToIntegerCollection(faces),
        arxEdgeData, arxFaceData, arxVertexData, true);
    }
    
    /// <summary>
    /// Text.
    /// </summary>    
    public bool Text(GePoint3d position, GeVector3d normal, GeVector3d direction,
      double height, double width, double oblique, string message)
    {
      // Position, normal and direction are translated; height, width, oblique and message are
      // forwarded unchanged.
      return WrappedGeometry.Text(Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToPoint3d(position), Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToVector3d(normal), Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToVector3d(direction), height, width, oblique, message);
    }

    /// <summary>
    /// World Line.
    /// </summary>
    public bool WorldLine(GePoint3d startPoint, GePoint3d endPoint)
    {
      // Unlike the other drawing calls here, this forwards to the native WorldLine, so its two
      // translated points are taken in world coordinates.
      return WrappedGeometry.WorldLine(Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToPoint3d(
        startPoint), Pelretec.Graphics.GeometricTranslator.TranslatorForAcad.
        ToPoint3d(endPoint));
    }

    /// <summary>
    /// Xline.
    /// </summary>
    public bool Xline(GePoint3d point1, GePoint3d point2)
    {
      return WrappedGeometry.Xline(Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToPoint3d(point1), Pelretec.Graphics.GeometricTranslator.
        TranslatorForAcad.ToPoint3d(point2));
    }

    /// <summary>
    /// Conversion operator from native type to smart wrapper type.
    /// super-INVARIANT
    /// </summary>
    public static implicit operator ArxGeometry(
      Autodesk.AutoCAD.GraphicsInterface.Geometry operand)
    {
      return new ArxGeometry(operand);
    }
    /// <summary>
    /// Conversion operator from smart wrapper type to native type.
    /// super-INVARIANT
    /// </summary>
    public static implicit operator Autodesk.AutoCAD.GraphicsInterface.Geometry(ArxGeometry operand)
    {
      // Returns the wrapped native Geometry itself; a null operand throws NullReferenceException.
      return operand.WrappedGeometry;
    }


	}//public sealed class ArxGeometry
}//namespace Pelretec.Graphics.AcadImplement.GraphicsInterface
