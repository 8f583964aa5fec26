/*
 * Abstract base for specification properties that carries only a string Key.
 */
namespace Pelretec.Draft.Specification
{
    public abstract class Property
    {
        private string m_strKey;
        public string Key
        {
            get { return m_strKey; }
            set { m_strKey = value; }
        }
    }
}
