/*
 * Base for XML tree nodes that write themselves out as XML text. The tag is the runtime type name,
 * attributes come from the node's writable properties, and children come from CreateChildXml,
 * which subclasses override along with AddSub.
 */
using System.Reflection;

namespace Pelretec.Draft.Specification
{
    /// <summary>
    /// XML树节点。
    /// </summary>
    public class BaseNode
    {
        /// <summary>
        /// Does nothing in the base, so children passed to a plain BaseNode are dropped.
        /// </summary>
        public virtual void AddSub(BaseNode child)
        {}

        /// <summary>
        /// 将对象转换为XML格式。
        /// </summary>
        /// <returns></returns>
        public string ToXml()
        {
            string strName = this.GetType().Name;

            string strBegin = "<" + strName + CreateAttributes() + ">\r\n";
            string strChild = CreateChildXml();
            string strEnd = "</" + strName +">\r\n";

            return strBegin + strChild + strEnd;
        }

        protected virtual string CreateAttribute(string strName, string strValue)
        {
            return " " + strName + "=\"" + XmlTextConvert.ConvertToXmlValueString(strValue) + "\"";
        }

        /// <summary>
        /// 获取对象的所有属性参数。
        /// </summary>
        /// <returns></returns>
        protected virtual string CreateAttributes()
        {
            string strRet = "";
            PropertyInfo[] propInfos = this.GetType().GetProperties();
            object value;
            string strValue;
            // Public properties are read in the order reflection returns them. Null values,
            // read-only properties and BaseNode-valued properties are skipped; the rest are
            // written with ToString and escaped by CreateAttribute.
            foreach (PropertyInfo prop in propInfos)
            {
                if (prop.CanWrite)
                {
                    value = prop.GetValue(this, null);
                    if (value != null && !(value is BaseNode))
                    {
                        strValue = value.ToString();
                        strRet += CreateAttribute(prop.Name, strValue);
                    }
                }
            }

            return strRet;
        }

        /// <summary>
        /// 创建子节点的XML代码。
        /// </summary>
        /// <returns></returns>
        protected virtual string CreateChildXml()
        {
            return "";
        }
    }
}
