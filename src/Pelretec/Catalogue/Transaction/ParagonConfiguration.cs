/*
 * Keeps the paths of the four catalogue configuration files and reads each file into its object
 * only when the matching property is first asked for. Instance builds one shared configuration
 * whose paths all point into the application's Paragon config folder. Each getter makes an empty
 * object, hands it to the matching exchanger, calls Read with the stored path and keeps the
 * exchanger's result. Setting a path drops the kept object, so the next access reads the new file.
 */
using System;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// The catalogue configuration: where the generic type groups, element purposes, drawing
    /// representations and reference areas are kept (one file each, saved together as a .pc file
    /// by ParagonConfigurationExchanger), and the four of them read from there on first use.
    /// </summary>
    public class ParagonConfiguration
    {
        /// <summary>
        /// The generic type group that holds the piping generic types.
        /// </summary>
        public static readonly string PipingGroupName = "Piping";

        /// <summary>
        /// The one shared configuration, made on the first Instance call and returned by every
        /// later one.
        /// </summary>
        private static ParagonConfiguration ms_Instance;

        /// <summary>
        /// The configuration in use, with the files under ROOT\Config\Default\Paragon\.
        /// </summary>
        public static ParagonConfiguration Instance
        {
            get
            {
                if (ms_Instance == null)
                {
                    // The folder string ends in a backslash, so each file name below is joined by
                    // plain concatenation.
                    string strFolder = Application.Instance().PelretecPath + "\\Config\\Default\\Paragon\\";
                    // Going through the setters also clears the cached objects, which are still
                    // null here, so no file is read until a property is first used.
                    ms_Instance = new ParagonConfiguration();
                    ms_Instance.GenericGroupConfigUri = strFolder + "GenericGroup.ggc";
                    ms_Instance.ElementPurposeConfigUri = strFolder + "ElementPurpose.epc";
                    ms_Instance.DrawingRepresentationConfigUri = strFolder + "DrawingRepresentation.drc";
                    ms_Instance.ReferenceAreaConfigUri = strFolder + "ReferenceArea.rac";
                }
                return ms_Instance;
            }
        }

        /// <summary>
        /// Set by Instance; each setter also clears the cached object that was read from the old
        /// path.
        /// </summary>
        private string m_strGenericGroupConfigUri = string.Empty;
        private string m_strElementPurposeConfigUri = string.Empty;
        private string m_strDrawingRepresentationConfigUri = string.Empty;
        private string m_strReferenceAreaConfigUri = string.Empty;

        /// <summary>
        /// Cached results of reading the files. Null means not read yet, or dropped by a path
        /// change, and the matching getter then reads its file again.
        /// </summary>
        private GenericGroupManager m_GenericGroupMgr;
        private ElementPurposeManager m_ElementPurposeMgr;
        private DrawingRepresentationConfiguration m_DrawingRepresentationConfig;
        private ReferenceData m_ReferenceData;

        /// <summary>
        /// A new file name drops what was read from the old one.
        /// </summary>
        public string GenericGroupConfigUri
        {
            get { return m_strGenericGroupConfigUri; }
            // Setting the same path again still drops the cache and forces a re-read on the next
            // access.
            set
            {
                m_strGenericGroupConfigUri = value;
                m_GenericGroupMgr = null;
            }
        }

        /// <summary>
        /// Same rule as GenericGroupConfigUri: a new path clears the cached element purpose
        /// manager.
        /// </summary>
        public string ElementPurposeConfigUri
        {
            get { return m_strElementPurposeConfigUri; }
            set
            {
                m_strElementPurposeConfigUri = value;
                m_ElementPurposeMgr = null;
            }
        }

        /// <summary>
        /// A new path clears the cached drawing representation configuration.
        /// </summary>
        public string DrawingRepresentationConfigUri
        {
            get { return m_strDrawingRepresentationConfigUri; }
            set
            {
                m_strDrawingRepresentationConfigUri = value;
                m_DrawingRepresentationConfig = null;
            }
        }

        /// <summary>
        /// A new path clears the cached reference data.
        /// </summary>
        public string ReferenceAreaConfigUri
        {
            get { return m_strReferenceAreaConfigUri; }
            set
            {
                m_strReferenceAreaConfigUri = value;
                m_ReferenceData = null;
            }
        }

        /// <summary>
        /// The piping group of the generic group file; null when the file has none.
        /// </summary>
        public GenericTypeGroup GenericGroupForPiping
        {
            get
            {
                // The group file is read once and the manager kept; the search for the piping
                // group below runs again on every access.
                if (m_GenericGroupMgr == null)
                {
                    GenericGroupConfigurationExchanger exchanger = new GenericGroupConfigurationExchanger(new GenericGroupManager());
                    exchanger.Read(m_strGenericGroupConfigUri);
                    m_GenericGroupMgr = exchanger.GenericGroupMgr;
                }
                foreach (GenericTypeGroup group in m_GenericGroupMgr.GenericGroupList)
                {
                    // Case-insensitive compare, so "PIPING" or "piping" also match; the first
                    // matching group in list order is returned.
                    if (string.Compare(group.Name, PipingGroupName, true) == 0)
                    {
                        return group;
                    }
                }
                return null;
            }
        }

        public ElementPurposeManager ElementPurposeMgr
        {
            get
            {
                // A fresh manager is filled by the exchanger's Read from the stored path, and the
                // exchanger's manager is cached.
                if (m_ElementPurposeMgr == null)
                {
                    ElementPurposeConfigurationExchanger exchanger = new ElementPurposeConfigurationExchanger(new ElementPurposeManager());
                    exchanger.Read(m_strElementPurposeConfigUri);
                    m_ElementPurposeMgr = exchanger.ElementPurposeMgr;
                }
                return m_ElementPurposeMgr;
            }
        }

        public DrawingRepresentationConfiguration DrawingRepresentationConfig
        {
            get
            {
                // Read lazily and cached, in the same way as the element purpose manager.
                if (m_DrawingRepresentationConfig == null)
                {
                    DrawingRepresentationConfigurationExchanger exchanger = new DrawingRepresentationConfigurationExchanger(new DrawingRepresentationConfiguration());
                    exchanger.Read(m_strDrawingRepresentationConfigUri);
                    m_DrawingRepresentationConfig = exchanger.DrawingRepresentationConfig;
                }
                return m_DrawingRepresentationConfig;
            }
        }

        public ReferenceData ReferenceData
        {
            get
            {
                // The exchanger's ReferenceAreaConfig is what gets cached for the reference area
                // file.
                if (m_ReferenceData == null)
                {
                    ReferenceAreaConfigurationExchanger exchanger = new ReferenceAreaConfigurationExchanger(new ReferenceData());
                    exchanger.Read(m_strReferenceAreaConfigUri);
                    m_ReferenceData = exchanger.ReferenceAreaConfig;
                }
                return m_ReferenceData;
            }
        }
    }
}
