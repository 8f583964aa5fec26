
/*
 * Base type for handlers that InputPointProcessor calls on each computed editor point; both hooks
 * do nothing unless a subclass overrides them.
 */
namespace Pelretec.Graphics.AcadImplement.Assistant
{
    using EditorInput = Autodesk.AutoCAD.EditorInput;
    public abstract class InputPointFilter
    {
        protected InputPointFilter()
        {
        }

        public virtual void Filter(object sender, EditorInput.PointFilterEventArgs e)
        {
        }

        public virtual void Monitor(object sender, EditorInput.PointMonitorEventArgs e)
        {
        }
    }
}
