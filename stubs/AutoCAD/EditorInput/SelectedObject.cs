// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.SelectedObject): one selected entity.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public class SelectedObject
    {
        internal SelectedObject(ObjectId id)
        {
            ObjectId = id;
        }

        public ObjectId ObjectId { get; private set; }
    }
}
