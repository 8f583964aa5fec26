/*
 * Maps type codes to .NET types and answers whether a type's property is marked for output. The
 * constructor reads the type list from ClassRelationManager and fills two maps: element name to
 * type, and type full name to type. Property settings load lazily on the first PropertyCanOutput
 * call, from config\PropertyInfo.xml. If that yields no entries, they come from a table built by
 * reflection over the full-name map, which InitType has already filled by then.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


namespace Pelretec.FrameWork
{
    class PelretecObjectInfoManager
    {
        private NodeInfoConfig m_NodeInfoConfig;
        /// <summary>
        /// Keyed by the XML element name of each type entry, plus "DB"; GetPelretecType looks codes
        /// up here. The second map is keyed by Type.FullName and feeds CreateNodeInfoConfig.
        /// </summary>
        private IDictionary<string, Type> m_typeDict = new Dictionary<string, Type>();
        private IDictionary<string, Type> m_NameToTypeDict = new Dictionary<string, Type>();

        /// <summary>
        /// Maps a type's full name to a map of property name to settings; InitProperties rebuilds
        /// it.
        /// </summary>
        private Dictionary<string, Dictionary<string, PropertyDescInfo>> m_DictionInfo = new Dictionary<string, Dictionary<string, PropertyDescInfo>>();
       
        public PelretecObjectInfoManager()
        {
            InitType();
        }

        private void InitType()
        {
            string strPath = Pelretec.FrameWork.Application.Instance().ApplicatinPath;
            // Leaves exactly one trailing backslash, whether ApplicatinPath ends with none or
            // several.
            strPath = strPath.TrimEnd('\\') + '\\';

            m_typeDict.Clear();
            List<Assembly> assems = new List<Assembly>();
            // Only the assembly holding NodeObject is searched, so ClassName must name a type in
            // that assembly by its full name.
            assems.Add(typeof(NodeObject).Assembly);
            
            try
            {
                System.Xml.XmlElement  theTypes = ClassRelation.ClassRelationManager.Instance.GetTypes();
                foreach (System.Xml.XmlNode aType in theTypes)
                {
                    if (aType is System.Xml.XmlElement)
                    {
                        System.Xml.XmlElement aTypeElemt = aType as System.Xml.XmlElement;

                        string strExist = aTypeElemt.GetAttribute("Exist");
                        // Entries whose Exist attribute is FALSE in any case are skipped.
                        // GetAttribute returns an empty string when the attribute is absent, so
                        // such entries are kept.
                        if (strExist != null && strExist.ToUpper() == "FALSE")
                            continue;

                        string strModule = aTypeElemt.GetAttribute("Module");
                        string strClassName = aTypeElemt.GetAttribute("ClassName");

                        Type type = null;
                        foreach (Assembly a in assems)
                        {
                            type = a.GetType(strClassName);
                            if (type != null)
                                break;
                        }

                        // The first entry for an element name wins. A later duplicate, like a
                        // class that cannot be found, only produces a logged error.
                        if (type != null && !m_typeDict.ContainsKey(aTypeElemt.Name))
                        {
                            m_typeDict.Add(aTypeElemt.Name, type);
                            string strFullName = type.FullName;
                            if (!m_NameToTypeDict.ContainsKey(strFullName))
                            {
                                m_NameToTypeDict.Add(strFullName, type);
                            }
                        }
                        else
                        {
                            ErrorManager.Error(string.Format("{0}对应的域对象没有加载成功",aTypeElemt.Name));
                        }

                        
                    }
                }
                // Added with Add, so an XML entry already named DB makes this throw, and the catch
                // below logs it. An exception anywhere in this try also stops the loop, leaving
                // later entries unregistered.
                Assembly asm =Assembly.LoadFrom(strPath + "PdmsDars.dll");
                m_typeDict.Add("DB" , asm.GetType("Pelretec.PdmsDars.PdmsDB"));
            }
            catch (Exception e)
            {
              ErrorManager.Error(e);
            }
        }

        private void InitProperties()
        {
            if (m_NodeInfoConfig == null)
            {
                // The reflection-built fallback is not saved and leaves every Outputable false, so
                // PropertyCanOutput then answers false for all properties.
                m_NodeInfoConfig = SerializeConfig.LoadXml(typeof(NodeInfoConfig),GetFileName() ) as NodeInfoConfig ;
                if (m_NodeInfoConfig == null  || m_NodeInfoConfig.NodeInfos.Count == 0)
                {
                   m_NodeInfoConfig =CreateNodeInfoConfig();
                }
            }

            m_DictionInfo.Clear();
            foreach (NodeInfo node in m_NodeInfoConfig.NodeInfos)
            {
               Dictionary<string ,PropertyDescInfo>  dict = new Dictionary<string,PropertyDescInfo> ();
               foreach (PropertyDescInfo info in node.PropertyInfos )
               {
                   if (!dict.ContainsKey (info.PropertyName ))
                   {
                       dict.Add(info.PropertyName ,info);
                   }
               }

               // Only the first NodeInfo per TypeName and the first entry per property name are
               // kept.
               if (!m_DictionInfo.ContainsKey(node.TypeName ))
               {
                   m_DictionInfo.Add(node .TypeName ,dict );
               }
            }
        }

        /// <summary>
        /// strTypeName must match a TypeName in the table, which for a generated table is the
        /// type's full name. An unknown type or property gives false.
        /// </summary>
        public bool PropertyCanOutput(string strTypeName,PropertyInfo info)
        {
            if (m_NodeInfoConfig == null)
            {
                InitProperties();
            }

                if (!m_DictionInfo.ContainsKey(strTypeName))
                {
                    return false;
                }
                Dictionary<string, PropertyDescInfo> typeInfos = m_DictionInfo[strTypeName];

                if (!typeInfos.ContainsKey(info.Name))
                {
                    return false;
                }
                return typeInfos[info.Name].Outputable;
        }

        private string GetFileName()
        {
            return Application.Instance().PelretecPath + "\\config\\PropertyInfo.xml";
        }

        /// <summary>
        /// Tries the upper-cased code, then drops one trailing character at a time down to two
        /// characters. For "Elbo1" it tries ELBO1, ELBO, ELB and EL, and returns the first
        /// registered type. Null input or a code shorter than two characters gives null.
        /// </summary>
        public Type GetPelretecType(string strType)
        {
            Type type = null;
            if (strType != null)
            {
                for (; strType.Length >= 2; strType = strType.Substring(0, strType.Length - 1))
                {
                    if (m_typeDict.TryGetValue(strType.ToUpper(), out type))
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        public void SetPropertyInfo(string strFileName)
        {
            NodeInfoConfig  config = SerializeConfig.LoadXml(typeof(NodeInfoConfig),strFileName ) as NodeInfoConfig;

            foreach(NodeInfo info in config.NodeInfos)
            {
                
            }
        }

        /// <summary>
        /// Builds one NodeInfo per full type name, with an entry for each public property,
        /// inherited ones included. Category, display name, description and browsability come from
        /// the System.ComponentModel attributes when present.
        /// </summary>
        private NodeInfoConfig CreateNodeInfoConfig()
        {
            NodeInfoConfig  config = new NodeInfoConfig ();
            foreach (KeyValuePair<string, Type> pair in m_NameToTypeDict)
            {
                NodeInfo nInfo = new NodeInfo();
                nInfo.TypeName = pair.Key;
                foreach (System.Reflection.PropertyInfo prop in pair.Value.GetProperties())
                {
                    PropertyDescInfo dInfo = new PropertyDescInfo();
                    dInfo.PropertyName = prop.Name;

                    Attribute attr = GetCustomAttribute(prop, typeof(System.ComponentModel.CategoryAttribute));
                    if (attr != null)
                    {
                        dInfo.Category = (attr as System.ComponentModel.CategoryAttribute).Category;
                    }

                    attr = GetCustomAttribute(prop, typeof(System.ComponentModel.DisplayNameAttribute));
                    if (attr != null)
                    {
                        dInfo.DisplayName = (attr as System.ComponentModel.DisplayNameAttribute).DisplayName;
                    }

                    attr = GetCustomAttribute(prop, typeof(System.ComponentModel.DescriptionAttribute));
                    if (attr != null)
                    {
                        dInfo.Description = (attr as System.ComponentModel.DescriptionAttribute).Description;
                    }

                    attr = GetCustomAttribute(prop, typeof(System.ComponentModel.BrowsableAttribute));
                    if (attr != null)
                    {
                        dInfo.Browsable = (attr as System.ComponentModel.BrowsableAttribute).Browsable;
                    }

                    nInfo.PropertyInfos.Add(dInfo);
                }

                config.NodeInfos.Add(nInfo);
            }

            return config;
        }

       /// <summary>
       /// Overwrites PropertyInfo.xml with a fresh reflection table, which resets every Outputable
       /// to false. The settings already held for PropertyCanOutput are not reloaded.
       /// </summary>
       public void  SavePropertyInfoTable()
       {
           NodeInfoConfig config = CreateNodeInfoConfig();

           config.SaveXml(GetFileName());
       }

        /// <summary>
        /// Searches inherited attributes too and returns the first match, or null if there is none.
        /// </summary>
        private Attribute GetCustomAttribute(System.Reflection.PropertyInfo prop, Type customAttribute)
        {
            object[] attris = prop.GetCustomAttributes(customAttribute, true);
            if (attris.Length >= 1)
            {
                return attris[0] as Attribute;
            }
            return null;
        }

        
    }
}
