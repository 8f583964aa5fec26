/*
 * Open modes Read and Write with implicit values 0 and 1, so Read is the default.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public enum AccessMode 
    {
        Read,
        Write
    }
}
