// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptPointOptions): a point prompt's options.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptPointOptions : PromptOptions
    {
        public PromptPointOptions(string message) : base(message) { }

        public bool AllowNone { get; set; }
        public bool AllowArbitraryInput { get; set; }
        public bool LimitsChecked { get; set; }
        public bool UseBasePoint { get; set; }
        public bool UseDashedLine { get; set; }

        /// <summary>In the current user coordinate system.</summary>
        public Point3d BasePoint { get; set; }
    }
}
