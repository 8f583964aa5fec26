using Autodesk.AutoCAD.Runtime;
namespace Pelretec.AutoCAD.BrepModel
{
    public class BrMesh2dElement2dTraverser : BrTraverser
    {

        /// <summary>
        /// Unchecked cast, so the wrapped pointer must be this traverser's native type.
        /// </summary>
        unsafe private AcBrMesh2dElement2dTraverser* GetImp()
        {
            AcBrMesh2dElement2dTraverser* pThis = (AcBrMesh2dElement2dTraverser*)this.UnmanagedObject.ToPointer();
            return pThis;
        }

        /// <summary>
        /// Sets the mesh for this mesh element twodimensional traverser.
        /// </summary>
        /// <param name="mesh2d"></param>
        public void SetMesh(BrMesh2d mesh2d)
        {
            // The mesh must be non-null and wrap a live native mesh, because its pointer is passed
            // on unchecked.
            unsafe
            {
                AcBrMesh2d* pMesh = (AcBrMesh2d*)mesh2d.UnmanagedObject.ToPointer();
                Pelretec.AutoCAD.BrepModel.Module1.BrMesh2dElement2dTraverser_SetMesh(this.GetImp(), pMesh);
            }
        }

        /// <summary>
        /// Sets the element for this mesh element twodimensional traverser.
        /// </summary>
        /// <param name="element"></param>
        public void SetElement(BrElement2d element)
        {
            // The element must be non-null; no status is returned, so failure does not show here.
            unsafe
            {
                Pelretec.AutoCAD.BrepModel.Module1.BrMesh2dElement2dTraverser_SetElement(this.GetImp(), (AcBrElement2d*)element.UnmanagedObject.ToPointer());
            }
        }
    
        public BrMesh2dElement2dTraverser() : base(NativeObjects.New(new Module1.Traverser()), true)
        {
        }
}
}
