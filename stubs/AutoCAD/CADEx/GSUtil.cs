// Stand-in for the CAD system's graphics-system helpers (CADEx.View.GSUtil, a sample library), as
// the block preview (037 BlockViewDialog) calls them. The stand-in host has one plan viewport over
// the active drawing: it looks down Z, untwisted, at the middle of the drawing's extents.
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace CADEx.View
{
    public static class GSUtil
    {
        public static void GetActiveViewPortInfo(ref double height, ref double width, ref Point3d target, ref Vector3d viewDir, ref double viewTwist, bool getViewCenter)
        {
            viewDir = Vector3d.ZAxis;
            viewTwist = 0;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            if (doc == null)
            {
                return;
            }
            Database db = doc.Database;
            Point3d min = db.Extmin;
            Point3d max = db.Extmax;
            if (max.X < min.X || max.Y < min.Y)
            {
                return;
            }
            height = max.Y - min.Y;
            width = max.X - min.X;
            if (getViewCenter)
            {
                target = new Point3d((min.X + max.X) / 2, (min.Y + max.Y) / 2, (min.Z + max.Z) / 2);
            }
        }
    }
}
