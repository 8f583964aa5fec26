/*
 * A mapping tag that carries only a MinOccurs count, which starts at zero.
 */
namespace Pelretec.Excel.Mapping
{
    public class Sequence : Tag
    {
        ulong m_ulMinOccurs =0 ;
        public ulong MinOccurs
        {
            get { return m_ulMinOccurs; }
            set { m_ulMinOccurs = value; }
        }

    }
}
