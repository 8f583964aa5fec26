/*
 * Holds one template data item as a node object: its key, title, description, default, level, data
 * type, unit, purpose, display and option flags, sort number, a reference set and a min/max list.
 * Every property is a plain read/write wrapper over its field with no validation. Rules noted on
 * the fields, such as the allowed data types, are therefore not enforced here.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
namespace Pelretec.Design.Template
{
    public class DesData : NodeObject
    {
        protected string m_strDDDfault;//默认值
        protected string m_strDDProperty;//级别
        protected string m_strDescription;//描述：只读//
        protected string m_strDkey;//数据关键字：{}包含////
        protected string m_strDTitle;//标题：只读//
        protected bool m_bLDisplay;//显示列：TRUE/FALSE，表格类型
        /// <summary>
        /// Stays null until assigned, because the constructor does not create a list.
        /// </summary>
        protected StdArrayList m_strMaxMinArray;//最大最小值
        protected int m_nNumber;//排序号：只读//
        protected ObjectId m_strOrrf;//引用集合：用“＊＊＊”抽取或“｜”排斥
        protected bool m_bPOeflag;//数据选项标志：TRUE/FALSE
        protected bool m_bPReflag;//占位符号标志：TRUE/FALSE，占位符号
        protected string m_strPType;//数据类型：有效值{CHAR,ANGL,INTE,REAL,SIGN,TRUE,FALSE}
        protected string m_strPUnit;//单位
        protected string m_strPurpose;//数据目的
        public DesData() { }
        public virtual string DDDfault { get { return m_strDDDfault; } set { m_strDDDfault = value; } }
        public virtual string DDProperty { get { return m_strDDProperty; } set { m_strDDProperty = value; } }
        public virtual string Description { get { return m_strDescription; } set { m_strDescription = value; } }
        public virtual string Dkey { get { return m_strDkey; } set { m_strDkey = value; } }
        public virtual string DTitle
        {
            set { m_strDTitle = value; }
            get { return m_strDTitle; }
        }
        public virtual bool LDisplay { get { return m_bLDisplay; } set { m_bLDisplay = value; } }
        public virtual StdArrayList MaxMinArray { get { return m_strMaxMinArray; } set { m_strMaxMinArray = value; } }
        public virtual int Number
        {
            set { m_nNumber = value; }
            get { return m_nNumber; }
        }
        public virtual ObjectId Orrf { get { return m_strOrrf; } set { m_strOrrf = value; } }
        public virtual bool POeflag { get { return m_bPOeflag; } set { m_bPOeflag = value; } }
        /// <summary>
        /// The new modifier hides any inherited PReflag, so code holding a NodeObject reference
        /// reads the base member, not this flag.
        /// </summary>
        public new virtual bool PReflag { get { return m_bPReflag; } set { m_bPReflag = value; } }
        public virtual string PType { get { return m_strPType; } set { m_strPType = value; } }
        public virtual string PUnit { get { return m_strPUnit; } set { m_strPUnit = value; } }
        public virtual string Purpose { get { return m_strPurpose; } set { m_strPurpose = value; } }
        /// <summary>
        /// The fixed code DDAT identifies this node type, and there is no setter.
        /// </summary>
        public override string Type { get { return "DDAT"; } }
    }
}
