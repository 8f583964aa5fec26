namespace Pelretec.Design.StructureTransaction.AslModeller
{
    /// <summary>
    /// Point numbers of a primitive, as the create methods read them in their position and
    /// direction point arguments.
    /// </summary>
    internal static class GPLOCATION
    {
        public const int eZERO = 0;
        public const int ePOINT0 = 0;
        public const int ePOINT1 = 1;
        public const int ePOINT2 = 2;
        public const int ePOINT6 = 6;
    }
}
