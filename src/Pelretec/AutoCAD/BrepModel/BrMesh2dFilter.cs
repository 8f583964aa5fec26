/*
 * Owns a new native mesh filter and collects entities to mesh through Insert, each paired with a
 * control. BrMesh2d.Generate then takes the filter as its input.
 */
using Autodesk.AutoCAD.Runtime;
namespace Pelretec.AutoCAD.BrepModel
{
    public class BrMesh2dFilter : BrObject
    {
        unsafe private AcBrMesh2dFilter* GetImp()
        {
            AcBrMesh2dFilter* pThis = (AcBrMesh2dFilter*)this.UnmanagedObject.ToPointer();
            return pThis;
        }
    
        public BrMesh2dFilter() : base(NativeObjects.New(new Module1.Mesh2dFilter()), true)
        {
        }

        /// <summary>
        /// Adds an entity (brep, complex, shell or face) to mesh with the control's settings.
        /// </summary>
        public void Insert(BrEntity entity, BrMesh2dControl control)
        {
            unsafe
            {
                // Both the entity and the control are cast from their wrappers' pointers; a null
                // for either throws NullReferenceException before the native call.
                Pelretec.AutoCAD.BrepModel.Module1.BrMesh2dFilter_Insert(this.GetImp(), (AcBrEntity*)entity.UnmanagedObject.ToPointer(), (AcBrMesh2dControl*)control.UnmanagedObject.ToPointer());
            }
        }
}

}
