/*
 * Backs the native boundary-representation entry points with managed objects reached through
 * IntPtr handles kept by NativeObjects. BrBrep_Set builds a brep's complex, shell, faces, loops
 * and vertices from a solid's primitive, and the traverser functions walk that tree.
 * BrMesh2d_Generate turns the planar faces into mesh elements and nodes. A traverser is first
 * given an owner or started from another traverser's current element. SetOwner copies the owner's
 * children into the traverser's list and starts at index 0; Next, Done, Current and Restart then
 * move along that list. A filter gathers entity and control pairs through BrMesh2dFilter_Insert
 * before Generate reads them.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Pelretec.AutoCAD.BrepModel
{
    /// <summary>
    /// The module's native functions of the boundary-representation library: they give a native
    /// traverser its owner (brep, complex, shell, face, loop, edge, mesh ...) and its current
    /// element, and step it. A native object is the object behind its pointer (NativeObjects); a
    /// traverser is a Traverser below, whose elements are the topology of its owner's boundary
    /// representation. The stand-in host's solids are primitives, so a brep is the topology of its
    /// solid's primitive, in world coordinates: a box (six planar faces of four vertices), a
    /// frustum (its planar ends, each a circle loop of one vertex, and a cylinder or cone face
    /// with the two circles' vertices; a pointed end has no face and its loop is the apex), a
    /// sphere (one face, no loops); one complex of one shell. Other solids (wedges, pyramids,
    /// tori, swept and combined solids) give no faces. A 2-D mesh of a shell or face has one
    /// element a planar face with a loop of three or more vertices, its nodes the loop's vertices
    /// (split into triangles from the first vertex when the control asks for triangles); the
    /// subdivision settings of the control are kept but not applied.
    /// </summary>
    internal static unsafe class Module1
    {
        /// <summary>
        /// A native traverser: its owner, its elements and the current one.
        /// </summary>
        internal sealed class Traverser
        {
            /// <summary>
            /// Handle of the object whose children are walked; IntPtr.Zero until SetOwner succeeds,
            /// which is what BrTraverser_IsNull tests.
            /// </summary>
            public IntPtr Owner;
            /// <summary>
            /// A copy of the owner's children taken by SetOwner; later changes to the owner's own
            /// list are not seen until SetOwner runs again.
            /// </summary>
            public readonly List<IntPtr> Elements = new List<IntPtr>();
            /// <summary>
            /// Current position, kept between 0 and Elements.Count; Count means done, and
            /// BrTraverser_Current then returns IntPtr.Zero.
            /// </summary>
            public int Index;
        }

        /// <summary>
        /// A native brep: the entity it represents.
        /// </summary>
        internal sealed class Brep
        {
            /// <summary>
            /// Handle of the entity passed to BrBrep_Set, stored even when it is not a solid.
            /// </summary>
            public IntPtr Entity;
            /// <summary>
            /// Empty, or holding one complex after BrBrep_Set succeeds on a non-null solid.
            /// </summary>
            public readonly List<IntPtr> Complexes = new List<IntPtr>();
        }

        internal sealed class Complex { public readonly List<IntPtr> Shells = new List<IntPtr>(); }
        internal sealed class Shell { public readonly List<IntPtr> Faces = new List<IntPtr>(); }
        internal sealed class Loop { public readonly List<IntPtr> Vertices = new List<IntPtr>(); }
        internal sealed class Vertex { public Point3d Point; }

        internal sealed class Face
        {
            /// <summary>
            /// The surface handed out by BrFace_GetSurface, already wrapped in an
            /// ExternalBoundedSurface by NewFace.
            /// </summary>
            public Surface Surface;
            public SurfaceType Type;
            public readonly List<IntPtr> Loops = new List<IntPtr>();
        }

        internal sealed class Mesh2dControl
        {
            public int MinSubdivisionsInU;
            public int MinSubdivisionsInV;
            public int MaxSubdivisions;
            public double MaxNodeSpacing;
            /// <summary>
            /// Only kAllTriangles changes the mesh; the default gives one element per loop.
            /// </summary>
            public Element2dShape ElementShape = Element2dShape.kDefault;
        }

        /// <summary>
        /// A native mesh filter: the entities (brep, shell or face) to mesh, each with its control.
        /// </summary>
        internal sealed class Mesh2dFilter
        {
            /// <summary>
            /// Entity and control handles in insertion order, duplicates kept; BrMesh2d_Generate
            /// meshes them in this order, so an entity inserted twice yields its elements twice.
            /// </summary>
            public readonly List<KeyValuePair<IntPtr, IntPtr>> Entries = new List<KeyValuePair<IntPtr, IntPtr>>();
        }

        internal sealed class Mesh2d { public readonly List<IntPtr> Elements = new List<IntPtr>(); }
        internal sealed class Element2d { public readonly List<IntPtr> Nodes = new List<IntPtr>(); }
        internal sealed class Node { public Point3d Point; }

        /// <summary>
        /// The elements of a native owner, in order.
        /// </summary>
        private static IEnumerable<IntPtr> ElementsOf(object owner)
        {
            // Picks the child list by the owner's runtime type. Vertex, Node and unknown objects,
            // null included, yield an empty array, which ends CollectFaces' recursion and leaves a
            // traverser done at once.
            if (owner is Brep) return ((Brep)owner).Complexes;
            if (owner is Complex) return ((Complex)owner).Shells;
            if (owner is Shell) return ((Shell)owner).Faces;
            if (owner is Face) return ((Face)owner).Loops;
            if (owner is Loop) return ((Loop)owner).Vertices;
            if (owner is Mesh2d) return ((Mesh2d)owner).Elements;
            if (owner is Element2d) return ((Element2d)owner).Nodes;
            return new IntPtr[0];
        }

        /// <summary>
        /// Registers one Vertex per point, then the Loop, with NativeObjects and returns the loop's
        /// handle; a single point gives the one-vertex loops used for circles and apexes.
        /// </summary>
        private static IntPtr NewLoop(params Point3d[] points)
        {
            Loop loop = new Loop();
            foreach (Point3d p in points)
            {
                Vertex v = new Vertex();
                v.Point = p;
                loop.Vertices.Add(NativeObjects.New(v));
            }
            return NativeObjects.New(loop);
        }

        private static IntPtr NewFace(Surface surface, SurfaceType type, params IntPtr[] loops)
        {
            Face face = new Face();
            // The surface is wrapped before it is stored, so BrFace_GetSurface returns the
            // wrapper, not the Plane, Cylinder, Cone or Sphere passed in.
            face.Surface = new ExternalBoundedSurface(surface);
            face.Type = type;
            face.Loops.AddRange(loops);
            return NativeObjects.New(face);
        }

        /// <summary>
        /// The faces of the solid's primitive, in world coordinates.
        /// </summary>
        private static List<IntPtr> FacesOf(Solid3d solid)
        {
            List<IntPtr> faces = new List<IntPtr>();
            // Parameters are in primitive space, and every point is moved to world space by
            // PrimitiveTransform; o, x and z are the transformed origin and the unit X and Z axes
            // used for the curved surfaces.
            double[] a = solid.GetPrimitiveParameters();
            Matrix3d m = solid.PrimitiveTransform;
            Point3d o = Point3d.Origin.TransformBy(m);
            Vector3d x = Vector3d.XAxis.TransformBy(m).GetNormal();
            Vector3d z = Vector3d.ZAxis.TransformBy(m).GetNormal();
            if (solid.PrimitiveKind == "Box")
            {
                Point3d[] c = new Point3d[8];
                // Bits 0, 1 and 2 of i pick the minus or plus half of the X, Y and Z sizes. With a
                // = {2, 4, 6}, i = 5 gives (1, -2, 3) before the transform.
                for (int i = 0; i < 8; i++)
                    c[i] = new Point3d((i & 1) == 0 ? -a[0] / 2 : a[0] / 2, (i & 2) == 0 ? -a[1] / 2 : a[1] / 2, (i & 4) == 0 ? -a[2] / 2 : a[2] / 2).TransformBy(m);
                // each face's corners, counter-clockwise seen from outside
                int[][] quads = new int[][] { new int[] { 0, 2, 3, 1 }, new int[] { 4, 5, 7, 6 }, new int[] { 0, 1, 5, 4 },
                                              new int[] { 2, 6, 7, 3 }, new int[] { 0, 4, 6, 2 }, new int[] { 1, 3, 7, 5 } };
                foreach (int[] q in quads)
                {
                    // Plane normal from two edges at the first corner. For the first quad with a =
                    // {2, 4, 6} and an identity transform, (c2 - c0) x (c1 - c0) = (0, 4, 0) x (2,
                    // 0, 0) = (0, 0, -8), pointing out of the bottom face at z = -3.
                    Vector3d normal = (c[q[1]] - c[q[0]]).CrossProduct(c[q[3]] - c[q[0]]);
                    faces.Add(NewFace(new Plane(c[q[0]], normal), SurfaceType.kPlane, NewLoop(c[q[0]], c[q[1]], c[q[2]], c[q[3]])));
                }
            }
            else if (solid.PrimitiveKind == "Frustum" && a[1] == a[2])
            {
                // Only frusta with a[1] equal to a[2] are built; h spans from -h/2 to +h/2 along
                // the primitive Z axis, r is the base radius and rt the top radius.
                double h = a[0], r = a[1], rt = a[3];
                Point3d baseCenter = new Point3d(0, 0, -h / 2).TransformBy(m);
                Point3d topCenter = new Point3d(0, 0, h / 2).TransformBy(m);
                Point3d baseVertex = new Point3d(r, 0, -h / 2).TransformBy(m);
                Point3d topVertex = new Point3d(rt, 0, h / 2).TransformBy(m);
                // baseLoop and topLoop belong to the lateral face; the planar ends get loops of
                // their own, so their vertex handles differ from the lateral face's even at the
                // same point.
                IntPtr baseLoop = NewLoop(baseVertex);
                IntPtr topLoop = NewLoop(topVertex);
                faces.Add(NewFace(new Plane(baseCenter, -z), SurfaceType.kPlane, NewLoop(baseVertex)));
                // A top radius of zero gives no top face; topLoop's single vertex then lies on the
                // axis at +h/2.
                if (rt > 0)
                    faces.Add(NewFace(new Plane(topCenter, z), SurfaceType.kPlane, NewLoop(topVertex)));
                // Equal radii give a cylinder, otherwise a cone built from h, r - rt, baseCenter
                // and r; with h = 10, r = 3 and rt = 0 that is Cone(10, 3, baseCenter, 3, z, x).
                if (rt == r)
                    faces.Add(NewFace(new Cylinder(r, o, z, x), SurfaceType.kCylinder, baseLoop, topLoop));
                else
                    faces.Add(NewFace(new Cone(h, r - rt, baseCenter, r, z, x), SurfaceType.kCone, baseLoop, topLoop));
            }
            else if (solid.PrimitiveKind == "Sphere")
            {
                // A sphere of radius a[0] about o over the full latitude and longitude ranges,
                // with no loops, so it has no vertices and gives no mesh elements.
                faces.Add(NewFace(new Sphere(a[0], o, z, x, -Math.PI / 2, Math.PI / 2, 0, 2 * Math.PI), SurfaceType.kSphere));
            }
            // Any other primitive kind, or a frustum whose a[1] differs from a[2], returns an
            // empty list.
            return faces;
        }

        internal static IntPtr BrTraverser_Current(AcBrTraverser* traverser)
        {
            Traverser t = GetTraverser(traverser);
            // A missing or finished traverser gives IntPtr.Zero rather than an error status.
            if (t == null || t.Index >= t.Elements.Count)
                return IntPtr.Zero;
            return t.Elements[t.Index];
        }

        internal static Surface BrFace_GetSurface(AcBrFace* face)
        {
            // When NativeObjects.Get<Face> yields null, the surface is null, and
            // BrFace_GetSurfaceType gives kOthers in the same case.
            Face f = NativeObjects.Get<Face>(new IntPtr(face));
            return f == null ? null : f.Surface;
        }

        internal static SurfaceType BrFace_GetSurfaceType(AcBrFace* face)
        {
            Face f = NativeObjects.Get<Face>(new IntPtr(face));
            return f == null ? SurfaceType.kOthers : f.Type;
        }

        internal static Point3d BrVertex_GetPoint(AcBrVertex* vertex)
        {
            return NativeObjects.Get<Vertex>(new IntPtr(vertex)).Point;
        }

        internal static Point3d BrNode_GetPoint(IntPtr node)
        {
            return NativeObjects.Get<Node>(node).Point;
        }

        internal static Mesh2dControl BrMesh2dControl_Get(AcBrMesh2dControl* control)
        {
            // Returns the managed control object itself, so callers can set its fields directly.
            return NativeObjects.Get<Mesh2dControl>(new IntPtr(control));
        }

        internal static AcBr.ErrorStatus BrMesh2dFilter_Insert(AcBrMesh2dFilter* filter, AcBrEntity* entity, AcBrMesh2dControl* control)
        {
            Mesh2dFilter f = NativeObjects.Get<Mesh2dFilter>(new IntPtr(filter));
            // The three handles are checked for null, but the entity's type is not; CollectFaces
            // later decides what faces, if any, it yields.
            if (f == null || entity == null || control == null)
                return AcBr.ErrorStatus.eNullObjectPointer;
            f.Entries.Add(new KeyValuePair<IntPtr, IntPtr>(new IntPtr(entity), new IntPtr(control)));
            return AcBr.ErrorStatus.eOk;
        }

        /// <summary>
        /// The planar faces under a native entity (brep, complex, shell or face).
        /// </summary>
        private static void CollectFaces(IntPtr entity, List<Face> faces)
        {
            // Walks down the tree from any node. A Face is taken whole, loops and vertices hold no
            // faces, and other nodes recurse over ElementsOf, so a brep reaches its faces through
            // its complex and shell.
            object owner = NativeObjects.Get(entity);
            if (owner is Face)
            {
                faces.Add((Face)owner);
                return;
            }
            if (owner is Loop || owner is Vertex)
                return;
            foreach (IntPtr element in ElementsOf(owner))
                CollectFaces(element, faces);
        }

        /// <summary>
        /// Registers one Node per point and then the Element2d, returning the element's handle;
        /// node handles are new even where elements share a point, as fan triangles from one loop
        /// do.
        /// </summary>
        private static IntPtr NewElement(IList<Point3d> points)
        {
            Element2d element = new Element2d();
            foreach (Point3d p in points)
            {
                Node node = new Node();
                node.Point = p;
                element.Nodes.Add(NativeObjects.New(node));
            }
            return NativeObjects.New(element);
        }

        private static Traverser GetTraverser(void* p)
        {
            return NativeObjects.Get<Traverser>(new IntPtr(p));
        }

        /// <summary>
        /// Gives the traverser its owner and starts it on the owner's first element.
        /// </summary>
        private static AcBr.ErrorStatus SetOwner(void* traverser, void* owner)
        {
            // A null traverser or owner gives eNullObjectPointer and leaves the traverser
            // unchanged.
            Traverser t = GetTraverser(traverser);
            if (t == null || owner == null)
                return AcBr.ErrorStatus.eNullObjectPointer;
            t.Owner = new IntPtr(owner);
            t.Elements.Clear();
            // The list is rebuilt from the owner's runtime type through ElementsOf, not from the
            // traverser's kind, and the index is reset to the first element.
            t.Elements.AddRange(ElementsOf(NativeObjects.Get(t.Owner)));
            t.Index = 0;
            return AcBr.ErrorStatus.eOk;
        }

        /// <summary>
        /// Puts the traverser on the element; an element not among the owner's is refused.
        /// </summary>
        private static AcBr.ErrorStatus SetElement(void* traverser, void* element)
        {
            Traverser t = GetTraverser(traverser);
            if (t == null || element == null)
                return AcBr.ErrorStatus.eNullObjectPointer;
            // Linear search of the copied list; an element listed twice selects its first place,
            // and one not in the list gives eInvalidInput with the index unchanged.
            int i = t.Elements.IndexOf(new IntPtr(element));
            if (i < 0)
                return AcBr.ErrorStatus.eInvalidInput;
            t.Index = i;
            return AcBr.ErrorStatus.eOk;
        }

        /// <summary>
        /// Takes the owner of the other traverser's current element and sets the element.
        /// </summary>
        private static AcBr.ErrorStatus SetOwnerAndElement(void* traverser, void* element)
        {
            Traverser t = GetTraverser(traverser);
            if (t == null || element == null)
                return AcBr.ErrorStatus.eNullObjectPointer;
            // The owner must already be set by SetOwner or SetFromTraverser; this call only
            // positions the traverser within that owner.
            if (t.Owner == IntPtr.Zero)
                return AcBr.ErrorStatus.eUninitialisedObject;
            return SetElement(traverser, element);
        }

        /// <summary>
        /// Starts the traverser on the element current in the other traverser.
        /// </summary>
        private static AcBr.ErrorStatus SetFromTraverser(void* traverser, void* other)
        {
            Traverser o = GetTraverser(other);
            if (o == null)
                return AcBr.ErrorStatus.eNullObjectPointer;
            // A finished other traverser has no current element, so there is nothing to start
            // from.
            if (o.Index >= o.Elements.Count)
                return AcBr.ErrorStatus.eMissingTopology;
            // The other's current element becomes this traverser's owner: a complex-shell
            // traverser started from a brep-complex traverser on its first complex walks that
            // complex's shells.
            return SetOwner(traverser, o.Elements[o.Index].ToPointer());
        }

        internal static AcBr.ErrorStatus BrBrep_Set(AcBrBrep* brep, AcDbEntity* entity)
        {
            Brep b = NativeObjects.Get<Brep>(new IntPtr(brep));
            if (b == null || entity == null)
                return AcBr.ErrorStatus.eNullObjectPointer;
            // The entity is stored and the complexes cleared before the solid check, so a
            // non-solid or null solid leaves an empty brep, still returns eOk, and traversers over
            // it are done at once.
            b.Entity = new IntPtr(entity);
            b.Complexes.Clear();
            Solid3d solid = NativeObjects.Get(b.Entity) as Solid3d;
            if (solid == null || solid.IsNull)
                return AcBr.ErrorStatus.eOk;
            // Each call creates new shell, complex, face, loop and vertex handles; handles from an
            // earlier call are no longer reachable from this brep.
            Shell shell = new Shell();
            shell.Faces.AddRange(FacesOf(solid));
            Complex complex = new Complex();
            complex.Shells.Add(NativeObjects.New(shell));
            b.Complexes.Add(NativeObjects.New(complex));
            return AcBr.ErrorStatus.eOk;
        }

        internal static int BrTraverser_IsNull(AcBrTraverser* traverser)
        {
            Traverser t = GetTraverser(traverser);
            return t == null || t.Owner == IntPtr.Zero ? 1 : 0;
        }

        internal static int BrTraverser_Done(AcBrTraverser* traverser)
        {
            Traverser t = GetTraverser(traverser);
            return t == null || t.Index >= t.Elements.Count ? 1 : 0;
        }

        internal static AcBr.ErrorStatus BrTraverser_Next(AcBrTraverser* traverser)
        {
            Traverser t = GetTraverser(traverser);
            if (t == null)
                return AcBr.ErrorStatus.eNullObjectPointer;
            // The index stops at Elements.Count, so repeated calls on a finished traverser stay
            // done and still return eOk.
            if (t.Index < t.Elements.Count)
                t.Index++;
            return AcBr.ErrorStatus.eOk;
        }

        internal static AcBr.ErrorStatus BrTraverser_Restart(AcBrTraverser* traverser)
        {
            Traverser t = GetTraverser(traverser);
            if (t == null)
                return AcBr.ErrorStatus.eNullObjectPointer;
            // Keeps the owner and the copied list, so elements added to the owner since SetOwner
            // stay unseen.
            t.Index = 0;
            return AcBr.ErrorStatus.eOk;
        }

        /// <summary>
        /// Each typed entry point only forwards to SetOwner, SetElement, SetOwnerAndElement or
        /// SetFromTraverser, so all traverser kinds share the one Traverser layout.
        /// </summary>
        internal static AcBr.ErrorStatus BrBrepComplexTraverser_SetBrep(AcBrBrepComplexTraverser* t, AcBrBrep* brep) { return SetOwner(t, brep); }
        internal static AcBr.ErrorStatus BrBrepComplexTraverser_SetComplex(AcBrBrepComplexTraverser* t, AcBrComplex* complex) { return SetElement(t, complex); }
        internal static AcBr.ErrorStatus BrBrepComplexTraverser_SetBrepAndComplex(AcBrBrepComplexTraverser* t, AcBrComplex* complex) { return SetOwnerAndElement(t, complex); }
        internal static AcBr.ErrorStatus BrBrepShellTraverser_SetBrep(AcBrBrepShellTraverser* t, AcBrBrep* brep) { return SetOwner(t, brep); }
        internal static AcBr.ErrorStatus BrBrepShellTraverser_SetShell(AcBrBrepShellTraverser* t, AcBrShell* shell) { return SetElement(t, shell); }
        internal static AcBr.ErrorStatus BrBrepShellTraverser_SetBrepAndShell(AcBrBrepShellTraverser* t, AcBrShell* shell) { return SetOwnerAndElement(t, shell); }
        internal static AcBr.ErrorStatus BrBrepFaceTraverser_SetBrep(AcBrBrepFaceTraverser* t, AcBrBrep* brep) { return SetOwner(t, brep); }
        internal static AcBr.ErrorStatus BrBrepFaceTraverser_SetFace(AcBrBrepFaceTraverser* t, AcBrFace* face) { return SetElement(t, face); }
        internal static AcBr.ErrorStatus BrBrepFaceTraverser_SetBrepAndFace(AcBrBrepFaceTraverser* t, AcBrFace* face) { return SetOwnerAndElement(t, face); }
        internal static AcBr.ErrorStatus BrBrepEdgeTraverser_SetBrep(AcBrBrepEdgeTraverser* t, AcBrBrep* brep) { return SetOwner(t, brep); }
        internal static AcBr.ErrorStatus BrBrepEdgeTraverser_SetEdge(AcBrBrepEdgeTraverser* t, AcBrEdge* edge) { return SetElement(t, edge); }
        internal static AcBr.ErrorStatus BrBrepEdgeTraverser_SetBrepAndEdge(AcBrBrepEdgeTraverser* t, AcBrEdge* edge) { return SetOwnerAndElement(t, edge); }
        internal static AcBr.ErrorStatus BrBrepVertexTraverser_SetBrep(AcBrBrepVertexTraverser* t, AcBrBrep* brep) { return SetOwner(t, brep); }
        internal static AcBr.ErrorStatus BrBrepVertexTraverser_SetVertex(AcBrBrepVertexTraverser* t, AcBrVertex* vertex) { return SetElement(t, vertex); }
        internal static AcBr.ErrorStatus BrComplexShellTraverser_SetComplex(AcBrComplexShellTraverser* t, AcBrComplex* complex) { return SetOwner(t, complex); }
        internal static AcBr.ErrorStatus BrComplexShellTraverser_SetShell(AcBrComplexShellTraverser* t, AcBrShell* shell) { return SetElement(t, shell); }
        internal static AcBr.ErrorStatus BrComplexShellTraverser_SetComplexAndShell(AcBrComplexShellTraverser* t, AcBrShell* shell) { return SetOwnerAndElement(t, shell); }
        internal static AcBr.ErrorStatus BrComplexShellTraverser_SetComplex1(AcBrComplexShellTraverser* t, AcBrBrepComplexTraverser* other) { return SetFromTraverser(t, other); }
        internal static AcBr.ErrorStatus BrShellFaceTraverser_SetShell(AcBrShellFaceTraverser* t, AcBrShell* shell) { return SetOwner(t, shell); }
        internal static AcBr.ErrorStatus BrShellFaceTraverser_SetFace(AcBrShellFaceTraverser* t, AcBrFace* face) { return SetElement(t, face); }
        internal static AcBr.ErrorStatus BrShellFaceTraverser_SetShellAndFace(AcBrShellFaceTraverser* t, AcBrFace* face) { return SetOwnerAndElement(t, face); }
        internal static AcBr.ErrorStatus BrShellFaceTraverser_SetShell1(AcBrShellFaceTraverser* t, AcBrComplexShellTraverser* other) { return SetFromTraverser(t, other); }
        internal static AcBr.ErrorStatus BrFaceLoopTraverser_SetFace(AcBrFaceLoopTraverser* t, AcBrFace* face) { return SetOwner(t, face); }
        internal static AcBr.ErrorStatus BrFaceLoopTraverser_SetLoop(AcBrFaceLoopTraverser* t, AcBrLoop* loop) { return SetElement(t, loop); }
        internal static AcBr.ErrorStatus BrFaceLoopTraverser_SetFaceAndLoop(AcBrFaceLoopTraverser* t, AcBrLoop* loop) { return SetOwnerAndElement(t, loop); }
        internal static AcBr.ErrorStatus BrLoopEdgeTraverser_SetLoop(AcBrLoopEdgeTraverser* t, AcBrLoop* loop) { return SetOwner(t, loop); }
        internal static AcBr.ErrorStatus BrLoopEdgeTraverser_SetEdge(AcBrLoopEdgeTraverser* t, AcBrEdge* edge) { return SetElement(t, edge); }
        internal static AcBr.ErrorStatus BrLoopEdgeTraverser_SetLoopAndEdge(AcBrLoopEdgeTraverser* t, AcBrEdgeLoopTraverser* other) { return SetFromTraverser(t, other); }
        internal static AcBr.ErrorStatus BrLoopVertexTraverser_SetLoop(AcBrLoopVertexTraverser* t, AcBrLoop* loop) { return SetOwner(t, loop); }
        internal static AcBr.ErrorStatus BrLoopVertexTraverser_SetVertex(AcBrLoopVertexTraverser* t, AcBrVertex* vertex) { return SetElement(t, vertex); }
        internal static AcBr.ErrorStatus BrMesh2dElement2dTraverser_SetMesh(AcBrMesh2dElement2dTraverser* t, AcBrMesh2d* mesh) { return SetOwner(t, mesh); }
        internal static AcBr.ErrorStatus BrMesh2dElement2dTraverser_SetElement(AcBrMesh2dElement2dTraverser* t, AcBrElement2d* element) { return SetElement(t, element); }
        internal static AcBr.ErrorStatus BrElement2dNodeTraverser_SetElement(AcBrElement2dNodeTraverser* t, AcBrElement2d* element) { return SetOwner(t, element); }
        internal static AcBr.ErrorStatus BrElement2dNodeTraverser_SetElement1(AcBrElement2dNodeTraverser* t, AcBrMesh2dElement2dTraverser* other) { return SetFromTraverser(t, other); }
        internal static AcBr.ErrorStatus BrElement2dNodeTraverser_SetNode(AcBrElement2dNodeTraverser* t, AcBrNode* node) { return SetElement(t, node); }

        /// <summary>
        /// Meshes the filter's entities into the mesh: an element a planar face with a polygon
        /// loop (see above).
        /// </summary>
        internal static AcBr.ErrorStatus BrMesh2d_Generate(AcBrMesh2d* mesh, AcBrMesh2dFilter* filter)
        {
            Mesh2d m = NativeObjects.Get<Mesh2d>(new IntPtr(mesh));
            Mesh2dFilter f = NativeObjects.Get<Mesh2dFilter>(new IntPtr(filter));
            if (m == null || f == null)
                return AcBr.ErrorStatus.eNullObjectPointer;
            // Elements are cleared first, so generating again replaces the previous mesh rather
            // than adding to it.
            m.Elements.Clear();
            foreach (KeyValuePair<IntPtr, IntPtr> entry in f.Entries)
            {
                // A missing control is allowed and gives polygon elements.
                Mesh2dControl control = NativeObjects.Get<Mesh2dControl>(entry.Value);
                List<Face> faces = new List<Face>();
                CollectFaces(entry.Key, faces);
                foreach (Face face in faces)
                {
                    // Only planar faces are meshed; cylinder, cone and sphere faces are skipped.
                    if (face.Type != SurfaceType.kPlane)
                        continue;
                    foreach (IntPtr loopPtr in face.Loops)
                    {
                        List<Point3d> points = new List<Point3d>();
                        foreach (IntPtr v in NativeObjects.Get<Loop>(loopPtr).Vertices)
                            points.Add(NativeObjects.Get<Vertex>(v).Point);
                        // Loops of fewer than three vertices are skipped, so the one-vertex circle
                        // loops of frustum ends give nothing, while each box face gives one loop
                        // of four.
                        if (points.Count < 3)
                            continue;
                        if (control != null && control.ElementShape == Element2dShape.kAllTriangles)
                        {
                            // A fan from the first vertex: a loop p0..p3 gives (p0, p1, p2) and
                            // (p0, p2, p3), and n points give n - 2 triangles.
                            for (int i = 1; i + 1 < points.Count; i++)
                                m.Elements.Add(NewElement(new Point3d[] { points[0], points[i], points[i + 1] }));
                        }
                        else
                        {
                            // Without kAllTriangles the whole loop becomes one element whose nodes
                            // follow the loop order.
                            m.Elements.Add(NewElement(points));
                        }
                    }
                }
            }
            return AcBr.ErrorStatus.eOk;
        }
    }
}
