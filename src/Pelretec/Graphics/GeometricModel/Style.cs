/*
 * Abstract base for named styles; subclasses may set the protected name field directly.
 */
namespace Pelretec.Graphics.GeometricModel
{
    public abstract class Style
    {
        protected string m_strName;

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
    }
}
