// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptPointResult): the answer to a point prompt.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, string stringResult, Point3d value) : base(status, stringResult)
        {
            Value = value;
        }

        public Point3d Value { get; private set; }
    }
}
