using Pelretec.Graphics.EditorInput;

namespace Pelretec.Design.DesignTransaction.OrientationTransaction
{
    /// <summary>
    /// Prompt statuses the orientation transactions add to the editor's PromptStatus values.
    /// </summary>
    public static class CustomPromptStatus
    {
        /// <summary>
        /// A point was picked, and the same options can be used again to go on from it.
        /// </summary>
        public const PromptStatus OKReuse = PromptStatus.MoveDirection + 1;
    }
}
