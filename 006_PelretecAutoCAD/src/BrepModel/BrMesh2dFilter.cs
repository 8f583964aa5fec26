namespace Pelretec.AutoCAD.BrepModel
{
    public class BrMesh2dFilter : BrObject
    {
        /// <summary>
        /// Unchecked cast, so the wrapped pointer must be a mesh filter.
        /// </summary>
        unsafe private AcBrMesh2dFilter* GetImp()
        {
            AcBrMesh2dFilter* pThis = (AcBrMesh2dFilter*)this.UnmanagedObject.ToPointer();
            return pThis;
        }
    }

}
