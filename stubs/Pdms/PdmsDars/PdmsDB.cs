using Pelretec.FrameWork;

// Stand-in for PDMS's database element DB (PdmsDars.dll), which the plug-in registers as the node
// type "DB" (PelretecObjectInfoManager). PDMS's system database is not here: a DB is a plain node
// with its name and type, holding no PDMS data.
namespace Pelretec.PdmsDars
{
    public class PdmsDB : NodeObject
    {
        public PdmsDB()
        {
            m_strType = "DB";
        }
    }
}
