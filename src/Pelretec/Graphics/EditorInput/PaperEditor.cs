/*
 * Editor wrapper over an AutoCAD editor whose initialization consists only of setting up system
 * variables through the base class's InitSystemVariable.
 */
using System.Windows.Forms;

using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

using Pelretec.FrameWork;



using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.EditorInput
{
    internal class PaperEditor : CadEditor
    {
        public PaperEditor(Autodesk.AutoCAD.EditorInput.Editor editor)
            : base(editor)
        {
        }

        protected override void Init()
        {
            InitSystemVariable();
        }
    }
}
