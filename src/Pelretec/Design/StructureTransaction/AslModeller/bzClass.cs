namespace Pelretec.Design.StructureTransaction.AslModeller
{
    /// <summary>
    /// Obstruction value of a connecting plate, as the create methods read it in their obst
    /// argument.
    /// </summary>
    internal static class bzClass
    {
        /// <summary>Obstruction 2, as the ladder's connecting plates take it.</summary>
        public const int POSI_CONNECTER = 2;
    }
}
