// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.JigPrompts): what a jig's sampler asks of the user.
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class JigPrompts
    {
        readonly Editor m_editor;

        internal JigPrompts(Editor editor)
        {
            m_editor = editor;
        }

        internal PromptResult LastResult { get; private set; }

        public PromptPointResult AcquirePoint(JigPromptPointOptions options)
        {
            PromptPointResult r = m_editor.ReadPoint(options.Message, options.Keywords, (options.UserInputControls & UserInputControls.NullResponseAccepted) != 0,
                options.UseBasePoint ? (Geometry.Point3d?)options.BasePoint : null);
            LastResult = r;
            return r;
        }
    }
}
