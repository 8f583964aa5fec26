/*
 * Turns the model-space contents into a 2D profile seen along a view direction, after cutting away
 * what lies behind a set of clipping planes. CreateProfile runs a fixed sequence: entities wholly
 * behind a plane are dropped, lines crossing a plane are trimmed or split into new model-space
 * lines, and solids crossing one lose a box by boolean subtraction. Everything is then
 * transformed, curves are projected onto the XY plane and solids are handed to the graphic space
 * to profile. The originals and slice pieces are deleted, and what model space then holds is
 * grouped by XData for a SymbolService run. A GeLimitedPlane acts only within the strip between
 * its Location and Other along its YAxis.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Draft.Domain.Service
{
    internal class ProfileService
    {
        IGraphicSpace m_GraphicSpace;
        CfDatabase m_Database;

        GeDirection3d m_viewDir = GeDirection3d.DZ;

        /// <summary>
        /// Groups entities by their XData string, each group split into hidden and normal lists;
        /// filled by CreateEntityInfoFromModel and handed to SymbolService.
        /// </summary>
        Dictionary<string, EntityInfo> m_DicEntityInfos = new Dictionary<string, EntityInfo>();
        /// <summary>
        /// Chains to the three-argument constructor, then appends the given planes; m_Planes is
        /// already set by its field initializer at that point.
        /// </summary>
        public ProfileService( CfDatabase db, IGraphicSpace gr, GeDirection3d viewDir, List<GePlane> planes )
            : this(db,gr,viewDir)
        {
            m_Planes.AddRange(planes);
        }

        public ProfileService(CfDatabase db, IGraphicSpace gr, GeDirection3d viewDir)
        {
            m_GraphicSpace = gr;
            m_Database = db;
            m_viewDir = viewDir;
        }

        /// <summary>
        /// Clipping planes in model coordinates: GetEntityCategory tests and slices against them
        /// before TransformToXYPlane moves any entity. An empty list makes every entity count as in
        /// front, so nothing is cut.
        /// </summary>
        List<GePlane> m_Planes = new List<GePlane>();
        /// <summary>
        /// Slicing must come before the transform because the planes are not transformed.
        /// Projection works on the transformed entities, and deletion follows both profile steps
        /// because they read the originals. Grouping re-reads model space after deletion, so it
        /// includes the projected curves added meanwhile.
        /// </summary>
        public void CreateProfile()
        {
            List<CfEntity> allEntities = GetModelEntities();

            List<CfSolid3d> solids = new List<CfSolid3d>();
            List<CfCurve> curves = new List<CfCurve>();
            GetEntityCategory(allEntities, curves, solids);
            TransformToXYPlane();
            CreateCurveProfile(curves);
            CreateSolidProfile(solids);
            // allEntities also holds the slice pieces and the entities skipped as lying behind a
            // plane or being neither curve nor solid, so all of them are deleted and the skipped
            // ones leave no profile.
            DeleteEntities( allEntities );
            CreateEntityInfoFromModel();

            SymbolService s = new SymbolService(m_DicEntityInfos, m_viewDir);
            s.Run();
        }

        /// <summary>
        /// Each entity's extents are tested against all planes: -1 (behind some plane) skips it, 1
        /// keeps it whole, 0 slices it. Slice pieces are appended to allEntities only after the
        /// loop, since appending during the foreach would invalidate its enumerator.
        /// </summary>
        private void GetEntityCategory( List<CfEntity> allEntities, List<CfCurve> curves, List<CfSolid3d> solids )
        {
            List<CfEntity> newEntites = new List<CfEntity>();
            List<GePlane> planes = m_Planes;
            foreach( CfEntity entity in allEntities )
            {
                GeExtents3d extents = entity.GeomExtents;
                int iIntersect = IsPlaneIntersectWithExtents(planes, extents);
                if( iIntersect < 0) continue;
                if( entity is CfCurve )
                {
                    CfCurve curve = entity as CfCurve;

                    if( iIntersect == 0 )
                    {
                        //与平面有交线
                        bool bExistedCurrentCurved = true;
                        // The original may be trimmed in place by unbounded planes or replaced by
                        // pieces from bounded ones; the flag reports whether it survives.
                        List<CfCurve> newcurves = SliceEntity(curve, planes, ref bExistedCurrentCurved);

                        //查看当前曲线是否还有效
                        if (bExistedCurrentCurved)
                        {
                            curves.Add(curve);
                        }
                        // Pieces are profiled through curves and later deleted as originals
                        // through allEntities.
                        curves.AddRange(newcurves);
                        foreach (CfCurve c in newcurves)
                        {
                            newEntites.Add(c);
                        }
                    }
                    else
                    {
                        //在平面之前，不处理
                        curves.Add(curve);
                    }  
                }
                else if (entity is CfSolid3d)
                {
                    CfSolid3d s = entity as CfSolid3d;
                    solids.Add(s);
                    if (iIntersect == 0)
                    {
                        // Solids are cut in place by subtracting a box, so no new entities appear
                        // here.
                        SliceEntity(s, planes);
                    }
                }
            }
            allEntities.AddRange(newEntites);
        }

        /// <summary>
        /// Copies the model-space enumeration into a new list; each call reflects model space at
        /// that moment, so later calls also see entities added since.
        /// </summary>
        private List<CfEntity> GetModelEntities()
        {
            CfBlockTableRecord modelSpace = m_Database.ModelSpace;
            CfBlockTableRecord.Enumerator enumerator = modelSpace.GetEnumerator();
            List<CfEntity> entities = new List<CfEntity>();
            while (enumerator.MoveNext())
            {
                entities.Add(enumerator.Current);
            }
            return entities;
        }

        private void TransformToXYPlane()
        {
            ProjectionInfo info = new ProjectionInfo();
            // The transform is derived from the reversed view direction. Every model-space entity
            // is moved, including slice pieces and cut solids, while m_Planes stays as it was.
            info.SetProject(-m_viewDir, 1);
            info.CalculateTransform();
            GeTransformation3d t = info.ToTargetPlane;

            List<CfEntity> modelEntities = GetModelEntities();
            foreach (CfEntity entity in modelEntities)
            {
                entity.Transform(t);
            }
        }
        private void DeleteEntities(IList<CfEntity> entities)
        {
            foreach (CfEntity entity in entities)
            {
                entity.Delete();
            }
        }

        /// <summary>
        /// Get-or-create by XData: every entity sharing an XData string gets the same EntityInfo,
        /// and the first lookup registers it.
        /// </summary>
        private EntityInfo GetEntityInfo(string strXData)
        {
            if (m_DicEntityInfos.ContainsKey(strXData))
            {
                return m_DicEntityInfos[strXData];
            }
            else
            {
                EntityInfo info = new EntityInfo();
                info.XData = strXData;
                m_DicEntityInfos.Add(strXData, info);
                return info;
            }
        }

        /// <summary>
        /// Entities without XData return null and are left out of every group.
        /// </summary>
        private EntityInfo GetEntityInfo(CfEntity entity)
        {
            string strxData = entity.XData;
            if (strxData == null)
                return null;
            return GetEntityInfo(strxData);
        }

        /// <summary>
        /// An entity on layer HIDDEN_LINE goes to HideEntity, any other with XData to NormalEntity.
        /// </summary>
        private void CreateEntityInfoFromModel()
        {
            List<CfEntity> modelEntities = GetModelEntities();
            foreach (CfEntity entity in modelEntities)
            {
                EntityInfo info = GetEntityInfo(entity);
                if (info != null)
                {
                    string layerName = entity.Layer;
                    if (layerName == "HIDDEN_LINE")
                    {
                        info.HideEntity.Add(entity);
                    }
                    else
                        info.NormalEntity.Add(entity);
                }
            }
        }

        /// <summary>
        /// Projects each curve orthogonally onto the XY plane and adds the projection to model
        /// space; a projected line is rebuilt as a two-vertex lightweight polyline. Colour, line
        /// type, weight, layer and XData are copied, so the later XData grouping and layer test see
        /// the source's values.
        /// </summary>
        private void CreateCurveProfile(List<CfCurve> curves)
        {
            GePlane plane = GePlane.XOY;
            foreach (CfCurve curve in curves)
            {
                CfCurve proCurve = curve.GetOrthoProjectedCurve(plane);
                if (proCurve is CfLine)
                {
                    CfLine line = proCurve as CfLine;
                    CfLightweightPolyline2d newLine = new CfLightweightPolyline2d();
                    newLine.AddVertexAt(0, line.StartPoint);
                    newLine.AddVertexAt(1, line.EndPoint);
                    proCurve = newLine;
                }
                proCurve.Color = curve.Color;
                proCurve.LineTypeId = curve.LineTypeId;
                proCurve.LineWeight = curve.LineWeight;
                proCurve.LayerId = curve.LayerId;
                proCurve.XData = curve.XData;

                proCurve.AddToBlock(m_Database.ModelSpaceId);
            }
        }

        /// <summary>
        /// Solids, cut or whole, are passed by id; they are deleted only afterwards, in
        /// CreateProfile.
        /// </summary>
        private void CreateSolidProfile(List<CfSolid3d> solids)
        {
            List<IObjectId> ids = new List<IObjectId>();
            foreach (CfSolid3d s in solids)
            {
                ids.Add(s.Id);
            }
            m_GraphicSpace.CreateProfile(-GeDirection3d.DZ, ids);
        }

        /// <summary>
        /// Applies the planes in turn to the original line and to the pieces made so far. Once the
        /// original is replaced, it is no longer sliced. A piece replaced by a plane is deleted and
        /// dropped, and new pieces join only after that plane's loop, so no piece is cut twice by
        /// one plane. Returns the surviving pieces, which are already in model space.
        /// </summary>
        private List<CfCurve> SliceEntity(CfCurve curve, IList<GePlane> planes, ref bool bExistedCurrentCurved)
        {
            bExistedCurrentCurved = true;
            List<CfCurve> curves = new List<CfCurve>();
            
            foreach (GePlane plane in planes)
            {
                List<CfCurve> newCurves = new List<CfCurve>();
                List<CfCurve> delCurves = new List<CfCurve>();
                if (bExistedCurrentCurved)
                {
                    bExistedCurrentCurved = SliceEntity(curve, plane, newCurves);
                }
                foreach (CfCurve c in curves)
                {
                    if (!SliceEntity(c, plane, newCurves))
                    {
                        delCurves.Add(c);
                        c.Delete();
                    }
                }
                foreach (CfCurve c in delCurves)
                {
                    curves.Remove(c);
                }
                curves.AddRange(newCurves);
            }
            return curves;
        }

        /// <summary>
        /// Only lines are cut; any other curve is kept as it is and gives true. A bounded plane
        /// splits the line into new pieces, while an unbounded one trims it in place.
        /// </summary>
        private bool SliceEntity(CfCurve curve, GePlane plane, List<CfCurve> curves)
        {
            if (curve is CfLine)
            {
                bool bCurrentNecessory = true;
                if (plane is GeLimitedPlane)
                {
                    bCurrentNecessory = SliceEntity(curve as CfLine, plane as GeLimitedPlane, curves);
                }
                else
                {
                    bCurrentNecessory = SliceEntity(curve as CfLine, plane, curves);    
                }
                return bCurrentNecessory;
            }

            return true;
        }

        /// <summary>
        /// Removes the part of the line that is behind the plane and inside its strip, returning
        /// false and adding up to two new lines, or returns true when the line is left whole. The
        /// endpoint with the smaller signed distance becomes ptStart, so a positive value there
        /// puts the whole line in front.
        /// </summary>
        private bool SliceEntity(CfLine line, GeLimitedPlane plane, List<CfCurve> curves)
        {
            GePoint3d ptStart = line.StartPoint;
            GePoint3d ptEnd = line.EndPoint;
            double dStartDis = plane.SignedDistanceTo(ptStart);
            double dEndDis = plane.SignedDistanceTo(ptEnd);
            //保存Start是离平面的
            if (dStartDis > dEndDis)
            {
                double dswap = dStartDis;
                dStartDis = dEndDis;
                dEndDis = dswap;

                GePoint3d pswap = ptStart;
                ptStart = ptEnd;
                ptEnd = pswap;
            }
            if (dStartDis > 0)
                return true;
            
            // Positions below are distances from ptStart along the unit vector v; [dx, dy] becomes
            // the stretch of the line inside the strip.
            GeVector3d v = ptEnd - ptStart;
            double dLength = v.Magnitude;
            v.Normalize();

            double dx = 0;
            double dy = dLength;

            GePlane p;
            GePoint3d pLocation;
            GePlane pOther;
            GePoint3d pOtherLocation;
            // When v is perpendicular to YAxis, the line lies wholly inside the strip, where the
            // default range [0, dLength] covers the whole line, or wholly beside it, and is kept.
            if (!plane.YAxis.Direction.IsPerpendicularTo(v.Direction))   //确定第三方向（深度方向）
            {
                // p and pOther are the strip's two edge planes, through Location and Other and
                // normal to YAxis; projecting ptStart along v onto them gives where the line
                // crosses each edge.
                p = new GePlane(plane.Location, new GeVector3d(plane.YAxis.Direction));
                pLocation = p.GetProjection(ptStart, v)[0];

                pOther = new GePlane(plane.Other, new GeVector3d(plane.YAxis.Direction));
                pOtherLocation = pOther.GetProjection(ptStart, v)[0];

                // Example: edge crossings at 7 and 3 on a line of length 10 are swapped to 3 and
                // 7; crossings at -2 and 12 are clamped to 0 and 10.
                double dOrigin = (pLocation - ptStart).Dot(v);      //近处平面与直线的交点
                double dOther = (pOtherLocation - ptStart).Dot(v);  //远处平面与直线的交点

                if (dOrigin > dOther)
                {
                    double d = dOrigin;
                    dOrigin = dOther;
                    dOther = d;
                }

                if (dOrigin < 0)
                {
                    dOrigin = 0;
                }
                if (dOther > dLength)
                {
                    dOther = dLength;
                }
                dx = dOrigin;
                dy = dOther;
            }
            else if (!plane.Contains(ptStart))
            {
                return true;
            }

            // The stretch in the strip is empty or lies beyond the line's ends, so nothing is cut.
            if ( dy <= 0 || dx >= dLength)
            {
                return true;
            }
            else
            {
                double dStartLength = dLength;
                // dStartLength is where the line crosses the plane itself, beyond which it is in
                // front; it stays at dLength when no crossing is returned.
                GePoint3d[] ip = plane.GetProjection(ptStart, v);
                if( ip != null && ip.Length > 0)
                {
                    GeVector3d toProjection = ip[0]-ptStart;
                    dStartLength = toProjection.Dot(v);
                }

                // The line reaches the front before entering the strip, so its in-strip part is in
                // front and the line is kept.
                if( dStartLength <= dx )
                {
                    return true;
                }

                // Keeps [0, dx] and [min(dStartLength, dy), dLength]. Example: length 10, dx 3, dy
                // 7 and dStartLength 5 give pieces 0 to 3 and 5 to 10, so only 3 to 5, behind and
                // inside the strip, is lost; with dStartLength 9 the pieces are 0 to 3 and 7 to
                // 10.
                CfLine l = CreateLine(line, ptStart, v, 0, dx);
                if (l != null)
                    curves.Add(l);

                l = CreateLine(line, ptStart, v, dStartLength < dy ? dStartLength : dy, dLength);
                if( l != null )
                    curves.Add(l);

                return false;
                
            }
        }

        /// <summary>
        /// Clones the source line so the piece keeps its properties, sets its ends at the given
        /// distances along vDir and adds it to model space. Pieces shorter than 0.001, such as [0,
        /// 0] when the line starts inside the strip, yield null.
        /// </summary>
        private CfLine CreateLine(CfLine line, GePoint3d ptStart, GeVector3d vDir, double dStart, double dEnd)
        {
            if (Math.Abs(dStart - dEnd) < 0.001)
                return null;

            CfLine newLine = line.Clone() as CfLine;
            newLine.StartPoint = ptStart + vDir * dStart;
            newLine.EndPoint = ptStart + vDir * dEnd;
            newLine.AddToBlock(m_Database.ModelSpaceId);
            return newLine;
        }

        /// <summary>
        /// A line wholly on the non-positive side returns false and is removed. One crossing the
        /// plane has its non-positive end moved to the crossing point, in place. One wholly in
        /// front is untouched. A point at distance exactly zero counts as behind.
        /// </summary>
        private bool SliceEntity(CfLine line, GePlane plane, List<CfCurve> curves)
        {
            GePoint3d ptStart = line.StartPoint;
            GePoint3d ptEnd = line.EndPoint;
            bool bStartFlag = plane.SignedDistanceTo(ptStart) > 0;
            bool bEndFlag = plane.SignedDistanceTo(ptEnd) > 0;
            if (!(bStartFlag && bEndFlag))
            {
                if (!bStartFlag && !bEndFlag)
                {
                    return false;
                }

                // The crossing comes from projecting ptStart along the line's direction onto the
                // plane; if none is returned, the line stays unchanged.
                GePoint3d[] ips = plane.GetProjection(ptStart, ptEnd - ptStart);
                if ( ips != null && ips.Length > 0)
                {
                    if (bStartFlag)
                    {
                        line.EndPoint = ips[0];
                    }
                    else
                        line.StartPoint = ips[0];
                }
            }
            return true;
        }

        /// <summary>
        /// Cuts the solid by subtracting from it a box placed behind each plane it crosses, so the
        /// part on the side of the normal is kept, as for lines. Box sides default to 1.2 times the
        /// diagonal of the extents, so the box covers the solid. The solid's colour is restored
        /// after the boolean operation, and the box, left empty by it, is deleted.
        /// </summary>
        private void SliceEntity( CfSolid3d solid, IList<GePlane> planes )
        {
            GeExtents3d ext = solid.GeomExtents;
            // An empty solid (a style's pass that draws no solid leaves one) has nothing to cut.
            if (ext.IsEmpty) return;
            GePoint3d minPoint = ext.MinPoint;
            GePoint3d maxPoint = ext.MaxPoint;

            GeVector3d v = maxPoint - minPoint;
            //给视口建立扩展1.2倍
            double z = v.Magnitude * 1.2;
            // The extents' centre, projected onto each crossing plane to place the box.
            GePoint3d tempPoint = new GePoint3d((maxPoint.XYZ + minPoint.XYZ) / 2);

            foreach (GePlane plane in planes)
            {
                // Each plane is tested separately against the extents taken before any cut, so a
                // solid crossing several planes is cut once per crossing plane.
                int iIntersect = IsPlaneIntersectWithExtents(plane, ext);
                if (iIntersect == 0)
                {
                    GePoint3d pos = plane.GetOrthogonalProjection(tempPoint);
                    double x = z;
                    double y = z;
                    double w = z;
                    // A bounded plane narrows the box to the strip width along YAxis and slides it
                    // to the strip's middle; x and w stay z.
                    if (plane is GeLimitedPlane)
                    {
                        GeLimitedPlane limitedPlane = plane as GeLimitedPlane;

                        GeAxis3d axis = limitedPlane.YAxis;
                        GeVector3d vDirection = new GeVector3d(axis.Direction);
                        GeVector3d vWidth = (limitedPlane.Other - plane.Location);
                        y = vWidth.Dot(vDirection);
                        // Example: with the strip running from 0 to 4 along YAxis and pos at 10 on
                        // that axis, pos moves by 2 - 10 = -8 to 2.
                        pos = pos + vDirection * (plane.Location + vWidth / 2 - pos).Dot(vDirection);
                        // When the centre lies more than z from the plane, pos is shifted back
                        // along the normal by the excess over z.
                        double distanceToPlane = plane.DistanceTo(tempPoint);
                        if (distanceToPlane > z)   //当平面离中心点太远时
                        {
                            pos = pos - plane.Normal * (distanceToPlane - z);
                        }
                    }


                    CfBox box = new CfBox(x, y, w);

                    // The box is centred on its origin, shifted back by half a depth along the
                    // normal, so the box lies behind the plane, up to it.
                    box.Position = new GeGeneralCoordinateSystem3d(pos - new GeVector3d(plane.Normal) * (w / 2), plane.Normal, plane.XAxis.Direction);
                    box.LayerId = solid.LayerId;
                    box.UpdateRepresentationOnDataChanged();
                    box.AddToModelSpace();
                    Color color = solid.Color;
                    solid.BooleanOperation(GeBooleanOperationType.Subtraction, box);
                    solid.Color = color;
                    box.Delete();
                }
            }
        }

        public void AddPlane(GePlane plane)
        {
            m_Planes.Add(plane);
        }

        public void AddPlanes(IList<GePlane> planes)
        {
            m_Planes.AddRange(planes);
        }
        /// <summary>
        /// Shared by the comparison helpers below: IsGreatThan and IsLessThan compare the
        /// difference against it, so values within 1e-6 of each other count as neither greater nor
        /// less.
        /// </summary>
        private double Tolerance = 1e-6;
        private bool IsEqualToZero(double x)
        {
            return Math.Abs(x) <= Tolerance;
        }

        private bool IsLessThanZero(double x)
        {
            return x < -Tolerance;
        }

        private bool IsGreatThanZero(double x )
        {
            return x > Tolerance;
        }

        private bool IsEqualTo(double x, double y)
        {
            return Math.Abs(x - y) < Tolerance;
        }
        private bool IsLessThan(double x, double y)
        {
            return IsLessThanZero(x - y);
        }
        private bool IsGreatThan(double x, double y)
        {
            return IsGreatThanZero(x - y);
        }
        /// <summary>
        /// Combines per-plane results: any -1 returns -1 at once, otherwise any 0 gives 0,
        /// otherwise 1. Example: results 1, 0, -1 give -1, and 1, 0, 1 give 0; an empty list gives
        /// 1.
        /// </summary>
        private int IsPlaneIntersectWithExtents(List<GePlane> planes, GeExtents3d extents)
        {
            int iRel = 1;
            foreach (GePlane plane in planes)
            {
                int iIntersect = IsPlaneIntersectWithExtents(plane, extents);

                if ( iIntersect == -1)
                {
                    return -1;
                }
                else if ( iIntersect == 0 )
                {
                    iRel = 0;
                }
            }

            return iRel;
        }
        /// <summary>
        /// This tests against a bounding sphere first. The radius is half the diagonal, the sign of
        /// a distance decides the side, and the corner test in IsPlaneIntersectWithExtentCorners settles
        /// the rest.
        /// </summary>
        private int IsPlaneIntersectWithExtents(GePlane plane, GeExtents3d extents)
        {
            GeVector3d p = (extents.MaxPoint - extents.MinPoint) / 2;
            GePoint3d c = extents.MinPoint + p;
            double r = p.Magnitude;
            double dis = plane.SignedDistanceTo(c);
            // A centre more than r in front puts the whole box in front.
            if( IsGreatThan(dis, r) )
                return 1;
            // For an unbounded plane, a centre more than r behind means wholly behind, and a
            // distance under the smallest half-size m means the plane cuts the inscribed sphere
            // and so the box. Example: half-sizes 5, 2 and 8 give m = 2, and a centre 1.5 from the
            // plane gives 0. Bounded planes go on to the corner test, since their strip decides
            // the rest.
            if (!(plane is GeLimitedPlane))
            {
                if (IsLessThan(dis, -r))
                    return -1;
                double m = Math.Min(p.X, Math.Min(p.Y, p.Z));
                if (IsLessThan(Math.Abs(dis), m))
                    return 0;
            }

            return IsPlaneIntersectWithExtentCorners(plane, extents);
        }

        /// <summary>
        /// Returns 1 when every corner is in front, 0 when corners lie on both sides and -1 when
        /// all are behind an unbounded plane. For a bounded plane, corners on both sides give 1 if
        /// the box lies wholly beside the strip and 0 otherwise; all corners behind give the strip
        /// test's result.
        /// </summary>
        private int IsPlaneIntersectWithExtentCorners(GePlane plane, GeExtents3d extents)
        {
            //返回0是相交
            //返回1是平面接近，该附带平面则看该附带平面是否与这个区域相交
            //返回-1是平面较远，与该平面不相关
            GePoint3d[] points = new GePoint3d[8];
            // Builds the eight corners from each min/max combination: 1 is (maxX, minY, minZ), 2
            // (maxX, maxY, minZ), 3 (minX, maxY, minZ), 4 (maxX, minY, maxZ), 5 (minX, minY, maxZ)
            // and 6 (minX, maxY, maxZ).
            points[0] = extents.MinPoint;
            points[7] = extents.MaxPoint;

            points[3].X = points[5].X = points[6].X = points[0].X;
            points[1].X = points[2].X = points[4].X = points[7].X;

            points[1].Y = points[4].Y = points[5].Y = points[0].Y;
            points[2].Y = points[3].Y = points[6].Y = points[7].Y;

            points[1].Z = points[2].Z = points[3].Z = points[0].Z;
            points[4].Z = points[5].Z = points[6].Z = points[7].Z;

            double dis = 0;
            int i = 0;


            bool bAbove = false;
            bool bBelow = false;
            
            for (i = 0; i < 8; i++)
            {
                dis = plane.SignedDistanceTo(points[i]);

                // A corner on the plane, at distance 0, counts as behind.
                if ( dis > 0 )
                {
                    bAbove = true;
                }
                else
                {
                    bBelow = true;
                }
                if( bAbove )
                    if( bBelow )
                    {
                        int iRel = 0;
                        if( plane is GeLimitedPlane)
                        {
                            iRel = IsRelatedWithPlane( plane as GeLimitedPlane, points);
                            if (iRel == 1)
                                return 1;
                        }
                        return 0;
                        
                    }

            }
            if (bAbove)
                return 1;
            if (bBelow)
            {
                if (plane is GeLimitedPlane)
                {
                    return IsRelatedWithPlane( plane as GeLimitedPlane, points);
                }
                return -1;
            }
           
            return 0;
        }

        /// <summary>
        /// Places each corner's projection along YAxis, measured from Location, against the strip
        /// width maxDis. It returns 0 once corners fall on both sides, or inside and outside, 1
        /// when all lie outside on one side, and -1 when all lie inside. Example: width 4 with
        /// positions -1 and 2 gives 0, with 5 and 6 gives 1, and with 1 and 3 gives -1.
        /// </summary>
        private int IsRelatedWithPlane(GeLimitedPlane plane, GePoint3d[] corners)
        {
            bool bLeft = false;
            bool bRight = false;
            bool bMiddle = false;
           
            foreach( GePoint3d p in corners )
            {
                GePoint3d projP = plane.GetOrthogonalProjection(p);
                GeVector3d direction = new GeVector3d(plane.YAxis.Direction);
                GeVector3d vWidth = (plane.Other - plane.Location);
                double maxDis = vWidth.Dot(direction);
                 
                double dis = (projP - plane.Location).Dot(direction);
                if( dis < 0)
                {
                    bLeft = true;
                }else if( dis > maxDis)
                {
                    bRight = true;
                }
                else
                {
                    bMiddle = true;
                }
                if( (bLeft && bRight != false) || ((bLeft || bRight) && bMiddle != false) )
                {
                    return 0;
                }
            }
            if ( bLeft || bRight)
            {
                return 1;
            }
            return -1;
        }
    }
}
