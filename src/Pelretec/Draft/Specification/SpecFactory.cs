/*
 * Builds a BaseNode tree from a specification XML file by reflection. Each element name selects a
 * class in Pelretec.Draft.Specification, and each attribute is set on the property of the same
 * name. Each child element is built recursively and handed to its parent's AddSub. Bad attributes
 * are logged through ErrorManager and skipped, while an element whose class cannot be created
 * throws.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;
using System.ComponentModel;

namespace Pelretec.Draft.Specification
{
    /// <summary>
    /// 定义实体对象数据节点的工厂类。
    /// </summary>
    public static class SpecFactory
    {
        /// <summary>
        /// The field is shared across calls, so calling CreateNode(XmlElement) directly reports the
        /// file last loaded by CreateNode(string).
        /// </summary>
        private static string ms_currentSpecFile;  // 记录当前搜索的文件，报错时需要.
        private static string MakeName(string strName)
        {
            return strName;
        }

        /// <summary>
        /// 通过指定文件创建树。
        /// </summary>
        /// <param name="strFile"></param>
        /// <returns></returns>
        public static BaseNode CreateNode(string strFile)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources referenced by the file are not fetched while
            // loading.
            doc.XmlResolver = null;
            using (StreamReader sr = new StreamReader(strFile))
            {
                doc.Load(sr);
            }
            ms_currentSpecFile = strFile;
            return CreateNode(doc.DocumentElement);
        }

        /// <summary>
        /// 通过XMLNode创建一个对象。
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static BaseNode CreateNode(XmlElement element)
        {
            string strName = "Pelretec.Draft.Specification." + MakeName(element.Name);
            // The element name must match a class in the executing assembly; an unknown name gives
            // null and throws below, naming the class.
            BaseNode node = Assembly.GetExecutingAssembly().CreateInstance(strName) as BaseNode;
            if (node == null)
            {
                throw new Exception("无法创建域对象" + strName);
            }
            else
            {
                PropertyInfo propInfo;
                foreach (XmlAttribute attr in element.Attributes)
                {
                    //# Attribute值要指定到DataANode的属性上。
                    propInfo = node.GetType().GetProperty(MakeName(attr.Name));
                    if (propInfo == null || !propInfo.CanWrite)
                    {
                        ErrorManager.Error(string.Format("SpecFactory.CreateNode: 域对象'{0}'应实现可写public属性'{1}' 在文件'{2}'.", node.GetType().FullName,
                        MakeName(attr.Name), ms_currentSpecFile));
                    }
                    else
                    {
                        try
                        {
                            object objValue = null;

                            // Double properties go through GetDouble, so empty text and infinity
                            // markers are accepted. Other types use their TypeConverter, and a
                            // conversion error is logged and leaves that property unset.
                            if (propInfo.PropertyType == typeof(double)) //解决无穷大不能识别的问题。
                            {
                                objValue = GetDouble(attr.Value);
                            }
                            else
                            {
                                TypeConverter converter = TypeDescriptor.GetConverter(propInfo.PropertyType);
                                XmlTextConvert.ConvertFromXmlValueString(attr.Value);
                                objValue = converter.ConvertFromString(attr.Value);
                            }
                            propInfo.GetSetMethod().Invoke(node, new object[] { objValue });
                        }
                        catch (Exception exc)
                        {
                            ErrorManager.Error(exc);
                        }
                    }
                }

                if (element.HasChildNodes)
                {
                    BaseNode childNode;
                    foreach (XmlNode child in element.ChildNodes)
                    {
                        // Text, comment and other non-element children are skipped.
                        if (child is XmlElement)
                        {
                            childNode = CreateNode(child as XmlElement);
                            node.AddSub(childNode);
                        }
                    }
                }
            }

            return node;
        }

        /// <summary>
        /// 从字符串中获取Double。
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private static object GetDouble(string strValue)
        {
            // Null or empty text gives NaN. Text that does not parse and holds neither infinity
            // marker gives 0, because TryParse writes 0 on failure. The positive and negative
            // markers give double.MaxValue and double.MinValue.
            if (strValue == null || strValue == "")
            {
                return double.NaN;
            }
            double dValue = double.NaN;
            if (!Double.TryParse(strValue, out dValue))
            {
                if (strValue.IndexOf("正无穷") >= 0)
                {
                    dValue = double.MaxValue;
                }
                else if (strValue.IndexOf("负无穷") >= 0)
                {
                    dValue = double.MinValue;
                }
            }
            return dValue;
        }
    }
}
