/*
 * Saves and loads the public read-write properties of a derived settings object as an XML file at
 * m_strRelativePath, matched by reflection. Write emits a root element with one child per non-null
 * property, named after the property, with a Value attribute holding the text; NodeObject values
 * also get a Module attribute. Read walks root's children, finds the property of the same name and
 * parses Value by that property's type, so a file written by Write reads back into the same
 * properties. ASLSetting sets the path in its constructors before calling Read.
 */
namespace Pelretec.StructureTransaction.AslModeller
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Xml;

    using Pelretec.FrameWork;
    using Module = Pelretec.FrameWork.Module;

    /// <summary>
    /// Xml文件读写
    /// </summary>
    public abstract class BaseSSevice
    {
        /// <summary>
        /// 相对路径
        /// </summary>
        protected string m_strRelativePath = Application.Instance().ApplicatinPath + "\\Config";

        /// <summary>
        /// 读数据
        /// </summary>
        public virtual void Read()
        {
            string strPath = m_strRelativePath;
            // A missing file is not an error: every property keeps its initializer value.
            if(!File.Exists(strPath))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            // With no resolver set, loading does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            doc.Load(strPath);
            XmlElement root = doc["root"];
            Type type = this.GetType();
            PropertyInfo property;
            Type pType;
            foreach (XmlNode node in root.ChildNodes)
            {
                // Elements with no matching public property, or whose property has no setter, are
                // skipped.
                property = type.GetProperty(node.Name);
                if (property == null || !property.CanWrite)
                {
                    continue;
                }
                pType = property.PropertyType;
                //double型
                if (pType == typeof(double))
                {
                    string value = node.Attributes["Value"].Value;
                    double lValue = 0;
                    // A Value that fails to parse leaves the property at its current value. Both
                    // Read and Write use the current culture's number format.
                    if (Double.TryParse(value, out lValue))
                    {
                        property.SetValue(this, lValue, null);
                    }
                }
                else if (pType == typeof(int))
                {
                    int iValue = 0;
                    if (Int32.TryParse(node.Attributes["Value"].Value, out iValue))
                    {
                        property.SetValue(this, iValue, null);
                    }
                }
                else if (pType == typeof(NodeObject))
                {
                    // The object is looked up in the named module of the active project. With no
                    // project or no such module, the property is left alone.
                    string modName = node.Attributes["Module"].Value;
                    Project project = Application.Instance().ActiveProject;
                    if (project == null)
                        continue;
                    Module module = project.OpenModule(modName);
                    if (module == null)
                        continue;
                    NodeObject val = module.Accessor.Get(new ObjectId(node.Attributes["Value"].Value));
                    property.SetValue(this, val, null);
                }
                else if (pType == typeof(bool))
                {
                    // Boolean.Parse throws on anything other than True or False, ignoring case.
                    // int properties are read back in their own branch.
                    property.SetValue(this, Boolean.Parse(node.Attributes["Value"].Value), null);
                }
                else if (pType == typeof(string))
                {
                    // Strings are taken as written; properties of any other type are not read.
                    property.SetValue(this, node.Attributes["Value"].Value, null);
                }
            }
        }

        /// <summary>
        /// 写数据
        /// </summary>
        public virtual void Write()
        {
            try
            {
                string strPath = m_strRelativePath;
                // XmlWriter.Create overwrites any existing file at the path.
                XmlWriter writer = XmlWriter.Create(strPath);
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("root");
                Type type = this.GetType();
                // Only properties with both a getter and a setter are written, which matches what
                // Read can set. A get-only property such as ASLSetting.Instance is left out.
                PropertyInfo[] propertys = type.GetProperties();
                foreach (PropertyInfo property in propertys)
                {
                    if (property.CanRead && property.CanWrite)
                    {
                        XmlElement node = doc.CreateElement(property.Name);
                        XmlAttribute value = doc.CreateAttribute("Value");
                        object val = property.GetValue(this, null);
                        // A null value writes no element, so on the next Read that property keeps
                        // its default.
                        if (val != null)
                        {
                            if (val is NodeObject)
                            {
                                value.Value = ((NodeObject)val).Id.ToString();
                                XmlAttribute type1 = doc.CreateAttribute("Module");
                                type1.Value = ((NodeObject)val).GetModule().Name;
                                node.SetAttributeNode(type1);
                            }
                            else
                            {
                                value.Value = val.ToString();
                            }
                            node.SetAttributeNode(value);
                            root.AppendChild(node);
                        }
                    }
                }
                doc.AppendChild(root);
                doc.WriteContentTo(writer);
                writer.Close();
            }
            catch (Exception ex)
            {
                // Failures are passed to ErrorManager.Error and not rethrown.
                ErrorManager.Error(ex);
            }
        }
        /// <summary>
        /// 写数据
        /// </summary>
        public virtual void Write(string strPath)
        {
            // The new path stays in effect for later Read and Write calls.
            this.m_strRelativePath = strPath;
            this.Write();
        }
    }
}
