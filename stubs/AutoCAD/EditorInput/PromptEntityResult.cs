// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptEntityResult): the answer to an entity prompt: the entity and the picked point.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, string stringResult, ObjectId objectId, Point3d pickedPoint) : base(status, stringResult)
        {
            ObjectId = objectId;
            PickedPoint = pickedPoint;
        }

        public ObjectId ObjectId { get; private set; }
        public Point3d PickedPoint { get; private set; }
    }
}
