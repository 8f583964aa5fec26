/*
 * Holds ConnectionCompatibility child nodes and answers whether two connection types may join.
 * IsMatch scans the children in order and compares the first two Ctype strings of each child with
 * the given pair, in either order. The table-side value "ALL" matches any type. Type reports a
 * fixed PdmsTypeManager code.
 */
using System;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain
{
	#region 管件连接匹配表

    [DisplayName("连接匹配表（Connection Compatibility Table）")]
	public class ConnectionCompatibilityTable : NodeObject	
	{
		#region 成员变量

		protected string m_strDescription;

		#endregion

		#region 构造函数

		public ConnectionCompatibilityTable()
		{
		}
		#endregion

        #region 属性

        [Category("基本属性"),DisplayName("描述"),Description("描述")]
		public virtual string Description
		{
			get{return m_strDescription;}
			set{m_strDescription = value;}
		}
	
		#endregion
        /// <summary>
        /// 判断两种连接形式是否连接兼容
        /// </summary>
        /// <param name="type1">连接形式</param>
        /// <param name="type2">连接形式</param>
        /// <returns></returns>
        public virtual bool IsMatch(string type1,string type2)
        {
            // A null on either side returns false before any scan.
            if (type1 == null || type2 == null)
            {
                return false;
            }
            foreach (NodeObject node in this.SubObjects)
            {
                if (node is ConnectionCompatibility)
                {
                    ConnectionCompatibility connectionCompatibility = node as ConnectionCompatibility;
                    // Entries with a null Ctype or with fewer than two values are skipped.
                    if(connectionCompatibility.Ctype != null && connectionCompatibility.Ctype.Count>=2)
                    {
                        if((TypeEquals(connectionCompatibility.Ctype[0] as string,type1) &&TypeEquals(connectionCompatibility.Ctype[1] as string ,type2))||
                            (TypeEquals(connectionCompatibility.Ctype[0] as string,type2) &&TypeEquals(connectionCompatibility.Ctype[1] as string ,type1))
                            ||(type1 =="OPEN"||type2 == "OPEN"))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private bool TypeEquals(string cocoType,string otherType)
        {
            // The wildcard applies only to the table's value: a caller passing "ALL" must match it
            // literally. An entry {"FBD","ALL"} matches ("X","FBD") through the reversed pair.
            if(cocoType =="ALL")
            {
                return true;
            }
            return cocoType == otherType;
        }


        #region xmlSerializer

        public override string Type
        {
            get
            {
                return PdmsTypeManager.CCTA;
            }
            // Writes are ignored, so deserialized data cannot change the code.
            set
            {
            }
        }

        #endregion

    }
    #endregion

}
