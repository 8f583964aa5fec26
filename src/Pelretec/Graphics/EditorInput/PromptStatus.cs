namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// How a prompt ended. None comes first, so a result whose status is never set reads None.
    /// The first seven carry the CAD system's names, so its status converts by name; eCancel and
    /// PelretecCancel are other names for Cancel.
    /// </summary>
    public enum PromptStatus
    {
        None,
        OK,
        Cancel,
        Error,
        Keyword,
        Other,
        Modeless,
        eCancel = Cancel,
        PelretecCancel = Cancel,
        /// <summary>
        /// The objects came from the selection made before the prompt.
        /// </summary>
        ePreSelection = Modeless + 1,
        /// <summary>
        /// A plane was given.
        /// </summary>
        ePlane,
        /// <summary>
        /// The point was given by moving along a direction.
        /// </summary>
        MoveDirection
    }
}
