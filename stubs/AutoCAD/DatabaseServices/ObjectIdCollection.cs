// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection):
// a list of ids.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectIdCollection : List<ObjectId>, System.IDisposable
    {
        public ObjectIdCollection() { }

        public ObjectIdCollection(ObjectId[] ids) : base(ids) { }

        public void Dispose() { }
    }
}
