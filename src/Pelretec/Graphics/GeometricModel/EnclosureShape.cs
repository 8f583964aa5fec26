namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// The outline drawn around an annotation text.
    /// </summary>
    public enum EnclosureShape
    {
        None,
        Rectangle,
        Circle,
        RoundEndedBox,
        DiamondEndedBox,
        SquareBrackets
    }
}
