/*
 * Node holding one string value, Stext, whose constructor sets the node type to "TEXT";
 * SpecInterface matches these values against spec type names.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Converters;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain
{
    public class Text : NodeObject
    {
        public Text()
        {
            Type = "TEXT";
        }
        
        protected string m_strStext;

        [Category("基本属性"),DisplayName("值"),Description("当前节点的值")]
        public virtual string Stext
        {
            get
            {
                return m_strStext;
            }
            set
            {
                m_strStext = value;
            }
        }
    }
}
