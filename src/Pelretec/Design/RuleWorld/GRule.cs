/*
 * Holds one rule's selection condition, logical type, action, function and purpose as plain
 * strings and reports the type code GRUL. It adds no checks or behaviour of its own, so whatever
 * these strings mean is applied elsewhere.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
namespace Pelretec.Design.RuleWorld
{
    /// <summary>
    /// 图元规则 带选择条件，不带选择条件
    /// </summary>
    public class GRule : RuleBase
    {
        protected string m_Rlselect;//选择条件：带（）的可重复，不带（）的互斥，datascope必须有值，关闭儿子节点
        protected string m_Rllogical;//判断类型：“\”自动添加 
        protected string m_Rlaction;//逻辑关系：类似自变量&&因变量||类似判断
        protected string m_strFunction;//功能
        protected string m_strPurpose;//规则目的  
        public virtual string Function { get { return m_strFunction; } set { m_strFunction = value; } }
        public virtual string Purpose { get { return m_strPurpose; } set { this.m_strPurpose = value; } }
        public virtual string Rlselection { get { return m_Rlselect; } set { this.m_Rlselect = value; } }
        public virtual string Rllogical { get { return m_Rllogical; } set { this.m_Rllogical = value; } }
        public virtual string Rlaction { get { return m_Rlaction; } set { this.m_Rlaction = value; } }
        /// <summary>
        /// This is a read-only override, so the type code is the same for every instance and cannot
        /// be assigned.
        /// </summary>
        public override string Type { get { return "GRUL"; } }
    }
}
