/*
 * Base class for settings objects stored in the config folder, either as binary (.cfg) through
 * BinaryFormatter or as XML (.xml) through XmlSerializer. The loaders record the path they read,
 * so the parameterless Save and SaveXml write back to it. An instance that was never loaded falls
 * back to a default path built from its type name. Load returns null for a missing or unreadable
 * file, while LoadXml returns a default instance if reading fails.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Pelretec.FrameWork
{
    [Serializable]
    public abstract class SerializeConfig
    {
        /// <summary>
        /// Set by Load and LoadXml. Save and SaveXml each write their own format to this path,
        /// whichever loader set it.
        /// </summary>
        protected string m_strSavePathName;

        static public SerializeConfig Load(Type type)
        {
            string strFileName = DefaultPathName(type);

            return Load(strFileName);
        }

        static public SerializeConfig Load(string strPathName)
        {
            // A missing file returns null without logging anything.
            if (!File.Exists(strPathName))
                return null;

            SerializeConfig config = null;

            try
            {
                using (Stream stream = new FileStream(strPathName, FileMode.Open, FileAccess.Read))
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formater = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    config = formater.Deserialize(stream) as SerializeConfig;
                }

                // If the stream holds some other type, the cast yields null and this line throws.
                // The catch logs that exception and null is returned.
                config.m_strSavePathName = strPathName;
            }
            catch (System.Exception e)
            {
                Pelretec.ErrorManager.Error(e);
            }
            return config;
        }

        static public SerializeConfig LoadXml(Type type)
        {
            string strPathName = DefaultPathNameXml(type);
            return LoadXml(type, strPathName);
        }
        /// <summary>
        /// Any failure, a missing file included, is logged and replaced by a new instance from
        /// type's parameterless constructor, so callers get defaults rather than null. type must
        /// derive from SerializeConfig for that cast to succeed.
        /// </summary>
        static public SerializeConfig LoadXml(Type type, string strPathName)
        {
            SerializeConfig config = null;

            try
            {
                using (Stream stream = new FileStream(strPathName, FileMode.Open, FileAccess.Read))
                {
                    System.Xml.Serialization.XmlSerializer  ser = new System.Xml.Serialization.XmlSerializer (type);
                    config = ser.Deserialize(stream) as SerializeConfig;
                }

     
            }
            catch (System.Exception e)
            {
                Pelretec.ErrorManager.Error(e);
            }

            if (config == null)
            {
                config  = Activator.CreateInstance(type) as SerializeConfig;
            }

            config.m_strSavePathName = strPathName;

            return config;
        }
        public virtual bool Save()
        {
            
            if (m_strSavePathName == null)
            {
                return Save(DefaultPathName(this.GetType()));
            }


			return Save( m_strSavePathName);
        }

        public virtual bool Save(string strPathName)
        {
            try
            {
                // FileMode.Create truncates an existing file. On failure the exception is logged
                // with eAssert, which reaches the log file only, and false is returned.
                using (Stream stream = new FileStream(strPathName, FileMode.Create))
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formater = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    formater.Serialize(stream, this);
                    stream.Flush();
                    stream.Close();
                }
                return true;
            }
            catch (System.Exception e)
            {
                Pelretec.ErrorManager.Error("配置保存失败" + this.GetType().FullName);
                Pelretec.ErrorManager.Error(e, Pelretec.ErrorManager.eAssert);
                
            }
            return false;
        }

        public virtual bool SaveXml()
        {

            if (m_strSavePathName == null)
            {
                return SaveXml(DefaultPathNameXml(this.GetType()));
            }


            return SaveXml(m_strSavePathName);
        }
        /// <summary>
        /// Same overwrite and failure handling as Save, but written as XML for the object's runtime
        /// type.
        /// </summary>
        public virtual bool SaveXml (string strPathName)
        {
            try
            {
                using (Stream stream = new FileStream(strPathName, FileMode.Create))
                {
                    System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(this.GetType());
                    ser.Serialize(stream, this);
                    stream.Flush();
                    stream.Close();
                }
                return true;
            }
            catch (System.Exception e)
            {
                Pelretec.ErrorManager.Error("配置保存失败" + this.GetType().FullName);
                Pelretec.ErrorManager.Error(e, Pelretec.ErrorManager.eAssert);

            }
            return false;
        }

        static protected string DefaultPathName(Type type)
        {
            // Uses only the short type name, so two config classes with the same name in different
            // namespaces share one file.
            return string.Format("{0}\\config\\{1}.cfg", Application.Instance().PelretecPath, type.Name);
        }

        static protected string DefaultPathNameXml(Type type)
        {
            return string.Format("{0}\\config\\{1}.xml", Application.Instance().PelretecPath, type.Name);
        }
    }

    [Serializable]
    public class NodeInfoConfig:SerializeConfig
    {
        private List<NodeInfo> m_NodeInfos = new List<NodeInfo>();

        /// <summary>
        /// Public get and set so XmlSerializer can read and write the list.
        /// </summary>
        public List<NodeInfo> NodeInfos
        {
            get { return m_NodeInfos; }
            set { m_NodeInfos = value; }
        }
    }

    [Serializable]
    public class NodeInfo
    {
        private string  m_strTypeName;
        public string TypeName
        {
            get { return m_strTypeName; }
            set { m_strTypeName = value; }
        }

        private List<PropertyDescInfo > m_PropertyInfos = new List<PropertyDescInfo >();
        public List<PropertyDescInfo> PropertyInfos
        {
            get { return m_PropertyInfos; }
            set { m_PropertyInfos = value; }
        }

        private List<NodeInfo> m_Inheritor = new List<NodeInfo>();
        public List<NodeInfo> Inheritor
        {
            get { return m_Inheritor; }
            set { m_Inheritor = value; }
        }
    }

    [Serializable]
    public class PropertyDescInfo
    {
        /// <summary>
        /// Public fields, all serialized. PropertyCanOutput reads Outputable, which stays false
        /// unless the stored file sets it.
        /// </summary>
        public string PropertyName;
        public string Category;
        public string DisplayName;
        public string Description;
        public bool Browsable;
        public bool Outputable;
    }
}
