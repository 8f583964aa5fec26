/*
 * A selection filter that accepts every picked object and lets each one stand for itself.
 */
namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// Takes every picked object as it is.
    /// </summary>
    public class EnableAnySelectionFilter : SelectionFilter
    {
        public EnableAnySelectionFilter()
        {
        }

        #region SelectionFilter 成员

        public virtual bool CanSelect(object obj)
        {
            // Nothing is checked, so null is accepted too.
            return true;
        }

        public virtual object GetSelctedBy(object obj)
        {
            return obj;
        }

        #endregion
    }
}
