/*
 * Holds permission and licence flags together with an extra folder path. The folder path is stored
 * in relative form. AdditionFolderForReadPDMS converts to and from that form through PathConvert.
 * Because it is marked XmlIgnore, XML serialization writes the stored relative text through
 * RealAdditionFolderForReadPDMS instead.
 */
namespace Pelretec.FrameWork.Config
{
    using Pelretec.FrameWork;
    using System;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    [Serializable]
    public class RightCfg
    {
        /// <summary>
        /// Referenced projects may be modified by default; every other flag starts false.
        /// </summary>
        public bool AllowModifyRefPrject = true;
        private bool m_EncryptionProject;
        public int GUI_Setting_Index;
        public bool LicenceSourceIsLan;
        private string m_strAdditionFolderForReadPDMS = "";

        [XmlIgnore]
        public string AdditionFolderForReadPDMS
        {
            get
            {
                // The full path is rebuilt from the stored relative text on every read.
                return PathConvert.GetFullpath(this.m_strAdditionFolderForReadPDMS);
            }
            set
            {
                // The value is stored as a relative path, so the getter may return a different
                // string than the one assigned.
                this.m_strAdditionFolderForReadPDMS = PathConvert.GetRelativepath(value);
            }
        }

        public string RealAdditionFolderForReadPDMS
        {
            get
            {
                return this.m_strAdditionFolderForReadPDMS;
            }
            set
            {
                // Reads and writes the stored text with no conversion; XML serialization goes
                // through this property.
                this.m_strAdditionFolderForReadPDMS = value;
            }
        }

        public bool EncryptionProject
        {
            get
            {
                return this.m_EncryptionProject;
            }
            set
            {
                this.m_EncryptionProject = value;
            }
        }
    }
}
