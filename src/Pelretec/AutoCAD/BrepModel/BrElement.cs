/*
 * Mesh element base type that only passes its pointer and ownership flag to BrMeshEntity, adding
 * no behaviour.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrElement : BrMeshEntity
    {
        #region implementation

        public BrElement(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {

        }

        public BrElement() 
        {

        }

        #endregion
    }
}
