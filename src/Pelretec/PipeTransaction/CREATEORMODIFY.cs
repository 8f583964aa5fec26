namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// Whether a branch dialog creates a new branch under its node or modifies the given branch.
    /// </summary>
    public enum CREATEORMODIFY
    {
        eCREATE,
        eMODIFY
    }
}
