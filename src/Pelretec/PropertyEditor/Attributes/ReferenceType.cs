/*
 * Attribute describing what an ObjectId property may refer to: a module name, a node type and an
 * optional special type. AllowMultiple lets one property carry several of them.
 */
using Pelretec.FrameWork;
using System;

namespace Pelretec.PropertyEditor.Attributes
{
    /// <summary>
    /// ObjectId类型属性说明
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ReferenceType : Attribute
    {
        private string m_strModule = "";           // 模块名字
        private string m_strNodeType = "";         // 类型
        /// <summary>
        /// Keeps the enum's default value when the two-argument constructor is used.
        /// </summary>
        private PelretecEnum m_eSpecType;             // 特定类型

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="module">模块枚举</param>
        /// <param name="strNodeType">属性类型</param>
        public ReferenceType(PelretecEnum module, string strNodeType)
        {
            // The module enum is converted to its string form once, at construction.
            m_strModule = PelretecEnumConverter.ToString(module);
            m_strNodeType = strNodeType;
        }
        public ReferenceType(PelretecEnum module, string strNodeType, PelretecEnum eSpecType)
            : this(module, strNodeType)
        {
            m_eSpecType = eSpecType;
        }
        public string Module
        {
            get
            {
                return m_strModule;
            }
        }
        public string NodeType
        {
            get
            {
                return m_strNodeType;
            }
        }
        public PelretecEnum SpecType
        {
            get
            {
                return m_eSpecType;
            }
        }
    }
}
