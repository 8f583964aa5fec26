/*
 * A Tag that stores two plain strings, name and namespaceuri. Its comment asks that name be
 * unique, but nothing in this class checks that.
 */
namespace Pelretec.Excel
{
    public class SmartTagType : Tag
    {
        /// <summary>
        /// 标识该元素特征的字符串，各元素标识应唯一
        /// </summary>
        public string name
        {
            get { return m_strname; }
            set { m_strname = value; }
        }
        /// <summary>
        /// 标识该元素特征的字符串，各元素标识应唯一
        /// </summary>
        string m_strname;
        public string namespaceuri
        {
            get { return m_strnamespaceuri; }
            set { m_strnamespaceuri = value; }
        }
        string m_strnamespaceuri;
    }
}
