// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptResult): the answer to a prompt: its status and the text typed.
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string stringResult)
        {
            Status = status;
            StringResult = stringResult;
        }

        public PromptStatus Status { get; private set; }
        public string StringResult { get; private set; }

        public override string ToString() { return "(" + Status + "," + StringResult + ")"; }
    }
}
