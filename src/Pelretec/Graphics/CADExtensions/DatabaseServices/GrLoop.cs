using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using System;
using System.Collections.Generic;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// A GrLoop is a 2D curve of connected circular arcs and line segements that describe a cycle.
    /// The arcs and segemnts are chained together with a geometric continuity such that the end points
    /// of each arc and segment exactly equal the start points of the next arc and segment, respectively. 
    /// Loops are planar (2D), closed (not self-intersecting) curves. 
    /// </summary>
    public class GrLoop : GrEntity 
    {
        /// <summary>
        /// Defaults to the world system. Position stores and returns this value unchanged.
        /// </summary>
        private GeGeneralCoordinateSystem3d m_ECS = GeGeneralCoordinateSystem3d.WCS;

        /// <summary>
        /// Constructor of loop.
        /// </summary>
        public GrLoop() :
            this(new GmLoop())
        { }

        /// <summary>
        /// Constructor of loop.
        /// </summary>
        /// <param name="geomDef">Geometric definition of loop</param>
        public GrLoop(GmLoop geomDef) :
            this(geomDef, new CfLightweightPolyline2d())
        { }

        /// <summary>
        /// Constructor of loop.
        /// </summary>
        /// <param name="geomDef">geometric definition of loop</param>
        /// <param name="arxRep">cad representation of loop</param>
        public GrLoop(GmLoop geomDef, IDBLightweightPolyline2d arxRep) :
            base(geomDef, arxRep)
        { }

        /// <summary>
        /// Constructor of a new loop from the wrapped loop.
        /// </summary>
        public override object Clone()
        {
            //
            // Clone the gm loop defined by user
            //
            GmLoop loop = (GmLoop)this.GeomLoop.Clone();

            //
            // Clone the cad loop shape which equals the wrapped loop.
            //
            CfLightweightPolyline2d polyline = (CfLightweightPolyline2d)this.LoopShape.Clone();

            // Uses the cloned polyline rather than creating a new CfLightweightPolyline2d, so the
            // copy keeps the current shape.
            return new GrLoop(loop, polyline);
        }

        /// <summary>
        /// Update the wrapped object when the properties of it have changed.
        /// </summary>
        public sealed override void UpdateRepresentationOnDataChanged()
        {
            //
            // Check if there are at least three vertices.
            //
            if (this.GeomLoop.Vertexs.Count < 3)
                throw new InvalidOperationException("There are less than 3 vertics");

            //
            // Generate a plane from the first three vertics.
            //
            GePoint3d[] pts = new GePoint3d[this.GeomLoop.Vertexs.Count];
            // Saves the user's vertex locations, because the steps below overwrite them and they
            // are restored afterwards.
            for (var i = 0; i < pts.Length; i++)
            {
                pts[i] = this.GeomLoop.Vertexs[i].Location;
            }
            // The plane comes from the first point, the first point distinct from it, and the next
            // point not in line with them. It is not a best fit of all the points.
            GePlane plane = GetPlane(pts);
            // This happens when all vertices coincide or lie on one line.
            if (plane == null)
                throw new InvalidOperationException("Can not generate one plane for all vertics");

            //
            // Project all vertics onto the plane.
            // Transform all the projected vertics from the plane world to the user coordinate system.
            //
            GeTransformation3d trans = GeTransformation3d.Transformation(plane.Position, GeGeneralCoordinateSystem3d.WCS).Inverted();
            foreach (GmVertex vertex in this.GeomLoop.Vertexs)
            {
                // Each vertex is projected onto the plane and expressed in the plane's own frame.
                // ConvertLoopToPolyline reads only X and Y, so the off-plane part must be removed
                // first.
                vertex.Location = plane.GetOrthogonalProjection(vertex.Location).Transformed(trans);
            }

            //
            // Convert loop which has projected curves on the plane into a polyline which lies in the X-Y plane.
            // Then transform the polyline from the plane world to user coordinate system.
            // 
            ConvertLoopToPolyline(this.GeomLoop, this.LoopShape);
            // Moves the flat polyline back from the plane's frame to where the plane lies.
            this.LoopShape.Transform(trans.Inverted());

            //
            // Restore the original locations of the vertics.
            //
            for (var i = 0; i < pts.Length; i++)
            {
                // Puts the saved locations back, so the definition keeps the points the user set
                // and not the projected ones.
                this.GeomLoop.Vertexs[i].Location = pts[i];
            }

            // The base update runs only after the polyline is fully built and placed.
            base.UpdateRepresentationOnDataChanged();
        }

        /// <summary>
        /// Generate a plane from the first three dinstinct vertics in the array.
        /// </summary>
        /// <param name="pts">The vertics.</param>
        /// <returns>The plane, or null if none can be generated.</returns>
        private static GePlane GetPlane(IList<GePoint3d> pts)
        {
            int num = pts.Count;
            if (num < 3) return null;

            GePoint3d pt0 = pts[0];
            GeVector3d vector11 = GeVector3d.OrignAxis;
            GeVector3d vector12 = GeVector3d.OrignAxis;
            int i = 1;

            // Finds the first point that differs from pt0. That point gives the first in-plane
            // vector.
            for (i = 1; i < num; i++)
            {
                vector11 = pts[i] - pt0;
                if (!vector11.IsEqualTo(GeVector3d.OrignAxis)) break;
            }
            // Skips the point just used. If no distinct point was found, i becomes num + 1 and the
            // next loop does not run, so the method returns null.
            i++;

            for (; i < num; i++)
            {
                vector12 = pts[i] - pt0;
                // The second vector must be non-zero and not parallel to the first, otherwise the
                // two vectors cannot span a plane.
                if (!vector12.IsEqualTo(GeVector3d.OrignAxis) && !vector12.IsParallelTo(vector11))
                    return new GePlane(pt0, vector11, vector12);
            }

            // Reached when all points coincide with pt0 or lie on one line through it.
            return null;
        }

        /// <summary>
        /// Positional coordinate system of loop.
        /// </summary>
        public override GeGeneralCoordinateSystem3d Position
        {
            get { return m_ECS; }
            set { m_ECS = value; }
        }

        /// <summary>
        /// Converts a loop into a lightweight polyline.
        /// </summary>
        /// <remarks>
        /// The normal line of the polyline is positive Z direction of user coordinate system.
        /// </remarks>
        /// <param name="loop">The input loop.</param>
        /// <param name="polyline">The output polyline.</param>
        public void ConvertLoopToPolyline(GmLoop loop, IDBLightweightPolyline2d polyline)
        {
            if (loop.Count < 3)
                throw new InvalidOperationException("There are less than 3 vertics");

            //
            // Reset the wrapped polyline, add vertics to it, add bulges to the vertics if required.
            //

            //Reset the polyline.
            polyline.Reset(false, 0);

            //Add vertics to the polyline, if a vertex's bulge is not 0, then add two vertics and set the bulge to the first new vertex,
            //such that an arc between the two vertics not 0 with the radius equal to the old vertex.
            bool hasAddedExtraVertex = false;
            // index is the next insertion position in the polyline. i is the position of vex in
            // vertexs. The two diverge because a rounded corner adds zero, one or two polyline
            // vertices.
            int index = 0;
            int i = 0;
            double dis = 0;
            double tanbulge = 0;
            double firstBulge = 0;
            double includedAngle = 0;
            GePoint3d point1 = GePoint3d.Origin;
            GePoint3d point2 = GePoint3d.Origin;
            GePoint3d point3 = GePoint3d.Origin;
            GeVector3d vector1 = GeVector3d.ZAxis;
            GeVector3d vector2 = GeVector3d.ZAxis;
            GeVector3d normal = GeVector3d.ZAxis;
            IList<GmVertex> vertexs = loop.Vertexs;
            GmVertex vtx = null;
            foreach (GmVertex vex in vertexs)
            {
                point2 = new GePoint3d(vex.X, vex.Y, 0);
                // A vertex with a usable radius is a rounded corner. It is replaced by tangent
                // points on its two edges, with an arc between them. The sign of the radius
                // chooses the bulge formula.
                if (ModelingLimit.IsValidLength(Math.Abs(vex.Radius)))
                {
                    // If the previous corner added a tangent point, point1 already holds that
                    // point. The incoming edge is then measured from the tangent point and not
                    // from the previous vertex.
                    if (hasAddedExtraVertex)
                    {
                        hasAddedExtraVertex = false;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            // The loop is closed, so the first vertex's incoming edge starts at
                            // the last vertex.
                            vtx = vertexs[vertexs.Count - 1];
                        }
                        else
                        {
                            vtx = vertexs[i - 1];
                        }
                        point1 = new GePoint3d(vtx.X, vtx.Y, 0);
                    }

                    // Likewise, the last vertex's outgoing edge ends at the first vertex.
                    if (i == vertexs.Count - 1)
                        vtx = vertexs[0];
                    else
                        vtx = vertexs[i + 1];
                    point3 = new GePoint3d(vtx.X, vtx.Y, 0);
                    vector1 = point2 - point1;
                    vector2 = point3 - point2;
                    // Zero-length or straight-through edges have no turn to round. Such a vertex
                    // adds nothing to the polyline.
                    if (vector1.Magnitude < 1e-7 || vector2.Magnitude < 1e-7 || vector2.IsParallelTo(vector1))
                    {
                        point2 = point3;
                        ++i;
                        continue;
                    }

                    // The direction of the cross product tells whether the turn is
                    // counterclockwise, with the normal along +Z, or clockwise.
                    normal = vector1.Crossed(vector2);
                    includedAngle = vector1.AngleWithRefTo(vector2, normal);
                    if (vex.Radius > 0)
                    {
                        // For a positive radius the arc sweeps the turn angle, and the bulge is
                        // tan(θ/4). For example, a 90° turn gives tan(22.5°) ≈ 0.4142. The bulge
                        // is made negative for clockwise turns.
                        tanbulge = Math.Tan(includedAngle / 4);
                        if (!normal.IsCodirectionalTo(GeVector3d.ZAxis))
                            tanbulge = -tanbulge;
                        // The tangent length from the corner is R·tan(θ/2). For example, R = 2 at
                        // a 90° turn puts each tangent point 2 units from the corner.
                        dis = vex.Radius * Math.Tan(includedAngle / 2);
                    }
                    else
                    {
                        // For a negative radius the arc sweeps π − θ with the opposite sign. For
                        // example, θ = 60° gives a 120° arc and a bulge of tan(30°) ≈ 0.577.
                        tanbulge = Math.Tan((Math.PI - includedAngle) / 4);
                        if (normal.IsCodirectionalTo(GeVector3d.ZAxis))
                            tanbulge = -tanbulge;
                        dis = -vex.Radius * Math.Tan(includedAngle / 2);
                    }

                    // The incoming tangent point is added only if it stays a valid distance inside
                    // the incoming edge. Otherwise the arc starts at the vertex added before.
                    if (ModelingLimit.IsValidLengthForLoopConversion(vector1.Magnitude - dis))
                    {
                        point1 = point2 - dis * vector1.Direction;
                        polyline.AddVertexAt(index++, point1);
                        hasAddedExtraVertex = true;
                    }  
                    
                    // A bulge belongs to the vertex that starts the arc, which is the most
                    // recently added one, or the last one when none has been added yet.
                    if (index > 0)
                        polyline.SetBulgeAt(index - 1, tanbulge);
                    else
                        firstBulge = tanbulge;

                    // The outgoing tangent point ends the arc. If it is skipped, the arc runs to
                    // whichever vertex is added next.
                    if (ModelingLimit.IsValidLengthForLoopConversion(vector2.Magnitude - dis))
                    {
                        point1 = point2 + dis * vector2.Direction;
                        polyline.AddVertexAt(index++, point1);
                        hasAddedExtraVertex = true;
                    } 
                }
                else
                {
                    // A sharp corner is copied as it is, and becomes the start of the next
                    // incoming edge.
                    polyline.AddVertexAt(index++, point2);
                    point1 = point2;
                }
                ++i;
            }
                 
            if (firstBulge != 0 && index > 0)
                polyline.SetBulgeAt(index - 1, firstBulge);

            //
            //Close it.
            //
            polyline.Closed = true;
        }

        /// <summary>
        /// Convert a polyline into a loop.
        /// </summary>
        /// <param name="loop">The output converted loop.</param>
        /// <param name="polyline">The input polyline.</param>
        public void ConvertPolylineToLoop(GmLoop loop, IDBLightweightPolyline2d polyline)
        {
            GeVector3d vector0;
            GeVector3d vector1;
            GePoint3d point0, point1, point2;
            double radius;
            double bulge;
            double includedAngle;

            // The output loop is cleared before validation, so its old vertices are gone even if
            // this method throws.
            loop.Vertexs.Clear();
            int numberOfVertices = polyline.NumberOfVertices;
            if (numberOfVertices < 2)
                throw new ArgumentException("The count of vertice less than 2.");

            bool hadMergedVertices = false;
            int i = 0;
            point0 = GePoint3d.Origin;
            vector0 = GeVector3d.ZAxis;
            point1 = point0;
            vector1 = GeVector3d.OrignAxis;
            for (i = 0; i < numberOfVertices; ++i)
            {
                point0 = polyline.GetPoint3dAt(i);
                bulge = polyline.GetBulgeAt(i);
                // A straight vertex that ended an arc is not added again, because the arc was
                // already turned into corner vertices.
                if (bulge == 0)
                {
                    if (hadMergedVertices)
                        hadMergedVertices = false;
                    else
                        loop.Vertexs.Add(new GmVertex(point0, 0));
                }
                else
                {
                    // The arc's start point is kept as a sharp vertex.
                    loop.Vertexs.Add(new GmVertex(point0, 0));
                    if (i == numberOfVertices - 1)
                    {
                        throw new ArgumentException("The last vertex can not has bulge.");
                    }
                    // Makes the next vertex, which is the arc's end, skip being added as a plain
                    // vertex.
                    hadMergedVertices = true;
                    // The included angle is 4·atan(|bulge|). For example, bulge 1 gives π and
                    // bulge 0.4142 gives about π/2.
                    includedAngle = Math.Atan(Math.Abs(bulge)) * 4;
                    point1 = polyline.GetPoint3dAt(i + 1);
                    // The radius is the chord divided by 2·sin(θ/2). For example, a chord of 2
                    // with θ = π gives radius 1.
                    radius = point1.DistanceTo(point0) / (2 * Math.Sin(includedAngle / 2));
                    vector0 = GeVector3d.ZAxis;
                    if (bulge == 1) //the rotated arc is positive quarter circle,
                    // User must think the global positive direction is opposite to ZAXIS when define the user coordicate system.
                    {
                        vector0 = GeVector3d.ZAxis;
                        GeVector3d vec = point1 - point0;
                        GeVector3d perpendicular = vec.Crossed(vector0);
                        vector1 = (GeVector3d)perpendicular.Direction;
                        // For bulge 1 the arc becomes two rounded corners, each lying one radius
                        // off the chord on its perpendicular and carrying a negative radius.
                        loop.Vertexs.Add(new GmVertex(point0 + vector1 * radius, -radius));
                        loop.Vertexs.Add(new GmVertex(point1 + vector1 * radius, -radius));
                    }
                    else if (bulge == -1) //the rotated arc is negative quarter circle,
                    // User must think the global positive direction is opposite to ZAXIS when define the user coordicate system.
                    {
                        vector0 = -GeVector3d.ZAxis;
                        GeVector3d vec = point1 - point0;
                        GeVector3d perpendicular = vec.Crossed(vector0);
                        vector1 = (GeVector3d)perpendicular.Direction;
                        // This mirrors the bulge 1 case with the perpendicular reversed and a
                        // positive radius.
                        loop.Vertexs.Add(new GmVertex(point0 + vector1 * radius, radius));
                        loop.Vertexs.Add(new GmVertex(point1 + vector1 * radius, radius));
                    }
                    else // the rotated arc is not quarter circle, 
                    // User must think the global positive direction is ZAXIS when define the user coordicate system.
                    {
                        // The rotation axis flips with the bulge sign, so the corner point falls
                        // on the arc's side of the chord.
                        if (bulge > 1 || (-1 < bulge && bulge < 0))
                            vector0.Reverse();
                        // Arcs over a half circle use the complementary angle, for example 270°
                        // becomes 90°.
                        if (includedAngle > Math.PI)
                            includedAngle = Math.PI * 2.0 - includedAngle;
                        GeVector3d chord = (point1 - point0);
                        GeVector3d tempVector = chord.Rotated(new GeAxis3d(point0, vector0.Reversed()), includedAngle / 2);
                        vector1 = (GeVector3d)tempVector.Direction;
                        // The corner lies along the chord turned by half the angle, at tangent
                        // length R·tan(θ/2). For example, R = 1 and θ = 90° puts it 1 unit from
                        // the arc start.
                        GePoint3d center = point0 + radius * Math.Tan(includedAngle / 2) * vector1;
                        // The radius sign follows the bulge sign and matches the signs
                        // ConvertLoopToPolyline reads.
                        if (bulge > 0)
                            loop.Vertexs.Add(new GmVertex(center, -radius));
                        else
                            loop.Vertexs.Add(new GmVertex(center, radius));
                    }
                }
            }
        }

        /// <summary>
        /// Geometric definition of loop.
        /// </summary>
        public GmLoop GeomLoop
        {
            get { return this.GeomDefinition as GmLoop; }
        }

        /// <summary>
        /// Cad shape of loop.
        /// </summary>
        public IDBLightweightPolyline2d LoopShape
        {
            get { return this.WrappedEntity as IDBLightweightPolyline2d; }
        }
    }
}
