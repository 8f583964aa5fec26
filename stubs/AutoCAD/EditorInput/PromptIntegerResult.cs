// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptIntegerResult): the answer to an integer prompt.
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptIntegerResult : PromptResult
    {
        internal PromptIntegerResult(PromptStatus status, string stringResult, int value) : base(status, stringResult)
        {
            Value = value;
        }

        public int Value { get; private set; }
    }
}
