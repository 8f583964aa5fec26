namespace Pelretec.StructureTransaction.AslModeller
{
    /// <summary>
    /// Returns whether the stair was created from the given data.
    /// </summary>
    public delegate bool CreateStair(StairData stairdate);
    public enum STAIRTYPE
    {
        eTOPFLIGHT = 1,
        eBOTTOMFLIGHT = 2
    }
    public enum CREATEMODE
    {
        eHA = 1,
        eHL = 2,
        eFFL = 3
    }
}
