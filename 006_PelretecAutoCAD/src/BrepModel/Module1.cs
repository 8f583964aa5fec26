using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Pelretec.AutoCAD.BrepModel
{
    /// <summary>
    /// The module's native functions of the boundary-representation library: they give a native
    /// traverser its owner (brep, complex, shell, face, loop, edge, mesh ...) and its current
    /// element, and step it. A native object is the object behind its pointer (NativeObjects); a
    /// traverser is a Traverser below, whose elements are the topology of its owner's boundary
    /// representation. The stand-in host keeps no boundary representation of its solids, so an
    /// owner has no elements and a traversal is done at once.
    /// </summary>
    internal static unsafe class Module1
    {
        /// <summary>
        /// A native traverser: its owner, its elements and the current one.
        /// </summary>
        internal sealed class Traverser
        {
            public IntPtr Owner;
            public readonly List<IntPtr> Elements = new List<IntPtr>();
            public int Index;
        }

        /// <summary>
        /// A native brep: the entity it represents.
        /// </summary>
        internal sealed class Brep
        {
            public IntPtr Entity;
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
            Traverser t = GetTraverser(traverser);
            if (t == null || owner == null)
                return AcBr.ErrorStatus.eNullObjectPointer;
            t.Owner = new IntPtr(owner);
            t.Elements.Clear();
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
            if (o.Index >= o.Elements.Count)
                return AcBr.ErrorStatus.eMissingTopology;
            return SetOwner(traverser, o.Elements[o.Index].ToPointer());
        }

        internal static AcBr.ErrorStatus BrBrep_Set(AcBrBrep* brep, AcDbEntity* entity)
        {
            Brep b = NativeObjects.Get<Brep>(new IntPtr(brep));
            if (b == null || entity == null)
                return AcBr.ErrorStatus.eNullObjectPointer;
            b.Entity = new IntPtr(entity);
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
            if (t.Index < t.Elements.Count)
                t.Index++;
            return AcBr.ErrorStatus.eOk;
        }

        internal static AcBr.ErrorStatus BrTraverser_Restart(AcBrTraverser* traverser)
        {
            Traverser t = GetTraverser(traverser);
            if (t == null)
                return AcBr.ErrorStatus.eNullObjectPointer;
            t.Index = 0;
            return AcBr.ErrorStatus.eOk;
        }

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
        /// Meshes the filter's entities into the mesh: with no boundary representation, the mesh
        /// gets no elements.
        /// </summary>
        internal static AcBr.ErrorStatus BrMesh2d_Generate(AcBrMesh2d* mesh, AcBrMesh2dFilter* filter)
        {
            if (mesh == null || filter == null)
                return AcBr.ErrorStatus.eNullObjectPointer;
            return AcBr.ErrorStatus.eOk;
        }
    }
}
