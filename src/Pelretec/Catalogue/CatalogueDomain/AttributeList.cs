/*
 * A tree node whose only data of its own is the Atname string, stored in a protected field that
 * subclasses can reach directly.
 */
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Catalogue.CatalogueDomain
{
    public class AttributeList : NodeObject
    {
        public AttributeList() { }

        protected string m_strAtname;
        public virtual string Atname
        {
            get
            {
                return m_strAtname;
            }
            set
            {
                m_strAtname = value;
            }
        }
    }
}
