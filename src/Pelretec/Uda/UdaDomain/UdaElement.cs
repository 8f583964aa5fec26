/*
 * Defines a node of type UDA that describes one user-defined attribute. It holds the attribute's
 * name, data type, length limits, units, default value and report text. It also holds lists of the
 * element types and referenced nodes the attribute relates to. Display name, description and
 * category attributes set how each property appears in a property grid, and the two list
 * properties use converters to show their contents as text. GetEleList turns the element-type list
 * into plain type names, expanding the ALLP entry.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using System.ComponentModel;
using Pelretec.Converters;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork.ClassRelation;

namespace Pelretec.Uda.UdaDomain
{
    public class UdaElement : NodeObject
    {
        protected string m_strDescription;
        protected string m_strUdName;
        protected string m_strUtype;
        /// <summary>
        /// Defaults: minimum length 3, and count or maximum length 1.
        /// </summary>
        protected double m_dAblength=3;
        protected double m_dULength=1;
        protected StdArrayList m_Elelist = new StdArrayList();

        public override string Type
        {
            get
            {
                return "UDA";
            }

            // Writes are discarded, so Type reads "UDA" whatever a caller or loader assigns.
            set
            {
            }
        }

        [DisplayName("描述")]
        [Description("描述")]
        [Category("基本属性")]
        public virtual string Description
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

        [DisplayName("自定义属性名字")]
        [Description("自定义属性名字")]
        [Category("属性")]
        public string UdName
        {
            get
            {
                return m_strUdName;
            }
            set
            {
                m_strUdName = value;
            }
        }

        [Category("属性")]
        [DisplayName("最小长度")]
        [Description("自定义属性字符的最小长度")]
        public double Ablength
        {
            get
            {
                return m_dAblength;
            }
            set
            {
                m_dAblength = value;
            }
        }

        [DisplayName("类型")]
        [Description("自定义属性的数据类型")]
        [Category("属性")]
        public string Utype
        {
            get
            {
                return m_strUtype;
            }
            set
            {
                m_strUtype = value;
            }
        }

        [Description("自定义属性的数组的个数或者字符允许的最大长度")]
        [Category("属性")]
        [DisplayName("个数")]
        public double Ulength
        {
            get
            {
                return m_dULength;
            }
            set
            {
                m_dULength = value;
            }
        }

        private string m_strRPTX;
        [Description("报告文本")]
        [Category("属性")]
        [DisplayName("报告文本")]
        public string Rptxt
        {
            
            get
            {
                return m_strRPTX;
            }
            set
            {
                m_strRPTX = value;
            }
        }

        [DisplayName("元素类型")]
        [Description("元素类型")]
        [TypeConverter(typeof(PDMSStringArrayListConverter))]
        [Category("属性")]
        public StdArrayList Elelist
        {
            get
            {
                return m_Elelist;
            }
            set
            {
                m_Elelist = value;
            }
        }

        public IList<string> GetEleList()
        {
            List<string> result = new List<string>();
            foreach (string v in Elelist)
            {
                if (string.IsNullOrEmpty(v)) continue;
                // ALLP, in any letter case, is replaced by every child node type
                // ClassRelationManager lists for BRAN. Other entries are kept as written, null or
                // empty ones are skipped, and duplicates are not removed. Example: ["ALLP", "",
                // "VALV"] gives BRAN's child types followed by "VALV".
                if (v.ToUpper() == "ALLP")
                {
                    var temp = ClassRelationManager.Instance.QueryChildNodeTypes("BRAN");
                    result.AddRange(temp);
                }
                else result.Add(v);
            }
            return result;
        }

        [Category("属性")]
        [Description("自定义属性单位")]
        [DisplayName("单位")]
        public string Uunits
        {
            get
            {
                return m_strUUNIT;
            }
            set
            {
                m_strUUNIT = value;
            }
        }

        /// <summary>
        /// Units default to the text "NONE" rather than null.
        /// </summary>
        protected string m_strUUNIT = "NONE";

        protected StdArrayList m_RefList = new StdArrayList();
        /// <summary>
        /// Shown through an ID-list converter, while Elelist uses a string-list converter.
        /// </summary>
        [TypeConverter(typeof(PDMSIdArrayListConverter))]
        [Category("属性")]
        [DisplayName("引用节点集")]
        [Description("引用节点集")]
        public StdArrayList Reflist
        {
            get
            {
                return m_RefList;
            }
            set
            {
                m_RefList = value;
            }
        }

        /// <summary>
        /// The default value starts as an empty string rather than null.
        /// </summary>
        private string m_strDFLT="";
        [DisplayName("默认值")]
        [Category("属性")]
        [Description("默认值")]
        public string Dflt
        {
            get
            {
                return m_strDFLT;
            }
            set
            {
                m_strDFLT = value;
            }
        }

    }
}
