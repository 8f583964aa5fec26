namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// How an interactive transform (PromptTransformOptions) takes its input.
    /// </summary>
    public enum EditorMethod
    {
        Mouse,
        Trans,
        Translate,
        RotateByDirection,
        ByModel,
        ByModelAndIllustrate
    }
}
