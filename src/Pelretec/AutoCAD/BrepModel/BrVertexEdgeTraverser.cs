/*
 * Traverser type with constructors only. Navigation comes from BrTraverser, and ownership from the
 * pointer constructor's flag.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrVertexEdgeTraverser : BrTraverser
    {
        public BrVertexEdgeTraverser(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {
        }
        public BrVertexEdgeTraverser() 
        {
        }
    }
}
