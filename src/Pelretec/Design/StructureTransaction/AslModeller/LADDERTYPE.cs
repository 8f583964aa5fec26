/*
 * Ladder kinds numbered from one, so zero matches no member.
 */
namespace Pelretec.Design.StructureTransaction.AslModeller
{
    public enum LADDERTYPE
    {
        eSTEP=1,
        eFRONTEXIT=2,
        eSINGLESIDE=3,
        eDOUBLESIDE=4,
        eCOCKLELADDER=5
    }
}
