/*
 * Builds CAD entities from design primitives, mostly 3D solids. A filtered entry point first
 * checks the primitive's level range and obstruction class; both entry points then dispatch on the
 * primitive's runtime type to a per-shape builder. Each builder fills a Cf entity's dimensions,
 * refreshes its representation and applies any placement transform. When the result is a 3D solid,
 * each child primitive is built the same way, moved by its own transform and subtracted from it.
 * Polyhedron primitives become thin extruded slabs, one per face loop, unioned into a single
 * solid.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.Equip;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.Primitives
{
    /// <summary>
    /// Holds no fields, so every method depends only on its arguments and calls may happen in any
    /// order.
    /// </summary>
    static class EquipPrimitiveFactory
    {

        /// <summary>
        /// Returns null when the filter rejects the primitive, otherwise behaves like the
        /// unfiltered overload. The filter is checked only for this top primitive: children
        /// subtracted in SetNegativeBoby go through the unfiltered Create, so their levels and
        /// obstruction are not tested.
        /// </summary>
        public static CfEntity Create(RepresentationFilter filter, DesPrimitive primitive)
        {
            if (CanCreate(filter, primitive) == false)
            {
                return null;
            }
            CfEntity result = CreateSolidEntity(primitive);
            if (result is CfSolid3d)
            {
                SetNegativeBoby(result as CfSolid3d, primitive);
            }
            return result;
        }

        /// <summary>
        /// 检验物体是否需要创建
        /// </summary>
        public static bool CanCreate(RepresentationFilter filter, DesPrimitive primitive)
        {
            // Both bounds are inclusive: with bounds 1 to 5, filter level 5 passes and level 6
            // fails.
            if (primitive.LowerBoundOfLevels > filter.Level ||
                    primitive.UpperBoundOfLevels < filter.Level)
            {
                return false;
            }

            // Each of the three obstruction classes is rejected only when its own filter flag is
            // off; any other cast value reaches the final return true.
            Obstruction obstused = (Obstruction)primitive.Obstruct;

            if (obstused == Obstruction.eNo && !filter.NoObstruction)
            {
                return false;
            }

            if (obstused == Obstruction.eHard && !filter.HardObstruction)
            {
                return false;
            }

            if (obstused == Obstruction.eSoft && !filter.SoftObstruction)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Also used for child primitives in SetNegativeBoby, so the subtraction nests: a child's
        /// own children are removed from the child before the child is removed from its parent.
        /// </summary>
        public static CfEntity Create(DesPrimitive primitive)
        {
            CfEntity result = CreateSolidEntity(primitive);
            if (result is CfSolid3d)
            {
                SetNegativeBoby(result as CfSolid3d, primitive);
            }
            return result;
        }

        /// <summary>
        /// Only DesPrimitive children whose build yields a CfSolid3d are subtracted; other
        /// children, and children whose build returns null or a non-solid entity, are skipped.
        /// </summary>
        private static void SetNegativeBoby(CfSolid3d body, DesPrimitive gtEntity)
        {
            if (gtEntity.SubObjects.Count < 1)
            {
                return;
            }

            foreach (NodeObject subObject in gtEntity.SubObjects)
            {
                DesPrimitive subPrimitive = subObject as DesPrimitive;
                if (subPrimitive != null)
                {
                    CfSolid3d subBody = Create(subPrimitive) as CfSolid3d;
                    if (subBody != null)
                    {
                        // The child is built at its local origin, so it must be moved by the
                        // transform it gives for the parent's runtime type before the difference,
                        // or the cut lands in the wrong place.
                        subBody.Transform(subPrimitive.GetTransform(gtEntity.GetType()));
                        body.BooleanOperation(GeBooleanOperationType.Difference, subBody);
                        // Once subtracted, the temporary child solid is deleted; only the modified
                        // parent body is kept.
                        subBody.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// An EquipDrawnLine returns null quietly, while a type matching no branch logs an error
        /// through ErrorManager and also returns null.
        /// </summary>
        static private CfEntity CreateSolidEntity(DesPrimitive primitive)
        {
            if (primitive is GTDesBox || primitive is GTNDesBox)
            {
                return CreateEntity(primitive as GTDesBox);
            }
            else if (primitive is GTDesSnout || primitive is GTNDesSnout)
            {
                return CreateEntity(primitive as GTDesSnout);
            }
            else if (primitive is GTDesCylinder || primitive is GTNDesCylinder)
            {
                return CreateEntity(primitive as GTDesCylinder);
            }
            else if (primitive is GTDesCone || primitive is GTNDesCone)
            {
                return CreateEntity(primitive as GTDesCone);
            }
            else if (primitive is GTDesDish || primitive is GTNDesDish)
            {
                return CreateEntity(primitive as GTDesDish);
            }
            else if (primitive is GTDesPyramid || primitive is GTNDesPyramid)
            {
                return CreateEntity(primitive as GTDesPyramid);
            }
            else if (primitive is GTDesSLCylinder || primitive is GTNDesSLCylinder)
            {
                return CreateEntity(primitive as GTDesSLCylinder);
            }
            else if (primitive is GTDesCircularTorus || primitive is GTNDesCircularTorus)
            {
                return CreateEntity(primitive as GTDesCircularTorus);
            }
            else if (primitive is GTDesRectangularTorus || primitive is GTNDesRectangularTorus)
            {
                return CreateEntity(primitive as GTDesRectangularTorus);
            }
            else if (primitive is DesRevolution || primitive is NDesRevolution)
            {
                return CreateEntity(primitive as DesRevolution);
            }
            else if (primitive is DesExtrusion || primitive is NDesExtrusion)
            {
                return CreateEntity(primitive as DesExtrusion);
            }
            else if (primitive is DesBrepSolid)
            {
                return CreateEntity(primitive as DesBrepSolid);
            }
            else if (primitive is EquipSolidPolyhedron)
            {
                return CreateEntity(primitive as EquipSolidPolyhedron);
            }
            else if (primitive is EquipPolyhedron)
            {
                return CreateEntity(primitive as EquipPolyhedron);
            }
            else if (primitive is EquipDrawnLine)
            {
                return null;
            }

            else
            {
                ErrorManager.Error(@"不能创建" + primitive.Type + @"基本体对象");
            }
            return null;
        }

        /// <summary>
        /// Absolute values make a negative length build the same box as its positive value; no
        /// transform is applied here.
        /// </summary>
        private static CfEntity CreateEntity(GTDesBox solid)
        {
            CfBox entity = new CfBox();
            entity.XLength = Math.Abs(solid.Xlength);
            entity.YLength = Math.Abs(solid.Ylength);
            entity.ZLength = Math.Abs(solid.Zlength);

            entity.UpdateRepresentationOnDataChanged();

            return entity;
        }

        /// <summary>
        /// The snout is centred on the origin: the base point is moved back by half of s, the
        /// vector made of the X and Y offsets and the height. For example, Xoffset 4, Yoffset 3 and
        /// Height 10 give s = (4, 3, 10), base (-2, -1.5, -5) and CenterOffset 5.
        /// </summary>
        private static CfEntity CreateEntity(GTDesSnout solid)
        {
            CfSnout entity = new CfSnout();
            GePoint3d pnt = GePoint3d.Origin;
            GeVector3d zDir = GeVector3d.ZAxis;
            GeVector3d yAxis = GeVector3d.YAxis;
            GeVector3d xAxis = GeVector3d.XAxis;

            double xOffset = solid.Xoffset;
            double yOffset = solid.Yoffset;

            GeVector3d s = xAxis * xOffset + yAxis * yOffset + zDir * solid.Height;
            pnt = pnt - s / 2;

            // The local X axis points along the horizontal offset, so the builder's single
            // CenterOffset value, measured along X, reproduces a two-axis offset once the frame is
            // mapped to world coordinates.
            GeVector3d vecXDir = xAxis * xOffset + yAxis * yOffset;
            double lenDiameter = vecXDir.Magnitude;
            zDir.Normalize();
            // A zero offset would give a zero-length direction, so world X is used instead; the
            // snout is then coaxial and the X choice does not change its shape.
            if (lenDiameter == 0)
            {
                vecXDir = xAxis;
            }

            GeGeneralCoordinateSystem3d ucs_solid = new GeGeneralCoordinateSystem3d(pnt, GeDirection3d.DZ, vecXDir.Direction);
            GeGeneralCoordinateSystem3d ucs_wcs = GeGeneralCoordinateSystem3d.WCS;

            // Maps from the local frame (origin at the base point, Z up, X along the offset) to
            // world coordinates.
            GeTransformation3d totalMat = GeTransformation3d.Transformation(ucs_solid, ucs_wcs);

            // A negative height is turned into a positive one by swapping the two diameters and
            // negating the offset. A translation by the positive height along -Z is also composed
            // into the matrix. For Height -10 the entity gets Height 10 and a shift of -10 along
            // Z.
            if (solid.Height < 0)
            {
                entity.BottomRadius = solid.Dtop / 2.0;
                entity.TopRadius = solid.Dbottom / 2.0;
                entity.CenterOffset = -lenDiameter;
                entity.Height = -solid.Height;
                totalMat = totalMat * GeTransformation3d.Translation(-GeDirection3d.DZ * entity.Height);
            }
            else
            {
                entity.BottomRadius = solid.Dbottom / 2.0;
                entity.TopRadius = solid.Dtop / 2.0;
                entity.CenterOffset = lenDiameter;
                entity.Height = solid.Height;
            }
            // The geometry is rebuilt from the new dimensions before the placement transform is
            // applied to it.
            entity.UpdateRepresentationOnDataChanged();
            entity.Transform(totalMat);

            return entity;
        }

        /// <summary>
        /// Radius and height are taken as absolute values and the axis is fixed along world Z.
        /// Unlike the cone and snout, no centring translation is applied.
        /// </summary>
        private static CfEntity CreateEntity(GTDesCylinder solid)
        {
            CfCylinder entity = new CfCylinder();
            entity.Radius = Math.Abs(solid.Diameter / 2.0);
            entity.Height = Math.Abs(solid.Height);
            entity.Axis = GeAxis3d.OZ;
            entity.UpdateRepresentationOnDataChanged();

            return entity;
        }

        /// <summary>
        /// A cone is built as a snout with no centre offset. A zero or negative height swaps the
        /// top and bottom diameters, so the narrow end stays on the side the sign points to.
        /// </summary>
        private static CfEntity CreateEntity(GTDesCone solid)
        {
            CfSnout entity = new CfSnout();
            if (solid.Height > 0)
            {
                entity.BottomRadius = solid.Dbottom / 2.0;
                entity.TopRadius = solid.Dtop / 2.0;
            }
            else
            {
                entity.BottomRadius = solid.Dtop / 2.0;
                entity.TopRadius = solid.Dbottom / 2.0;
            }
            entity.CenterOffset = 0.0;
            entity.Height = Math.Abs(solid.Height);
            entity.UpdateRepresentationOnDataChanged();
            // Shifts the solid down by half its absolute height along Z; Height 8 or -8 both give
            // a shift of -4.
            entity.Transform(GeTransformation3d.Translation(new GeVector3d(0, 0, -Math.Abs(solid.Height / 2))));

            return entity;
        }

        /// <summary>
        /// Dimensions and offsets are passed through as given, without absolute values.
        /// </summary>
        private static CfEntity CreateEntity(GTDesPyramid solid)
        {
            CfPyramid entity = new CfPyramid();
            entity.BottomX = solid.Xbottom;
            entity.BottomY = solid.Ybottom;
            entity.TopX = solid.Xtop;
            entity.TopY = solid.Ytop;
            entity.OffsetX = solid.Xoffset;
            entity.OffsetY = solid.Yoffset;
            entity.Height = solid.Height;

            entity.UpdateRepresentationOnDataChanged();
            GeVector3d s;
            GeDirection3d yDir = GeDirection3d.DY;
            // DY crossed with DZ is DX, so s is (Xoffset, Yoffset, Height), and moving by -s/2
            // centres the pyramid the same way as the snout. Xoffset 2, Yoffset 0 and Height 6
            // give a shift of (-1, 0, -3).
            s = yDir.Crossed(GeDirection3d.DZ) * solid.Xoffset +
                GeDirection3d.DY * solid.Yoffset +
                GeDirection3d.DZ * solid.Height;
            entity.Transform(GeTransformation3d.Translation(-s / 2));

            return entity;
        }

        private static CfEntity CreateEntity(GTDesDish solid)
        {
            CfDish entity = new CfDish();
            entity.Height = Math.Abs(solid.Height);
            entity.Radius = Math.Abs(solid.Diameter / 2.0);
            // Only whether the primitive's Radius is nonzero is used, as the ellipse flag; its
            // value is not passed on.
            entity.IsEllipse = (solid.Radius != 0);
            entity.UpdateRepresentationOnDataChanged();

            entity.Axis = GeAxis3d.OZ;

            return entity;
        }

        private static CfEntity CreateEntity(GTDesSLCylinder solid)
        {
            CfSlopeEndCylinder entity = new CfSlopeEndCylinder();
            // Shear angles are stored in degrees and converted to radians, e.g. 30 becomes about
            // 0.5236. Height and diameter are used as given, without absolute values.
            entity.BottomXSlope = solid.Xbshear / 180.0 * Math.PI;
            entity.BottomYSlope = solid.Ybshear / 180.0 * Math.PI;
            entity.TopXSlope = solid.Xtshear / 180.0 * Math.PI;
            entity.TopYSlope = solid.Ytshear / 180.0 * Math.PI;
            entity.Height = solid.Height;
            entity.Radius = solid.Diameter / 2;

            entity.UpdateRepresentationOnDataChanged();

            return entity;
        }

        private static CfEntity CreateEntity(GTDesCircularTorus solid)
        {
            // A non-positive inner or outer radius yields null, which Create then returns as the
            // whole result.
            if (solid.Routside <= 0 || solid.Rinside <= 0)
            {
                return null;
            }
            CfCircularTorus entity = new CfCircularTorus();
            double rInside = solid.Rinside;
            double rOutside = solid.Routside;
            // The sweep radius is the midpoint of the two radii and the tube radius is half their
            // gap. For example, Rinside 40 and Routside 60 give Radius 50 and SectionRadius 10.
            entity.Radius = (rOutside + rInside) / 2;
            entity.SectionRadius = Math.Abs(rOutside - rInside) / 2;

            entity.StartAngle = 0;
            // The sweep always starts at 0 and ends at the angle converted from degrees, e.g. 90
            // becomes π/2.
            entity.EndAngle = solid.Angle / 180.0 * Math.PI;

            entity.UpdateRepresentationOnDataChanged();

            return entity;
        }

        private static CfEntity CreateEntity(GTDesRectangularTorus solid)
        {
            if (solid.Routside <= 0 || solid.Rinside <= 0)
            {
                return null;
            }
            CfRectangularTorus entity = new CfRectangularTorus();

            double rInside = solid.Rinside;
            double rOutside = solid.Routside;
            // The section is a rectangle as wide as the full gap between the radii: 40 and 60 give
            // Radius 50, SectionWidth 20, and SectionHeight equal to the absolute height.
            entity.Radius = (rOutside + rInside) / 2;
            entity.SectionWidth = Math.Abs(rOutside - rInside);
            entity.SectionHeight = Math.Abs(solid.Height);

            entity.StartAngle = 0;
            entity.EndAngle = solid.Angle / 180.0 * Math.PI;

            entity.UpdateRepresentationOnDataChanged();

            return entity;
        }

        private static CfEntity CreateEntity(DesRevolution solid)
        {
            CfRevolution entity = new CfRevolution();
            entity.Angle = solid.Angle / 180 * Math.PI;

            GmLoop loop;
            // Each DesLoop child becomes a profile of its DesVertex children, taking X, Y and
            // fillet radius; other children are ignored. Each assignment replaces the previous
            // one, so with several loops the last one is used.
            foreach (NodeObject subObject in solid.SubObjects)
            {
                if (subObject is DesLoop)
                {
                    loop = new GmLoop();
                    foreach (NodeObject subsubObject in subObject.SubObjects)
                    {
                        DesVertex vertex = subsubObject as DesVertex;
                        if (vertex != null)
                        {
                            GmVertex gmVertex = new GmVertex();
                            gmVertex.Radius = vertex.Fradius;
                            gmVertex.X = vertex.Pos.X;
                            gmVertex.Y = vertex.Pos.Y;
                            loop.Append(gmVertex);
                        }
                    }
                    entity.SectionProfile = ConvertFrom(loop);
                }
            }

            entity.UpdateRepresentationOnDataChanged();

            return entity;
        }

        /// <summary>
        /// Converts the loop in place into a new 2D polyline. Unlike the CreateExtru overload, no
        /// placement matrix comes back, so the loop is taken as already lying in the sketch plane.
        /// </summary>
        static private CfLightweightPolyline2d ConvertFrom(GmLoop loop)
        {
            CfLightweightPolyline2d entity = new CfLightweightPolyline2d();
            LoopToPloylineServer.ConvertLoopToPolyline(loop, entity);
            return entity;
        }

        /// <summary>
        /// Builds the profile the same way as the revolution builder, last DesLoop winning, and
        /// extrudes it by the primitive's height as given.
        /// </summary>
        private static CfEntity CreateEntity(DesExtrusion solid)
        {
            CfStraightExtrusion entity = new CfStraightExtrusion();
            entity.Height = solid.Height;

            GmLoop loop;
            foreach (NodeObject subObject in solid.SubObjects)
            {
                if (subObject is DesLoop)
                {
                    loop = new GmLoop();
                    foreach (NodeObject subsubObject in subObject.SubObjects)
                    {
                        DesVertex vertex = subsubObject as DesVertex;
                        if (vertex != null)
                        {
                            GmVertex gmVertex = new GmVertex();
                            gmVertex.Radius = vertex.Fradius;
                            gmVertex.X = vertex.Pos.X;
                            gmVertex.Y = vertex.Pos.Y;
                            loop.Append(gmVertex);
                        }
                    }
                    entity.SectionProfile = ConvertFrom(loop);
                }
            }

            entity.UpdateRepresentationOnDataChanged();

            return entity;
        }

        /// <summary>
        /// Two or fewer references cannot enclose an area, so null is returned. References that are
        /// not ObjectIds, or do not resolve to an EquipPoint, are skipped. Each vertex gets a zero
        /// fillet radius.
        /// </summary>
        static private CfStraightExtrusion CreateExtru(EquipPolyhedronLoopPoint loopPoint)
        {
            StdArrayList points = loopPoint.Vxrefs;
            if (points.Count <= 2)
            {
                return null;
            }
            GmLoop loop = new GmLoop();
            foreach (object item in points)
            {
                if (item is ObjectId)
                {
                    EquipPoint point = loopPoint.Accessor.Get(item as ObjectId) as EquipPoint;
                    if (point != null)
                    {
                        GmVertex gmVertex = new GmVertex(point.Pos, 0.0);
                        loop.Append(gmVertex);
                    }
                }
            }
            return CreateExtru(loop);
        }

        /// <summary>
        /// Turns a planar 3D loop into a slab 0.1 thick. The conversion flattens the loop into 2D
        /// and fills totalMat with the matrix that places the 2D result back in space. The
        /// extrusion is built flat, transformed back into place, and the temporary polyline is then
        /// deleted.
        /// </summary>
        static private CfStraightExtrusion CreateExtru(GmLoop loop)
        {
            CfStraightExtrusion entity = new CfStraightExtrusion();
            entity.Height = 0.1;

            GeTransformation3d totalMat = GeTransformation3d.Identity;
            CfLightweightPolyline2d pLwpline = new CfLightweightPolyline2d();
            LoopToPloylineServer.ConvertLoopToPolyline(loop, pLwpline, ref totalMat);

            entity.SectionProfile = pLwpline;

            entity.UpdateRepresentationOnDataChanged();
            entity.Transform(totalMat);
            pLwpline.Delete();
            return entity;
        }

        /// <summary>
        /// Walks face, loop and loop-point children. Each loop-point list becomes one thin slab,
        /// and all slabs are unioned into one solid, or null if none could be built.
        /// </summary>
        static CfEntity CreateEntity(EquipSolidPolyhedron solid)
        {
            List<CfSolid3d> SubSolidList = new List<CfSolid3d>();
            foreach (NodeObject subObject in solid.SubObjects)
            {
                if (subObject is EquipPolyhedronFace)
                {
                    foreach (NodeObject subsubObject in subObject.SubObjects)
                    {
                        if (subsubObject is EquipPolyhedronLoop)
                        {
                            foreach (NodeObject subsubsubObject in subsubObject.SubObjects)
                            {
                                if (subsubsubObject is EquipPolyhedronLoopPoint)
                                {
                                    EquipPolyhedronLoopPoint loopPoint = subsubsubObject as EquipPolyhedronLoopPoint;
                                    CfStraightExtrusion singleSolid = CreateExtru(loopPoint);
                                    if (singleSolid != null)
                                    {
                                        SubSolidList.Add(singleSolid);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return BooleanList(SubSolidList);
        }

        /// <summary>
        /// The BREP file is written from the primitive only when it is not already on disk, then
        /// loaded. A failed load returns null.
        /// </summary>
        static private CfEntity CreateEntity(DesBrepSolid solid)
        {
            string brepPath = solid.BrepFilePath;
            if (!System.IO.File.Exists(brepPath))
            {
                solid.WriteBrepFile(brepPath);
            }

            CfGeneralSolid3d entity = new CfGeneralSolid3d();
          
            if (!entity.CreateBrep(brepPath))
            {
                return null;
            }
            entity.UpdateRepresentationOnDataChanged();

            return entity;
        }

        /// <summary>
        /// Unions every later solid into the first list element, deleting each one once merged. The
        /// first solid is modified in place and returned. An empty list gives null, and a single
        /// solid is returned unchanged.
        /// </summary>
        static CfSolid3d BooleanList(List<CfSolid3d> list)
        {
            if (list.Count == 0)
            {
                return null;
            }
            CfSolid3d totalSolid = list[0];
            for (int i = 1; i < list.Count; i++)
            {
                CfSolid3d singleSolid = list[i];

                totalSolid.BooleanOperation(GeBooleanOperationType.Union, singleSolid);

                singleSolid.Delete();
            }
            return totalSolid;
        }

        /// <summary>
        /// Each polygon with at least three vertices becomes a slab; smaller ones are skipped. The
        /// foreach loops cast every child, so the children here must be EquipPolygon and, below
        /// them, DesignVertex objects.
        /// </summary>
        static CfEntity CreateEntity(EquipPolyhedron solid)
        {
            List<CfSolid3d> SubSolidList = new List<CfSolid3d>();
            foreach (EquipPolygon subPgone in solid.SubObjects)
            {
                if (subPgone.SubObjects.Count < 3)
                {
                    continue;
                }
                GmLoop loop = new GmLoop();
                foreach (DesignVertex subPoint in subPgone.SubObjects)
                {
                    GmVertex gmVertex = new GmVertex(subPoint.Pos, 0.0);
                    loop.Append(gmVertex);
                }
                CfStraightExtrusion singleSolid = CreateExtru(loop);
                if (singleSolid != null)
                {
                    SubSolidList.Add(singleSolid);
                }
            }

            return BooleanList(SubSolidList);
        }
    }
}
