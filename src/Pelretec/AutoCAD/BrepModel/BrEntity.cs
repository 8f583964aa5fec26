/*
 * Common base for the Brep topology wrappers. It only forwards the pointer and ownership flag to
 * BrObject, and its parameterless constructor sets no native pointer.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrEntity : BrObject
    {
        #region implementation

        public BrEntity ( IntPtr unmanagedPointer, bool autoDelete  ) : base(unmanagedPointer, autoDelete)
        {
        }

        public BrEntity ( ) 
        {

        }

        unsafe private AcBrEntity* GetImp()
        {
            AcBrEntity* pThis = (AcBrEntity*)this.UnmanagedObject.ToPointer(); return pThis;
        }
        #endregion

    }
}
