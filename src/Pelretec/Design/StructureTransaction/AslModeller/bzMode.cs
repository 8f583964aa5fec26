namespace Pelretec.Design.StructureTransaction.AslModeller
{
    /// <summary>
    /// Upper level of a ladder part (ulev argument), or the placing point that keeps the
    /// primitive's origin (posPtNum argument), as the create methods read them.
    /// </summary>
    internal static class bzMode
    {
        /// <summary>Upper level 7.</summary>
        public const int MALIGN = 7;
        /// <summary>Point 0, the primitive's origin.</summary>
        public const int UseDefault = 0;
    }
}
