using System;

namespace Pelretec.ProgramLogin
{
    /// <summary>
    /// 下拉框的一项: the text shown, and the value it stands for (Tag).
    /// </summary>
    public class ItemInfo
    {
        private string m_strText;
        private object m_tag;

        public ItemInfo(string strText, object tag)
        {
            m_strText = strText;
            m_tag = tag;
        }

        public object Tag
        {
            get { return m_tag; }
        }

        public override string ToString()
        {
            return m_strText;
        }
    }
}
