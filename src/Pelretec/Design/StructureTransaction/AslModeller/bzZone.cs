namespace Pelretec.Design.StructureTransaction.AslModeller
{
    /// <summary>
    /// Lower level of a ladder part, as the create methods read it in their llev argument.
    /// </summary>
    internal static class bzZone
    {
        /// <summary>Lower level 5.</summary>
        public const int TP = 5;
    }
}
