namespace Pelretec.StructureTransaction.AslModeller
{
    enum StairAligment
    {
        Left,
        Center,
        Right
    }
}
