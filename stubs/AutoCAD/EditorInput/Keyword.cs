// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.Keyword): a keyword a prompt accepts.
namespace Autodesk.AutoCAD.EditorInput
{
    public class Keyword
    {
        internal Keyword(string globalName, string localName, string displayName, bool visible, bool enabled)
        {
            GlobalName = globalName;
            LocalName = localName;
            DisplayName = displayName;
            Visible = visible;
            Enabled = enabled;
        }

        public bool Visible { get; private set; }

        /// <summary>A disabled keyword is not accepted.</summary>
        public bool Enabled { get; private set; }

        public string GlobalName { get; private set; }
        public string LocalName { get; private set; }
        public string DisplayName { get; private set; }
    }
}
