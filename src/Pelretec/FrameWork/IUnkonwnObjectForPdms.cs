namespace Pelretec.FrameWork
{
    /// <summary>
    /// Marks a design node that PDMS does not know (B-rep and file solids): the PDMS macro export
    /// skips it.
    /// </summary>
    public interface IUnkonwnObjectForPdms
    {
    }
}
