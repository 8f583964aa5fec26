// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.ObjectSnapInfo):
// what a custom object snap answers: the points it snaps to.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectSnapInfo
    {
        readonly Point3dCollection m_snapPoints = new Point3dCollection();

        internal ObjectSnapInfo() { }

        public Point3dCollection SnapPoints { get { return m_snapPoints; } }
    }
}
