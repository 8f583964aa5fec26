/*
 * Turns a selected drawing entity into a list of 2D key points, each a GmVertex with X and Y and a
 * Radius value whose meaning depends on the entity kind. getKeyPoints dispatches on the runtime
 * type. Lightweight polylines are converted to 2D polylines and share their vertex walk, while
 * arcs and circles become a start point and an end point. For polylines Radius is the signed
 * radius of the segment leaving a vertex, or zero for a straight one; for an arc it is the swept
 * angle and for a circle it is pi. Any other entity gives null.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.AcadImplement
{
    public class SelectionResultProcessor
    {
        public static IList<GmVertex> getKeyPoints(Entity entity)
        {
            if (entity is Polyline2d)
            {
                return polyline2dKeyPoints(entity);
            }
            if (entity is Polyline)
            {
                return polylineKeyPoints(entity);
            }
            if (entity is Arc)
            {
                return arcKeyPoints(entity);
            }
            if (entity is Circle)
            {
                return circleKeyPoints(entity);
            }

            // Unsupported entity types return null rather than an empty list, so callers must
            // check for null.
            return null;
        }

        private static IList<GmVertex> polyline2dKeyPoints(Entity entity)
        {
            List<GmVertex> list = new List<GmVertex>();
            Polyline2d polyline2d = entity as Polyline2d;
            // The transaction is used to open vertices that the enumeration returns as object ids;
            // it is committed and disposed after the walk.
            ArxTransaction arxTransaction = ArxTransaction.StartTransaction();
            System.Collections.IEnumerator enumerator = polyline2d.GetEnumerator();
            // gmVertex is the previous output vertex whose Radius is still pending, vertex2d is
            // the drawing vertex whose bulge describes the segment being closed, and vertex2d2 is
            // the first vertex, which is kept for the closing segment.
            GmVertex gmVertex = null;
            Vertex2d vertex2d = null;
            Vertex2d vertex2d2 = null;
            while (enumerator.MoveNext())
            {
                Vertex2d vertex2d3 = null;
                // The enumeration can yield object ids, which are opened read-only, or Vertex2d
                // objects directly; any other item is skipped.
                if (enumerator.Current is ObjectId)
                {
                    ObjectId objectId = (ObjectId)enumerator.Current;
                    vertex2d3 = arxTransaction.GetObject(objectId, OpenMode.ForRead) as Vertex2d;
                }
                else if (enumerator.Current is Vertex2d)
                {
                    vertex2d3 = (enumerator.Current as Vertex2d);
                }
                if (!(vertex2d3 == null))
                {
                    GmVertex gmVertex2 = new GmVertex();
                    if (gmVertex != null && vertex2d != null)
                    {
                        // The bulge is the tangent of a quarter of the included angle, so twice
                        // its arctangent is half that angle, and the radius is half the chord
                        // divided by its sine. For example, a bulge of 1 over a chord of 10 gives
                        // an angle of pi/2 and a radius of 5, and a negative bulge gives a
                        // negative radius.
                        double angle = System.Math.Atan(vertex2d.Bulge) * 2.0;
                        Autodesk.AutoCAD.Geometry.Vector3d vector3d = vertex2d3.Position - vertex2d.Position;
                        double length = vector3d.Length;
                        double halfChord = length / 2.0;
                        if (vertex2d.Bulge == 0.0)
                        {
                            gmVertex.Radius = 0.0;
                        }
                        else
                        {
                            double radius = halfChord / System.Math.Sin(System.Math.Abs(angle));
                            gmVertex.Radius = radius * (System.Math.Abs(angle) / angle);
                        }
                        vertex2d = vertex2d3;
                        gmVertex = gmVertex2;
                    }
                    else
                    {
                        // On the first vertex there is no earlier segment, so it only becomes the
                        // pending vertex and is also remembered as the start.
                        gmVertex = gmVertex2;
                        vertex2d = vertex2d3;
                        vertex2d2 = vertex2d3;
                    }
                    // Z is dropped; only the plan position is kept.
                    gmVertex2.X = vertex2d3.Position.X;
                    gmVertex2.Y = vertex2d3.Position.Y;
                    list.Add(gmVertex2);
                }
            }
            // After the walk, the last vertex gets the radius of a segment back to the first
            // vertex, worked out from its own bulge. With a single vertex the chord is zero, so
            // the radius is zero even when the bulge is not.
            if (vertex2d != null && vertex2d2 != null && gmVertex != null)
            {
                double closingAngle = System.Math.Atan(vertex2d.Bulge) * 2.0;
                Autodesk.AutoCAD.Geometry.Vector3d vector3d = vertex2d2.Position - vertex2d.Position;
                double length = vector3d.Length;
                double closingHalfChord = length / 2.0;
                if (vertex2d.Bulge == 0.0)
                {
                    gmVertex.Radius = 0.0;
                }
                else
                {
                    double closingRadius = closingHalfChord / System.Math.Sin(System.Math.Abs(closingAngle));
                    gmVertex.Radius = closingRadius * (System.Math.Abs(closingAngle) / closingAngle);
                }
            }
            arxTransaction.Commit();
            arxTransaction.Dispose();
            return list;
        }

        private static IList<GmVertex> polylineKeyPoints(Entity entity)
        {
            Polyline polyline = entity as Polyline;
            // Passing false means the entity's object id is not handed to the new Polyline2d,
            // whose vertices then go through the shared walk.
            Autodesk.AutoCAD.DatabaseServices.Polyline2d polyline2d = polyline.ConvertTo(false);
            return polyline2dKeyPoints(polyline2d);
        }

        private static IList<GmVertex> arcKeyPoints(Entity entity)
        {
            List<GmVertex> list = new List<GmVertex>();
            Arc arc = entity as Arc;
            double startAngle = arc.StartAngle;
            double endAngle = arc.EndAngle;
            double radius = arc.Radius;
            Autodesk.AutoCAD.Geometry.Point3d center = arc.Center;
            Autodesk.AutoCAD.Geometry.Point2d point2d = new Autodesk.AutoCAD.Geometry.Point2d(center.X, arc.Center.Y);
            Autodesk.AutoCAD.Geometry.Vector2d vector2d = Autodesk.AutoCAD.Geometry.Vector2d.XAxis;
            vector2d = vector2d.RotateBy(startAngle);
            // The start point is the centre plus the radius along the start angle; for example,
            // centre (0,0), radius 2 and start angle 0 give (2,0).
            Autodesk.AutoCAD.Geometry.Point2d point2d2 = point2d + vector2d * radius;
            vector2d = Autodesk.AutoCAD.Geometry.Vector2d.XAxis.RotateBy(endAngle);
            Autodesk.AutoCAD.Geometry.Point2d point2d3 = point2d + vector2d * radius;
            GmVertex gmVertex = new GmVertex();
            gmVertex.X = point2d2.X;
            gmVertex.Y = point2d2.Y;
            // Arcs run counter-clockwise, so a full turn is added whenever the end angle is
            // numerically smaller than the start angle.
            double sweep = endAngle - startAngle;
            if (sweep < 0.0)
            {
                sweep += 2.0 * System.Math.PI;
            }
            // Here Radius holds the swept angle in radians, not a length. For example, a start of
            // 3pi/2 and an end of pi/2 give -pi, which becomes pi. The end vertex leaves Radius
            // unset.
            gmVertex.Radius = sweep;
            list.Add(gmVertex);
            GmVertex item = new GmVertex
            {
                X = point2d3.X,
                Y = point2d3.Y
            };
            list.Add(item);
            return list;
        }

        private static IList<GmVertex> circleKeyPoints(Entity entity)
        {
            List<GmVertex> list = new List<GmVertex>();
            Circle circle = entity as Circle;
            Autodesk.AutoCAD.Geometry.Point3d center = circle.Center;
            Autodesk.AutoCAD.Geometry.Point2d point2d = new Autodesk.AutoCAD.Geometry.Point2d(center.X, circle.Center.Y);
            double radius = circle.Radius;
            // Both key points are the point at angle 0 on the circle; for example, centre (1,1)
            // and radius 3 give (4,1) twice.
            Autodesk.AutoCAD.Geometry.Point2d point2d2 = point2d + Autodesk.AutoCAD.Geometry.Vector2d.XAxis * radius;
            GmVertex gmVertex = new GmVertex();
            gmVertex.X = point2d2.X;
            gmVertex.Y = point2d2.Y;
            // The first vertex carries pi in Radius to mark the full circle, and the second vertex
            // leaves it unset.
            gmVertex.Radius = System.Math.PI;
            list.Add(gmVertex);
            GmVertex item = new GmVertex
            {
                X = point2d2.X,
                Y = point2d2.Y
            };
            list.Add(item);
            return list;
        }
    }
}
