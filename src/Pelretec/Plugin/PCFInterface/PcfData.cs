/*
 * Buffers PCF output in two lists: component records in the order written, and one materials block
 * per distinct Spco. GetData joins them behind a fixed units header, with a MATERIALS line
 * between. The two dictionaries serve as sets, their values unused, to skip repeated Spcos and
 * repeated pipe headers.
 */
using System;
using System.Collections.Generic;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;

namespace Pelretec.Plugin.PCFInterface
{
    class PcfData
    {
        List<string> m_pipe = new List<String>();
        List<string> m_desc = new List<String>();
        Dictionary<Spco, int> m_dict = new Dictionary<Spco, int>();
        Dictionary<Design.Pipe.Pipe,int> m_pipeNodeObject = new Dictionary<Design.Pipe.Pipe,int>();

        /// <summary>
        /// Returns UNKNOW for null, otherwise the name after the last slash; for example,
        /// /SPEC/P100 gives P100. If that is empty, as for a name ending in a slash, it returns
        /// EnvId_ObjId from the Spco's id.
        /// </summary>
        public static string GetSpcoItemCode(Spco spco)
        {
            if(spco == null)
            {
                return "UNKNOW";
            }
            string spcoName = string.Format("{0}", spco.Name);
            if (spcoName.IndexOf("/") >= 0)
            {
                spcoName = spcoName.Substring(spcoName.LastIndexOf("/")).Replace("/", "");
            }
            if (spcoName == "")
            {
                spcoName = string.Format("{0}_{1}", spco.Id.EnvId, spco.Id.ObjId);
            }
            return spcoName;
        }

        public void AddPipecompInfo(string strLine)
        {
            m_pipe.Add(strLine);
        }

        public void AddSpcoInfo(Spco spco)
        {
            if (spco == null)
            {
                return;
            }
            // Each Spco is described once, however many components use it.
            if (m_dict.ContainsKey(spco))
            {
                return;
            }
            m_dict.Add(spco, 0);
            m_desc.Add("ITEM-CODE  " + GetSpcoItemCode(spco));
            // Description and STEXT lines appear only when detail text exists, and the MATERIAL
            // line only when material text exists.
            if(spco.Detailtext != null)
            {
                string strRTEXT = spco.GetSdteRtext();
                m_desc.Add("    DESCRIPTION " + strRTEXT);
                string strSTEXT = spco.GetSdteStext();
                m_desc.Add("    STEXT " + strSTEXT);
            }
            if (spco.MaterialText != null)
            {
                m_desc.Add("    MATERIAL " + spco.MaterialText.Xtext);
            }
        }

        public List<string> GetData()
        {
            List<string> strList = new List<string>();
            strList.Add("ISOGEN-FILES ISOGEN.FLS");
            strList.Add("UNITS-BORE  MM");
            strList.Add("UNITS-CO-ORDS  MM");
            strList.Add("UNITS-BOLT-LENGTH  MM");
            strList.Add("UNITS-BOLT-DIA  INCH");
            strList.Add("UNITS-WEIGHT  KGS");
            foreach (string str in m_pipe)
            {
                strList.Add(str);
            }
            strList.Add("MATERIALS");
            foreach (string str in m_desc)
            {
                strList.Add(str);
            }
            return strList;
        }

        public void AddPipeNode(Design.Pipe.Pipe  pipe)
        {
            m_pipeNodeObject[pipe] = 0;
        }

        public bool IsPipeExist(Design.Pipe.Pipe pipe)
        {
            return m_pipeNodeObject.ContainsKey(pipe);
        }
    }
}
