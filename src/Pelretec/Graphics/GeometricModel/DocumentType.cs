namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// Whether a drawing document holds the 3-D model or a drafting sheet.
    /// </summary>
    public enum DocumentType
    {
        Model,
        Paper
    }
}
