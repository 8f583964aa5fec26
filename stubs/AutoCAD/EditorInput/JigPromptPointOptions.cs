// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.JigPromptPointOptions): a jig's point prompt options.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class JigPromptPointOptions : PromptOptions
    {
        public JigPromptPointOptions() : base("") { }

        public JigPromptPointOptions(string message) : base(message) { }

        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
        public UserInputControls UserInputControls { get; set; }
        public CursorType Cursor { get; set; }
    }
}
