namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// How a prompt ended. The values the CAD system also knows carry its numbers, so its status
    /// converts by a plain cast; eCancel and PelretecCancel are other names for Cancel.
    /// </summary>
    public enum PromptStatus
    {
        None = 5000,
        Modeless = 5027,
        Other = 5028,
        OK = 5100,
        Keyword = -5005,
        Cancel = -5002,
        Error = -5001,
        eCancel = Cancel,
        PelretecCancel = Cancel,
        /// <summary>
        /// The objects came from the selection made before the prompt.
        /// </summary>
        ePreSelection = 1,
        /// <summary>
        /// A plane was given.
        /// </summary>
        ePlane = 2,
        /// <summary>
        /// The point was given by moving along a direction.
        /// </summary>
        MoveDirection = 3
    }
}
