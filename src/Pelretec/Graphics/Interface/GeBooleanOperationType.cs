namespace Pelretec.Graphics.Interface
{
    /// <summary>
    /// Boolean solid operations; values are fixed explicitly.
    /// </summary>
    public enum GeBooleanOperationType
    {
        BoolUnite = 0,
        BoolIntersect = 1,
        BoolSubtract = 2,
        /// <summary>
        /// Other names the callers use for the same three operations.
        /// </summary>
        Union = BoolUnite,
        GE_BOOLEAN_TYPE_UNION = BoolUnite,
        Intersection = BoolIntersect,
        Subtract = BoolSubtract,
        Subtraction = BoolSubtract,
        Difference = BoolSubtract
    }
}
