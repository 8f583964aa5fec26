// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DBObjectCollection):
// a list of objects (new ones, or ones of a database).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBObjectCollection : List<DBObject>, System.IDisposable
    {
        public DBObjectCollection() { }

        public void Dispose() { }
    }
}
