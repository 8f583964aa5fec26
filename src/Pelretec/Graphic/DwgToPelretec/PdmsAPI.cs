/*
 * Converts AutoCAD 3D solids into equipment primitives attached to a parent node. A caller builds
 * the translator for a parent, passes each drawing entity to Create, and calls EndCreateEquip
 * last. Each solid's boundary representation is walked complex by complex and shell by shell. A
 * shell with at most three faces, at least one of them a cylinder, cone or sphere, becomes
 * analytic primitives. Any other shell is meshed, and each mesh element becomes a thin extrusion.
 * PolyheFactory builds polyhedra whose loops share deduplicated points, and MeshSetting holds the
 * single mesh control used for all meshing.
 */
using System;
using System.Collections.Generic;
using Pelretec.AutoCAD.BrepModel;
using Pelretec.FrameWork;

namespace Pelretec.Graphic.DwgToPelretec
{
    class CadEntityToPelretecTranslator
    {
        /// <summary>
        /// Equipment node that collects every primitive made by this translator; it is created once
        /// in the constructor and owned by the parent node.
        /// </summary>
        Pelretec.Design.Equip.Equipment m_Equipment;
        /// <summary>
        /// Persistence accessor taken from the parent node; EndCreateEquip uses it to assign ids to
        /// the equipment and its children.
        /// </summary>
        PersistAccessor m_Accessor;
        /// <summary>
        /// Only the new equipment's Owner is set here; whether the parent also lists it as a child
        /// depends on the Owner setter.
        /// </summary>
        public CadEntityToPelretecTranslator(NodeObject parent)
        {
            m_Accessor = parent.Accessor;
            this.m_Equipment = new Pelretec.Design.Equip.Equipment();
            this.m_Equipment.Owner = parent;
        }
        public Pelretec.Design.Equip.Equipment Equipment
        {
            get
            {
                return m_Equipment;
            }
        }
        public void BeginCreateEquip()
        {
        }
        public void EndCreateEquip()
        {
            // Ids must be assigned before the loop below, because it copies each referenced
            // point's Id; running the rewrite first would copy ids that were not yet built.
            this.m_Accessor.BuildObjectsId(this.m_Equipment);
            // Looks only at the equipment's direct children, then follows polyhedron, face, loop
            // and loop point. A polyhedron nested deeper is not rewritten.
            foreach (NodeObject node in this.m_Equipment.SubObjects)
            {
                if (node is Pelretec.Design.Primitives.EquipSolidPolyhedron)
                {
                    foreach (NodeObject subnode in node.SubObjects)
                    {
                        if (subnode is Pelretec.Design.Primitives.EquipPolyhedronFace)
                        {
                            foreach (NodeObject faceNode in subnode.SubObjects)
                            {
                                if (faceNode is Pelretec.Design.Primitives.EquipPolyhedronLoop)
                                {
                                    foreach (NodeObject loopNode in faceNode.SubObjects)
                                    {
                                        if (loopNode is Pelretec.Design.Primitives.EquipPolyhedronLoopPoint)
                                        {
                                            Pelretec.Design.Primitives.EquipPolyhedronLoopPoint loopPoint = loopNode as Pelretec.Design.Primitives.EquipPolyhedronLoopPoint;
                                            // Builds a fresh list of ids and swaps it in, so
                                            // Vxrefs changes from holding point objects to holding
                                            // their ids. Entries that are not EquipPoint are left
                                            // out of the new list.
                                            Pelretec.FrameWork.BaseType.StdArrayList vxrefs = new Pelretec.FrameWork.BaseType.StdArrayList();
                                            Pelretec.FrameWork.BaseType.StdArrayList list = loopPoint.Vxrefs;
                                            foreach (object p in list)
                                            {
                                                if (p is Pelretec.Design.Primitives.EquipPoint)
                                                {
                                                    vxrefs.Add((p as Pelretec.Design.Primitives.EquipPoint).Id);
                                                }
                                            }
                                            loopPoint.Vxrefs = vxrefs;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Picks the conversion from the entity's runtime type. In the code shown, only a Solid3d
        /// leads to primitives being added to the equipment.
        /// </summary>
        public void Create(Autodesk.AutoCAD.DatabaseServices.DBObject entity)
        {
            if (entity is Autodesk.AutoCAD.DatabaseServices.Solid3d)
            {
                CreateSolid(entity as Autodesk.AutoCAD.DatabaseServices.Solid3d);
            }
            else if (entity is Autodesk.AutoCAD.DatabaseServices.Face)
            {
            }
            else if (entity is Autodesk.AutoCAD.DatabaseServices.Line)
            {
            }
            else if (entity is Autodesk.AutoCAD.DatabaseServices.Arc)
            {
            }
            else if (entity is Autodesk.AutoCAD.DatabaseServices.Circle)
            {
            }
        }
        /// <summary>
        /// Traverses the solid's boundary representation as complexes, then the shells in each
        /// complex, and hands each shell to CreateShell. Each shell is disposed as soon as it has
        /// been converted.
        /// </summary>
        void CreateSolid(Autodesk.AutoCAD.DatabaseServices.Solid3d solid)
        {
            using (BrBrep brep = new BrBrep())
            {
                brep.Set(solid);
                using (BrBrepComplexTraverser complexTraverser = new BrBrepComplexTraverser())
                {

                    complexTraverser.Brep = brep;
                    while (!complexTraverser.Done())
                    {

                        using (BrComplexShellTraverser shellTraverser = new BrComplexShellTraverser())
                        {
                            // The shell traverser is tied to the complex the outer traverser is
                            // currently on. The outer Next must therefore come only after this
                            // inner loop has finished.
                            shellTraverser.SetComplex(complexTraverser);

                            while (!shellTraverser.Done())
                            {
                                using (BrShell shell = shellTraverser.Shell)
                                {
                                    CreateShell(shell);
                                }
                                shellTraverser.Next();
                            }
                        }

                        complexTraverser.Next();
                    }
                }
            }
        }
        /// <summary>
        /// Flattens the vertices of every loop of the face into one list, in traversal order, with
        /// no marker between loops. The cylinder and cone builders read only the first entries, so
        /// vertex order decides their geometry.
        /// </summary>
        IList<Pelretec.Graphics.GeometricProcessor.GePoint3d> GetPointListByFace(BrFace face)
        {
            IList<Pelretec.Graphics.GeometricProcessor.GePoint3d> pointlist = new List<Pelretec.Graphics.GeometricProcessor.GePoint3d>();
            using (BrFaceLoopTraverser loopTraverser = new BrFaceLoopTraverser())
            {
                loopTraverser.Face = face;
                while (!loopTraverser.Done())
                {
                    BrLoop loop = loopTraverser.Loop;
                    using (BrLoopVertexTraverser vertexTraverser = new BrLoopVertexTraverser())
                    {
                        vertexTraverser.Loop = loop;
                        while (!vertexTraverser.Done())
                        {
                            BrVertex vertex = vertexTraverser.Vertex;
                            Autodesk.AutoCAD.Geometry.Point3d p = vertex.GetPoint();
                            pointlist.Add(new Pelretec.Graphics.GeometricProcessor.GePoint3d(p.X, p.Y, p.Z));
                            vertexTraverser.Next();
                        }
                    }
                    loopTraverser.Next();
                }
            }
            return pointlist;
        }
        /// <summary>
        /// Turns each face of the shell whose surface is an external bounded surface into a
        /// primitive, based on the underlying base surface. Cylinders and cones also need the
        /// face's vertices. Spheres and tori are built from the surface alone. Faces of any other
        /// kind add nothing.
        /// </summary>
        void CreateCloseSurface(BrShell shell)
        {
            using (BrShellFaceTraverser faceTraverser = new BrShellFaceTraverser())
            {
                faceTraverser.Shell = shell;
                while (!faceTraverser.Done())
                {
                    using (BrFace face = faceTraverser.Face)
                    {
                        Autodesk.AutoCAD.Geometry.Surface surface = face.GetSurface();
                        if (surface is Autodesk.AutoCAD.Geometry.ExternalBoundedSurface)
                        {
                            surface = (surface as Autodesk.AutoCAD.Geometry.ExternalBoundedSurface).BaseSurface;
                            if (surface is Autodesk.AutoCAD.Geometry.Cylinder)
                            {
                                IList<Pelretec.Graphics.GeometricProcessor.GePoint3d> pointlist = GetPointListByFace(face);
                                Create(surface as Autodesk.AutoCAD.Geometry.Cylinder, pointlist);
                            }
                            else if (surface is Autodesk.AutoCAD.Geometry.Sphere)
                            {
                                Create(surface as Autodesk.AutoCAD.Geometry.Sphere);
                            }
                            else if (surface is Autodesk.AutoCAD.Geometry.Cone)
                            {
                                IList<Pelretec.Graphics.GeometricProcessor.GePoint3d> pointlist = GetPointListByFace(face);
                                Create(surface as Autodesk.AutoCAD.Geometry.Cone, pointlist);
                            }
                            else if (surface is Autodesk.AutoCAD.Geometry.Torus)
                            {
                                Create(surface as Autodesk.AutoCAD.Geometry.Torus);
                            }
                        }
                    }
                    faceTraverser.Next();
                }
            }
        }
        /// <summary>
        /// Builds a cone primitive only when the face has exactly two vertices; any other count
        /// adds nothing.
        /// </summary>
        void Create(Autodesk.AutoCAD.Geometry.Cone surface, IList<Pelretec.Graphics.GeometricProcessor.GePoint3d> list)
        {
            if (list.Count != 2)
                return;
            Pelretec.Graphics.GeometricProcessor.GePoint3d pos = new Pelretec.Graphics.GeometricProcessor.GePoint3d(surface.BaseCenter.X, surface.BaseCenter.Y, surface.BaseCenter.Z);
            Pelretec.Graphics.GeometricProcessor.GeDirection3d dirZ = new Pelretec.Graphics.GeometricProcessor.GeDirection3d(surface.AxisOfSymmetry.X, surface.AxisOfSymmetry.Y, surface.AxisOfSymmetry.Z);
            Pelretec.Graphics.GeometricProcessor.GeDirection3d dirY = new Pelretec.Graphics.GeometricProcessor.GeDirection3d(surface.ReferenceAxis.X, surface.ReferenceAxis.Y, surface.ReferenceAxis.Z);

            // Height is the signed projection of the vertex-to-vertex vector onto the axis.
            // Example: vertices (3,0,0) and (1,0,4) with axis (0,0,1) give an offset of (-2,0,4)
            // and a height of 4.
            Pelretec.Graphics.GeometricProcessor.GeVector3d vertexOffset = list[1] - list[0];
            double height = vertexOffset.Dot(new Pelretec.Graphics.GeometricProcessor.GeVector3d(dirZ));

            // delta is half the height along the axis. The two points pos + delta and pos - delta
            // are measured against list[1] and list[0] to get the radii, which are then doubled
            // into diameters.
            Pelretec.Graphics.GeometricProcessor.GeVector3d delta = (Pelretec.Graphics.GeometricProcessor.GeVector3d)dirZ * (height / 2);

            Pelretec.Graphics.GeometricProcessor.GePoint3d bottomPos = pos + delta;
            Pelretec.Graphics.GeometricProcessor.GePoint3d topPos = pos - delta;

            double dTopOR = (bottomPos - list[1]).Magnitude;
            double dBottomOR = (topPos - list[0]).Magnitude;

            Pelretec.Design.Primitives.GTDesCone s = new Pelretec.Design.Primitives.GTDesCone();
            s.Pos = pos;
            s.DirY = dirY;
            s.DirZ = dirZ;
            s.Dbottom = dBottomOR * 2;
            s.Dtop = dTopOR * 2;
            s.Height = height;
            m_Equipment.AddSub(s);
        }
        /// <summary>
        /// Builds a circular torus from the surface's centre, axis and radii. The outside radius is
        /// major + minor and the inside radius is major - minor; for example, major 5 and minor 1
        /// give 6 and 4.
        /// </summary>
        void Create(Autodesk.AutoCAD.Geometry.Torus surface)
        {
            Pelretec.Graphics.GeometricProcessor.GePoint3d center = new Pelretec.Graphics.GeometricProcessor.GePoint3d(surface.Center.X, surface.Center.Y, surface.Center.Z);
            Pelretec.Graphics.GeometricProcessor.GeDirection3d dirz = new Pelretec.Graphics.GeometricProcessor.GeDirection3d(surface.AxisOfSymmetry.X, surface.AxisOfSymmetry.Y, surface.AxisOfSymmetry.Z);
            Pelretec.Graphics.GeometricProcessor.GeDirection3d diry = new Pelretec.Graphics.GeometricProcessor.GeDirection3d(surface.ReferenceAxis.X, surface.ReferenceAxis.Y, surface.ReferenceAxis.Z);
            // The start direction is the axis crossed with the reference axis, then turned about
            // the axis by the start U angle, so the torus begins where the face's U range begins.
            diry = dirz.Crossed(diry);
            double major = surface.MajorRadius;
            double minor = surface.MinorRadius;
            double[] u = surface.GetAnglesInU();
            double umin = u[0];
            double umax = u[1];
            diry = diry.Rotated(new Pelretec.Graphics.GeometricProcessor.GeAxis3d(Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin, dirz), umin);
            Pelretec.Design.Primitives.GTDesCircularTorus s = new Pelretec.Design.Primitives.GTDesCircularTorus();
            s.Pos = center;
            s.DirY = diry;
            s.DirZ = dirz;
            s.Routside = major + minor;
            s.Rinside = major - minor;

            // The U range is converted to degrees. A sweep above π is split into a 180-degree
            // torus plus a second one for the remainder. Example: a sweep of 3π/2 gives s a
            // 180-degree sweep and s2 a 270 − 180 = 90-degree sweep, laid out from the opposite
            // start direction.
            double angleTemp = umax - umin;
            if (angleTemp > Math.PI)
            {
                //add two torus
                s.Angle = 180;
                // The clone is taken from s, so s keeps diry and only s2 gets the reversed
                // direction.
                Pelretec.Design.Primitives.GTDesCircularTorus s2 = s.Clone() as Pelretec.Design.Primitives.GTDesCircularTorus;
                // If the clone is not a torus, only s is added, and it covers just 180 degrees.
                if (s2 != null)
                {
                    s2.DirY = -diry;
                    s2.Angle = angleTemp * 180 / Math.PI - 180;
                    m_Equipment.AddSub(s2);
                }
            }
            else
                s.Angle = angleTemp * 180 / Math.PI;

            m_Equipment.AddSub(s);
        }
        /// <summary>
        /// Builds a sphere as a revolution of a planar arc profile. The profile is drawn in the XY
        /// plane around the origin, then rotated into place and moved to the sphere's centre.
        /// </summary>
        void Create(Autodesk.AutoCAD.Geometry.Sphere surface)
        {
            Pelretec.Design.Primitives.DesRevolution s = new Pelretec.Design.Primitives.DesRevolution();
            Pelretec.Design.Equip.DesLoop loop = new Pelretec.Design.Equip.DesLoop();
            s.AddSub(loop);

            // The first profile vertex sits at the origin, closing the arc profile back to the
            // revolution's centre.
            Pelretec.Design.Equip.DesVertex vertex = new Pelretec.Design.Equip.DesVertex();
            vertex.Pos = Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin;
            loop.AddSub(vertex);

            double[] anglesInU = surface.GetAnglesInU();
            // U angles are shifted by −π/2 and split into four equal steps, giving five profile
            // vertices. Example: U from −π/2 to π/2 gives d1 = −π, d2 = 0, a step of π/4, and
            // vertices at −π, −3π/4, −π/2, −π/4 and 0.
            double d1 = anglesInU[0] - 0.5 * Math.PI;
            double d2 = anglesInU[1] - 0.5 * Math.PI;
            double deltaangle = (d2 - d1) / 4;
            double angle = d1;
            double r = surface.Radius;
            // The second and fourth vertices lie at r / cos(step) from the origin, where the
            // tangents at the neighbouring on-circle vertices meet. They carry Fradius r, so the
            // profile rounds through them along the circle. With a step of π/4, m is about 1.414r.
            double m = r / Math.Cos(deltaangle);
            bool[] bs = new bool[] { false, true, false, true, false };
            foreach (bool b in bs)
            {
                Pelretec.Graphics.GeometricProcessor.GeDirection3d pntOnXY = new Pelretec.Graphics.GeometricProcessor.GeDirection3d(Math.Cos(angle), Math.Sin(angle), 0);
                Pelretec.Design.Equip.DesVertex vertex2 = new Pelretec.Design.Equip.DesVertex();
                if (b)
                {
                    vertex2.Pos = (Pelretec.Graphics.GeometricProcessor.GePoint3d)(pntOnXY.XYZ) * m;
                    vertex2.Fradius = r;
                }
                else
                {
                    vertex2.Pos = (Pelretec.Graphics.GeometricProcessor.GePoint3d)pntOnXY.XYZ * r;
                }
                loop.AddSub(vertex2);
                angle = angle + deltaangle;
            }
            // The V range becomes the revolution angle in degrees, wrapped into (−360, 360]. A
            // full V range of 2π gives 360, which is left unchanged. A range of 3π would give 540,
            // which is reduced to 180.
            double[] anglev = surface.GetAnglesInV();
            double du = anglev[1] - anglev[0];
            double angl = (du / Math.PI) * 180;
            while (angl <= -360)
            {
                angl = angl + 360;
            }
            while (angl > 360)
            {
                angl = angl - 360;
            }
            s.Angle = angl;

            {
                Pelretec.Graphics.GeometricProcessor.GePoint3d pos = new Pelretec.Graphics.GeometricProcessor.GePoint3d(surface.Center.X, surface.Center.Y, surface.Center.Z);
                Pelretec.Graphics.GeometricProcessor.GeDirection3d xd = new Pelretec.Graphics.GeometricProcessor.GeDirection3d(surface.NorthAxis.X, surface.NorthAxis.Y, surface.NorthAxis.Z);
                Pelretec.Graphics.GeometricProcessor.GeDirection3d yd = new Pelretec.Graphics.GeometricProcessor.GeDirection3d(surface.ReferenceAxis.X, surface.ReferenceAxis.Y, surface.ReferenceAxis.Z);
                // The north axis is turned about the reference axis by the start V angle, so the
                // revolution begins at the start of the face's V range.
                xd = xd.Rotated(new Pelretec.Graphics.GeometricProcessor.GeAxis3d(Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin, yd), anglev[0]);

                // Maps the profile from a frame built on −X at the origin onto a frame spanned by
                // the turned north axis and reference × north. This happens while the profile is
                // still around the origin; Pos is set to the centre only afterwards.
                Pelretec.Graphics.GeometricProcessor.GeTransformation3d transform =
                    Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Displacement(new Pelretec.Graphics.GeometricProcessor.GeGeneralCoordinateSystem3d(Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin, -Pelretec.Graphics.GeometricProcessor.GeDirection3d.DX),
                    new Pelretec.Graphics.GeometricProcessor.GeGeneralCoordinateSystem3d(Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin, xd, yd.Crossed(xd)));
                s.TransformBy(transform);

                s.Pos = pos;
                m_Equipment.AddSub(s);
            }

        }
        /// <summary>
        /// Builds a cylinder from its first two face vertices and needs at least two; with fewer,
        /// nothing is added. Height is the straight distance between those two vertices, and the
        /// diameter is twice the surface radius.
        /// </summary>
        void Create(Autodesk.AutoCAD.Geometry.Cylinder surface, IList<Pelretec.Graphics.GeometricProcessor.GePoint3d> list)
        {
            if (list.Count < 2)
                return;
            Autodesk.AutoCAD.Geometry.Cylinder cylinder = surface;

            // pos starts as the midpoint of the two vertices and is then projected onto the
            // cylinder's axis line through its origin. Example: vertices (0,0,0) and (0,0,10),
            // origin (5,0,0) and axis (0,0,1): the midpoint is (0,0,5), the dot product is 5, and
            // pos becomes (5,0,5).
            Pelretec.Graphics.GeometricProcessor.GePoint3d pos = (list[1] + list[0].ToVector()) / 2;
            Pelretec.Graphics.GeometricProcessor.GeDirection3d dirZ = new Pelretec.Graphics.GeometricProcessor.GeDirection3d(surface.AxisOfSymmetry.X, surface.AxisOfSymmetry.Y, surface.AxisOfSymmetry.Z);
            Pelretec.Graphics.GeometricProcessor.GeDirection3d dirY = new Pelretec.Graphics.GeometricProcessor.GeDirection3d(surface.ReferenceAxis.X, surface.ReferenceAxis.Y, surface.ReferenceAxis.Z);
            // The Y direction is the reference axis crossed with the axis, so it lies
            // perpendicular to the axis.
            dirY = dirY.Crossed(dirZ);

            Pelretec.Graphics.GeometricProcessor.GePoint3d origin = new Pelretec.Graphics.GeometricProcessor.GePoint3d(cylinder.Origin.X, cylinder.Origin.Y, cylinder.Origin.Z);
            Pelretec.Graphics.GeometricProcessor.GeVector3d zd = new Pelretec.Graphics.GeometricProcessor.GeVector3d(dirZ);

            pos = origin + zd * (pos - origin).Dot(zd);

            Pelretec.Design.Primitives.GTDesCylinder s = new Pelretec.Design.Primitives.GTDesCylinder();
            s.Height = (list[1] - list[0]).Magnitude;
            s.Diameter = cylinder.Radius * 2;
            s.Pos = pos;
            s.DirY = dirY;
            s.DirZ = dirZ;
            m_Equipment.AddSub(s);
        }
        /// <summary>
        /// Counts all faces of the shell into nCount, after resetting it to 0. Returns true if any
        /// face is not planar. type receives the surface type of the last non-planar face and is
        /// left unchanged if every face is planar. Example: a cylinder side with two planar caps
        /// gives nCount 3, true and kCylinder.
        /// </summary>
        bool HasClosedSurface(BrShell shell, ref int nCount, ref SurfaceType type)
        {
            using (BrShellFaceTraverser faceTraverser = new BrShellFaceTraverser())
            {
                faceTraverser.Shell = shell;
                nCount = 0;

                bool result = false;

                SurfaceType t = SurfaceType.kOthers;
                while (!faceTraverser.Done())
                {
                    nCount++;
                    using (BrFace face = faceTraverser.Face)
                    {
                        t = face.GetSurfaceType();
                        if (t != SurfaceType.kPlane)
                        {
                            type = t;
                            result = true;
                        }
                    }
                    faceTraverser.Next();
                }
                return result;
            }
        }
        /// <summary>
        /// Meshes the shell with the shared MeshSetting control. Each mesh element's node points
        /// become one extrusion through CreateFace, and elements that yield null are skipped.
        /// </summary>
        void CreatePolyhe(BrShell shell)
        {
            BrMesh2dFilter filter = new BrMesh2dFilter();
            filter.Insert(shell, MeshSetting.Instance.BrMesh2dControl);
            using (BrMesh2d mesh = new BrMesh2d())
            {
                mesh.Generate(filter);
                using (BrMesh2dElement2dTraverser elementTraverser = new BrMesh2dElement2dTraverser())
                {
                    elementTraverser.SetMesh(mesh);
                    while (!elementTraverser.Done())
                    {
                        IList<Pelretec.Graphics.GeometricProcessor.GePoint3d> pointlist = new List<Pelretec.Graphics.GeometricProcessor.GePoint3d>();
                        using (BrElement2dNodeTraverser nodeTraverser = new BrElement2dNodeTraverser())
                        {
                            nodeTraverser.SetElement(elementTraverser);
                            while (!nodeTraverser.Done())
                            {
                                BrNode node = nodeTraverser.GetNode();
                                Autodesk.AutoCAD.Geometry.Point3d p = node.GetPoint();
                                pointlist.Add(new Pelretec.Graphics.GeometricProcessor.GePoint3d(p.X, p.Y, p.Z));
                                // Each node is disposed as soon as its point has been copied out.
                                node.Dispose();
                                nodeTraverser.Next();
                            }
                        }
                        Pelretec.Design.Primitives.DesExtrusion ext = CreateFace(pointlist);
                        if (ext != null)
                        {
                            m_Equipment.AddSub(ext);
                        }
                        elementTraverser.Next();
                    }
                }
            }
        }
        /// <summary>
        /// Needs at least three points; otherwise it returns null. A local frame is built at the
        /// first point from the first three points. Every point is mapped into that frame through
        /// the inverse transform, and the extrusion gets the forward transform and height 1. Any
        /// exception is reported to ErrorManager, and null is returned.
        /// </summary>
        public Pelretec.Design.Primitives.DesExtrusion CreateFace(IList<Pelretec.Graphics.GeometricProcessor.GePoint3d> pointlist)
        {
            try
            {
                if (pointlist.Count < 3)
                    return null;
                Pelretec.Graphics.GeometricProcessor.GePoint3d a = pointlist[0];
                Pelretec.Graphics.GeometricProcessor.GePoint3d b = pointlist[1];
                Pelretec.Graphics.GeometricProcessor.GePoint3d c = pointlist[2];

                Pelretec.Graphics.GeometricProcessor.GeDirection3d dirc = (Pelretec.Graphics.GeometricProcessor.GeDirection3d)(b - a);
                Pelretec.Graphics.GeometricProcessor.GeDirection3d diro = (Pelretec.Graphics.GeometricProcessor.GeDirection3d)(c - a);
                diro.Cross(dirc);

                Pelretec.Graphics.GeometricProcessor.GeTransformation3d transform = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Displacement(Pelretec.Graphics.GeometricProcessor.GeGeneralCoordinateSystem3d.WCS,
                    new Pelretec.Graphics.GeometricProcessor.GeGeneralCoordinateSystem3d(a, diro, dirc));

                Pelretec.Graphics.GeometricProcessor.GeTransformation3d inverseTransform = transform.Inverted();
                Pelretec.Design.Equip.DesLoop loop = new Pelretec.Design.Equip.DesLoop();
                foreach (Pelretec.Graphics.GeometricProcessor.GePoint3d p in pointlist)
                {
                    Pelretec.Design.Equip.DesVertex vertex = new Pelretec.Design.Equip.DesVertex();
                    vertex.Pos = inverseTransform * p;
                    loop.AddSub(vertex);
                }
                Pelretec.Design.Primitives.DesExtrusion ext = new Pelretec.Design.Primitives.DesExtrusion();
                ext.TransformBy(transform);
                ext.Height = 1;
                ext.AddSub(loop);
                return ext;
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Chooses the conversion for one shell. With no non-planar face, or with more than three
        /// faces, the shell is meshed. With three or fewer faces and a last non-planar type of
        /// cylinder, cone or sphere, it is built from analytic surfaces. Example: a six-face box is
        /// meshed, while a capped cylinder uses CreateCloseSurface.
        /// </summary>
        void CreateShell(BrShell shell)
        {
            int nCount = 0;
            SurfaceType type = SurfaceType.kOthers;
            if (!HasClosedSurface(shell, ref nCount, ref type))
            {
                CreatePolyhe(shell);
            }
            else if (nCount <= 3)
            {
                if (type == SurfaceType.kCylinder || type == SurfaceType.kCone || type == SurfaceType.kSphere)
                {
                    CreateCloseSurface(shell);
                }
                else
                {
                    CreatePolyhe(shell);
                }
            }
            else
            {
                CreatePolyhe(shell);
            }
        }
    }
    /// <summary>
    /// Assembles one polyhedron whose faces refer to a shared, deduplicated point list. NewPolyhe
    /// must be called before CreateFace, because until then the polyhedron and point list are null.
    /// Each NewPolyhe call replaces both, and the earlier polyhedron stays reachable only if it was
    /// read through Polyhe first.
    /// </summary>
    class PolyheFactory
    {
        Pelretec.Design.Primitives.EquipSolidPolyhedron m_Polyhe;
        Pelretec.Design.Primitives.EquipPolyhedronPointList m_PointList;

        public void NewPolyhe()
        {
            Pelretec.Design.Primitives.EquipSolidPolyhedron s = new Pelretec.Design.Primitives.EquipSolidPolyhedron();
            s.Type = Pelretec.FrameWork.PdmsTypeManager.POLYHE;
            m_Polyhe = s;

            m_PointList = new Pelretec.Design.Primitives.EquipPolyhedronPointList();
            m_Polyhe.AddSub(m_PointList);
        }
        /// <summary>
        /// Adds one face holding one loop and one loop point. The loop point's Vxrefs holds
        /// EquipPoint objects in input order, which EndCreateEquip later turns into ids.
        /// </summary>
        public void CreateFace(IList<Pelretec.Graphics.GeometricProcessor.GePoint3d> pointlist)
        {
            Pelretec.Design.Primitives.EquipPolyhedronFace face = new Pelretec.Design.Primitives.EquipPolyhedronFace();
            m_Polyhe.AddSub(face);
            Pelretec.Design.Primitives.EquipPolyhedronLoop loop = new Pelretec.Design.Primitives.EquipPolyhedronLoop();
            face.AddSub(loop);
            Pelretec.Design.Primitives.EquipPolyhedronLoopPoint loopPoint = new Pelretec.Design.Primitives.EquipPolyhedronLoopPoint();
            loopPoint.Type = Pelretec.FrameWork.PdmsTypeManager.LOOPTS;
            loop.AddSub(loopPoint);
            loopPoint.Vxrefs = new Pelretec.FrameWork.BaseType.StdArrayList();
            foreach (Pelretec.Graphics.GeometricProcessor.GePoint3d p in pointlist)
            {
                Pelretec.Design.Primitives.EquipPoint vertex = this.CreateVertex(p);
                if (vertex != null)
                {
                    loopPoint.Vxrefs.Add(vertex);
                }
            }
        }
        /// <summary>
        /// Returns an existing point within 1e-10 of the given position, so corners shared by
        /// several faces become one point. Otherwise it appends a new point. The search is linear
        /// in the number of points already stored.
        /// </summary>
        Pelretec.Design.Primitives.EquipPoint CreateVertex(Pelretec.Graphics.GeometricProcessor.GePoint3d point)
        {
            foreach (Pelretec.Design.Primitives.EquipPoint p in m_PointList.SubObjects)
            {
                if (p.Pos.IsEqualTo(point, 1e-10))
                {
                    return p;
                }
            }
            Pelretec.Design.Primitives.EquipPoint pnew = new Pelretec.Design.Primitives.EquipPoint();
            pnew.Pos = point;
            m_PointList.AddSub(pnew);
            return pnew;
        }

        public Pelretec.Design.Primitives.EquipSolidPolyhedron Polyhe
        {
            get
            {
                return this.m_Polyhe;
            }
        }
    }
    /// <summary>
    /// Holds the single mesh control used by CreatePolyhe.
    /// </summary>
    class MeshSetting
    {
        static MeshSetting m_Instance;
        public static MeshSetting Instance
        {
            get
            {
                // The instance is created and configured on first access only. Later reads return
                // the same object, so any change to its control affects all later meshing.
                if (m_Instance == null)
                {
                    m_Instance = new MeshSetting();

                    BrMesh2dControl brMesh2dControl = m_Instance.BrMesh2dControl;
                    // All four limits are set to 0 and elements are requested as quadrilaterals.
                    brMesh2dControl.MinSubdivisionsInU = 0;
                    brMesh2dControl.MinSubdivisionsInV = 0;
                    brMesh2dControl.MaxNodeSpacing = 0;
                    brMesh2dControl.MaxSubdivisions = 0;
                    brMesh2dControl.ElementShape = Element2dShape.kAllQuadrilaterals;

                }
                return m_Instance;
            }
        }
        BrMesh2dControl m_BrMesh2dControl = new BrMesh2dControl();
        public BrMesh2dControl BrMesh2dControl
        {
            get
            {
                return m_BrMesh2dControl;
            }
        }
    }
}
