/*
 * A tree node typed DTSE that groups Data children, holding descriptive strings plus lookups over
 * those children. Find selects a child by purpose and port number. The string indexer reads or
 * replaces children by their DKey.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain
{
    /// <summary>
    /// DataSet类代表数据结构树中参数定义集的节点。
    /// DataSet类和Data类配合，用于扩展PDMS、增加除了PDMS系统固定的属性以外的属性。
    /// </summary>
    [DisplayName("参数定义集（Data Set）")]
    public class DataSet : NodeObject
    {
        /// <summary>
        /// 构造函数，为树节点类型属性类型赋值
        /// </summary>
        public DataSet()
        {
            // Setting Type here means every new instance carries the DTSE code before any other
            // property is assigned.
            Type = "DTSE";
        }

        protected string m_strDescription;
        /// <summary>
        /// 描述参数定义集。
        /// </summary>
        [DisplayName("描述")]
        [Description("描述")]
        [Category("属性")]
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

        protected string m_strFunction;
        /// <summary>
        /// 定义Data类的获取参数值的方法时需要填的属性
        /// </summary>
        [DisplayName("功能")]
        [Description("功能")]
        [Category("属性")]
        public virtual string Function
        {
            get
            {
                return m_strFunction;
            }
            set
            {
                m_strFunction = value;
            }
        }

        /// <summary>
        /// Gtype is hidden from the property grid by Browsable(false) but is still stored and
        /// readable in code.
        /// </summary>
        protected string m_strGtype;
        /// <summary>
        /// 指明参数定义集是通过什么方式应用到交互过程中。可选的值有：ATTRIBUTE、CONSTANT、FUNCTION、MODULE。
        /// </summary>
        [Browsable(false)]
        [Description("参数定义集类型")]
        [Category("属性")]
        [DisplayName("参数定义集类型")]
        public virtual string Gtype
        {
            get
            {
                return m_strGtype;
            }
            set
            {
                m_strGtype = value;
            }
        }

        protected string m_strPurpose;
        /// <summary>
        /// 指明安装部件的用途，决定了安装部件将会被加在什么位置上。
        /// </summary>
        [Category("属性")]
        [DisplayName("目的")]
        [Description("目的")]
        public virtual string Purpose
        {
            get
            {
                return m_strPurpose;
            }
            set
            {
                m_strPurpose = value;
            }
        }

        /// <summary>
        /// 根据指定的目的和索引查找对应的参数值集
        /// </summary>
        /// <param name="strPurpose">目的</param>
        /// <param name="nIndex">索引，表示参数集是针对第几个端口而设的</param>
        /// <returns>返回目的和索引指定的参数集</returns>
        public virtual Data Find(string strPurpose, int nIndex)
        {
            // Returns the first child whose Purpose and Number both match, or null if none does;
            // for example Find("P", 2) skips a child with Purpose "P" and Number 1.
            Data data = null;
            System.Collections.Generic.IList<NodeObject> items = SubObjects;
            // The foreach casts each child to Data, so every entry in SubObjects must be a Data;
            // any other node type makes the cast throw.
            foreach (Data candidate in items)
            {
                if (strPurpose == candidate.Purpose && nIndex == candidate.Number)
                {
                    data = candidate;
                    break;
                }
            }

            return data;
        }

        /// <summary>
        /// 根据给定的属性索引器键查找参数集
        /// </summary>
        /// <param name="strFind">属性索引器，一般为键表达式、常量名、函数名或模块名。</param>
        /// <returns>符合描述的参数集，没有查到则返回空值</returns>
        public virtual Data this[string strFind]
        {
            get
            {
                System.Collections.Generic.IList<NodeObject> items = SubObjects;
                foreach (Data data in items)
                {
                    // The comparison is ordinal and case-sensitive, and the first matching child
                    // is returned even if later children share the key.
                    if (strFind == data.DKey)
                    {
                        return data;
                    }
                }

                return null;
            }
            set
            {
                // Every child whose DKey matches is replaced in place by position, with n tracking
                // the index; when no child matches, nothing is added.
                System.Collections.Generic.IList<NodeObject> items = SubObjects;
                int n = 0;
                foreach (Data data in items)
                {
                    if (strFind == data.DKey)
                    {
                        items[n] = value;
                    }
                    n += 1;
                }
            }
        }
    }
}
