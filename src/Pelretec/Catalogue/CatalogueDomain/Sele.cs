/*
 * A tree node typed SELE that carries one specification answer and, through ISpecQuestionType, a
 * question for the next level. Numeric answers use Answer with Maxanswer as an upper bound, and
 * text answers use Tanswer. Qualifier or Tqualifier picks which of several like properties a
 * question targets. Spec.GetSpcosByType upper-cases Tanswer when matching a requested type, and
 * the empty-string defaults on every string field keep that call from failing on a fresh node.
 * IsEquals decides sameness from the question, both answers, the numeric qualifier and the maximum
 * answer.
 */
using System;
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Catalogue.CatalogueDomain.GM;

namespace Pelretec.Catalogue.CatalogueDomain
{
    /// <summary>
    /// Sele类代表数据结构树中对规格提问的节点。
    /// Sele类与SPCO类配合工作，工经设计人员按Sele类里的等级提问进行回答，回答是一个值或一个枚举，当提问返回正确的结果，
    /// 对应的就会有元件目录中的元件，整个过程就是从工程设计开始选择元件目录中的元件项。
    /// Sele类属于数据结构中提级的部分。
    /// </summary>
    public class Sele : NodeObject, ISpecQuestionType, ISpecAnswerType
    {
        /// <summary>
        /// 构造函数，为树节点类型属性类型赋值
        /// </summary>
        public Sele()
        {
            // The SELE code is set at construction, so Type is correct before any property is
            // assigned.
            Type = "SELE";
        }

        #region ISpecQuestionType Members

        /// <summary>
        /// Answer is a double that defaults to 0, so an unset numeric answer reads as 0.
        /// </summary>
        protected double m_dbAnswer;

        /// <summary>
        /// 对上一级节点提问的回答，本属性回答针对元件数值类型的属性的提问。
        /// </summary>
        [DisplayName("回答1")]
        [Category("等级特性")]
        [Description("对上一级节点提问的回答，本属性回答针对元件数值类型的属性的提问。")]
        public virtual double Answer
        {
            get
            {
                return m_dbAnswer;
            }
            set
            {
                m_dbAnswer = value;
            }
        }

        protected double m_dbCcolour;

        /// <summary>
        /// Ccolour is stored but hidden from the property grid, and it takes no part in IsEquals.
        /// </summary>
        [Browsable(false)]
        public virtual double Ccolour
        {
            get
            {
                return m_dbCcolour;
            }
            set
            {
                m_dbCcolour = value;
            }
        }

        protected double m_dbDefault;

        /// <summary>
        /// 'pdms对此属性的定义不清楚'
        /// </summary>
        [Description("'默认值(数值类型)")]
        [Category("等级特性")]
        [DisplayName("默认值1")]
        public virtual double Default
        {
            get
            {
                return m_dbDefault;
            }
            set
            {
                m_dbDefault = value;
            }
        }

        protected string m_strTdefault = "";

        /// <summary>
        /// 等级提问(Question)的默认字符串类型答案
        /// </summary>
        [Category("等级特性")]
        [DisplayName("默认值2")]
        [Description("默认值(字符串类型)")]
        public virtual string Tdefault
        {
            get
            {
                return m_strTdefault;
            }
            set
            {
                m_strTdefault = value;
            }
        }

        protected string m_strDescription = "";

        [DisplayName("描述")]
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

        /// <summary>
        /// Icon is hidden from the grid and, like the other strings here, starts as an empty
        /// string.
        /// </summary>
        protected string m_strIcon = "";
        /// <summary>
        /// 'PML中的DICON属性'
        /// </summary>
        [Browsable(false)]
        public virtual string Icon
        {
            get
            {
                return m_strIcon;
            }
            set
            {
                m_strIcon = value;
            }
        }

        /// <summary>
        /// Maxanswer is not checked against Answer; a value below Answer is stored as given.
        /// </summary>
        protected double m_dbMaxanswer;

        /// <summary>
        /// 最大答案
        /// </summary>
        [DisplayName("最大值")]
        [Description("和'回答1'组成数值类型值区间，落在[回答1, 最大值]区间内的值，都是上一层节点'提问1'的合法答案。")]
        [Category("等级特性")]
        public virtual double Maxanswer
        {
            get
            {
                return m_dbMaxanswer;
            }
            set
            {
                m_dbMaxanswer = value;
            }
        }

        protected double m_dbQualifier;

        /// <summary>
        /// System.Const.POINSP引用，默认是'0'。
        /// </summary>
        [Category("等级特性")]
        [DisplayName("提问限定1")]
        [Description("当某元件有多个相同类型的数值类型属性(例如管径)时，'提问限定'和'提问'属性一起，区分是对哪一个属性的提问。例如'提问'='PBOR'，'提问限定'='1'表示针对第1管径的提问。")]
        public virtual double Qualifier
        {
            get
            {
                return m_dbQualifier;
            }
            set
            {
                m_dbQualifier = value;
            }
        }

        /// <summary>
        /// Question defaults to an empty string, not to any question code.
        /// </summary>
        protected string m_strQuestion = "";

        /// <summary>
        /// 骑板类型填'PANE'，一般结构件填'VEND'、'SDEV'。
        /// </summary>
        [DisplayName("提问1")]
        [Category("等级特性")]
        [Description("决定等级的这一级区分元件的类型")]
        public virtual string Question
        {
            get
            {
                return m_strQuestion;
            }
            set
            {
                m_strQuestion = value;
            }
        }

        protected string m_strTanswer = "";

        [Category("等级特性")]
        [DisplayName("回答2")]
        [Description("对上一级节点提问的回答，本属性回答针对元件字符串类型的属性的提问。")]
        public virtual string Tanswer
        {
            get
            {
                return m_strTanswer;
            }
            set
            {
                m_strTanswer = value;
            }
        }

        protected string m_strTqualifier = "";

        /// <summary>
        /// 等级提问的限定条件，一般填元件的编号
        /// </summary>
        [DisplayName("提问限定2")]
        [Category("等级特性")]
        [Description("当某元件有多个相同类型的字符串类型属性时，'提问限定'和'提问'属性一起，区分是对哪一个属性的提问")]
        public virtual string Tqualifier
        {
            get
            {
                return m_strTqualifier;
            }
            set
            {
                m_strTqualifier = value;
            }
        }

        protected string m_strTquestion = "";

        [Category("等级特性")]
        [DisplayName("提问2")]
        [Description("决定等级的这一级区分元件的类型，一般只使用'提问1'")]
        public virtual string Tquestion
        {
            get
            {
                return m_strTquestion;
            }
            set
            {
                m_strTquestion = value;
            }
        }

        /// <summary>
        /// This is not an override of Equals, so collections and == still use reference identity;
        /// callers must call IsEquals explicitly to compare by content.
        /// </summary>
        public virtual bool IsEquals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The same reference returns true before any field is compared.
            if (obj == this)
            {
                return true;
            }
            // A non-Sele argument yields false.
            Sele o = obj as Sele;
            if (o == null)
            {
                return false;
            }
            // Strings compare ordinally and case-sensitively and doubles compare exactly, so
            // Answer 1.0 and 1.0000001 differ. Tquestion, Tqualifier, the defaults, description,
            // icon and colour are ignored, so two nodes that differ only in those fields count as
            // equal.
            if (o.Question == Question &&
                o.Tanswer == Tanswer &&
                o.Answer == Answer &&
                o.Qualifier == Qualifier &&
                o.Maxanswer == Maxanswer)
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
