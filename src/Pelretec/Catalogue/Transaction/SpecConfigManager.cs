/*
 * Holds named catalogue configurations and persists them to one XML file. SpecConfigManager is
 * created lazily as a single instance that loads every SpecConfig from that file on first access.
 * It keys each config by name and restores the current one from the root's "Last" attribute. Each
 * config stores references to a catalogue node and two section nodes. Saving writes those nodes as
 * Id attributes, and loading reads them back by position, resolving each Id through the active
 * project's Catalogue module. TryLoadNodes later loads the trees under the referenced nodes, and
 * ShowUI opens one shared settings form.
 */
using System;
using System.Collections.Generic;

namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// 元件库的一个配置
    /// </summary>
    public class SpecConfig
    { 
        /// <summary>
        /// 配置名称
        /// </summary>
        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        /// <summary>
        /// 公称通径系列的集合：不需要显示的公称通径的集合
        /// </summary>
        public List<MyDouble> ListExculeBores
        {
            get
            {
                return m_listExculeBores;
            }
        }

        /// <summary>
        /// Starts as "COMP" and is copied by CopyFrom, but Save does not write it and Load does not
        /// read it, so configs rebuilt from the file keep the default.
        /// </summary>
        public string CataPruposeFileter
        {
            get
            {
                return m_strCataPruposeFileter;
            }
            set
            {
                m_strCataPruposeFileter = value;
            }
        }
 
        /// <summary>
        /// 尝试加载节点
        /// </summary>
        public bool TryLoadNodes()
        {
            try
            {
                // Checks the three nodes in this order and stops at the first null; its message
                // goes to the message box below.
                if (TagCata == null)
                    throw new Exception("加载配置中的-元件库-未指定，或当前工程元件库不存在该节点～！");
                if (TagMSection == null)
                    throw new Exception("加载配置中的-材料组-未指定，或当前工程元件库不存在该节点～！");
                if (TagDSection == null)
                    throw new Exception("加载配置中的-描述组-未指定，或当前工程元件库不存在该节点～！");

                // Any exception thrown by GetTree is also caught below, so callers only ever get
                // true or false and never an exception.
                TagCata.Accessor.GetTree(TagCata.Id, 2);
                TagMSection.Accessor.GetTree(TagMSection.Id, 1);
                TagDSection.Accessor.GetTree(TagDSection.Id, 1);
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("部分节点加载失败，信息：" + ex.Message, 
                    "加载 等级配置", System.Windows.Forms.MessageBoxButtons.OK, 
                    System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }
 
        /// <summary>
        /// 元件库
        /// </summary>
        Catalogue.CatalogueDomain.Catalogue m_tagCata;
        public Catalogue.CatalogueDomain.Catalogue TagCata
        {
            get
            {
                return m_tagCata;
            }
            set
            {
                m_tagCata = value;
            }
        }

        /// <summary>
        /// 材料组节点
        /// </summary>
        Catalogue.CatalogueDomain.Section m_tagMSection;
        public Catalogue.CatalogueDomain.Section TagMSection
        {
            get
            {
                return m_tagMSection;
            }
            set
            {
                m_tagMSection = value;
            }
        }

        /// <summary>
        /// 描述组节点
        /// </summary>
        Catalogue.CatalogueDomain.Section m_tagDSection;
        public Catalogue.CatalogueDomain.Section TagDSection
        {
            get
            {
                return m_tagDSection;
            }
            set
            {
                m_tagDSection = value;
            }
        }

        /// <summary>
        /// 是否是被排除的公称通径
        /// </summary>
        public bool IsExclude(double dbBore)
        {
            foreach (MyDouble val in ListExculeBores)
            {
                // The match tolerance is 0.01: with 50.0 excluded, a bore of 50.005 differs by
                // 0.005 and counts as excluded, while 50.02 does not. An empty list always gives
                // false.
                if (Math.Abs(val.Value - dbBore) < 0.01)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsExclude(MyDouble value)
        {
            // Unlike the double overload, this goes through List.Contains and MyDouble's own
            // equality rather than the 0.01 tolerance.
            return ListExculeBores.Contains(value);
        }

        /// <summary>
        /// 从另一个拷贝内容
        /// </summary>
        public void CopyFrom(SpecConfig obj)
        {
            // The three node references are shared with the source, but the bore list gets new
            // MyDouble instances, so later edits to either list do not reach the other.
            this.Name = obj.Name;
            this.CataPruposeFileter = obj.CataPruposeFileter;
            this.TagCata = obj.TagCata;
            this.TagMSection = obj.TagMSection;
            this.TagDSection = obj.TagDSection;
            // Cleared first so the copy replaces the existing bores instead of appending to them.
            this.ListExculeBores.Clear();

            foreach (MyDouble val in obj.ListExculeBores)
            {
                this.ListExculeBores.Add(new MyDouble(val.Value));
            }
        }

        public override string ToString()
        {
            // Name starts as an empty string, so this returns "" rather than null for an unnamed
            // config.
            return Name;
        }
        string m_strName="";
        List<MyDouble> m_listExculeBores = new List<MyDouble>();

        string m_strCataPruposeFileter = "COMP"; 
    }

    public class SpecConfigManager
    {
        /// <summary>
        /// Set by Load from the "Last" attribute; stays null when no loaded name matches it or the
        /// load failed.
        /// </summary>
        SpecConfig m_currentConfig;

        static UI.FormSpecSetting m_dlgModifyConfig;
        static SpecConfigManager ms_Instance;

          /// <summary>
          /// Keyed by config name; during Load a later element with the same name replaces the
          /// earlier one.
          /// </summary>
          Dictionary<string, SpecConfig> ms_mapConfigs= new Dictionary<string,SpecConfig>();
        private SpecConfigManager()
        {
        }

        public static SpecConfigManager Instance
        {
            get
            {
                // The first access creates the instance and runs Load once. Load catches its own
                // errors, so the instance is returned even if the file could not be read.
                if (ms_Instance == null)
                {
                    ms_Instance = new SpecConfigManager();
                    ms_Instance.Load();
                }
                return ms_Instance;
            }
        }

        /// <summary>
        /// 当前使用的配置
        /// </summary>
        public SpecConfig CurrentConfig
        {
            get
            {
                return m_currentConfig;
            }
            set
            {
                m_currentConfig = value;
            }
        }

        /// <summary>
        /// 打开配置
        /// </summary>
        public SpecConfig OpenConfig(string strConfigName)
        {
            // Returns null for an unknown name instead of throwing.
            if (Configs.ContainsKey(strConfigName))
            {
                return Configs[strConfigName];
            }
            return null;
        }

        /// <summary>
        /// 所有的配置
        /// </summary>
        public Dictionary<string, SpecConfig> Configs
        {
            get 
            {
                return ms_mapConfigs; 
            }
        }

        public void ShowUI(System.Windows.Forms.IWin32Window wndOwner)
        {
            // Returns early while the shared form is visible, so repeated calls never open a
            // second window.
            if (m_dlgModifyConfig != null && m_dlgModifyConfig.Visible == true)
                return;
            if (wndOwner == null)
            {
                // With no owner given, asks through a "GetAutoCADMainWindow" message and takes the
                // first return value; if that is not an IWin32Window, the as cast leaves the owner
                // null.
                Msg.Message msg = new Msg.Message("GetAutoCADMainWindow");
                msg = msg.Invoke();
                wndOwner = msg.Returns[0] as System.Windows.Forms.IWin32Window;
            }

            if (m_dlgModifyConfig == null)
                m_dlgModifyConfig = new Pelretec.Catalogue.Transaction.UI.FormSpecSetting();
            m_dlgModifyConfig.Show(wndOwner);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                System.Xml.XmlElement xmlRoot = doc.CreateElement("Configs");
                // Stores the current config's name, or "" when there is none; Load compares it
                // with each config name to restore CurrentConfig.
                xmlRoot.SetAttribute("Last", CurrentConfig == null ? "" : CurrentConfig.Name);

                doc.AppendChild(xmlRoot);

                foreach (SpecConfig config in Configs.Values)
                {
                    System.Xml.XmlElement eleConfig = CreateToXmlNode(config, doc);
                    xmlRoot.AppendChild(eleConfig); 
                }
                // Replaces the file at the config path. Failures go to ErrorManager.Error and are
                // not rethrown to the caller.
                doc.Save(GetConfigPathName());
            }
            catch (System.Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void Load()
        {
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // Setting XmlResolver to null keeps the parser from resolving external resources
                // such as DTDs.
                doc.XmlResolver = null;
                System.IO.StreamReader sr = new System.IO.StreamReader(GetConfigPathName());
                doc.Load(sr);
                sr.Dispose();

                System.Xml.XmlElement xmlRoot = doc.DocumentElement; 
                // Runs only after the file parsed, and each child of the root becomes one config.
                // If building a config fails partway, the configs already added stay in the map.
                ms_mapConfigs.Clear();
                string strCurConfig = xmlRoot.GetAttribute("Last");
                
                SpecConfig config;
                foreach (System.Xml.XmlElement eleConfig in xmlRoot.ChildNodes)
                {
                   config= CreateFromXmlNode(eleConfig);
                   Configs[config.Name] = config;
                   if (config.Name == strCurConfig)
                       CurrentConfig = config;
                } 
            }
            catch (System.Exception e)
            {
                // Shown as information only; the manager carries on with whatever configs were
                // loaded.
                System.Windows.Forms.MessageBox.Show(e.Message, "加载等级配置", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        private string GetConfigPathName()
        {
            // For example, a PelretecPath of "D:\Pel" gives "D:\Pel\Config\SpecConfig.xml".
            string strCfgPath = FrameWork.Application.Instance().PelretecPath;
            strCfgPath += "\\Config\\SpecConfig.xml";

            return strCfgPath;
        }

        private System.Xml.XmlElement CreateToXmlNode(SpecConfig config, System.Xml.XmlDocument doc)
        {
            // Writes the children as Cata, MSection, DSection, ExcludeBores, in that order.
            // CreateFromXmlNode reads them by position, so the two methods must keep the same
            // order.
            System.Xml.XmlElement eleConfig = doc.CreateElement("Config");
            eleConfig.SetAttribute("Name", config.Name);
            System.Xml.XmlElement eleCata = CreateToNode(doc, "Cata", config.TagCata);
            eleConfig.AppendChild(eleCata);
            System.Xml.XmlElement eleMSection = CreateToNode(doc, "MSection", config.TagMSection);
            eleConfig.AppendChild(eleMSection);
            System.Xml.XmlElement eleDSection = CreateToNode(doc, "DSection", config.TagDSection);
            eleConfig.AppendChild(eleDSection);

            System.Xml.XmlElement eleBores = doc.CreateElement("ExcludeBores");
            eleConfig.AppendChild(eleBores);
            System.Xml.XmlElement eleItem;
            foreach (MyDouble val in config.ListExculeBores)
            {
                eleItem = doc.CreateElement("Bore");
                // Each bore is written with MyDouble.ToString and read back with MyDouble.Parse.
                eleItem.SetAttribute("Value", val.ToString());
                eleBores.AppendChild(eleItem);
            }
            return eleConfig;
        }

        private SpecConfig CreateFromXmlNode(System.Xml.XmlElement xmlEle)
        {
            SpecConfig config = new SpecConfig();
            config.Name = xmlEle.GetAttribute("Name");

            System.Xml.XmlElement ele;
            // Reads the children by position rather than by name: first Cata, then each next
            // sibling in turn. Only the Id attribute is used; the stored Name is ignored.
            ele =xmlEle.FirstChild as System.Xml.XmlElement; 
            // The as casts give null when the resolved object has another type; TryLoadNodes then
            // reports that node as missing.
            config.TagCata = CreateFromNode(ele) as Catalogue.CatalogueDomain.Catalogue;

            ele = ele.NextSibling as System.Xml.XmlElement;
            config.TagMSection = CreateFromNode(ele) as Catalogue.CatalogueDomain.Section;

            ele = ele.NextSibling as System.Xml.XmlElement;
            config.TagDSection = CreateFromNode(ele) as Catalogue.CatalogueDomain.Section;

            ele = ele.NextSibling as System.Xml.XmlElement;
            config.ListExculeBores.Clear(); 
            foreach (System.Xml.XmlElement item in ele.ChildNodes)
            {
                config.ListExculeBores.Add(MyDouble.Parse(item.GetAttribute("Value")));
            }
            return config;
        }

        private System.Xml.XmlElement CreateToNode(System.Xml.XmlDocument doc, string strXmlNodeName, FrameWork.NodeObject node)
        { 
            System.Xml.XmlElement ele  = doc.CreateElement(strXmlNodeName); 
            // A null node is written with empty Name and Id attributes.
            ele.SetAttribute("Name", node == null ? "" : node.Name);
            ele.SetAttribute("Id", node == null ? "" : node.Id.ToString());
            return ele; 
        }

        private FrameWork.NodeObject CreateFromNode(System.Xml.XmlElement element)
        {
            string strId = element.GetAttribute("Id");
            FrameWork.Project activeProject = FrameWork.Application.Instance().ActiveProject;
            // Opens the Catalogue module of the active project on every call, which is three times
            // per config during Load.
            FrameWork.Module module = activeProject.OpenModule(FrameWork.PelretecEnumConverter.ToString(FrameWork.PelretecEnum.Catalogue));
            return module.Accessor.Get(new FrameWork.ObjectId(strId));
        }
    }

}
