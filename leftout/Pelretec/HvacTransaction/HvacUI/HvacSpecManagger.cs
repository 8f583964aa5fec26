/*
 * Loads HVAC duct specifications from XML files and picks the spec row whose size band covers a
 * duct's largest dimension. HvacSpec holds one list of HvacSpecItem rows per shape (rectangular,
 * circular, oval) and is read back by XmlSerializer. HvacSpecManagger is one shared instance that
 * builds file paths under a fixed Specs folder, chooses the spec file from the application's
 * active object and reads that file again on every request. EndJointType is a plain value holder
 * that GetEndJointType fills from joint nodes of the HVAC UI configuration document.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using Pelretec.Design.Pipe;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.HvacTransaction.HvacUI
{
    /// <summary>
    /// 끝단 타입 정보
    /// </summary>
    public class EndJointType
    {
        /// <summary>
        /// Defaults of empty strings and zero are what callers get back when GetEndJointType finds
        /// no node with the requested name.
        /// </summary>
        private String m_strJoint = "";
        private String m_strDescription = "";
        private Double m_dSizeA = 0;
        private Double m_dSizeB = 0;
        private Double m_dSizeC = 0;
        private Double m_dSize = 0;

        public EndJointType()
        {
        }

        public Double SizeA
        {
            get{ return this.m_dSizeA;}
            set{ this.m_dSizeA = value;}
        }
        public Double SizeB
        {
            get { return this.m_dSizeB; }
            set { this.m_dSizeB = value; }
        }
        public Double SizeC
        {
            get { return this.m_dSizeC; }
            set { this.m_dSizeC = value; }
        }
        public Double SizeV
        {
            get{ return this.m_dSize;}
            set{ this.m_dSize = value;}
        }
        public String Joint
        {
            get { return this.m_strJoint; }
            set { this.m_strJoint = value; }
        }
        public String Description
        {
            get { return this.m_strDescription; }
            set { this.m_strDescription = value; }
        }

    }
    
    [System.Serializable]
    public class HvacSpecItem
    {
        /// <summary>
        /// One size band of a spec: a duct whose largest dimension lies in the inclusive range
        /// MinSize to MaxSize uses this row's gauge, stiffener and joint values.
        /// </summary>
        private Double m_dMaxSize = 0, m_dMinSize = 0, m_dStdLength = 0;

        private Double m_dGauge = 0, m_dStifSize = 0, m_dMaxSpace = 0;

        private String m_strJoint;

        public Double MaxSize
        {
            get { return this.m_dMaxSize; }
            set { this.m_dMaxSize = value; }
        }

        public Double MinSize
        {
            get { return this.m_dMinSize; }
            set { this.m_dMinSize = value; }
        }

        public Double StdLength
        {
            get { return this.m_dStdLength; }
            set { this.m_dStdLength = value; }
        }

        public Double Gauge
        {
            get { return this.m_dGauge; }
            set { this.m_dGauge = value; }

        }

        public Double StifSize
        {
            get { return this.m_dStifSize; }
            set { this.m_dStifSize = value; }
        }

        public Double MaxSpace
        {
            get { return this.m_dMaxSpace; }
            set { this.m_dMaxSpace = value; }

        }

        public String Joint
        {
            get { return m_strJoint; }
            set { this.m_strJoint = value; }
        }
    }

    [System.Serializable]
    public class HvacSpec : SerializeConfig
    {
        /// <summary>
        /// The three lists are exposed through get-only properties; XmlSerializer fills such lists
        /// by adding to the existing instance, so they must stay non-null from construction.
        /// </summary>
        private List<HvacSpecItem> m_lstRectSpec = new List<HvacSpecItem>();

        private List<HvacSpecItem> m_lstCircSpec = new List<HvacSpecItem>();

        private List<HvacSpecItem> m_lstOvalSpec = new List<HvacSpecItem>();

        private String m_strSheetMaterial;

        public List<HvacSpecItem> RectSpecList
        {
            get { return this.m_lstRectSpec; }
        }

        public List<HvacSpecItem> CircSpecList
        {
            get { return this.m_lstCircSpec; }
        }

        public List<HvacSpecItem> OvalSpecList
        {
            get { return this.m_lstOvalSpec; }
        }

        public String SheetMaterial
        {
            get { return this.m_strSheetMaterial; }
            set { this.m_strSheetMaterial = value; }
        }

        public static HvacSpec LoadXml(String strPathName)
        {
            // A missing file returns null without logging, while read or parse failures are logged
            // below and also return null, so callers cannot tell the two apart.
            if (!File.Exists(strPathName))
            {
                return null;
            }

            try
            {
                using (Stream reader = new FileStream(strPathName, FileMode.Open, FileAccess.Read))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // With DTDs prohibited and no resolver, a spec file containing a DTD makes the
                    // reader throw, and the catch turns that into a null result.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;

                    using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                    {
                        XmlSerializer serial = new XmlSerializer(typeof(HvacSpec));

                        // The as-cast yields null rather than throwing if the root does not
                        // deserialize to HvacSpec.
                        HvacSpec readData = serial.Deserialize(xmlReader) as HvacSpec;

                        return readData;
                    }
                }
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);

                return null;
            }
        }

        /// <summary>
        /// Selects the list by exact, case-sensitive shape code, then returns the first row in list
        /// order whose inclusive band holds the largest of the four dimensions; an unknown code, an
        /// empty list or no covering band gives null.
        /// </summary>
        public HvacSpecItem GetHvacSpecItem(String strShape, Double AARR, Double BARR, Double ALEA, Double BLEA)
        {
            List<HvacSpecItem> specList;

            if (strShape == "RECT")
            {
                specList = this.RectSpecList;
            }
            else if (strShape == "CIRC")
            {
                specList = this.CircSpecList;
            }
            else if (strShape == "OVAL")
            {
                specList = this.OvalSpecList;
            }
            else
            {
                return null;
            }

            // For example, AARR 300, BARR 200, ALEA 400 and BLEA 250 give 400, which falls in a
            // band of 251 to 500 but not 0 to 250.
            Double maxLength = Math.Max(Math.Max(AARR, BARR), Math.Max(ALEA, BLEA));

            foreach (HvacSpecItem item in specList)
            {
                Double minVAL = item.MinSize;
                Double maxVAL = item.MaxSize;

                // Both ends are inclusive, so when adjacent bands share a boundary value the
                // earlier row in the list wins.
                if (maxLength >= minVAL && maxLength <= maxVAL)
                {
                    return item;
                }
            }

            return null;
        }
    }

    public class HvacSpecManagger
    {
        /// <summary>
        /// The empty static constructor below keeps this instance from being created before the
        /// class is first used.
        /// </summary>
        private static readonly HvacSpecManagger m_instance = new HvacSpecManagger();

        private String m_strSpecSavePath = "";

        static HvacSpecManagger()
        {
        }

        private HvacSpecManagger()
        {
            // Every spec path is built by appending a spec name and ".xml" to this folder, so it
            // ends with a separator.
            this.m_strSpecSavePath = DefaultDate.PelretecPath + "\\Config\\HVAC\\Specs\\";
        }

        public static HvacSpecManagger Instance
        {
            get
            {
                return HvacSpecManagger.m_instance;
            }
        }

        public String SpecSavePath
        {
            get
            {
                return m_strSpecSavePath;
            }
        }

        /// <summary>
        /// Unlike HvacSpec.GetHvacSpecItem, this accepts the shape in any letter case and works
        /// against the active spec, which is read from disk on each call; a missing or unreadable
        /// spec file gives null.
        /// </summary>
        public HvacSpecItem GetHvacSpecItem(String strShape, Double AARR, Double BARR, Double ALEA, Double BLEA)
        {
            strShape = strShape.ToUpper();

            HvacSpec spec = this.ActiveHvacSpec;
            if (spec == null)
            {
                return null;
            }

            List<HvacSpecItem> specList;
            if (strShape == "RECT")
            {
                specList = spec.RectSpecList;
            }
            else if (strShape == "CIRC")
            {
                specList = spec.CircSpecList;
            }
            else if (strShape == "OVAL")
            {
                specList = spec.OvalSpecList;
            }
            else
            {
                return null;
            }

            Double maxLength = Math.Max(Math.Max(AARR, BARR), Math.Max(ALEA, BLEA));

            foreach (HvacSpecItem item in specList)
            {
                Double minVAL = item.MinSize;
                Double maxVAL = item.MaxSize;

                if (maxLength >= minVAL && maxLength <= maxVAL)
                {
                    return item;
                }
            }

            return null;
        }

        public String ActiveHvacSpecName
        {
            get
            {
                // Resolves which spec file applies: the design code of the branch being edited, or
                // "TUTORIAL" when nothing is active or the object is not under an HVAC element.
                NodeObject obj = Application.Instance().ActiveObject;

                if (obj == null)
                {
                    return "TUTORIAL";
                }

                // A branch counts only when its direct owner is HVAC.
                if (obj.Type == PdmsTypeManager.BRAN && obj.Owner.Type == PdmsTypeManager.HVAC)
                {
                    return (obj as Branch).Dscode;
                }
                else if (obj is Pelretec.Design.Pipe.PipeComponent && obj.Owner.Owner.Type == PdmsTypeManager.HVAC)
                {
                    return (obj.Owner as Branch).Dscode;
                }
                else
                {
                    return "TUTORIAL";
                }
            }
        }

        public HvacSpec ActiveHvacSpec
        {
            get
            {
                // No caching: each read of this property loads and deserializes the XML file
                // again.
                return GetHvacSpec(ActiveHvacSpecName);
            }
        }

        public HvacSpec GetHvacSpec(String specName)
        {
            // For example, the name "TUTORIAL" resolves to TUTORIAL.xml in the Specs folder.
            return HvacSpec.LoadXml(this.SpecSavePath + specName + ".xml");
        }

        public Boolean Save(HvacSpec newSpec, String fileName)
        {
            // Writing is delegated to SaveXml on the base configuration class, and its success
            // flag is returned unchanged.
            return newSpec.SaveXml(this.SpecSavePath + fileName + ".xml");
        }

        /// <summary>
        /// Reads the spec names listed in SpecList.xml, one per child of the root element, taking
        /// each child's inner XML as the name.
        /// </summary>
        public List<String> GetCurrentSpecList()
        {
            List<String> specList = new List<String>();
            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(this.m_strSpecSavePath + "SpecList.xml");

                XmlNodeList nodeList = document.DocumentElement.ChildNodes;
                foreach (XmlNode childNode in nodeList)
                {
                    specList.Add(childNode.InnerXml);
                }
                return specList;
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
                // On any failure the error is logged and the names collected so far are returned,
                // possibly an empty list.
                return specList;
            }
        }
        /// <summary>
        /// Searches the JointType children of the HVAC UI configuration for the first node whose
        /// NAME equals the trimmed, upper-cased type name; NAME itself is compared as stored, so it
        /// must be upper case in the file to match.
        /// </summary>
        public EndJointType GetEndJointType(String typeName)
        {
            EndJointType type = new EndJointType();

            XmlNodeList nodeList = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("JointType/*");

            foreach (XmlNode node in nodeList)
            {
                if (node.Attributes["NAME"].Value == typeName.Trim().ToUpper())
                {
                    // Sizes are parsed with Double.Parse, which follows the current culture's
                    // number format.
                    type.SizeA = Double.Parse(node.Attributes["SIZEA"].Value);
                    type.SizeB = Double.Parse(node.Attributes["SIZEB"].Value);
                    type.SizeC = Double.Parse(node.Attributes["SIZEC"].Value);
                    type.SizeV = Double.Parse(node.Attributes["VAL"].Value);
                    type.Joint = node.Attributes["JNT"].Value;
                    type.Description = node.Attributes["DESC"].Value;

                    break;
                }
            }

            // When no node matches, the default object with empty strings and zero sizes is
            // returned rather than null.
            return type;
        }
    }
}
