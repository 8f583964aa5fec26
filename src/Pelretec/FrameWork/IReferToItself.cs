namespace Pelretec.FrameWork
{
    /// <summary>
    /// Marks a design node whose PDMS position refers to itself (a branch): the PDMS macro export
    /// takes its transform from the node itself rather than from its owner.
    /// </summary>
    public interface IReferToItself
    {
    }
}
