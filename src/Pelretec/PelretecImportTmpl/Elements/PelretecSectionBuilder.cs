/*
 * Builds one section: a Section node and a matching Sele, then one component builder for each
 * listed .gle file. Build creates the nodes before reading the index because the file loop only
 * runs while the section node exists. Save writes the section under the given parent and the Sele
 * under the given spec, then lets each kept component builder save its nodes beneath them.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using System.Text.RegularExpressions;

namespace Pelretec.PelretecImportTmpl.Elements
{
    public class PelretecSectionBuilder : PelretecBuilder
    {
        string m_sectionName;
        Section m_sectionNode;
        string m_RelativePath;
        List<PelretecScomBuilder> m_scomBuilders = new List<PelretecScomBuilder>();

        Sele m_sele;
        public PelretecSectionBuilder(string strPath, string strName, PelretecReader reader)
            : base(reader)
        {
            m_sectionName = strName;
            m_RelativePath = strPath;
        }
        public NodeObject Cate
        {
            get { return m_sectionNode; }
        }
        public override bool Build()
        {
            BuildSection();
            BuildCate();
            return true;
        }
        private bool BuildCate()
        {
            // The reader is opened here; if opening fails, no components are read, but the section
            // is still saved.
            if (!m_Reader.Open())
            {
                return false;
            }

            // The first line is skipped, and the second may redirect the base path: the text
            // between its first and second '>' replaces the last backslash segment. For example,
            // D:\lib\STD with "x>PUMP" becomes D:\lib\PUMP.
            m_Reader.ReadLine();
            string strModuleInfo = m_Reader.ReadLine();

            string[] strGeneraArr = strModuleInfo.Split('>');
            if (strGeneraArr.Length >= 2)
            {
                int nLastPos = m_RelativePath.LastIndexOf("\\");
                if (nLastPos != -1)
                {
                    m_RelativePath = m_RelativePath.Substring(0, nLastPos) + "\\" + strGeneraArr[1];
                }
            }
            
            while (!m_Reader.IsEnd)
            {
                string strInfo = m_Reader.ReadLine();
                // Spaces are collapsed so that field 1 is the component name and field 2 is the
                // .gle base name; lines with fewer than three fields are skipped. A leading space
                // makes field 0 empty and shifts the other fields.
                strInfo = Regex.Replace(strInfo, " +", " ");
                string[] strArr = strInfo.Split(' ');
                if (strArr.Length >= 3)
                {
                    string strFile = strArr[2];
                    if (m_sectionNode != null)
                    {
                        PelretecReader reader = new PelretecReader(string.Format("{0}\\{1}.gle", 
                            m_RelativePath, strFile) );
                        
                        PelretecScomBuilder builder = new PelretecScomBuilder(reader, strArr[1]);
                        // Only builders whose Build returns true are kept and saved.
                        if (builder.Build())
                        {
                            reader.Close();
                            m_scomBuilders.Add(builder);
                        }
                    }
                }
            }
            return true;
        }

        private bool BuildSection()
        {
            m_sectionNode = new Section();
            m_sectionNode.Type = "SECT";
            m_sectionNode.Name = m_sectionName;

            m_sele = new Sele();
            m_sele.Name = m_sectionName + "规范";
            m_sele.Tanswer = m_sectionName;
            m_sele.Description = m_sectionName;
            m_sele.Tquestion = string.Format("{0} 类型", m_sectionName);
            return true;
        }

        public override void Save(NodeObject parent, NodeObject spec)
        {
            if (parent == null || m_sectionNode == null || spec == null)
            {
                return;
            }

            CommonTransInterface.CreateNodeToParent(m_sectionNode, parent, false);
            CommonTransInterface.CreateNodeToParent(m_sele, spec, false);
            
            foreach (var builder in m_scomBuilders)
            {
                builder.Save(m_sectionNode, m_sele);
            }
        }
    }
}
