/*
 * Holds the serialisable report settings: the list of report formats, the folder they are kept in
 * and a default selection number. Folder is stored as written, and RealFolder converts it through
 * PathConvert whenever it is read or set.
 */
using System;
using System.Collections.Generic;


using System.Xml.Serialization;

using Pelretec.FrameWork;
namespace Pelretec.Draft.Report
{
    [Serializable]
    public class ReportConfig : SerializeConfig
    {
        private List<ReportFormat> m_ReportFormats=new List<ReportFormat>();
        public  List<ReportFormat> ReportFormats
        {
            get { return m_ReportFormats; }
            set { m_ReportFormats = value; }
        }
        /// <summary>
        /// The default is passed unchanged to PathConvert.GetFullpath whenever RealFolder is read.
        /// </summary>
        private string m_strFolder=@"$\Config\Temporary";
        public string Folder
        {
            get { return m_strFolder; }
            set { m_strFolder = value; }
        }
        /// <summary>
        /// RealFolder is marked XmlIgnore, so only the Folder form is written out. Setting it
        /// stores PathConvert.GetRelativepath of the given path in Folder.
        /// </summary>
        [XmlIgnore]
        public string RealFolder
        {
            get { return PathConvert.GetFullpath(m_strFolder); }
            set { m_strFolder = PathConvert.GetRelativepath(value); }
        }

        /// <summary>
        /// Starts at 0. Nothing in this class checks it against ReportFormats.
        /// </summary>
        private int m_nDefaultSelect = 0;
        public int DefaultSelect
        {
            get { return m_nDefaultSelect; }
            set { m_nDefaultSelect = value; }
        }
       
    }
 
}
