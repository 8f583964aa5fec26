/*
 * Wraps a native traverser over the nodes of a two-dimensional mesh element. It can be positioned
 * on an element directly, on the element held by a BrMesh2dElement2dTraverser, or on a node.
 * GetNode reads the current position as a new BrNode. The parameterless constructor owns a newly
 * made native traverser.
 */
using Autodesk.AutoCAD.Runtime;
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrElement2dNodeTraverser : BrTraverser
    {
        /// <summary>
        /// The caller chooses through autoDelete whether this wrapper deletes the native traverser.
        /// </summary>
        public BrElement2dNodeTraverser(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {
        }

        unsafe private AcBrElement2dNodeTraverser* GetImp()
        {
            AcBrElement2dNodeTraverser* pThis = (AcBrElement2dNodeTraverser*)this.UnmanagedObject.ToPointer();
            return pThis;
        }

        public void SetElement(BrElement2d element)
        {
            unsafe
            {
                Pelretec.AutoCAD.BrepModel.Module1.BrElement2dNodeTraverser_SetElement(this.GetImp(), (AcBrElement2d*)element.UnmanagedObject.ToPointer());
            }
        }

        /// <summary>
        /// Sets the element for this element traverser.
        /// </summary>
        /// <param name="mesh2dElement2dTraverser"></param>
        public void SetElement(BrMesh2dElement2dTraverser mesh2dElement2dTraverser)
        {
            unsafe
            {
                // This overload passes the mesh traverser's own pointer, reaching the native side
                // through the separate SetElement1 entry point.
                AcBrMesh2dElement2dTraverser* pMesh = (AcBrMesh2dElement2dTraverser*)mesh2dElement2dTraverser.UnmanagedObject.ToPointer();
                Pelretec.AutoCAD.BrepModel.Module1.BrElement2dNodeTraverser_SetElement1(this.GetImp(), pMesh);
            }
        }

        public void SetNode(BrNode node)
        {
            unsafe
            {
                Pelretec.AutoCAD.BrepModel.Module1.BrElement2dNodeTraverser_SetNode(this.GetImp(), (AcBrNode*)node.UnmanagedObject.ToPointer());
            }
        }
    
        public BrElement2dNodeTraverser() : base(NativeObjects.New(new Module1.Traverser()), true)
        {
        }

        /// <summary>
        /// The node the traverser is on.
        /// </summary>
        public BrNode GetNode()
        {
            unsafe
            {
                // Each call builds a new non-owning BrNode, so disposing it does not delete the
                // node.
                return new BrNode(Pelretec.AutoCAD.BrepModel.Module1.BrTraverser_Current((AcBrTraverser*)this.UnmanagedObject.ToPointer()));
            }
        }
}
}
