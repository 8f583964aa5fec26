/*
 * Pairs a display text with an attached object for list controls. ToString supplies the shown
 * text, preferring the description and falling back to the attached object's own text. ListBoxItem
 * only reuses this behaviour under another name.
 */
using System;

namespace System.Windows.Forms
{
    public class ComboBoxItem
    {
        private string m_strDesc = null;
        private Object m_attach = null;
        public ComboBoxItem(string strDesc, Object tag)
        {
            this.m_strDesc = strDesc;
            this.m_attach = tag;
        }
        public string Desc
        {
            get { return m_strDesc; }
            set { m_strDesc = value; }
        }
        public Object Tag
        {
            get { return m_attach; }
            set { m_attach = value; }
        }
        public override string ToString()
        {
            if (this.m_strDesc != null)
            {
                return this.m_strDesc;
            }
            // When both the description and the attached object are null, this line throws
            // NullReferenceException.
            return this.m_attach.ToString();
        }
    }
    public class ListBoxItem : ComboBoxItem
    {
        public ListBoxItem(string strDesc, Object tag)
            : base(strDesc, tag)
        {

        }
    }
}
