/*
 * Wraps a native 2D mesh control that this wrapper creates and owns, and exposes its meshing
 * limits as properties. Each property goes through Settings, which calls the native getter again
 * on every access. A get or set therefore works on the value fetched at that moment, not on a
 * cached copy.
 */
using Autodesk.AutoCAD.Runtime;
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
    
        /// <summary>
        /// Creates a new native control and passes autoDelete true, so disposing the wrapper
        /// deletes it.
        /// </summary>
        public BrMesh2dControl() : base(NativeObjects.New(new Module1.Mesh2dControl()), true)
        {
        }

        /// <summary>
        /// Fetches through GetImp, so the wrapped pointer must still be live.
        /// </summary>
        private unsafe Module1.Mesh2dControl Settings
        {
            get { return Pelretec.AutoCAD.BrepModel.Module1.BrMesh2dControl_Get(this.GetImp()); }
        }

        public int MinSubdivisionsInU
        {
            get { return Settings.MinSubdivisionsInU; }
            set { Settings.MinSubdivisionsInU = value; }
        }

        public int MinSubdivisionsInV
        {
            get { return Settings.MinSubdivisionsInV; }
            set { Settings.MinSubdivisionsInV = value; }
        }

        public int MaxSubdivisions
        {
            get { return Settings.MaxSubdivisions; }
            set { Settings.MaxSubdivisions = value; }
        }

        public double MaxNodeSpacing
        {
            get { return Settings.MaxNodeSpacing; }
            set { Settings.MaxNodeSpacing = value; }
        }

        public Element2dShape ElementShape
        {
            get { return Settings.ElementShape; }
            set { Settings.ElementShape = value; }
        }
}
}
