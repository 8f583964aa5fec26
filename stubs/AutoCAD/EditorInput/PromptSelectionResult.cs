// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptSelectionResult): the answer to a selection prompt.
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value)
        {
            Status = status;
            Value = value;
        }

        public PromptStatus Status { get; private set; }
        public SelectionSet Value { get; private set; }
    }
}
