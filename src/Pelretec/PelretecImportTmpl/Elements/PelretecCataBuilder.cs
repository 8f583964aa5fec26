/*
 * Builds a catalogue import from an index file that the supplied reader reads. Each index line
 * with at least three space-separated fields names a section and an .idx file under the given
 * path, and each section builder in turn reads its own .gle component files. Build must run before
 * Save, because Save writes nothing while the catalogue node is null. Save then writes the
 * catalogue and an SPWL holding the spec, and hands both to every kept section builder.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using System.Text.RegularExpressions;
using Pelretec.CommonTransaction;

namespace Pelretec.PelretecImportTmpl.Elements
{
    /// <summary>
    /// 写入标准库到系统
    /// </summary>
    public class PelretecCataBuilder : PelretecBuilder
    {
        /// <summary>
        /// Section builders whose Build returned true, kept in the order they were read.
        /// </summary>
        private List<PelretecSectionBuilder> m_sectBuilder = new List<PelretecSectionBuilder>();
        /// <summary>
        /// Directory that each section's .idx name is joined to with a backslash; it is also passed
        /// to each section builder as that builder's base path.
        /// </summary>
        string m_RelativePath;
        private Catalogue.CatalogueDomain.Catalogue m_Cata;
        private Spec m_spec;

        public PelretecCataBuilder(string strFile, PelretecReader reader)
            : base(reader)
        {
            m_RelativePath = strFile;
        }
        public NodeObject CATA
        {
            get { return m_Cata; }
        }
        public override bool Build()
        {
            BuildCata();
            BuildSection();
            return true;
        }

        private bool BuildSection()
        {
            while (!m_Reader.IsEnd)
            {
                string strInfo = m_Reader.ReadLine();
                // Runs of spaces are collapsed so that field 1 is the section name and field 2 is
                // the .idx base name. For example, "1  Pumps   P" gives the name Pumps and the
                // file <path>\P.idx; lines with fewer than three fields are skipped.
                strInfo = Regex.Replace(strInfo, " +", " ");
                string[] strArr = strInfo.Split(' ');
                if (strArr.Length >= 3)
                {
                    PelretecReader reader = new PelretecReader(string.Format("{0}\\{1}.idx", 
                        m_RelativePath, strArr[2]));
                    PelretecSectionBuilder builder = new PelretecSectionBuilder(m_RelativePath, strArr[1], reader);
                    if (builder.Build())
                    {
                        reader.Close();
                        m_sectBuilder.Add(builder);
                    }
                }
            }
            return true;
        }
        private bool BuildCata()
        {
            m_Cata = new Catalogue.CatalogueDomain.Catalogue();
            m_Cata.Name = "化工标准设备";
            m_spec = new Spec();
            m_spec.Name = "Pelretec-标准-设备";
            m_spec.Description = "Pelretec 标准设备";
            m_spec.Purpose = "EQUI";
            m_spec.Tquestion = "Pelretec 标准";
            return true;
        }
        public override void Save(NodeObject parent, NodeObject spwlParent)
        {
            if (parent == null || m_Cata == null)
            {
                return;
            }

            CommonTransInterface.CreateNodeToParent(m_Cata, parent, false);

            Spwl spwl = new Spwl();
            spwl.Name = "Pelretec/EQUIPMENT/SPWL";
            spwl.AddSub(m_spec);
            CommonTransInterface.CreateNodeToParent(spwl, parent, false);

            foreach (PelretecSectionBuilder builder in m_sectBuilder)
            {
                // Each section writes its node under the catalogue and its selection under the
                // spec.
                builder.Save(m_Cata, m_spec);
            }
        }
    }
}
