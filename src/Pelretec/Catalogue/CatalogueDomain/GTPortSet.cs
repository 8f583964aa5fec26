/*
 * Port set of a catalogue component: GTPPoint children plus descriptive string attributes. The
 * integer indexer finds a point by Number and the string indexer by Pskey. Both getters scan
 * SubObjects in order and return the first match. Both setters replace the first matching child in
 * place, or append the value when nothing matches. Every child is treated as a GTPPoint during
 * these scans, so the set is expected to hold only GTPPoint children. Port number 0 is special:
 * HasPoint reports it as present, and the getter falls back to GTPPoint.DefaultPoint.
 */
using System;
using System.Collections.Generic;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain.PT;

using System.ComponentModel;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Catalogue.CatalogueDomain
{
	#region 管件点集

    [DisplayName("点集（Port Set）")]
	public class GTPortSet : NodeObject
    {
        #region 成员变量

		protected string m_strDescription;
		protected string m_strFunction;
		protected string m_strGtype;
		protected string m_strPurpose;
		protected string m_strSkey;
        protected ObjectId m_strNaref ;
		protected string m_strPskey ;
		
        #endregion

        #region 构造函数
        public GTPortSet()
        {

        }
        #endregion

        #region 属性

        [Category("属性"),DisplayName("描述"),Description("描述")]
		public virtual string Description
		{
			get{return m_strDescription;}
			set{m_strDescription = value;}
		}
		
        [Category("属性"),DisplayName("功能"),Description("功能")]
        public virtual string Function
		{
			get{return m_strFunction;}
			set{m_strFunction = value;}
		}
		
        [Category("属性"), DisplayName("点集类型"), Description("点集类型"),
        Browsable(false)]
        public virtual string Gtype
		{
			get{return m_strGtype;}
			set{m_strGtype = value;}
		}
		
        [Category("属性"), DisplayName("目的"), Description("目的")]
        public virtual string Purpose
		{
			get{return m_strPurpose;}
			set{m_strPurpose = value;}
		}

        /// <summary>
        /// Hidden from property browsers, like Gtype, Pskey and Skey.
        /// </summary>
        [Browsable(false)]
        public virtual ObjectId Naref
		{
			get{return m_strNaref;}
			set{m_strNaref = value;}
		}

        [Browsable(false)]
		public virtual string Pskey
		{
			get{return m_strPskey;}
			set{m_strPskey = value;}
		}

        [Category("属性"), DisplayName("符号键"), Description("符号键"), 
        Browsable(false)]
        public virtual string Skey
        {
            get { return m_strSkey; }
            set { m_strSkey = value; }
        }

        /// <summary>
        /// 是否存在Port点
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public bool HasPoint(int nIndex)
        {
            // Port 0 counts as present even in an empty set, matching the indexer's fallback.
            if (nIndex == 0)
            {
                return true;
            }
            IList<NodeObject> nodeList = SubObjects;
            foreach (GTPPoint node in nodeList)
            {
                if (node.Number == nIndex)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 取得特定Port点
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public virtual GTPPoint this[int nIndex]        
        {
            get
            {
                IList<NodeObject> nodeList = SubObjects;
                foreach (GTPPoint node in nodeList)
                {
                    if (node.Number == nIndex)
                    {
                        // With duplicate numbers, the earliest child wins.
                        return node;
                    }
                }
                // The fallback is checked after the scan, so a real child numbered 0 takes
                // precedence over DefaultPoint.
                if (nIndex == 0)
                {
                    return GTPPoint.DefaultPoint;
                }
                // An unknown number throws rather than returning null; for example, portSet[5] on
                // a set holding only P1 and P2.
                throw new Exception("点集中不存在索引的点P" + nIndex);
            }
            set
            {
                IList<NodeObject> nodeList =  SubObjects;
                for (int i = 0; i < nodeList.Count; i++)
                {
                    if ((nodeList[i] as GTPPoint).Number == nIndex)
                    {
                        // Replacing in place keeps the children's order.
                        nodeList[i] = value;
                        return;
                    }
                }
                // The index only selects which child is replaced; the appended value keeps
                // whatever Number it already has.
                nodeList.Add(value);
            }
        }
        /// <summary>
        /// 按Pskey取得Port点
        /// </summary>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public virtual GTPPoint this[string strKey]       
        {
            get
            {
                IList<NodeObject> nodeList = SubObjects;
                foreach (GTPPoint node in nodeList)
                {
                    if (node.Pskey == strKey)
                    {
                        return node;
                    }
                }
                // Unlike the integer indexer, a missing key returns null instead of throwing.
                return null;
            }
            set
            {
                IList<NodeObject> nodeList = SubObjects;
                for (int i = 0; i < nodeList.Count; i++)
                {
                    if ((nodeList[i] as GTPPoint).Pskey == strKey)
                    {
                        nodeList[i] = value;
                        return;
                    }
                }
                // No match appends the value, whatever Pskey it carries.
                nodeList.Add(value);
            }
        }
        #endregion 

    }


	#endregion 	

}
