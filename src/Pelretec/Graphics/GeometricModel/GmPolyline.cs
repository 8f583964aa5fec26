namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// A polyline drawn as a planar (lightweight) polyline; it holds what Gm3dPolyline holds.
    /// </summary>
    public class GmPolyline : Gm3dPolyline
    {
        public GmPolyline()
        {
        }
    }
}
