namespace Pelretec.AutoCAD.BrepModel
{
    public class BrMesh2dControl : BrMeshControl
    {
        /// <summary>
        /// Unchecked cast, so the wrapped pointer must be a 2D mesh control.
        /// </summary>
        unsafe private AcBrMesh2dControl* GetImp ()
        {
            AcBrMesh2dControl* pThis = (AcBrMesh2dControl*)this.UnmanagedObject.ToPointer(); return pThis;
        }
    }
}
