/*
 * Non-owning wrapper for an existing native two-dimensional mesh element.
 */
using System;
using Pelretec.AutoCAD.BrepModel;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrElement2d : BrElement
    {
        public BrElement2d (IntPtr unmanagedPointer) : base(unmanagedPointer, false) 
        {

        }
    }
}
