namespace Pelretec.FrameWork
{
    /// <summary>
    /// Marks a design node that has no coordinate system of its own in PDMS (pipe, branch, frame,
    /// template): the PDMS macro export places its members relative to the first owner that is
    /// not so marked.
    /// </summary>
    public interface IHasNotCoordinateForPdms
    {
    }
}
