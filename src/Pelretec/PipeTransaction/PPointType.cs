namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// Catalogue point numbers of a component's two fix-up (top) points, which orient it about
    /// its axis: the tray component form passes the same 30/31 to OrientationTrans.AdjustDriction,
    /// and Tube reads point 31 (design) / 30 (catalogue) as the top direction.
    /// </summary>
    public enum PPointType
    {
        Tap1 = 30,
        Tap2 = 31
    }
}
