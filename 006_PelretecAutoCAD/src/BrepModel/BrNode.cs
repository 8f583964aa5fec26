using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrNode : BrMeshEntity
    {
        /// <summary>
        /// Borrows the native node and never deletes it.
        /// </summary>
        public BrNode(System.IntPtr unmanagedPointer) : base(unmanagedPointer, false) 
        {
        }
    }
}
