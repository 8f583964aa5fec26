// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.ObjectSnapContext):
// what a custom object snap is asked about: the entity under the cursor and the pick point.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectSnapContext
    {
        internal ObjectSnapContext(DBObject pickedObject, Point3d pickPoint, Point3d lastPoint)
        {
            PickedObject = pickedObject;
            PickPoint = pickPoint;
            LastPoint = lastPoint;
        }

        public DBObject PickedObject { get; private set; }
        public Point3d PickPoint { get; private set; }
        public Point3d LastPoint { get; private set; }
    }
}
