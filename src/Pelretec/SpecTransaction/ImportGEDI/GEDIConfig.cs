/*
 * Describes an XML import mapping and loads or saves it with XmlSerializer. GEDIConfig is the root
 * and holds GEDIType entries, which are looked up by name. Each GEDIType groups composite names,
 * parameter maps and nested sections. A GEDIName is an ordered list of FixName and MapName
 * entries, and a GEDIMapParam pairs a Name with a ColumnName and a ParamType. Most members start
 * as empty objects or lists, so a new config can be filled in without null checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Pelretec.SpecTransaction.ImportGEDI
{
    [Serializable]
    public class GEDIConfig
    {
        /// <summary>
        /// Opens an existing file read-only, so a missing file throws. DtdProcessing.Prohibit makes
        /// any DOCTYPE throw an XmlException, and a null XmlResolver stops external resources from
        /// being fetched. XML that does not match the classes makes Deserialize throw.
        /// </summary>
        public static GEDIConfig Load(string strFileName)
        {
            using (Stream reader = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(GEDIConfig));
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                {
                    return (serializer.Deserialize(xmlReader)) as GEDIConfig;
                }
            }
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file, and the serializer writes config with its
        /// default settings.
        /// </summary>
        public static void Save(string strFileName, GEDIConfig config)
        {
            using (Stream reader = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(GEDIConfig));
                serializer.Serialize(reader, config);
            }
        }

        /// <summary>
        /// A config built in code starts with an empty list; the setter can replace it, even with
        /// null, which Find would then fail on.
        /// </summary>
        private List<GEDIType> m_Types = new List<GEDIType>();
        /// <summary>
        /// Each GEDIType becomes a repeated &lt;Type&gt; element directly under the root, with no
        /// wrapper element.
        /// </summary>
        [XmlElement("Type")]
        public List<GEDIType> Types
        {
            get { return m_Types; }
            set { m_Types = value; }
        }

        /// <summary>
        /// Linear search with exact, case-sensitive string equality. The first match wins when
        /// names repeat, and the method returns null when nothing matches.
        /// </summary>
        public GEDIType Find(string strType)
        {
            foreach (GEDIType o in m_Types)
            {
                if (o.Name == strType)
                {
                    return o;
                }
            }
            return null;
        }
    }//end of class GEDIConfig

    public class GEDINode
    {
        /// <summary>
        /// Protected so the GEDIMapParam constructor can store a trimmed name straight into the
        /// field.
        /// </summary>
        protected string m_strName;
        /// <summary>
        /// Written as a Name attribute on each element of any derived type.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
    }//end of class GEDINode

    public class GEDIType : GEDINode
    {
        private string m_strDescription = "";
        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        private GEDIName m_CataName = new GEDIName();
        public GEDIName CataName
        {
            get { return m_CataName; }
            set { m_CataName = value; }
        }

        private GEDIName m_SectionName = new GEDIName();
        public GEDIName SectionName
        {
            get { return m_SectionName; }
            set { m_SectionName = value; }
        }

        private GEDIName m_CateName = new GEDIName();
        public GEDIName CateName
        {
            get { return m_CateName; }
            set { m_CateName = value; }
        }

        private GEDIName m_CateDesc = new GEDIName();
        public GEDIName CateDesc
        {
            get { return m_CateDesc; }
            set { m_CateDesc = value; }
        }

        private GEDIName m_CateTemplateName = new GEDIName();
        public GEDIName CateTemplateName
        {
            get { return m_CateTemplateName; }
            set { m_CateTemplateName = value; }
        }

        private List<GEDIMapParam> m_CateTempMap = new List<GEDIMapParam>();
        /// <summary>
        /// Returns the ColumnName of the first map whose Name equals strSign, or "" (not null) when
        /// none does. For example, with the single map {Name "A", ColumnName "C1"}, "A" gives "C1"
        /// and "B" gives "".
        /// </summary>
        public string GetCateTempNameBy(string strSign)
        {
            foreach (GEDIMapParam map in m_CateTempMap)
            {
                if (map.Name == strSign)
                {
                    return map.ColumnName;
                }
            }
            return "";
        }
        /// <summary>
        /// With no XmlElement attribute, the serializer nests these entries inside a
        /// &lt;CateTempMap&gt; wrapper element, unlike BoltSets.
        /// </summary>
        public List<GEDIMapParam> CateTempMap
        {
            get { return m_CateTempMap; }
            set { m_CateTempMap = value; }
        }

        private GEDIName m_ScomName = new GEDIName();
        public GEDIName ScomName
        {
            get { return m_ScomName; }
            set { m_ScomName = value; }
        }

        private List<GEDIName> m_BoltSets = new List<GEDIName>();
        /// <summary>
        /// Each entry is a repeated &lt;BoltName&gt; element directly inside its Type, with no
        /// wrapper element.
        /// </summary>
        [XmlElement("BoltName", typeof(GEDIName))]
        public List<GEDIName> BoltSets
        {
            get { return m_BoltSets; }
            set { m_BoltSets = value; }
        }

        private List<GEDIMapParam> m_ScomUda = new List<GEDIMapParam>();
        public List<GEDIMapParam> ScomUda
        {
            get { return m_ScomUda; }
            set { m_ScomUda = value; }
        }

        private GEDIName m_CmpwName = new GEDIName();
        public GEDIName CmpwName
        {
            get { return m_CmpwName; }
            set { m_CmpwName = value; }
        }

        private GEDIName m_CmptName = new GEDIName();
        public GEDIName CmptName
        {
            get { return m_CmptName; }
            set { m_CmptName = value; }
        }

        private GEDICMPD m_GEDICMPD = new GEDICMPD();
        public GEDICMPD CMPD
        {
            get { return m_GEDICMPD; }
            set { m_GEDICMPD = value; }
        }

        private GEDIName m_SpwlName = new GEDIName();
        public GEDIName SpwlName
        {
            get { return m_SpwlName; }
            set { m_SpwlName = value; }
        }

        private GEDIName m_SpecName = new GEDIName();
        public GEDIName SpecName
        {
            get { return m_SpecName; }
            set { m_SpecName = value; }
        }

        private GEDISpco m_Spco = new GEDISpco();
        public GEDISpco Spco
        {
            get { return m_Spco; }
            set { m_Spco = value; }
        }

        private List<GEDIMapParam> m_Params = new List<GEDIMapParam>();
        public List<GEDIMapParam> Params
        {
            get { return m_Params; }
            set { m_Params = value; }
        }

        private GEDISMTE m_GEDISMTE = new GEDISMTE();
        public GEDISMTE SMTE
        {
            get { return m_GEDISMTE; }
            set { m_GEDISMTE = value; }
        }

        private GEDISDTE m_GEDISDTE = new GEDISDTE();
        public GEDISDTE SDTE
        {
            get { return m_GEDISDTE; }
            set { m_GEDISDTE = value; }
        }
    }//end of class GEDIType

    public class GEDISpco
    {
        private GEDIName m_SpcoName = new GEDIName();
        public GEDIName SpcoName
        {
            get { return m_SpcoName; }
            set { m_SpcoName = value; }
        }

        private GEDIName m_STypeName = new GEDIName();
        public GEDIName STypeName
        {
            get { return m_STypeName; }
            set { m_STypeName = value; }
        }

        private List<GEDIMapParam> m_Uda = new List<GEDIMapParam>();
        public List<GEDIMapParam> Uda
        {
            get { return m_Uda; }
            set { m_Uda = value; }
        }
    }//end of class GEDISpco

    public class GEDIName
    {
        /// <summary>
        /// The element name picks the concrete type on read (FixName gives GEDIFixName, MapName
        /// gives GEDIMapName), and the type picks the element name on write. Document order is
        /// kept.
        /// </summary>
        private List<GEDINode> m_Names = new List<GEDINode>();
        [XmlElement("FixName", typeof(GEDIFixName))]
        [XmlElement("MapName", typeof(GEDIMapName))]
        public List<GEDINode> Names
        {
            get { return m_Names; }
            set { m_Names = value; }
        }
    }//end of class GEDIName

    public class GEDIMapName : GEDINode
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances while reading.
        /// </summary>
        public GEDIMapName()
            : base()
        {
        }

        public GEDIMapName(string strName)
            : base()
        {
            Name = strName;
        }
    }//end of class GEDIMapName

    public class GEDIFixName : GEDINode
    {
        public GEDIFixName()
            : base()
        {
        }

        public GEDIFixName(string strName)
            : base()
        {
            Name = strName;
        }
    }//end of class GEDIFixName

    public class GEDIMapParam : GEDINode
    {
        /// <summary>
        /// Until set, this holds the ParamType enum's zero value.
        /// </summary>
        private ParamType m_ParamType;
        //基构造函数
        public GEDIMapParam()
            : base()
        {
        }

        //重载基构造函数
        public GEDIMapParam(string strName, string strColumnName)
            : base()
        {
            // Only this constructor trims. Null is stored as null, and "  DN " becomes "DN";
            // values set through the properties or read from XML are stored unchanged.
            if (strName != null)
            {
                strName = strName.Trim();
            }
            if (strColumnName != null)
            {
                strColumnName = strColumnName.Trim();
            }
            m_strName = strName;
            m_strColumnName = strColumnName;
        }

        //参数的列名
        private string m_strColumnName = "";
        /// <summary>
        /// A null ColumnName is left out of the written XML rather than written as an empty
        /// attribute.
        /// </summary>
        [XmlAttribute]
        public string ColumnName
        {
            get { return m_strColumnName; }
            set { m_strColumnName = value; }
        }

        //参数的类型
        [XmlAttribute]
        public ParamType ParamType
        {
            get { return m_ParamType; }
            set { m_ParamType = value; }
        }
    }//end of class GEDIMapParam

    /// <summary>
    /// Derives from GEDINode, so an SMTE element also carries a Name attribute. Its three text
    /// fields default to "".
    /// </summary>
    public class GEDISMTE : GEDINode
    {
        private GEDIName m_SMTEName = new GEDIName();
        public GEDIName SMTEName
        {
            get { return m_SMTEName; }
            set { m_SMTEName = value; }
        }

        private string m_strXText = "";
        public string XText
        {
            get { return m_strXText; }
            set { m_strXText = value; }
        }

        private string m_strYText = "";
        public string YText
        {
            get { return m_strYText; }
            set { m_strYText = value; }
        }

        private string m_strZText = "";
        public string ZText
        {
            get { return m_strZText; }
            set { m_strZText = value; }
        }
    }//end of class GEDISMTE
}
