namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// What happens when a dimension text is moved; the value is the drawing's DIMTMOVE setting.
    /// </summary>
    public enum DimStyleTextMove
    {
        MoveTextWithALeader = 1,
        MoveTextWithoutLeader = 2
    }
}
