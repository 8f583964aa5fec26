namespace Pelretec.Design.StructureTransaction.AslModeller
{
    /// <summary>
    /// Point numbers and levels of a ladder part, as the create methods read them in their
    /// point-number and level arguments.
    /// </summary>
    internal static class bzPos
    {
        /// <summary>Point 0, the centre.</summary>
        public const int CT = 0;
        /// <summary>Point 1.</summary>
        public const int RT = 1;
        /// <summary>Point 2; level 2.</summary>
        public const int LR = 2;
        /// <summary>Level 4.</summary>
        public const int TP = 4;
    }
}
