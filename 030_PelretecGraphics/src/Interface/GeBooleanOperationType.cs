namespace Pelretec.Graphics.Interface
{
    /// <summary>
    /// Boolean solid operations; values are fixed explicitly.
    /// </summary>
    public enum GeBooleanOperationType
    {
        BoolUnite = 0,
        BoolIntersect = 1,
        BoolSubtract = 2
    }
}
