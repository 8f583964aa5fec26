/*
 * A geometry body primitive that carries a Path string. Its Type always reads PEXT, and
 * assignments to Type are ignored.
 */
namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    public class GTPathProfile : GTBody
    {
        public GTPathProfile()
        {
            
        }
        protected string m_strPath;

        public virtual string Path
        {
            get { return m_strPath;}
            set { m_strPath = value;}
        }

        public override string Type
        {
            get
            {
                return "PEXT";
            }
            set
            {
                
            }
        }
    }
}
