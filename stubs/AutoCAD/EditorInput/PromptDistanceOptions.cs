// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptDistanceOptions): a distance prompt's options: a number, or a point whose distance from the base point is taken.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptDistanceOptions : PromptNumericalOptions
    {
        public PromptDistanceOptions(string message) : base(message) { }

        public double DefaultValue { get; set; }
        public bool UseBasePoint { get; set; }
        public bool UseDashedLine { get; set; }
        public bool Only2d { get; set; }

        /// <summary>In the current user coordinate system.</summary>
        public Point3d BasePoint { get; set; }
    }
}
