/*
 * Represents a zone as a design node, with descriptive text, short numbers, status strings and
 * ObjectId references kept in plain fields behind virtual properties. The attributes drive the
 * property editor: the visible properties fall under two categories with display names and
 * descriptions, the rest are hidden with Browsable(false), and ReferenceType limits each spec
 * reference to a SPEC entry of one kind. Type always reports ZONE, and both graphic overrides have
 * empty bodies. No property validates its value or depends on another.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using System.ComponentModel;
using Pelretec.PropertyEditor.Attributes;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Design
{
    /// <summary>
    /// Plant zone holding references into catalogue specifications; the references are ObjectIds,
    /// not copies of the specs.
    /// </summary>
    public class Zone:DesignNodeObject
    {
        /// <summary>
        /// Strings start as null and shorts as zero until set; nothing here supplies defaults.
        /// </summary>
        protected string m_strDescription;
        protected string m_strFunction;
        protected ObjectId m_strISpec;
        protected ObjectId m_strPSpec;
        protected ObjectId m_strTSpec;
        /// <summary>
        /// Being a short, Number ranges from -32768 to 32767, so callers holding an int must cast
        /// it, and out-of-range values wrap.
        /// </summary>
        protected short m_shortNumber;

        /// <summary>
        /// These back the hidden properties below, which stay public and settable from code even
        /// though the property grid does not show them.
        /// </summary>
        protected short m_shortArea;
        protected short m_shortDUnion;
        protected String m_strFstatus;
        protected String m_strModule;
        protected ObjectId m_strOrrf;
        protected string m_strPurpose;
        protected string m_strRlstored;
        protected string m_strStmf;

        /// <summary>
        /// Sets nothing, so every reference stays at its default until assigned.
        /// </summary>
        public Zone() { }

        public override string Type
        {
            get
            {
                // Fixed type code; the setter ignores any value.
                return "ZONE";
            }
            set
            {
            }
        }

        /// <summary>
        /// These attributes only shape how the property editor groups and labels the value; they do
        /// not affect storage.
        /// </summary>
        [Category("区域属性")]
        [DisplayName("描叙")]
        [Description("描叙")]
        public virtual string Description
        {
            get
            {
                return m_strDescription;
            }
            set
            {
                m_strDescription = value;
            }
        }

        [DisplayName("功能")]
        [Description("功能")]
        [Category("区域属性")]
        public virtual string Function
        {
            get
            {
                return m_strFunction;
            }
            set
            {
                m_strFunction = value;
            }
        }

        [DisplayName("编号")]
        [Description("编号")]
        [Category("区域属性")]
        public virtual short Number
        {
            get
            {
                return m_shortNumber;
            }
            set
            {
                m_shortNumber = value;
            }
        }

        [DisplayName("目的")]
        [Category("区域属性")]
        [Description("目的")]
        public virtual string Purpose
        {
            get
            {
                return m_strPurpose;
            }
            set
            {
                m_strPurpose = value;
            }
        }

        /// <summary>
        /// The ReferenceType attribute restricts the picker to SPEC entries of the pipe spec kind;
        /// ISpec and TSpec differ only in that kind.
        /// </summary>
        [DisplayName("管道等级引用")]
        [Description("此引用指向元件库的一个等级,用来表示管道等级")]
        [Category("引用对象")]
        [ReferenceType(PelretecEnum.STDP_NUM_SPEC, "SPEC", PelretecEnum.SPEC_PIPESPECA)]
        public virtual ObjectId PSpec
        {
            get
            {
                return m_strPSpec;
            }
            set
            {
                m_strPSpec = value;
            }
        }

        /// <summary>
        /// Same picker restriction as PSpec, with SPEC_INSULATESPEC as the kind.
        /// </summary>
        [DisplayName("保温等级引用")]
        [Description("此引用指向元件库的一个等级,用来表示保温等级")]
        [Category("引用对象")]
        [ReferenceType(PelretecEnum.STDP_NUM_SPEC, "SPEC", PelretecEnum.SPEC_INSULATESPEC)]
        public virtual ObjectId ISpec
        {
            get
            {
                return m_strISpec;
            }
            set
            {
                m_strISpec = value;
            }
        }

        /// <summary>
        /// Same picker restriction as PSpec, with SPEC_TRACINGSPEC as the kind.
        /// </summary>
        [DisplayName("伴热等级引用")]
        [Description("此引用指向元件库的一个等级,用来表示伴热等级")]
        [Category("引用对象")]
        [ReferenceType(PelretecEnum.STDP_NUM_SPEC, "SPEC", PelretecEnum.SPEC_TRACINGSPEC)]
        public virtual ObjectId TSpec
        {
            get
            {
                return m_strTSpec;
            }
            set
            {
                m_strTSpec = value;
            }
        }

        /// <summary>
        /// Browsable(false) keeps it out of the property grid, so it can only be changed from code.
        /// </summary>
        [Browsable(false)]
        public virtual short DUnion
        {
            get
            {
                return m_shortDUnion;
            }
            set
            {
                m_shortDUnion = value;
            }
        }

        [Browsable(false)]
        public virtual String Fstatus
        {
            get
            {
                return m_strFstatus;
            }
            set
            {
                m_strFstatus = value;
            }
        }

        [Browsable(false)]
        public virtual String Module
        {
            get
            {
                return m_strModule;
            }
            set
            {
                m_strModule = value;
            }
        }

        [Browsable(false)]
        public virtual short Area
        {
            get
            {
                return m_shortArea;
            }
            set
            {
                m_shortArea = value;
            }
        }

        /// <summary>
        /// Unlike the three spec references, it has no ReferenceType attribute, so no SPEC kind
        /// restriction applies to it.
        /// </summary>
        [Browsable(false)]
        public virtual ObjectId Orrf
        {
            get
            {
                return m_strOrrf;
            }
            set
            {
                m_strOrrf = value;
            }
        }

        [Browsable(false)]
        public virtual string Rlstored
        {
            get
            {
                return m_strRlstored;
            }
            set
            {
                m_strRlstored = value;
            }
        }

        [Browsable(false)]
        public virtual string Stmf
        {
            get
            {
                return m_strStmf;
            }
            set
            {
                m_strStmf = value;
            }
        }

        /// <summary>
        /// Left empty so that a zone is never drawn or highlighted on its own.
        /// </summary>
        public override void  Highlight(Pelretec.Graphics.GeometricModel.IGraphicSpace space, Pelretec.Graphics.GeometricModel.Color color)
        {
        }

        /// <summary>
        /// Empty like Highlight, so calling Update with any space, including null, does nothing and
        /// throws nothing.
        /// </summary>
        public override void Update(Pelretec.Graphics.GeometricModel.IGraphicSpace space)
        {
        }
        
    }
}
