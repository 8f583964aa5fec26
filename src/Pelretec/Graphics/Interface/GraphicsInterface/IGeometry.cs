/*
 * Declares the drawing calls accepted for geometry: circles, arcs, lines, polygons, meshes,
 * shells, text and whole entities, each returning a bool. Model transforms can be pushed as a
 * matrix or as a normal vector and popped again, and the model-to-world and world-to-model
 * transforms can be read. Mesh and Shell take the same edge, face and vertex data types.
 */
using System.Drawing;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.Interface.GraphicsInterface
{
  public interface IGeometry : IRXObject
  {
    GeTransformation3d ModelToWorldTransform { get; }

    GeTransformation3d WorldToModelTransform { get; }

    bool Circle(GePoint3d center, double radius, GeVector3d normal);

    /// <summary>
    /// Overload defining the circle by three points instead of by center, radius and normal.
    /// </summary>
    bool Circle(GePoint3d firstPoint, GePoint3d secondPoint, GePoint3d thirdPoint);

    bool CircularArc(GePoint3d start, GePoint3d point, GePoint3d endingPoint, ArcType arcType);

    bool CircularArc(GePoint3d center, double radius, GeVector3d normal, GeVector3d startVector, double sweepAngle, ArcType arcType);

    bool Draw(IEntity value);

    /// <summary>
    /// Points come as one flat list, with the grid shape given separately by the rows and columns
    /// counts.
    /// </summary>
    bool Mesh(int rows, int columns, global::System.Collections.Generic.IList<GePoint3d> points, IEdgeData edgeData, IFaceData faceData, IVertexData vertexData);

    bool Polygon(global::System.Collections.Generic.IList<GePoint3d> points);

    bool Polyline(global::System.Collections.Generic.IList<GePoint3d> points, GeVector3d normal, int subEntityMarker);

    bool Polyline(IDBLightweightPolyline2d value, int fromIndex, int segments);

    bool PopModelTransform();

    bool PushModelTransform(GeTransformation3d matrix);

    /// <summary>
    /// Overload taking only a normal vector instead of a full transformation matrix.
    /// </summary>
    bool PushModelTransform(GeVector3d normal);

    bool Ray(GePoint3d point1, GePoint3d point2);

    bool Shell(global::System.Collections.Generic.IList<GePoint3d> points, global::System.Collections.Generic.IList<int> faces, IEdgeData edgeData, IFaceData faceData, IVertexData vertexData);

    bool Text(GePoint3d position, GeVector3d normal, GeVector3d direction, double height, double width, double oblique, string message);

    bool WorldLine(GePoint3d startPoint, GePoint3d endPoint);

    bool Xline(GePoint3d point1, GePoint3d point2);
  }
}
