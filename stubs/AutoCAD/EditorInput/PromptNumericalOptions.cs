// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptNumericalOptions): the options numeric prompts share.
namespace Autodesk.AutoCAD.EditorInput
{
    public abstract class PromptNumericalOptions : PromptOptions
    {
        protected PromptNumericalOptions(string message) : base(message)
        {
            AllowNegative = true;
            AllowZero = true;
        }

        public bool AllowNone { get; set; }
        public bool AllowNegative { get; set; }
        public bool AllowZero { get; set; }
        public bool AllowArbitraryInput { get; set; }
        public bool UseDefaultValue { get; set; }
    }
}
