namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// Representation levels for LevelFilter. Primitives take the level range 0 to 10 unless
    /// the catalogue gives another, so All, the top of that range, takes in every primitive drawn
    /// at full detail.
    /// </summary>
    public static class GmEntityLevel
    {
        public const int All = 10;
    }
}
