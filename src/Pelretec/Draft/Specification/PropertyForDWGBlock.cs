/*
 * A component property whose only addition to its base class is a settable block path string, with
 * no checks.
 */
namespace Pelretec.Draft.Specification
{
    public class PropertyForDWGBlock : PropertyForComponent
    {
        public PropertyForDWGBlock()
        {
        }

        public string BlockPath
        {
            get { return m_strBlockPath; }
            set { m_strBlockPath = value; }
        }
        string m_strBlockPath;
    }
}
