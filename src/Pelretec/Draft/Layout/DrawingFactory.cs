/*
 * Builds a drawing panel tree from an XML layout. ReadLayoutDoc loads the file.
 * CreateDrawingFromXml walks child elements recursively, and CreateElement maps the known panel
 * tag names to panel types while passing every other name to the ICellFactory. SetElementAttribute
 * copies each attribute into the writable property of the same name via reflection and
 * TypeDescriptor conversion. AddChild then attaches the element to its parent and applies
 * "ParentType.Property" attributes, of which only Canvas Left, Right, Top and Bottom have an
 * effect.
 */
using System;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Reflection;
using Pelretec.Draft.DraftCommon;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.Layout
{
    /// <summary>
    /// 图纸图元的建立工厂
    /// </summary>
    public static class DrawingFactory
    {
        /// <summary>
        /// 根据设计说明、图元创建工厂生成图纸
        /// </summary>
        /// <param name="spec">设计说明</param>
        /// <param name="factory">图元创建工厂</param>
        /// <returns>创建的图纸</returns>
        public static Panel CreateDrawing(DraftSpec spec,ICellFactory factory)
        {
            return new Panel();
        }

        /// <summary>
        /// 从XML文件读取放置模板（或样本）
        /// </summary>
        /// <param name="strFile">路径和文件名</param>
        /// <returns>读取的XML文档</returns>
        static XmlDocument ReadLayoutDoc(string strFile)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver set, external resources referenced by the document are not
                // fetched while it loads.
                doc.XmlResolver = null;

                StreamReader reader = new StreamReader(strFile);

                doc.Load(reader);

                return doc;
            }
            catch (System.Exception err)
            {
                // Any failure, whether opening or parsing the file, is rethrown as a plain
                // Exception that carries only the original message plus the file name.
                throw new System.Exception(
                    "加载给定的图纸布局配置文件失败！\n"
                    + "文件：\"" + strFile + "\"\n"
                    + "信息：" + err.Message);
            }
        }

        /// <summary>
        /// 从XML创建图纸
        /// </summary>
        /// <param name="parent">图纸</param>
        /// <param name="root">XML文档</param>
        static void CreateDrawingFromXml(Panel parent, XmlElement root, ICellFactory factory)
        {
            //如果此元素不具有子节点，则直接返回
            if (!root.HasChildNodes)
                return;

            // Only element nodes are processed. Text and comment nodes are skipped, and an element
            // the factory returns null for is dropped together with its whole subtree.
            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement childXmlEle = node as XmlElement;
                if (childXmlEle != null)
                {
                    Element childElem = CreateElement(childXmlEle, factory);
                    if (childElem != null)
                    {
                        AddChild(parent, childElem, childXmlEle);
                        // Each child is added to its parent before its own children are built, and
                        // only Panel children are descended into.
                        if (childElem is Panel)
                        {
                            CreateDrawingFromXml((Panel)childElem, childXmlEle, factory);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 将子节点添加到对象中
        /// </summary>
        private static void AddChild(Panel parent, Element childElem, XmlElement childXmlEle)
        {
            parent.Children.Add(childElem);
            foreach (XmlAttribute attr in childXmlEle.Attributes)
            {
                // For example, "Canvas.Left" splits into "Canvas" and "Left". Names with no dot or
                // with more than one dot are ignored here. SetElementAttribute also ignores these
                // dotted names, because no property has such a name.
                string[] strArray = attr.Name.Split('.');
                if (strArray.Length == 2)
                {
                    // The prefix must equal the parent's runtime type name exactly, so a parent
                    // derived from Canvas does not pick up "Canvas.*" attributes.
                    if (strArray[0] == parent.GetType().Name)
                    {
                        HandleAttribute(parent, childElem, strArray[1], attr.Value);
                    }
                }
            }
        }

        private static void HandleAttribute(Panel panel, Element childElem, string strAttrName, string strValue)
        {
            if (panel is Canvas)
            {
                if (strAttrName == "Left")
                {
                    // double.Parse throws on text that is not a number, and nothing here catches
                    // it, so the whole build stops.
                    Canvas.SetLeft(childElem, double.Parse(strValue));
                }
                else if (strAttrName == "Right")
                {
                    Canvas.SetRight(childElem, double.Parse(strValue));
                }
                else if (strAttrName == "Top")
                {
                    Canvas.SetTop(childElem, double.Parse(strValue));
                }
                else if (strAttrName == "Bottom")
                {
                    Canvas.SetBottom(childElem, double.Parse(strValue));
                }
            }
        }

        /// <summary>
        /// 创建子节点
        /// </summary>
        private static Element CreateElement(XmlElement element, ICellFactory factory)
        {
            Element childElem = null;
            // Tag names are case-sensitive, and any name not listed here is treated as a cell key.
            switch (element.Name)
            {
                case "Canvas":
                    childElem = new Canvas();
                    break;

                case "StackPanel":
                    childElem = new StackPanel();
                    break;

                case "DockPanel":
                    childElem = new DockPanel();
                    break;

                case "Grid":
                    childElem = new Grid();
                    break;

                case "WrapPanel":
                    childElem = new WrapPanel();
                    break;

                default:
                    childElem = factory.CreateCell(element.Name);
                    break;
            }
            if (childElem != null)
            {
                SetElementAttribute(childElem, element);
                return childElem;
            }
            return null;
        }

        /// <summary>
        /// 设置节点属性
        /// </summary>
        private static void SetElementAttribute(Element element, XmlElement xmlEle)
        {
            Type type = element.GetType();

            foreach (XmlAttribute attr in xmlEle.Attributes)
            {
                // The lookup is a case-sensitive match on public properties. Attributes with no
                // matching property, or with a read-only one, are skipped without any error.
                PropertyInfo info = type.GetProperty(attr.Name);
                if (info != null && info.CanWrite)
                {
                   info.SetValue(element,
                               ChangeTypeFromString(attr.Value, info.PropertyType), null);
                }
            }
        }

        private static object ChangeTypeFromString(string input, Type type)
        {
            // The type's TypeDescriptor converter parses the text. For example, "True" becomes a
            // bool, "12.5" a double, and an enum member name that enum's value. Text that does not
            // convert throws and stops the build.
            return TypeDescriptor.GetConverter(type).ConvertFromString(input);
        }
    }
}
