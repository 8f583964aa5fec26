/*
 * Constructor-only traverser type whose behaviour is entirely inherited from BrTraverser.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrVertexLoopTraverser : BrTraverser
    {
        public BrVertexLoopTraverser(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {
        }

        public BrVertexLoopTraverser() 
        {
        }

    }
}
