/*
 * Two-value enum selecting fill or unfill; eFILL is 0, eUNFILL is 1.
 */
namespace Pelretec.PipeTransaction.CableTrayTransaction
{

    public enum FILLORUNFILL
    {
        eFILL,
        eUNFILL
    }
}
