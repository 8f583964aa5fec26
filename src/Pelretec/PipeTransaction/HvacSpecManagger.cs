/*
 * Provides one shared access point to HVAC specs stored as XML files in a Specs folder under the
 * Pelretec path. The spec name comes from the application's active object: a branch under an HVAC,
 * or a component of such a branch, supplies the branch's Dscode, and anything else falls back to
 * TUTORIAL. ActiveHvacSpec loads that file on every access, and GetHvacSpecItem picks the first
 * matching size-range row from it for a shape. Save writes a spec file and records its name in
 * SpecList.xml, which GetCurrentSpecList reads back, while GetEndJointType reads joint dimensions
 * from HvacUI.xml.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Pelretec.FrameWork;
using Pelretec.HvacTransaction;
using Pelretec.Design;
using Pelretec.Design.Pipe;

namespace Pelretec.PipeTransaction
{
    public class HvacSpecManagger
    {
        /// <summary>
        /// Runs once before the class is first used, so Instance always hands out the same object
        /// and the private constructor cannot be reached from outside.
        /// </summary>
        static HvacSpecManagger()
        {
            m_instance = new HvacSpecManagger();
        }
        private HvacSpecManagger()
        {
            m_strSpecSavePath = DefaultDate.PelretecPath + "\\Config\\HVAC\\Specs\\";
        }

        public static HvacSpecManagger Instance
        {
            get { return m_instance; }
        }

        private static readonly HvacSpecManagger m_instance;

        private string m_strSpecSavePath;
        public string SpecSavePath
        {
            get { return m_strSpecSavePath; }
        }

        /// <summary>
        /// Returns null when there is no active spec, when the upper-cased shape is not RECT, CIRC
        /// or OVAL, or when no row's range holds the size; a null strShape throws on ToUpper.
        /// </summary>
        public HvacSpecItem GetHvacSpecItem(string strShape, double AARR, double BARR, double ALEA, double BLEA)
        {
            strShape = strShape.ToUpper();

            HvacSpec activeSpec = ActiveHvacSpec;
            if (activeSpec == null)
            {
                return null;
            }
            List<HvacSpecItem> specList;
            if (strShape == "RECT")
            {
                specList = activeSpec.RectSpecList;
            }
            else if (strShape == "CIRC")
            {
                specList = activeSpec.CircSpecList;
            }
            else if (strShape == "OVAL")
            {
                specList = activeSpec.OvalSpecList;
            }
            else
                return null;

            // Example: AARR 400, BARR 300, ALEA 500, BLEA 250 gives size 500. Both bounds are
            // inclusive and the first row in list order wins, so when two ranges share 500 as a
            // boundary the earlier row is chosen.
            double size = Math.Max(Math.Max(AARR, BARR), Math.Max(ALEA, BLEA));

            foreach (HvacSpecItem item in specList)
            {
                if (size >= item.MinSize && size <= item.MaxSize)
                {
                    return item;
                }
            }

            return null;
        }

        public string ActiveHvacSpecName
        {
            get
            {
                NodeObject refNode = Application.Instance().ActiveObject;

                if (refNode == null) return "TUTORIAL";


                // For a component, its owner is read as the Branch, so the spec follows that
                // branch's Dscode when the branch's owner is an HVAC.
                if (refNode.Type == PdmsTypeManager.BRAN && refNode.Owner.Type == PdmsTypeManager.HVAC)
                {
                    return (refNode as Branch).Dscode;
                }
                else if (refNode is PipeComponent && refNode.Owner.Owner.Type == PdmsTypeManager.HVAC)
                {
                    return (refNode.Owner as Branch).Dscode;
                }
                else
                    return "TUTORIAL";
            }
        }

        public HvacSpec ActiveHvacSpec
        {
            get
            {
                return GetHvacSpec(ActiveHvacSpecName);
            }
        }

        public HvacSpec GetHvacSpec(string specName)
        {
            return HvacSpec.LoadXml(SpecSavePath + specName + ".xml");
        }


        /// <summary>
        /// Returns false without touching SpecList.xml when the spec file cannot be written. The
        /// Contains check keeps a name from being listed twice. The load below is not guarded,
        /// while GetCurrentSpecList reports errors and returns an empty list, so a missing
        /// SpecList.xml makes Save throw after the spec file is already written.
        /// </summary>
        public bool Save(HvacSpec newSpec, string fileName)
        {
            if (!newSpec.SaveXml(SpecSavePath + fileName + ".xml"))
            {
                return false;
            }
            // A new spec is added to SpecList.xml, from which the spec lists are filled.
            if (!GetCurrentSpecList().Contains(fileName))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(m_strSpecSavePath + "SpecList.xml");
                doc.DocumentElement.AppendChild(doc.CreateElement("Spec")).InnerText = fileName;
                doc.Save(m_strSpecSavePath + "SpecList.xml");
            }
            return true;
        }

        /// <summary>
        /// Each child element of the SpecList.xml root contributes one name. On any exception the
        /// error goes to ErrorManager and the names gathered so far are returned, which is an empty
        /// list when the file cannot be loaded.
        /// </summary>
        public List<string> GetCurrentSpecList()
        {
            List<string> strList = new List<string>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(m_strSpecSavePath + "SpecList.xml");

                XmlNodeList xmlList = doc.DocumentElement.ChildNodes;
                foreach (XmlNode xmlNode in xmlList)
                {
                    strList.Add(xmlNode.InnerXml);
                }
                return strList;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                return strList;
            }
        }

        /// <summary>
        /// Reads HvacUI.xml on every call and scans the children of JointType; the first node whose
        /// NAME equals the trimmed, upper-cased typeName fills the result. With no match, the newly
        /// constructed EndJointType is returned unchanged. A matching node that lacks any of the
        /// attributes read, or holds a non-numeric size, throws.
        /// </summary>
        public EndJointType GetEndJointType(string typeName)
        {
            EndJointType type = new EndJointType();
            XmlDocument doc = new XmlDocument();
            doc.Load(DefaultDate.PelretecPath + "\\Config\\HVAC\\HvacUI.xml");
            XmlNodeList EndJointNodes = doc.DocumentElement.SelectNodes("JointType/*"); //接头类型节点集
            foreach (XmlNode node in EndJointNodes) //选择接头类型节点
            {
                if (node.Attributes["NAME"].Value == typeName.Trim().ToUpper())
                {
                    type.SizeA = double.Parse(node.Attributes["SIZEA"].Value);
                    type.SizeB = double.Parse(node.Attributes["SIZEB"].Value);
                    type.SizeC = double.Parse(node.Attributes["SIZEC"].Value);
                    type.SizeV = double.Parse(node.Attributes["VAL"].Value);
                    type.Joint = node.Attributes["JNT"].Value;
                    type.Description = node.Attributes["DESC"].Value;
                    break;
                }
            }
            return type;
        }


    }
}
