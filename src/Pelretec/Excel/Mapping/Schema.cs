/*
 * Tag with ID, Namespace and Xsd strings. Its ExecuteXPath walks the parsed child tags by element
 * name and returns the names of the elements under the final one. The attribute hooks are
 * overridden with empty bodies.
 */
using System;

namespace Pelretec.Excel.Mapping
{
    public class Schema : Tag
    {
        string m_strID;
        string m_strNamespace;
        string m_strXsd;

        public string Xsd
        {
            get
            {
                return m_strXsd;
            }
            set
            {
                m_strXsd = value;
            }
        }        

        public string ID
        {
            get
            {
                return m_strID;
            }
            set
            {
                m_strID = value;
            }
        }

        public string Namespace
        {
            get
            {
                return m_strNamespace;
            }
            set
            {
                m_strNamespace = value;
            }
        }

        /// <summary>
        /// 目前仅用于快速获取根Tag下的某个Attribute表示的列表（简单）
        /// </summary>
        /// <param name="strXPath"></param>
        /// <returns></returns>
        public string[] ExecuteXPath(string strXPath)
        {
            // Expects exactly one child, read as a nested Schema whose first child is the root
            // Element; otherwise returns null.
            if (this.SubTags.Count != 1)
            {
                return null;//文件解析出错
            }

            // The path must start with '/', since piece 0 is the empty text before it and piece 1
            // is the root name; e.g. "/Root/Items" splits into "", "Root", "Items".
            string[] arrayStr = strXPath.Split('/');

            Tag tTag = SubTags[0];

            Schema tSchema = tTag as Schema;

            Element tEle = tSchema.SubTags[0] as Element;

            if (tEle == null || tEle.Name != arrayStr[1])
            {
                return null;
            }

            int i = 1;

            // Each step goes down two levels through first children, then picks the child Element
            // with the next name; no match leaves tEle null and stops the loop.
            while (tEle != null && ++i < arrayStr.Length)
            {
                tTag = tEle.SubTags[0];

                tTag = tTag.SubTags[0];

                tEle = null;

                foreach (Tag tSubTag in tTag.SubTags)
                {
                    Element tSubEle = tSubTag as Element;

                    if (tSubEle.Name == arrayStr[i])
                    {
                        tEle = tSubEle;
                        break;
                    }
                }
            }

            if (tEle == null)
            {
                return null;//文件解析出错
            }

            // With one child, returns the names of the Elements two levels down, e.g. ["A", "B"].
            // With no children, returns the element's own name; with more than one, returns null.
            if (tEle.SubTags.Count == 1)
            {
                tTag = tEle.SubTags[0];

                tTag = tTag.SubTags[0];

                i = 0;

                string[] arrayResult = new string[tTag.SubTags.Count];

                foreach (Tag tagTmp in tTag.SubTags)
                {
                    tEle = tagTmp as Element;

                    arrayResult[i++] = tEle.Name;
                }

                return arrayResult;
            }
            else if (tEle.SubTags.Count == 0)
            {
                return new string[] { tEle.Name };
            }

            return null;//文件解析出错
        }

        protected override void AttachAttribute()
        {
        }

        protected override void DettachAttribute()
        {
        }
    }
}
