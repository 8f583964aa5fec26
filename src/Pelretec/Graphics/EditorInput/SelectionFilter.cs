namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// Decides which picked objects a selection takes, and which object stands for a picked one.
    /// </summary>
    public interface SelectionFilter
    {
        /// <summary>
        /// True when the object (or the object it stands for) may be selected.
        /// </summary>
        bool CanSelect(object obj);

        /// <summary>
        /// The object selected when obj is picked, or null when obj is not taken.
        /// </summary>
        object GetSelctedBy(object obj);
    }
}
