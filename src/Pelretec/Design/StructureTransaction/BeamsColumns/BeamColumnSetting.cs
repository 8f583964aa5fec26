/*
 * Holds the settings for beam, column and wall members, and saves them to and loads them from one
 * XML file per settings class. The abstract base maps each public read-write property to a child
 * of a Root element. Plain values are written with ToString, and object references are written as
 * an id plus a module name, which Read resolves again through the active project.
 * sctnProfileSetting holds one member's profile choice as ids that are resolved on each get.
 * BeamColumnSetting keeps beam, column and wall copies with live references, plus shared length
 * and joint options, and converts to and from sctnProfileSetting.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelretec.FrameWork;
using NodeChangeEvent = Pelretec.FrameWork.NodeChangeEvent;
using System.IO;
using System.Xml;
using System.Reflection;
using Module = Pelretec.FrameWork.Module;


namespace Pelretec.Design.StructureTransaction.BeamsColumns
{
    /// <summary>
    /// Base for settings classes that save their public properties to an XML file in
    /// m_strRelativePath. The file is named after the runtime type's full name, so each subclass
    /// gets its own file without extra code.
    /// </summary>
    public abstract class BaseSerializableSerivce
    {
        /// <summary>
        /// Read and Write combine this folder with the type name. The initializer runs before any
        /// derived constructor body, so a subclass that wants another folder must assign this field
        /// before calling Read, as BeamColumnSetting does.
        /// </summary>
        protected string m_strRelativePath = Application.Instance().ApplicatinPath + @"Config\STRUCT\";
        protected BaseSerializableSerivce()
        {
         
        }

        /// <summary>
        /// Restores property values from the file written by Write; a missing file leaves every
        /// property at its current value. Each child element is matched by name to a public
        /// property, and elements with no such property or a read-only one are skipped. Only
        /// Double, NodeObject, Boolean and String properties are set, so elements for other types,
        /// such as the IList&lt;double&gt; lists, are ignored. Values go through the property
        /// setters, so any clamping or side effect in a setter also applies while loading.
        /// </summary>
        public virtual void Read()
        {
          
            // For BeamColumnSetting this yields the STEEL folder, then the namespace-qualified
            // class name, then .xml.
            string strPath = m_strRelativePath + GetType().FullName + ".xml";
            if (!File.Exists(strPath))
                return;

            XmlDocument doc = new XmlDocument();
            doc.Load(strPath);

            XmlElement root = doc["Root"];
            Type t = GetType();
            foreach (XmlNode prop in root.ChildNodes)
            {
             
                PropertyInfo pi = t.GetProperty(prop.Name);
                if (pi == null || pi.CanWrite == false)
                    continue;
                Type tp = pi.PropertyType;
                // Double.Parse uses the current culture, as does the ToString call in Write, so a
                // value read back under the culture that wrote it parses as written.
                if (tp == typeof(Double))
                    pi.SetValue(this, Double.Parse(prop.Attributes["Value"].Value), null);

                else if (tp == typeof(NodeObject))
                {
                  
                    // A reference property is stored as two attributes, both produced by Write:
                    // Module names the module to open, and Value holds the object's id text.
                    string module_name = prop.Attributes["Module"].Value;
                    Project prj = Application.Instance().ActiveProject;
                    // With no active project, or with no module of that name, the element is
                    // skipped, and the property keeps its value instead of becoming null.
                    if(prj == null)
                        continue;

                    Module mod = prj.OpenModule(module_name);
                    if (mod == null)
                        continue;

                    // The object is looked up by an ObjectId rebuilt from the saved id string, and
                    // whatever Get returns is assigned without a null check.
                    NodeObject obj = mod.Accessor.Get(new ObjectId(prop.Attributes["Value"].Value));

                    
                    pi.SetValue(this, obj, null);
                }

                else if (tp == typeof(Boolean))
                    pi.SetValue(this, Boolean.Parse(prop.Attributes["Value"].Value), null);

                else if (tp == typeof(String))
                    pi.SetValue(this, prop.Attributes["Value"].Value, null);

             
            }
           
        }

        /// <summary>
        /// Saves every public property that has both a getter and a setter as a child of one Root
        /// element, replacing any earlier file at the same path. A property whose value is null
        /// produces no element, so a later Read leaves it at its constructor default. Reference
        /// values are written as id plus module name; every other value, lists included, is written
        /// with ToString.
        /// </summary>
        public virtual void Write()
        {
            string strPath = m_strRelativePath + GetType().FullName + ".xml";
            // The writer opens the file before the document is built and is closed only at the
            // end. The folder in m_strRelativePath must already exist for Create to succeed.
            XmlWriter writer = XmlWriter.Create(strPath);

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Root");
            

            Type t = GetType();
            PropertyInfo[] pis = t.GetProperties();
            foreach (PropertyInfo pi in pis)
            {
                // Properties without a setter are left out, which keeps BeamDescription,
                // ColumnDescription and the static Instance property out of the file.
                if (pi.CanRead == false || pi.CanWrite == false)
                    continue;

                XmlElement node = doc.CreateElement(pi.Name);
                XmlAttribute att = doc.CreateAttribute("Value");
                object val = pi.GetValue(this, null);
                if (val != null)
                {
                    if (val is NodeObject)
                    {
                        // Only the id is kept, so reading the value back also needs the module
                        // named in the extra Module attribute.
                        att.Value = (val as NodeObject).Id.ToString();
                        XmlAttribute attModule = doc.CreateAttribute("Module");
                        attModule.Value = (val as NodeObject).GetModule().Name;
                        node.SetAttributeNode(attModule);
                    }
                    else
                    {
                        att.Value = val.ToString();
                    }

                    node.SetAttributeNode(att);
                    root.AppendChild(node);
                }
            }
            // The root is attached only after all its children are built; WriteContentTo then
            // streams the whole tree to the file.
            doc.AppendChild(root);
            doc.WriteContentTo(writer);
            writer.Close();
        }
    }

    /// <summary>
    /// One member's section choice: three line names, a profile name, the design parameter list,
    /// and the ids of the catalogue profile and the storage area. ISerializable is implemented so
    /// that only the ids, not live NodeObject instances, go into a serialized stream.
    /// </summary>
    [Serializable()]
    public class sctnProfileSetting:System.Runtime.Serialization.ISerializable 
    {
        /// <summary>
        /// Shared instance created when the type is first used. The public constructor still allows
        /// separate copies, such as those built by BeamColumnSetting.
        /// </summary>
        private static sctnProfileSetting m_Instance = new sctnProfileSetting();
        public static sctnProfileSetting Instance
        {
            get { return m_Instance; }

        }


        public sctnProfileSetting()
        {

        }
        /// <summary>
        /// Deserialization constructor paired with GetObjectData. It reads the same six keys, so a
        /// key added to one must be added to the other. DesParam is not among them and comes back
        /// null.
        /// </summary>
        public sctnProfileSetting(System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
        {
         
            JustificationLine = info.GetString("JustificationLine");
            MemberLine = info.GetString("MemberLine");
            JointLine = info.GetString("JointLine");
            ProfileName = info.GetString("ProfileName");
            m_idProfileSpco = (ObjectId)info.GetValue("m_idProfileSpco", typeof(ObjectId));
            m_idStorageArea = (ObjectId)info.GetValue("m_idStorageArea", typeof(ObjectId));
          
        
        }
        /// <summary>
        /// Writes the four line and name strings and the two raw ids. The ids are stored as
        /// ObjectId so that the profile and storage area can be resolved again once a project is
        /// active.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
        {
            
            info.AddValue("JustificationLine", JustificationLine);
            info.AddValue("MemberLine", MemberLine);
            info.AddValue("JointLine", JointLine);
            info.AddValue("ProfileName", ProfileName);
          
            info.AddValue("m_idProfileSpco", m_idProfileSpco, typeof(ObjectId));
            info.AddValue("m_idStorageArea", m_idStorageArea, typeof(ObjectId));
         
           
        }
        /// <summary>
        /// Design parameter list. Assignment shares the caller's list rather than copying it, so a
        /// change made through either reference is seen by both.
        /// </summary>
        IList<double> m_DespList;
        public IList<double> DesParam
        {
            get { return m_DespList; }
            set { m_DespList = value; }
        }

       

        string m_justificationFlag;
        public string JustificationLine
        {
            get { return m_justificationFlag; }
            set { m_justificationFlag = value; }
        }

        string m_memberFlag;
        public string MemberLine
        {
            get { return m_memberFlag; }
            set { m_memberFlag = value; }
        }

        string m_jointFlag;
        public string JointLine
        {
            get { return m_jointFlag; }
            set { m_jointFlag = value; }
        }
      

        /// <summary>
        /// Only the id is kept, and the getter resolves it on every read. The result therefore
        /// follows whatever catalogue module the active project has at that moment.
        /// </summary>
        private ObjectId m_idProfileSpco;
        public NodeObject ProfileRef
        {
            get 
            {
                // Any exception during lookup, such as the one raised when ActiveProject is null,
                // is reported through ErrorManager and turned into a null result.
                try
                {
                   
                    Module mod = Application.Instance().ActiveProject.OpenModule(Module.CataModule);
                    if (mod == null)
                        return null;

                    return mod.Accessor.Get(m_idProfileSpco);
                }
                catch (Exception ex)
                {
                    Pelretec.ErrorManager.Error(ex.Message);
                    return null;
                }
               
            }
            set
            {
                // Assigning null clears the stored id; any other object contributes only its Id.
                if (value == null)
                    m_idProfileSpco = null;
                else
                    m_idProfileSpco = value.Id;
            }
        }
        /// <summary>
        /// Same id-only scheme as ProfileRef, but resolved in the design module instead of the
        /// catalogue module.
        /// </summary>
        private ObjectId m_idStorageArea;
        public NodeObject sctnStorageArea
        {
            get
            {
                try
                {

                    Module mod = Application.Instance().ActiveProject.OpenModule(Module.DesignModule);
                    if (mod == null)
                        return null;

                    return mod.Accessor.Get(m_idStorageArea);
                }
                catch (Exception ex)
                {
                    Pelretec.ErrorManager.Error(ex.Message);
                    return null;
                }
                
            }
            set
            {
                if (value == null)
                    m_idStorageArea = null;
                else
                    m_idStorageArea = value.Id;
            }
        }
        string m_strProfileName;
        public string ProfileName
        {
            get { return m_strProfileName; }
            set { m_strProfileName = value; }  
   

        }
        /// <summary>
        /// Display text for the setting: a ProfileName of H200 with lines A, B and C gives
        /// H200(A/B/C). It is empty whenever the profile id does not resolve, even if ProfileName
        /// is set. Each read repeats the module lookup done by ProfileRef.
        /// </summary>
        public string Description
        {
            get
            {
                if (ProfileRef == null)
                    return "";

                return string.Format("{0}({1}/{2}/{3})", ProfileName,
                    JustificationLine, MemberLine, JointLine);
            }
        }

        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Copies another setting into this one, and isFull also copies the storage area. DesParam
        /// ends up as the same list object as in other. ProfileRef and sctnStorageArea pass through
        /// other's getter and this setter, so each id is first resolved in the active project. If
        /// that lookup fails, the id here becomes null instead of being copied unchanged.
        /// </summary>
        public void CopyData(sctnProfileSetting other, bool isFull)
        {
            if (other == null)
                return;

            this.DesParam = other.DesParam;

            this.JustificationLine = other.JustificationLine;
            this.MemberLine = other.MemberLine;
            this.JointLine = other.JointLine;
            this.ProfileRef = other.ProfileRef;
            this.ProfileName = other.ProfileName;

            if (isFull)
            {
          
                this.sctnStorageArea = other.sctnStorageArea;
            }
        }
    }
    /// <summary>
    /// Settings for beam, column and wall members, plus the length, offset, overhang, angle and
    /// joint options. Each member kind holds live NodeObject references, unlike sctnProfileSetting,
    /// which holds ids. The Get and set methods convert between the two forms.
    /// </summary>
    public class BeamColumnSetting:BaseSerializableSerivce
    {
        /// <summary>
        /// The base initializer has already set the STRUCT folder, so the folder is switched to the
        /// STEEL folder before Read. Read then applies saved values over the field defaults below.
        /// </summary>
        public BeamColumnSetting()
        {
            this.m_strRelativePath = Application.Instance().PelretecPath + "\\Config\\UI\\STEEL\\";
            Read();
        }
        /// <summary>
        /// Built during type initialization, so the first use of BeamColumnSetting reads the file.
        /// Through Read, that first use also reaches Application.Instance() and, for saved
        /// references, the active project.
        /// </summary>
        private static BeamColumnSetting m_Instance = new BeamColumnSetting();
        public static BeamColumnSetting Instance
        {
            get { return m_Instance; }

        }

        /// <summary>
        /// Takes the beam fields from a sctnProfileSetting but not its storage area. The profile
        /// reference is resolved from its stored id in the catalogue module and may come back null.
        /// </summary>
        public void setBeamSetting(sctnProfileSetting sctnSetting)
        {
            this.BeamDesParam = sctnSetting.DesParam;

        

            this.BeamJointLine = sctnSetting.JointLine;
            this.BeamJustificationLine = sctnSetting.JustificationLine;
            this.BeamMemberLine = sctnSetting.MemberLine;
            this.BeamProfileName = sctnSetting.ProfileName;
            this.BeamProfileRef = sctnSetting.ProfileRef;
        }
        /// <summary>
        /// Packs the beam fields, storage area included, into a new sctnProfileSetting. The
        /// references are reduced to their ids there, so the result resolves them again each time
        /// they are read.
        /// </summary>
        public sctnProfileSetting GetBeamSetting()
        {
            sctnProfileSetting setting = new sctnProfileSetting();
            setting.DesParam = BeamDesParam;
            setting.JointLine = BeamJointLine;
            setting.JustificationLine = BeamJustificationLine;
            setting.MemberLine = BeamMemberLine;
            setting.ProfileName = BeamProfileName;
            setting.ProfileRef = BeamProfileRef;
            setting.sctnStorageArea = BeamStorageArea;
            return setting;
        }
        

     

       

        private IList<double> m_BeamDespList;
        public IList<double> BeamDesParam
        {
            get { return m_BeamDespList; }
            set { m_BeamDespList = value; }
        }

        private string m_BeamjustificationFlag;
        public string BeamJustificationLine
        {
            get { return m_BeamjustificationFlag; }
            set { m_BeamjustificationFlag = value; }
        }

        private string m_BeammemberFlag;
        public string BeamMemberLine
        {
            get { return m_BeammemberFlag; }
            set { m_BeammemberFlag = value; }
        }

        private string m_BeamjointFlag;
        public string BeamJointLine
        {
            get { return m_BeamjointFlag; }
            set { m_BeamjointFlag = value; }
        }

        string m_strBeamProfileName;
        public string BeamProfileName
        {
            get { return m_strBeamProfileName; }
            set { m_strBeamProfileName = value; }

        }
        NodeObject m_BeamProfileSpco;
        public NodeObject BeamProfileRef
        {
            get { return m_BeamProfileSpco; }
            set { m_BeamProfileSpco = value; }


        }

        /// <summary>
        /// A null assignment is ignored, so this area can be replaced but not cleared through the
        /// setter; OnPropertyChanged clears the field directly.
        /// </summary>
        NodeObject m_BeamStorageArea;
        public NodeObject BeamStorageArea
        {
            get { return m_BeamStorageArea; }
            set
            {
                if (value != null)
                {
                    if (m_BeamStorageArea == null && m_BeamStorageArea == null)
                    {
                        // The change handler is attached to the area's module owner only while the
                        // field is still empty, so replacing one area with another does not attach
                        // it again.
                        value.GetModule().Owner.ChangedEvent.Attach(OnPropertyChanged);
                    }
                    m_BeamStorageArea = value;
                }
            }
        }

         /// <summary>
         /// Column counterpart of setBeamSetting; the column storage area is left unchanged.
         /// </summary>
         public void setColumnSetting(sctnProfileSetting sctnSetting)
        {
            this.ColumnDesParam = sctnSetting.DesParam;

            this.ColumnJointLine = sctnSetting.JointLine;
            this.ColumnJustificationLine = sctnSetting.JustificationLine;
            this.ColumnMemberLine = sctnSetting.MemberLine;
            this.ColumnProfileName = sctnSetting.ProfileName;
            this.ColumnProfileRef = sctnSetting.ProfileRef;
        }
        /// <summary>
        /// Column counterpart of GetBeamSetting, including the column storage area.
        /// </summary>
        public sctnProfileSetting GetColumnSetting()
        {
            sctnProfileSetting setting = new sctnProfileSetting();
            setting.DesParam = ColumnDesParam;
            setting.JustificationLine = ColumnJustificationLine;
            setting.JointLine = ColumnJointLine;
            setting.MemberLine = ColumnMemberLine;
            setting.ProfileName = ColumnProfileName;
            setting.ProfileRef = ColumnProfileRef;
            setting.sctnStorageArea = ColumnStorageArea;
            return setting;
        }
         

        #region 定义柱

        private IList<double> m_ColumnDespList;
        public IList<double> ColumnDesParam
        {
            get { return m_ColumnDespList; }
            set { m_ColumnDespList = value; }
        }

        string m_ColumnjustificationFlag;
        public string ColumnJustificationLine
        {
            get { return m_ColumnjustificationFlag; }
            set { m_ColumnjustificationFlag = value; }
        }

        string m_ColumnmemberFlag;
        public string ColumnMemberLine
        {
            get { return m_ColumnmemberFlag; }
            set { m_ColumnmemberFlag = value; }
        }

        string m_ColumnjointFlag;
        public string ColumnJointLine
        {
            get { return m_ColumnjointFlag; }
            set { m_ColumnjointFlag = value; }
        }

        NodeObject m_ColumnStorageArea;
        public NodeObject ColumnStorageArea
        {
            get { return m_ColumnStorageArea; }
            set {
                if (value != null)
                {
                    // Same attach-while-empty rule as BeamStorageArea.
                    if (m_ColumnStorageArea == null)
                    {
                        value.GetModule().Owner.ChangedEvent.Attach(OnPropertyChanged);
                    }
                    m_ColumnStorageArea = value;
                }
            }
        }


        NodeObject m_ColumnProfileSpco;
        public NodeObject ColumnProfileRef
        {
            get { return m_ColumnProfileSpco; }
            set { m_ColumnProfileSpco = value; }


        }

        string m_strColumnProfileName;
        public string ColumnProfileName
        {
            get { return m_strColumnProfileName; }
            set { m_strColumnProfileName = value; }

        }
        #endregion

        #region 定义墙
        //墙构件属性
        public sctnProfileSetting GetWallSetting()
        {
            // Wall counterpart of GetBeamSetting. WallHei, WallThick and WallName have no place in
            // a sctnProfileSetting and stay only here.
            sctnProfileSetting setting = new sctnProfileSetting();
            setting.DesParam = WallDesParam;

            setting.JointLine = WallJointLine;
            setting.JustificationLine = WallJustificationLine;
            setting.MemberLine = WallMemberLine;
            setting.ProfileName = WallProfileName;
            setting.ProfileRef = WallProfileRef;
            setting.sctnStorageArea = WallStorageArea;
            return setting;
        }

        /// <summary>
        /// Wall counterpart of setBeamSetting; it leaves WallStorageArea, height, thickness and
        /// name unchanged.
        /// </summary>
        public void SetWallSetting(sctnProfileSetting sctnSetting)
        {
            this.WallDesParam = sctnSetting.DesParam;

            this.WallJointLine = sctnSetting.JointLine;
            this.WallJustificationLine = sctnSetting.JustificationLine;
            this.WallMemberLine = sctnSetting.MemberLine;
            this.WallProfileName = sctnSetting.ProfileName;
            this.WallProfileRef = sctnSetting.ProfileRef;
        }

        private IList<double> m_WallDespList;
        public IList<double> WallDesParam
        {
            get { return m_WallDespList; }
            set { m_WallDespList = value; }
        }


        /// <summary>
        /// Defaults used until Read or CopyData replaces them. Read can restore them because they
        /// back read-write Double and String properties.
        /// </summary>
        private double dWallHei = 1000,dWallThick=100;
        private string strWallName = "未命名";

        public double WallHei
        {
            get { return dWallHei; }
            set { dWallHei = value; }
        }
        public double WallThick
        {
            get { return dWallThick; }
            set { dWallThick = value; }
        }
        public string WallName
        {
            get { return strWallName; }
            set { strWallName = value; }
        }


        string m_WalljustificationFlag;
        public string WallJustificationLine
        {
            get { return m_WalljustificationFlag; }
            set { m_WalljustificationFlag = value; }
        }

        string m_WallmemberFlag;
        public string WallMemberLine
        {
            get { return m_WallmemberFlag; }
            set { m_WallmemberFlag = value; }
        }

        string m_WalljointFlag;
        public string WallJointLine
        {
            get { return m_WalljointFlag; }
            set { m_WalljointFlag = value; }
        }

        /// <summary>
        /// Follows the same attach rule as the other storage areas. OnPropertyChanged checks only
        /// the beam and column fields, so this value is kept through change events.
        /// </summary>
        NodeObject m_WallStorageArea;
        public NodeObject WallStorageArea
        {
            get { return m_WallStorageArea; }
            set
            {
                if (value != null)
                {
                    if (m_WallStorageArea == null )
                    {
                        value.GetModule().Owner.ChangedEvent.Attach(OnPropertyChanged);
                    }
                    m_WallStorageArea = value;
                }
            }
        }

        NodeObject m_WallProfileSpco;
        public NodeObject WallProfileRef
        {
            get { return m_WallProfileSpco; }
            set { m_WallProfileSpco = value; }


        }

        string m_strWallProfileName;
        public string WallProfileName
        {
            get { return m_strWallProfileName; }
            set { m_strWallProfileName = value; }

        }
        #endregion
        /// <summary>
        /// Options with defaults. Write saves each of them and Read restores them, since each is a
        /// read-write Boolean or Double property.
        /// </summary>
        bool m_isAutoProfile = false;
        public bool AutoProfile
        {
            get { return m_isAutoProfile; }
            set { m_isAutoProfile = value; }

        }

        bool m_isAutoPnode = false;
        public bool AutoPnode
        {
            get { return m_isAutoPnode; }
            set { m_isAutoPnode = value; }

        }

        bool m_IsSubOrdinate = false;
        public bool SubOrdinate
        {
            get { return m_IsSubOrdinate; }
            set { m_IsSubOrdinate = value; }
        }


        //梁柱链接参数设置
        double m_jointRadius = 1;
        public double JointRadius
        {
            get { return m_jointRadius; }
            set { m_jointRadius = value; }
        }


        bool m_IsAllowOffEnds = true;
        public bool AllowOffEnds
        {
            get { return m_IsAllowOffEnds; }
            set { m_IsAllowOffEnds = value; }
        }



        double m_maxLength = 20000;
        public double MaxLength
        {
            get { return m_maxLength; }
            set
            {
                // Values above 100000 are clamped, so 150000 is stored as 100000, while smaller
                // and negative values are kept. Read and CopyData also pass through this setter.
                if (value > 100000)
                    value = 100000;
                m_maxLength = value;
            }
        }

        double m_minLength = 200;
        public double MinLength
        {
            get { return m_minLength; }
            set { m_minLength = value; }
        }


        bool m_IsActiveMin = true;
        public bool ActiveMinLength
        {
            get { return m_IsActiveMin; }
            set { m_IsActiveMin = value; }
        }

        double m_defaultLength = 500;
        public double DefaultLength
        {
            get { return m_defaultLength; }
            set { m_defaultLength = value; }
        }

        double m_offsetDist = 200;
        public double OffsetDist
        {
            get { return m_offsetDist; }
            set { m_offsetDist = value; }
        }

        bool m_IsActiveOffset = true;
        public bool ActiveOffset
        {
            get { return m_IsActiveOffset; }
            set { m_IsActiveOffset = value; }
        }


        double m_overhangDist = 50;
        public double OverHangDist
        {
            get { return m_overhangDist; }
            set { m_overhangDist = value; }
        }

        bool m_IsActiveOverhang = true;
        public bool ActiveOverHang
        {
            get { return m_IsActiveOverhang; }
            set { m_IsActiveOverhang = value; }
        }

        double m_angle = 45;
        public double Angle
        {
            get { return m_angle; }
            set { m_angle = value; }
        }

        bool m_IsActiveAngle = true;
        public bool ActiveAngle
        {
            get { return m_IsActiveAngle; }
            set { m_IsActiveAngle = value; }
        }
        bool m_IsRepositiion = true;
        public bool Reposition
        {
            get { return m_IsRepositiion; }
            set { m_IsRepositiion = value; }
        }


        bool m_IsTrimToBest = true;
        public bool TrimToBest
        {
            get { return m_IsTrimToBest; }
            set { m_IsTrimToBest = value; }
        }


        /// <summary>
        /// Handles change events from a storage area's module owner. It ignores the event type and
        /// the list, and instead asks the owner whether the beam and column areas still exist,
        /// dropping any that are gone. The fields are set directly because the setters would ignore
        /// null.
        /// </summary>
        private void OnPropertyChanged(NodeChangeEvent.NodeChangedEventType eventType, IList<NodeObject> list)
        {
            Module objModule = null;
            if (m_BeamStorageArea != null)
            {
                objModule = m_BeamStorageArea.GetModule();
                if (!objModule.Owner.IsNodeObjectExist(m_BeamStorageArea))
                {
                    m_BeamStorageArea = null;
                }
            }
            if (m_ColumnStorageArea != null)
            {
                objModule = m_ColumnStorageArea.GetModule();
                if (!objModule.Owner.IsNodeObjectExist(m_ColumnStorageArea))
                {
                    m_ColumnStorageArea = null;
                }
            }

           
        }

        /// <summary>
        /// Always copies the member fields and the wall size and name; isFull adds the storage
        /// areas, the automation flags and the length, offset, overhang, angle and joint options.
        /// The DesParam lists and WallStorageArea are not copied in either mode.
        /// </summary>
        public void CopyData(BeamColumnSetting other,bool isFull)
        {
            if (other == null)
                return;

            //柱
            this.ColumnJustificationLine = other.ColumnJustificationLine;
            this.ColumnMemberLine = other.ColumnMemberLine;
            this.ColumnJointLine = other.ColumnJointLine;
            this.ColumnProfileRef = other.ColumnProfileRef;
            this.ColumnProfileName = other.ColumnProfileName;


            //梁
            this.BeamJustificationLine = other.BeamJustificationLine;
            this.BeamMemberLine = other.BeamMemberLine;
            this.BeamJointLine = other.BeamJointLine;
            this.BeamProfileRef = other.BeamProfileRef;
            this.BeamProfileName = other.BeamProfileName;


            //墙
            this.WallJustificationLine = other.WallJustificationLine;
            this.WallMemberLine = other.WallMemberLine;
            this.WallJointLine = other.WallJointLine;
            this.WallProfileRef = other.WallProfileRef;
            this.WallProfileName = other.WallProfileName;
            this.WallThick = other.WallThick;
            this.WallName = other.WallName;
            this.WallHei = other.WallHei;
            if (isFull)
            {
                this.AutoPnode = other.AutoPnode;
                this.AutoProfile = other.AutoProfile;
                // These go through the setters, so a null on the other side leaves this side's
                // area unchanged, and a first non-null value attaches the change handler.
                this.ColumnStorageArea = other.ColumnStorageArea;
                this.BeamStorageArea = other.BeamStorageArea;

                this.ActiveAngle = other.ActiveAngle;
                this.ActiveMinLength = other.ActiveMinLength;
                this.ActiveOffset = other.ActiveOffset;
                this.ActiveOverHang = other.ActiveOverHang;
                this.AllowOffEnds = other.AllowOffEnds;
                this.Angle = other.Angle;
                this.DefaultLength = other.DefaultLength;
                // The MaxLength setter clamps the copied value again.
                this.MaxLength = other.MaxLength;
                this.MinLength = other.MinLength;
                this.JointRadius = other.JointRadius;
                this.OffsetDist = other.OffsetDist;
                this.OverHangDist = other.OverHangDist;
                this.SubOrdinate = other.SubOrdinate;
                this.Reposition = other.Reposition;
                this.TrimToBest = other.TrimToBest;
            }
        }

        /// <summary>
        /// Empty when no beam profile is set. The reference here is the stored object, so, unlike
        /// sctnProfileSetting.Description, no module lookup happens.
        /// </summary>
        public string BeamDescription
        {
            get
            {
                if (BeamProfileRef == null)
                    return "";

                return string.Format("{0}({1}/{2}/{3})", BeamProfileName,
                    BeamJustificationLine, BeamMemberLine, BeamJointLine);
            }
        }
        /// <summary>
        /// Column version with the same format, for example H200(A/B/C).
        /// </summary>
        public string ColumnDescription
        {
            get
            {
                if (ColumnProfileRef == null)
                    return "";

                return string.Format("{0}({1}/{2}/{3})", ColumnProfileName,
                    ColumnJustificationLine, ColumnMemberLine, ColumnJointLine);
            }
        }

    }


}
