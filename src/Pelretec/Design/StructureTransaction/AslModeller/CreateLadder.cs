/*
 * Delegate type taking a LadderSetting and returning a bool result.
 */
namespace Pelretec.Design.StructureTransaction.AslModeller
{
    public delegate bool CreateLadder(LadderSetting setting);
}
