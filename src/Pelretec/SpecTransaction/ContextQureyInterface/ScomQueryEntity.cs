/*
 * Three plain data holders for query results. ScomQueryEntity carries an id, item, type, four
 * end-type strings and a context key; StandardQueryEntity carries an id, standard name, item name
 * and number; LabelQueryEntity carries an id, result and reference labels and a reference type.
 * None of them has a constructor or logic, so callers build each one by assigning properties one
 * at a time, and every setter stores its value unchanged.
 */
using System;

namespace Pelretec.SpecTransaction.ContextQureyInterface
{
    /// <summary>
    /// 元件查询实体类:此类的属性与数据库元件(scom)表相对应
    /// </summary>
    public class ScomQueryEntity
    {
        /// <summary>
        /// Id has no initializer, so it stays 0 until set, and an unset entity cannot be told apart
        /// from one whose id really is 0.
        /// </summary>
        private int m_id;
        /// <summary>
        /// Every string field of this class defaults to the four-letter text "NULL", not to a null
        /// reference. A property that was never assigned reads back as that text, so a check
        /// against null will not detect an unset value.
        /// </summary>
        private string m_strItem = "NULL";
        private string m_strType = "NULL";
        private string m_strEtFirst = "NULL";
        private string m_strEtSecond = "NULL";
        private string m_strEtThird = "NULL";
        private string m_strEtFourth = "NULL";
        private string m_strContextKey = "NULL";

        #region Property
        /// <summary>
        /// Id(int)
        /// </summary>
        public int Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        /// <summary>
        /// Item(string)
        /// </summary>
        public string Item
        {
            get
            {
                return m_strItem;
            }
            set
            {
                m_strItem = value;
            }
        }

        /// <summary>
        /// Type(string)
        /// </summary>
        public string Type
        {
            get
            {
                return m_strType;
            }
            set
            {
                m_strType = value;
            }
        }

        /// <summary>
        /// EtFirst(string)
        /// </summary>
        public string EtFirst
        {
            get
            {
                return m_strEtFirst;
            }
            set
            {
                m_strEtFirst = value;
            }
        }

        /// <summary>
        /// EtSecond(string)
        /// </summary>
        public string EtSecond
        {
            get
            {
                return m_strEtSecond;
            }
            set
            {
                m_strEtSecond = value;
            }
        }

        /// <summary>
        /// EtThird(string)
        /// </summary>
        public string EtThird
        {
            get
            {
                return m_strEtThird;
            }
            set
            {
                m_strEtThird = value;
            }
        }

        /// <summary>
        /// EtFourth(string)
        /// </summary>
        public string EtFourth
        {
            get
            {
                return m_strEtFourth;
            }
            set
            {
                m_strEtFourth = value;
            }
        }

        /// <summary>
        /// ContextKey(string)
        /// </summary>
        public string ContextKey
        {
            get
            {
                return m_strContextKey;
            }
            set
            {
                m_strContextKey = value;
            }
        }
        #endregion
    }
	
	/// <summary>
	/// 标准查询实体类:此类的属性与数据库标准(comp_std)表相对应
	/// </summary>
    public class StandardQueryEntity
    {
        /// <summary>
        /// Unlike ScomQueryEntity, these fields have no initializers: the strings start as null
        /// references and Id starts as 0 until assigned.
        /// </summary>
        private string m_stdName;
        private string m_ItemName;
        private string m_stdNumber;
        private int m_id;

        #region Property
        /// <summary>
        /// Id(int)
        /// </summary>
        public int Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        /// <summary>
        /// 标准名称(string)
        /// </summary>
        public string StdName
        {
            get
            {
                return m_stdName;
            }
            set
            {
                m_stdName = value;
            }
        }


        /// <summary>
        /// 条目
        /// </summary>
        public string ItemName
        {
            get
            {
                return m_ItemName;
            }
            set
            {
                m_ItemName = value;
            }
        }

        /// <summary>
        /// 标准编号(string)
        /// </summary>
        public string StdNumber
        {
            get
            {
                return m_stdNumber;
            }
            set
            {
                m_stdNumber = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// 标签查询实体类:此类的属性与数据库INST/DESI/LEXT/LJNT/TEE/BRANCH/MATL/SPEL/TEXT/DETE/GSKEY/PMQROTKEY 表相对应
    /// </summary>
    public class LabelQueryEntity
    {
        /// <summary>
        /// As in StandardQueryEntity, the three strings start as null and Id starts as 0. The
        /// setters accept any value, including null, without looking at the other fields.
        /// </summary>
        private string m_strResRep;
        private string m_strRefRep;
        private string m_RefType;
        private int m_id;

        #region Property
        /// <summary>
        /// 标签(int)
        /// </summary>
        public int Id
        {
            // Whatever its doc comment says, this is a plain int that defaults to 0, like the
            // other Id properties.
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        /// <summary>
        /// 结果标签(string)
        /// </summary>
        public string ResRep
        {
            get
            {
                return m_strResRep;
            }
            set
            {
                m_strResRep = value;
            }
        }

        /// <summary>
        /// 参考标签(string)
        /// </summary>
        public string RefRep
        {
            get
            {
                return m_strRefRep;
            }
            set
            {
                m_strRefRep = value;
            }
        }

        /// <summary>
        /// 引用类型(string)
        /// </summary>
        public string RefType
        {
            get
            {
                return m_RefType;
            }
            set
            {
                m_RefType = value;
            }
        }
        #endregion
    }
}
