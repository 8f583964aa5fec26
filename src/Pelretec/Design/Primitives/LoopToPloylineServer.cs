/*
 * Turns a closed GmLoop, whose vertices may carry fillet radii, into a closed lightweight 2D
 * polyline with arc bulges. The three-argument overload finds the loop's plane, flattens the loop
 * onto XY in place, calls the two-argument overload and returns the transform back to that plane.
 * The two-argument overload reads only X and Y and replaces each filleted corner by tangent points
 * joined by an arc.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Design.Primitives
{
    class LoopToPloylineServer
    {
        /// <summary>
        /// 将Loop转换成为平面的polyline, 包含Z投影变换矩阵的转换（对于空间闭合图形求出它所在平面投影到XY平面）
        /// </summary>
        /// <param name="loop">闭合图形环(输入)</param>
        /// <param name="polyline">转换后的polyline(输出)</param>
        /// <param name="trsf">z方向投影矩阵(输出)</param>
        /// <returns>转换是否成功</returns>
        public static bool ConvertLoopToPolyline(GmLoop loop, IDBLightweightPolyline2d polyline, ref GeTransformation3d trsf)
        {
            GePoint3d[] pts = new GePoint3d[loop.Vertexs.Count];
            for (int i = 0; i < pts.Length; i++)
            {
                pts[i] = loop.Vertexs[i].Location;
            }

            // GetPlane returns null for fewer than three points, or for points that are all
            // coincident or collinear. In that case false is returned and both loop and trsf are
            // left untouched.
            GePlane plane = GetPlane(pts);
            if (plane == null)
            {
                return false;
            }
            trsf = (GeTransformation3d.Transformation(plane.Position, GeGeneralCoordinateSystem3d.WCS)).Inverted();

            foreach (var v in loop.Vertexs)
            {
                // Projecting onto the plane first removes out-of-plane error before the transform
                // is applied. The loop's vertices are overwritten, so the caller's loop stays
                // flattened afterwards.
                var pp = plane.GetOrthogonalProjection(v.Location);
                v.Location = pp.Transformed(trsf);
            }
            ConvertLoopToPolyline(loop, polyline);
            // Inverted so the caller gets the transform from the flat polyline back to the loop's
            // plane.
            trsf.Invert();
            return true;
        }

        private static GePlane GetPlane(IList<GePoint3d> pts)
        {
            int len = pts.Count;
            if (len < 3)
            {
                return null;
            }
            // Example: the points (0,0,0),(0,0,0),(1,0,0),(2,0,0),(1,1,0) take dir1 (1,0,0) from
            // index 2, skip (2,0,0) as parallel, and build the plane with dir2 (1,1,0).
            GePoint3d location = pts[0];
            GeVector3d dir1 = GeVector3d.OrignAxis;
            GeVector3d dir2 = GeVector3d.OrignAxis;
            int i = 1;
            for (i = 1; i < len; i++)
            {
                dir1 = pts[i] - location;
                if (!dir1.IsEqualTo(GeVector3d.OrignAxis))
                {
                    break;
                }
            }
            // Skips the point that gave dir1. If no such point was found, i is already past the
            // end and null is returned.
            i++;
            for (; i < len; i++)
            {
                dir2 = pts[i] - location;
                if (!dir2.IsEqualTo(GeVector3d.OrignAxis) && (!dir2.IsParallelTo(dir1)))
                {
                    return new GePlane(location, dir1, dir2);
                }
            }
            return null;
        }

        /// <summary>
        /// 将Loop转换成为polyline
        /// </summary>
        /// <param name="loop">闭合图形环(输入)</param>
        /// <param name="polyline">转换后的polyline(输出)</param>
        /// <returns>转换是否成功</returns>
        public static bool ConvertLoopToPolyline(GmLoop loop, IDBLightweightPolyline2d polyline)
        {
            if (loop.Count < 3)
            {
                return false;
            }

            polyline.Reset(false, 0);
            // flag marks that a tangent point was just emitted, so the next filleted corner
            // measures its incoming edge from that point. i tracks the index of vertex2.
            bool flag = false;
            int j = 0;
            int i = 0;
            double bulge = 0.0;
            double tan = 0.0;
            double firstTan = 0.0;
            double turnAngle = 0.0;
            GePoint3d prePointLocation = GePoint3d.Origin;
            GePoint3d pointLocation = GePoint3d.Origin;
            GePoint3d nextPointLocation = GePoint3d.Origin;
            GeVector3d preDirection = GeVector3d.ZAxis;
            GeVector3d direction = GeVector3d.ZAxis;
            GeVector3d crossZ = GeVector3d.ZAxis;
            IList<GmVertex> vertexs = loop.Vertexs;
            GmVertex vertex = null;
            foreach (GmVertex vertex2 in vertexs)
            {
                // Z is dropped, so the loop must already lie in XY, as the three-argument overload
                // arranges.
                pointLocation = new GePoint3d(vertex2.X, vertex2.Y, 0.0);
                // A radius that ModelingLimit rejects as a length gives a sharp corner, emitted as
                // is.
                if (!ModelingLimit.IsValidLength(Math.Abs(vertex2.Radius)))
                {
                    polyline.AddVertexAt(j++, pointLocation);
                    prePointLocation = pointLocation;
                }
                else
                {
                    if (flag)                      //previous vertex is a virtual point
                    {
                        flag = false;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            vertex = vertexs[vertexs.Count - 1];           //set prePointLocation
                        }
                        else
                        {
                            vertex = vertexs[i - 1];
                        }

                        prePointLocation = new GePoint3d(vertex.X, vertex.Y, 0.0);
                    }
                    // Neighbours wrap around: the last vertex takes the first as its next point.
                    if (i == (vertexs.Count - 1))
                    {
                        vertex = vertexs[0];                            //set nextPointLocation
                    }
                    else
                    {
                        vertex = vertexs[i + 1];
                    }
                    nextPointLocation = new GePoint3d(vertex.X, vertex.Y, 0.0);
                    preDirection = pointLocation - prePointLocation;
                    direction = nextPointLocation - pointLocation;
                    // A zero-length edge or a straight-through corner cannot be filleted, so
                    // nothing is emitted for it.
                    if (((preDirection.Magnitude < 1e-07) ||              //one of the two vectors is too small
                         (direction.Magnitude < 1e-07)) ||
                        (direction.IsParallelTo(preDirection)))
                    {
                        pointLocation = nextPointLocation;
                        i++;
                        continue;
                    }
                    crossZ = preDirection.Crossed(direction);
                    turnAngle = preDirection.AngleWithRefTo(direction, crossZ);
                    // For a positive radius the bulge is tan(turnAngle/4), negated for a clockwise
                    // turn, and bulge becomes the tangent distance R·tan(turnAngle/2). Example: a
                    // 90° corner with R = 2 gives a bulge of about 0.414 and tangent points 2
                    // units back along each edge.
                    if (vertex2.Radius > 0.0)
                    {
                        tan = Math.Tan((turnAngle / 4.0));
                        if (!crossZ.IsCodirectionalTo(GeVector3d.ZAxis))
                        {
                            tan = -tan;
                        }
                        bulge = vertex2.Radius * Math.Tan((turnAngle / 2.0));
                    }
                    else
                    {
                        // A negative radius uses tan((π - turnAngle)/4) with the opposite sign,
                        // while -R·tan(turnAngle/2) keeps the distance positive.
                        tan = Math.Tan(((Math.PI - turnAngle) / 4.0));
                        if (crossZ.IsCodirectionalTo(GeVector3d.ZAxis))
                        {
                            tan = -tan;
                        }
                        bulge = -vertex2.Radius * Math.Tan((turnAngle / 2.0));
                    }
                    // A tangent point is left out when its edge is not longer than the tangent
                    // distance by a valid length.
                    if (ModelingLimit.IsValidLengthForLoopConversion(preDirection.Magnitude - bulge))          //insert the first new vertex
                    {
                        prePointLocation = pointLocation - (bulge * preDirection.Direction);
                        polyline.AddVertexAt(j++, prePointLocation);
                        flag = true;
                    }
                    // The bulge is set on the last emitted vertex, the segment that starts the
                    // arc, or on the last vertex when none has been emitted yet.
                    if (j > 0)
                        polyline.SetBulgeAt(j - 1, tan);            //set the bulge
                    else
                        firstTan = tan;
                    if (ModelingLimit.IsValidLengthForLoopConversion(direction.Magnitude - bulge))         //insert the second new vertex
                    {
                        prePointLocation = pointLocation + (bulge * direction.Direction);
                        polyline.AddVertexAt(j++, prePointLocation);
                        flag = true;
                    }
                }
                i++;
            }
            if (firstTan != 0.0 && j > 0)
                polyline.SetBulgeAt(j - 1, firstTan);
            polyline.Closed = true;
            return true;
        }
    }
}
