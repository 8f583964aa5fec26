/*
 * Loads a set of HVAC duct specs from XML and looks up the spec entry that fits a duct's size. The
 * specs are kept in three lists, one each for rectangular, circular and oval ducts, along with a
 * sheet material string. LoadXml builds an instance with XmlSerializer. GetHvacSpecItem picks a
 * list by shape code, then returns the first entry whose size range contains the largest of the
 * four given dimensions. EndJointType is a plain holder for a joint name, a description and four
 * sizes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Pelretec.FrameWork;

namespace Pelretec.PipeTransaction
{
    public class HvacSpec : SerializeConfig
    {
        /// <summary>
        /// These lists have getter-only properties. XmlSerializer fills a getter-only List property
        /// by adding to the instance it already holds, so these initializers must stay in place.
        /// </summary>
        private List<HvacSpecItem> m_lstRectSpec = new List<HvacSpecItem>();
        private List<HvacSpecItem> m_lstCircSpec = new List<HvacSpecItem>();
        private List<HvacSpecItem> m_lstOvalSpec = new List<HvacSpecItem>();
        private String m_strSheetMaterial;

        public List<HvacSpecItem> RectSpecList
        {
            get
            {
                return m_lstRectSpec;
            }
        }
        public List<HvacSpecItem> CircSpecList
        {
            get
            {
                return m_lstCircSpec;
            }
        }
        public List<HvacSpecItem> OvalSpecList
        {
            get
            {
                return m_lstOvalSpec;
            }
        }

        public String SheetMaterial
        {
            get
            {
                return m_strSheetMaterial;
            }
            set
            {
                m_strSheetMaterial = value;  
            }
        }
        /// <summary>
        /// Returns null when the file does not exist, or when opening or deserializing it throws;
        /// in that case the exception is first passed to ErrorManager.Error. Callers must check for
        /// null.
        /// </summary>
        public static HvacSpec LoadXml(string strPathName)
        {
            if (!File.Exists(strPathName))
            {
                return null;
            }
            try
            {
                //实例化一个XMLSerializer对象
                using (Stream stream = new FileStream(strPathName, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer reader = new XmlSerializer(typeof(HvacSpec));
                    return reader.Deserialize(stream) as HvacSpec;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return null;
        }
        /// <summary>
        /// The shape codes are compared exactly and case-sensitively, so any code other than RECT,
        /// CIRC or OVAL returns null.
        /// </summary>
        public HvacSpecItem GetHvacSpecItem(String strShape,double AARR,double BARR,double ALEA, double BLEA)
        {
            List<HvacSpecItem> lstSpecItem;
            if (strShape == "RECT")
            {
                //矩形
                lstSpecItem = RectSpecList;
            }
            else if (strShape == "CIRC")
            {
                //圆形
                lstSpecItem = CircSpecList;
            }
            else if (strShape == "OVAL")
            {
                //椭圆
                lstSpecItem = OvalSpecList;
            }
            else
            {
                return null;
            }
            // For example, AARR 400, BARR 200, ALEA 500 and BLEA 250 give dMax 500, which matches
            // an item with MinSize 450 and MaxSize 600.
            double dMax = Math.Max(Math.Max(AARR, BARR), Math.Max(ALEA, BLEA));
            foreach (HvacSpecItem item in lstSpecItem)
            {
                // Both bounds are inclusive, so when two ranges share a boundary value, the item
                // earlier in the list wins.
                if (dMax >= item.MinSize && dMax <= item.MaxSize)
                {
                    return item;
                }
            }
            // Also returns null for an empty list or a size outside every range.
            return null;
        }
    }
    /// <summary>
    /// Holds values only: Joint and Description start as empty strings, the sizes start at 0, and
    /// SizeV is stored in m_dSize.
    /// </summary>
    public class EndJointType
    {
        private String m_strJoint = "";
        private string m_strDescription = "";
        private double m_dSizeA;
        private double m_dSizeB;
        private double m_dSizeC;
        private double m_dSize;
        public double SizeA
        {
            get
            {
                return m_dSizeA;
            }
            set
            {
                m_dSizeA = value;
            }
        }
        public double SizeB
        {
            get
            {
                return m_dSizeB;
            }
            set
            {
                m_dSizeB = value;
            }
        }

        public double SizeC
        {
            get
            {
                return m_dSizeC;
            }
            set
            {
                m_dSizeC = value;
            }
        }

        public double SizeV
        {
            get
            {
                return m_dSize;
            }
            set
            {
                m_dSize = value;
            }
        }

        public String Joint
        {
            get
            {
                return m_strJoint;
            }
            set
            {
                m_strJoint = value;
            }
        }
        public string Description
        {
            get
            {
                return m_strDescription;
            }
            set
            {
                m_strDescription = value;
            }
        }
    
    }
}
