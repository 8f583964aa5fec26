namespace Pelretec.Design.StructureTransaction.AslModeller
{
    /// <summary>
    /// Obstruction value of a ladder part, as the create methods read it in their obst argument.
    /// </summary>
    internal static class bzType
    {
        /// <summary>Obstruction 0, as the ladder's rails and pipes take it.</summary>
        public const int IN = 0;
    }
}
