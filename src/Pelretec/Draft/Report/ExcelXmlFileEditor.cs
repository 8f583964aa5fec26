/*
 * Edits the XML map section of a SpreadsheetML workbook file. The constructor loads the whole file
 * into memory, ClearSchema or Modify change the x2:MapInfo element under Workbook, and Save writes
 * the document back over the same path, so nothing reaches disk until Save runs. Modify builds a
 * fresh XSD for a named root, made of global fields plus one repeating item with child fields.
 * When no schema exists for that root, it adds the XSD with a new Map. Otherwise it swaps the XSD
 * in and walks the existing Map entries, dropping malformed ones and adding back schema elements
 * that surviving entries still point at.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Collections.Generic;

namespace Pelretec.Draft.Report
{
    internal class ExcelXmlFileEditor
    {
        /// <summary>
        /// In-memory workbook tree, set once by Read; every edit works on this tree.
        /// </summary>
        XmlDocument m_Document;
        /// <summary>
        /// Path given to the constructor; the public Save overwrites this same file.
        /// </summary>
        string m_strFileName = "";
        public ExcelXmlFileEditor(string strFileName)
        {
            m_strFileName = strFileName;
            this.Read(strFileName);
        }
        private void Read(string strFileName)
        {
            XmlTextReader r = new XmlTextReader(strFileName);
            // Resolvers are cleared on both the reader and the document, so loading does not fetch
            // external DTDs or entities.
            r.XmlResolver = null;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(r);
            r.Close();
            m_Document = doc;
        }
        public void Save()
        {
            Save(m_strFileName);
        }
        private void Save(string strFile)
        {
            // Output is always UTF-8, whatever encoding the file was read with.
            XmlWriter writer = new XmlTextWriter(strFile, Encoding.UTF8);
            m_Document.Save(writer);
            writer.Close();
        }
        /// <summary>
        /// Removes the whole map section, schemas and maps together; a workbook without one is left
        /// unchanged.
        /// </summary>
        public void ClearSchema()
        {
            XmlDocument doc = m_Document;
            // The element indexer matches qualified names, so this finds MapInfo only when it is
            // written with the x2 prefix.
            XmlElement rootelement = doc["Workbook"];
            XmlElement info = rootelement["x2:MapInfo"];
            if (info != null)
            {
                rootelement.RemoveChild(info);
            }
        }
        public void Modify(string strRooName, IList<string> strGlobalElements, string strItem, IList<string> strElements)
        {
            XmlDocument doc = m_Document;
            // The manager binds x2 and xsd for the XPath queries below, and the same URIs are used
            // when new elements are created.
            XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
            manager.AddNamespace("x2", "http://schemas.microsoft.com/office/excel/2003/xml");
            manager.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");

            string strMapInfo = manager.LookupNamespace("x2");

            XmlElement rootelement = doc["Workbook"];
            XmlElement info = rootelement["x2:MapInfo"];

            // A workbook with no maps gets an empty MapInfo, so the new schema and map have a
            // parent.
            if (info == null)
            {
                info = doc.CreateElement("x2", "MapInfo", strMapInfo);
                info.SetAttribute("HideInactiveListBorder", strMapInfo, "false");

                rootelement.AppendChild(info);
            }

            // An existing schema is found by the name of its top-level element, so each root name
            // maps to one schema.
            string strXPath = string.Format("./x2:Schema/xsd:schema[./xsd:element/@name='{0}']", strRooName);
            XmlElement schema = info.SelectSingleNode(strXPath, manager) as XmlElement;
            if(schema==null)
            {
                string strSchemaID = "Schema";
                // Picks the first unused ID: if Schema1 and Schema2 exist, n stops at 3 and the ID
                // becomes Schema3.
                int n = 1;
                while (info.SelectSingleNode(string.Format("./x2:Schema[@x2:ID='{0}']", strSchemaID + n), manager) != null)
                {
                    n++;
                }
                strSchemaID = strSchemaID + n;
                XmlElement s = CreateSchema(doc, manager, strRooName, strGlobalElements, strItem, strElements);
                schema = doc.CreateElement("x2", "Schema", strMapInfo);
                schema.SetAttribute("ID", strMapInfo, strSchemaID);
                schema.SetAttribute("Namespace", strMapInfo, "");
                schema.AppendChild(s);
                info.AppendChild(schema);

                // The Map ties the root element to the schema through SchemaID; for root Report
                // its ID is Report_R.
                XmlElement mp = doc.CreateElement("x2", "Map", strMapInfo);
                mp.SetAttribute("ID", strMapInfo,strRooName+"_R");
                mp.SetAttribute("SchemaID", strMapInfo, strSchemaID);
                mp.SetAttribute("RootElement", strMapInfo, strRooName);
                info.AppendChild(mp);

                return;
            }
            else
            {
                // The replacement reflects only the caller's element lists. The entry walk below
                // adds back names that existing map entries still reference, so the sheet's
                // bindings keep a target.
                XmlElement s = CreateSchema(doc, manager, strRooName, strGlobalElements, strItem, strElements);

                XmlNode parent = schema.ParentNode;
                // The new xsd:schema takes the old one's place inside its x2:Schema wrapper, which
                // keeps that wrapper's ID and the Map that refers to it.
                parent.ReplaceChild(s, schema);

                XmlElement gsequence = s.SelectSingleNode("./xsd:element/xsd:complexType/xsd:sequence",manager) as XmlElement;
                // The first match is the item's inner sequence, because CreateSchema gives only
                // the item element a complexType.
                XmlElement esequence = s.SelectSingleNode("./xsd:element/xsd:complexType/xsd:sequence/xsd:element/xsd:complexType/xsd:sequence", manager) as XmlElement;
                
                strXPath = string.Format("./x2:Map[@x2:RootElement='{0}']", strRooName);

                XmlElement map = info.SelectSingleNode(strXPath, manager) as XmlElement;

                // Entries are copied to a list first because the handlers may remove an entry from
                // the map, which would disturb enumeration of the live node list.
                List<XmlElement> entryList = new List<XmlElement>();
                foreach (XmlElement e in map.SelectNodes("x2:Entry", manager))
                {
                    entryList.Add(e);
                }
                foreach (XmlElement entry in entryList)
                {
                    // Any Type other than single, including a missing attribute, is handled as a
                    // list entry.
                    string strType = entry.GetAttribute("x2:Type");
                    if("single"==strType)
                    {
                        //处理单个节点类型
                        ModifySingleEntry(entry, map, gsequence, strGlobalElements, manager, doc);
                    }
                    else
                    {
                        //处理列表节点类型
                        ModifyTableEntry(entry, map, esequence, strItem, strElements, manager, doc);
                    }
                }
            }
        }
        /// <summary>
        /// Keeps a single-cell entry only if its XPath has exactly two steps, root and field. For
        /// example, /Report/Title splits into Report and Title, and Title is appended to the global
        /// sequence when the caller's list lacks it.
        /// </summary>
        private void ModifySingleEntry(XmlElement entry, XmlElement map, XmlElement seque, IList<string> strGlobalElements, XmlNamespaceManager manager, XmlDocument doc)
        {
            XmlElement xpath=entry["x2:XPath"];
            if(xpath==null)
            {
                map.RemoveChild(entry);
                return;
            }
            string strXPath = xpath.InnerText;
            string strTmp=strXPath.Trim(' ', '/');
            string[] strs = strTmp.Split('/');
            if(strs.Length!=2)
            {
                map.RemoveChild(entry);
                return;
            }
            string strName = strs[1];
            if(!strGlobalElements.Contains(strName ))
            {
                seque.AppendChild(CreateElement(doc, manager, strName, false, true, true));
            }
        }
        /// <summary>
        /// For a list entry, an XPath such as /Report/Row with item Line is rewritten to
        /// /Report/Line, keeping the first step. Each field's XPath text that is missing from
        /// strElements is appended to the item sequence as an optional string element.
        /// </summary>
        private void ModifyTableEntry(XmlElement entry, XmlElement map, XmlElement seque, string strItem, IList<string> strElements, XmlNamespaceManager manager, XmlDocument doc)
        {
            XmlElement xpath = entry["x2:XPath"];
            if (xpath == null)
            {
                map.RemoveChild(entry);
                return;
            }
            string strXPath = xpath.InnerText;
            string strTmp = strXPath.Trim(' ', '/');
            string[] strs = strTmp.Split('/');
            if (strs.Length != 2)
            {
                map.RemoveChild(entry);
                return;
            }
            if(strs[1]!=strItem)
            {
                xpath.InnerText = string.Format("/{0}/{1}", strs[0], strItem);
            }
            XmlNodeList fieldList = entry.SelectNodes("x2:Field",manager);
            foreach (XmlElement field in fieldList)
            {
                XmlElement x = field["x2:XPath"];
                if (x != null)
                {
                    string str = x.InnerText;
                    if (!string.IsNullOrEmpty(str) && !strElements.Contains(str))
                    {
                        seque.AppendChild(CreateElement(doc, manager, str, true, true, true));
                    }
                }
                
            }
        }
        /// <summary>
        /// Builds xsd:schema, then the root element, then a complexType sequence. The sequence
        /// holds each global element as a required string, then the item element (minOccurs 0,
        /// maxOccurs unbounded), whose own optional sequence holds each field as an optional
        /// string.
        /// </summary>
        private XmlElement CreateSchema(XmlDocument doc, XmlNamespaceManager manager, string strRooName, IList<string> strGlobalElements, string strItem, IList<string> strElements)
        {

            XmlElement schema = doc.CreateElement("xsd", "schema", manager.LookupNamespace("xsd"));

            XmlElement root = CreateElement(doc, manager, strRooName);

            XmlElement complextype = doc.CreateElement("xsd", "complexType", manager.LookupNamespace("xsd"));
            XmlElement sequence = doc.CreateElement("xsd", "sequence", manager.LookupNamespace("xsd"));

            foreach (string item in strGlobalElements)
            {
                XmlElement element = CreateElement(doc, manager, item, false,true,true);
                sequence.AppendChild(element);
            }

            XmlElement itemElement = CreateElement(doc, manager, strItem, true,false,true);
            itemElement.SetAttribute("maxOccurs", "unbounded");
            XmlElement itemType = doc.CreateElement("xsd", "complexType", manager.LookupNamespace("xsd"));
            XmlElement itemSequence = doc.CreateElement("xsd", "sequence", manager.LookupNamespace("xsd"));
            itemSequence.SetAttribute("minOccurs", "0");

            foreach (string item in strElements)
            {
                itemSequence.AppendChild(CreateElement(doc, manager, item,true,true,true));
            }

            itemType.AppendChild(itemSequence);
            itemElement.AppendChild(itemType);
            sequence.AppendChild(itemElement);

            complextype.AppendChild(sequence);
            root.AppendChild(complextype);
            schema.AppendChild(root);

            return schema;
        }
        /// <summary>
        /// Builds an xsd:attribute named strName; the short overload adds both type xsd:string and
        /// form unqualified.
        /// </summary>
        private XmlElement CreateProperty(XmlDocument doc, XmlNamespaceManager manager, string strName)
        {
            return this.CreateProperty(doc, manager, strName, true, true);
        }
        private XmlElement CreateProperty(XmlDocument doc, XmlNamespaceManager manager, string strName,bool bAddType,bool bAddForm)
        {
            XmlElement element = doc.CreateElement("xsd", "attribute", manager.LookupNamespace("xsd"));
            element.SetAttribute("name", strName);
            if(bAddType)
            {
                element.SetAttribute("type", "xsd:string");
            }
            if(bAddForm)
            {
                element.SetAttribute("form", "unqualified");
            }
            
            return element;
        }
        private XmlElement CreateElement(XmlDocument doc, XmlNamespaceManager manager, string strName)
        {
            return this.CreateElement(doc, manager, strName, false,false, false);
        }
        /// <summary>
        /// Every element is nillable; the flags add type xsd:string, form unqualified and minOccurs
        /// 0. The three-argument overload therefore gives only name and nillable, which is how the
        /// schema root is built.
        /// </summary>
        private XmlElement CreateElement(XmlDocument doc, XmlNamespaceManager manager, string strName,bool bMinOcc,bool bAddType,bool bAddForm)
        {
            XmlElement element = doc.CreateElement("xsd", "element", manager.LookupNamespace("xsd"));
            element.SetAttribute("nillable", "true");
            element.SetAttribute("name", strName);
            if(bAddType)
            {
                element.SetAttribute("type", "xsd:string");
            }
            if(bAddForm)
            {
                element.SetAttribute("form", "unqualified");
            }
            if(bMinOcc)
            {
                element.SetAttribute("minOccurs", "0");
            }
            return element;
        }
    }
}
