/*
 * PraseExcel loads the file with XmlDocument, checks that the root is Workbook, and has CreateTag
 * build the tree recursively. CreateTag takes each element's class from GetTagType's name map,
 * keeps its text and raw attributes on the tag, and passes attribute values to matching properties
 * through SetProperty. Attach is called once the whole tree is built. SaveAsXML writes
 * Workbook.ToXml as UTF-8, and OpenExcelAsXls saves through it before opening.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace Pelretec.Excel
{
    /// <summary>
    /// 读写Excel XML（SpreadsheetML）文件：把文件读成以Workbook为根的节点树，
    /// 把Workbook写回文件，并用系统关联的程序（Excel）打开文件。
    /// 节点按元素名找到同名的Tag子类（找不到时为通用的Tag），属性按名称写入同名的属性。
    /// </summary>
    public static class ExcelXmlDocument
    {
        /// <summary>
        /// 元素名到节点类型
        /// </summary>
        private static Dictionary<string, Type> s_mapNameToType;

        /// <summary>
        /// 解析Excel XML文件
        /// </summary>
        /// <param name="strFilePath">文件路径</param>
        /// <returns>解析得到的工作簿；文件不存在或不是Excel XML文件时返回<c>null</c></returns>
        public static Workbook PraseExcel(string strFilePath)
        {
            // Load, parse and cast errors are all reported to ErrorManager and turn into a null
            // result.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(strFilePath);
                XmlElement root = doc.DocumentElement;
                // Only the local name is checked, so the root's prefix does not matter.
                if (root == null || root.LocalName != "Workbook")
                {
                    return null;
                }
                Workbook workbook = CreateTag(root) as Workbook;
                // Attach runs once, on the finished tree.
                workbook.Attach();
                return workbook;
            }
            catch (Exception ex)
            {
                Pelretec.ErrorManager.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 把工作簿保存为Excel XML文件
        /// </summary>
        public static void SaveAsXML(Workbook workbook, string strFilePath)
        {
            // UTF8Encoding(false) writes no byte-order mark; an existing file is overwritten.
            File.WriteAllText(strFilePath, workbook.ToXml(), new UTF8Encoding(false));
        }

        /// <summary>
        /// 用系统关联的程序（Excel）打开文件
        /// </summary>
        /// <returns>是否打开</returns>
        public static bool OpenExcel(string strFilePath)
        {
            try
            {
                // The file itself is started, so the program associated with its extension opens
                // it; a failure is reported and gives false.
                System.Diagnostics.Process.Start(strFilePath);
                return true;
            }
            catch (Exception ex)
            {
                Pelretec.ErrorManager.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 把工作簿另存为扩展名为.xls的文件（与strFilePath同名），再用Excel打开，
        /// 使文件作为工作簿而不是作为XML文件打开
        /// </summary>
        /// <returns>是否打开；没有能打开.xls文件的程序时返回false</returns>
        public static bool OpenExcelAsXls(string strFilePath, Workbook workbook)
        {
            // E.g. report.xml becomes report.xls in the same folder; a path without an extension
            // gets .xls added, and an existing .xls is overwritten.
            string strXlsPath = Path.ChangeExtension(strFilePath, ".xls");
            SaveAsXML(workbook, strXlsPath);
            return OpenExcel(strXlsPath);
        }

        /// <summary>
        /// 由xml元素创建节点及其子节点
        /// </summary>
        private static Tag CreateTag(XmlElement element)
        {
            Type type = GetTagType(element.LocalName);
            // The true argument allows a non-public parameterless constructor; a name with no
            // matching class gives a plain Tag.
            Tag tag = type == null ? new Tag() : (Tag)Activator.CreateInstance(type, true);
            // The qualified name with its prefix (e.g. ss:Cell) replaces the name the constructor
            // set, so output repeats the element name as read.
            tag.TagName = element.Name;

            // Only element children count; text, comment and whitespace nodes leave bHasElement
            // false.
            bool bHasElement = false;
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node is XmlElement)
                {
                    bHasElement = true;
                    break;
                }
            }

            // Text goes in before the attributes: Data re-infers its type from its text, and the
            // file's own ss:Type then wins.
            PropertyInfo textProperty = tag.GetType().GetProperty("Text");
            if (tag is Data)
            {
                (tag as Data).Text = element.InnerText;
                // With element children the inner markup is also kept in AllText, since a Data tag
                // gets no sub-tags.
                if (bHasElement)
                {
                    (tag as Data).AllText = element.InnerXml;
                }
            }
            else if (!bHasElement)
            {
                // A tag with a writable string Text property receives the text there; otherwise
                // non-empty text goes to InnerText, which Tag.ToXML writes back.
                if (textProperty != null && textProperty.CanWrite && textProperty.PropertyType == typeof(string))
                {
                    textProperty.SetValue(tag, element.InnerText, null);
                }
                else if (element.InnerText != string.Empty)
                {
                    tag.InnerText = element.InnerText;
                }
            }

            StringBuilder sbProperties = new StringBuilder();
            foreach (XmlAttribute attribute in element.Attributes)
            {
                // Every attribute, namespace declarations included, is kept escaped in
                // RawProperties so Tag.ToXML can write it back; e.g. ss:Name="a&b" is kept as
                // ss:Name="a&amp;b".
                sbProperties.AppendFormat(" {0}=\"{1}\"", attribute.Name, Tag.ConvertToXmlValueString(attribute.Value));
                if (attribute.Prefix != "xmlns" && attribute.Name != "xmlns")
                {
                    // Non-namespace attributes also set the property named by their local name,
                    // e.g. ss:Index sets Index.
                    SetProperty(tag, attribute.LocalName, attribute.Value);
                }
            }
            tag.RawProperties = sbProperties.ToString();

            // Children of a Data element are not parsed into tags; they exist only in AllText.
            if (bHasElement && !(tag is Data))
            {
                foreach (XmlNode node in element.ChildNodes)
                {
                    if (node is XmlElement)
                    {
                        tag.AddSubTag(CreateTag(node as XmlElement));
                    }
                }
            }
            return tag;
        }

        /// <summary>
        /// 把属性值写入节点的同名属性（名称不分大小写）；没有同名属性或值不能转换时不写
        /// </summary>
        private static void SetProperty(Tag tag, string strName, string strValue)
        {
            // Matching ignores case, so an attribute named Index also matches a property named
            // INDEX.
            PropertyInfo property = tag.GetType().GetProperty(strName,
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            // Read-only properties and indexers are left alone.
            if (property == null || !property.CanWrite || property.GetIndexParameters().Length > 0)
            {
                return;
            }
            Type type = property.PropertyType;
            object value = null;
            try
            {
                if (type == typeof(string))
                {
                    value = strValue;
                }
                else if (type == typeof(bool))
                {
                    // The value is trimmed and lowercased, so 1 or true in any case gives true and
                    // any other text gives false; a bool conversion never fails.
                    string strLower = strValue.Trim().ToLower();
                    value = strLower == "1" || strLower == "true";
                }
                else if (type.IsEnum)
                {
                    // An unknown enum name throws ArgumentException, which is caught below.
                    value = Enum.Parse(type, strValue.Trim(), true);
                }
                else if (type == typeof(ulong) || type == typeof(int) || type == typeof(double))
                {
                    // InvariantCulture makes 1.5 parse as one and a half whatever the machine's
                    // locale.
                    value = Convert.ChangeType(strValue.Trim(), type, CultureInfo.InvariantCulture);
                }
            }
            catch (FormatException)
            {
                // A failed conversion leaves value null, so the property keeps its current value.
                value = null;
            }
            catch (ArgumentException)
            {
                value = null;
            }
            catch (OverflowException)
            {
                value = null;
            }
            // Value is also null for property types not handled above, such as float or long, so
            // those are never written.
            if (value != null)
            {
                property.SetValue(tag, value, null);
            }
        }

        /// <summary>
        /// 由元素名（不带前缀）找节点类型：先按名称找，再不分大小写找（如xsd的element、sequence）
        /// </summary>
        private static Type GetTagType(string strLocalName)
        {
            // The map is built on the first call and reused for every later lookup.
            if (s_mapNameToType == null)
            {
                Dictionary<string, Type> map = new Dictionary<string, Type>();
                foreach (Type type in typeof(Tag).Assembly.GetTypes())
                {
                    // Candidates are concrete Tag subclasses in a namespace starting with
                    // Pelretec.Excel, Mapping included, that have a parameterless constructor of
                    // any visibility; both CreateTag and the next lines build them without
                    // arguments.
                    if (!type.IsSubclassOf(typeof(Tag)) || type.IsAbstract || type.Namespace == null
                        || !type.Namespace.StartsWith("Pelretec.Excel")
                        || type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                            null, Type.EmptyTypes, null) == null)
                    {
                        continue;
                    }
                    map[type.Name] = type;
                    // Classes named apart from their element (AutoFilterAnd is "And") give the
                    // element name to the base constructor.
                    Tag tag = (Tag)Activator.CreateInstance(type, true);
                    // An extra name never replaces a key already present, but a later class name
                    // can replace it; e.g. MapInfo also gets the key x2:MapInfo.
                    if (tag.TagName != type.Name && !map.ContainsKey(tag.TagName))
                    {
                        map[tag.TagName] = type;
                    }
                }
                s_mapNameToType = map;
            }
            Type tagType;
            // Exact match first, against class names and constructor-given names.
            if (s_mapNameToType.TryGetValue(strLocalName, out tagType))
            {
                return tagType;
            }
            // Then a linear, case-insensitive scan; e.g. an element named element finds a key
            // Element, and the first such key in the map's order wins.
            foreach (KeyValuePair<string, Type> pair in s_mapNameToType)
            {
                if (string.Compare(pair.Key, strLocalName, true, CultureInfo.InvariantCulture) == 0)
                {
                    return pair.Value;
                }
            }
            // Null makes CreateTag fall back to a plain Tag.
            return null;
        }
    }
}
