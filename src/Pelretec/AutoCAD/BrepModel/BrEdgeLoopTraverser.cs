/*
 * Traverser type with only constructors. All behaviour comes from BrTraverser, and the pointer
 * constructor sets ownership.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrEdgeLoopTraverser : BrTraverser
    {
        public BrEdgeLoopTraverser(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {
        }
        public BrEdgeLoopTraverser() 
        {
        }
    }
}
