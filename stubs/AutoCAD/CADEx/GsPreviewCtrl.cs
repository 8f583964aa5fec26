// Stand-in for the CAD system's graphics-system preview control (CADEx.View.GsPreviewCtrl, a
// sample control over the host's graphics system), as the block preview (037 BlockViewDialog)
// calls it: a panel holding a graphics-system view of a drawing and the model the drawables are
// added to. The stand-in host has no renderer: the view keeps what it is given and draws nothing.
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsSystem;

namespace CADEx.View
{
    public class GsPreviewCtrl : Panel
    {
        public Autodesk.AutoCAD.GraphicsSystem.View mpView;
        public Model mpModel;
        public Database mCurrentDwg;
        public bool IsRotate;

        /// <summary>Makes the view and model for a drawing (a new pair each time).</summary>
        public void Init(Document doc, Database db)
        {
            mCurrentDwg = db;
            mpView = new Autodesk.AutoCAD.GraphicsSystem.View();
            mpModel = new Model();
        }

        /// <summary>Drops what the view shows and the view itself.</summary>
        public void ClearAll()
        {
            if (mpView != null)
            {
                mpView.EraseAll();
            }
            mpView = null;
            mpModel = null;
            mCurrentDwg = null;
        }
    }
}
