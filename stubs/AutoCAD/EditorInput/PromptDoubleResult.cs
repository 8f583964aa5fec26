// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptDoubleResult): the answer to a distance or number prompt.
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, string stringResult, double value) : base(status, stringResult)
        {
            Value = value;
        }

        public double Value { get; private set; }
    }
}
