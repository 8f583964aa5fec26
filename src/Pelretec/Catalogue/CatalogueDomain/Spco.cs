/*
 * Each ObjectId reference property has a private cached object that is resolved through Accessor
 * on the first read that finds it empty, and the template is fetched from another module of the
 * owning project. GetShopFlag and GetSType answer spec questions by first scanning this node's own
 * question and answer lists, then, only when those lists are empty, walking the owner chain up to
 * the enclosing Spec. The detail-text getters fetch Detailtext and evaluate the chosen text with
 * ExpParser, either against a caller's context or, in the parameterless overloads, against
 * GetContext().
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.Propcon.PropconDomain;
using RalriNo;


namespace Pelretec.Catalogue.CatalogueDomain
{
    /// <summary>
    /// Specification component linking a spec entry to its catalogue component, bolts, material and
    /// detail texts and design template. Each reference setter clears the matching cached object,
    /// so the next read reloads it.
    /// </summary>
    public class Spco : NodeObject, ISpecAnswerType
    {
        /// <summary>
        /// Questions and answers are parallel lists: the answer at index i replies to the question
        /// at index i.
        /// </summary>
        private List<String> m_listAnswers = new List<string>();
	    /// <summary>
	    /// GetQuestions and GetAnswers return these list instances themselves, not copies, so
	    /// entries added by callers are what GetShopFlag and GetSType read.
	    /// </summary>
	    private List<String> m_listQuestions = new List<string>();
	    /// <summary>
	    /// Handed out live by GetSelePath; this class itself never reads or changes it.
	    /// </summary>
	    private LinkedList<Sele> m_linkedlistSelePath = new LinkedList<Sele>();

        /// <summary>
        /// Despite the str prefix these hold ObjectId values, which are passed to Accessor.Get by
        /// the lazy getters further down.
        /// </summary>
        protected Pelretec.FrameWork.ObjectId m_strBltref;
        protected Pelretec.FrameWork.ObjectId m_strCatref;
        protected Pelretec.FrameWork.ObjectId m_strCmpref;
        protected Pelretec.FrameWork.ObjectId m_strDetref;
        protected Pelretec.FrameWork.ObjectId m_strMatxt;
        protected Pelretec.FrameWork.ObjectId m_strTmpref;
        protected String m_strComment;
        protected String m_strDpfname;
        protected String m_strIcon;
        /// <summary>
        /// Answer, Tanswer and Maxanswer are stored values only; of them, just Tanswer is read
        /// here, by the owner walks in GetShopFlag and GetSType.
        /// </summary>
        protected double m_dbMaxanswer;
        protected  String m_strTanswer;
        protected  double m_dbAnswer;
        
        public Spco()
        {
            // Type is assigned here and not overridden in this class, so a later assignment can
            // still change it.
            Type = "SPCO";
        }

        /// <summary>
        /// Expressions on this node are evaluated with the spec-specific context.
        /// </summary>
        protected override BaseContextHandleStrategy CreateContext()
        {
            return new ContextHandleStrategyForSpco();
        }

        [Category("引用属性")]
        [DisplayName("模板引用")]
        [Description("该引用指向一个模板节点,这种节点也存有一些基本的图形数据")]
        virtual public Pelretec.FrameWork.ObjectId Tmpref
        {
            get
            {
                return m_strTmpref;
            }
            set
            {
                m_strTmpref = value;
                // Clearing the cache makes DesTemplete resolve the new reference on its next read.
                m_nodeDesTemplete = null;
            }
        }

        [Description("该引用指向元件库中的SBOL类型节点,它保存有该管件带有螺栓的一些信息 ")]
        [Category("引用属性")]
        [DisplayName("螺栓引用")]
        virtual public Pelretec.FrameWork.ObjectId Bltref
        {
            get
            {
                return m_strBltref;
            }
            set
            {
                m_strBltref = value ;
                m_StandardBolt = null;
            }
        }

        [DisplayName("元件的引用")]
        [Category("引用属性")]
        [Description("该引用指向元件库中的元件节点,它保存有该管件的关键点和型的信息")]
        virtual public Pelretec.FrameWork.ObjectId Catref
        {
            get
            {
                return m_strCatref;
            }
            set
            {
                m_strCatref = value;
                m_CatalogueComponent = null;
            }
        }

        [DisplayName("特性库引用")]
        [Category("引用属性")]
        [Description("该引用指向特性库中的属性节点,它保存有该管件重量,各类计算系数的数据")]
        virtual public Pelretec.FrameWork.ObjectId Cmpref
        {
            get
            {
                return m_strCmpref;
            }
            set
            {
                m_strCmpref = value ;
                m_ComponentData = null;
            }
        }

        [Description("该引用指向元件库中的材料文本,它保存有该管件材料类型")]
        [Category("引用属性")]
        [DisplayName("材料引用")]
        virtual public Pelretec.FrameWork.ObjectId Matxt
        {
            get
            {
                return m_strMatxt;
            }
            set
            {
                m_strMatxt = value;
                m_MaterialText = null;
            }
        }

        [DisplayName("详细文本引用")]
        [Description("该引用指向元件库中的详细文本,它保存有该管件的轴测图符号键,比例及描叙")]
        [Category("引用属性")]
        virtual public Pelretec.FrameWork.ObjectId Detref
        {
            get
            {
                return m_strDetref;
            }
            set
            {
                m_strDetref = value ;
                m_Detailtext = null;
            }
        }

        [DisplayName("名字")]
        [Description("该节点的名字,最后一个'/'后面的字符用来作为材料统计项中的代号")]
        [Category("基本属性")]
        override public String  Name
        {
        	// Only forwards to the base property; the override adds nothing but the property-grid
        	// attributes above.
        	get
        	{
        		return base.Name;
        	}
        	set
        	{
        	base.Name = value ;
        	}
        }

        [Category("基本属性")]
        [Description("对该节点的描述")]
        [DisplayName("注释")]
        virtual public String Comment
        {
            get
            {
                return m_strComment;
            }
            set
            {
                m_strComment = value ;
            }
        }

        [Browsable(false)]
        virtual public String Dpfname
        {
            get
            {
                return m_strDpfname;
            }
            set 
            {
                m_strDpfname = value ;
            }
        }

        [Browsable(false)]
        virtual public String Icon
        {
            get
            {
                return m_strIcon;
            }
            set
            {
                m_strIcon = value ;
            }
        }

        [Category("等级特性")]
        [DisplayName("最大值")]
        [Description("和'回答1'组成数值类型值区间，落在[回答1, 最大值]区间内的值，都是上一层节点'提问1'的合法答案。")]
        virtual public double Maxanswer
        {
            get
            {
                return m_dbMaxanswer;
            }
            set
            {
                m_dbMaxanswer = value ;
            }
        }

        [Description("对上一级节点提问的回答，本属性回答针对元件字符串类型的属性的提问。")]
        [DisplayName("回答2")]
        [Category("等级特性")]
        virtual public String Tanswer
        {
            get
            {
                return m_strTanswer;
            }
            set
            {
                m_strTanswer = value ;
            }
        }

        [Category("等级特性")]
        [DisplayName("回答1")]
        [Description("对上一级节点提问的回答，本属性回答针对元件数值类型的属性的提问。")]
        virtual public double Answer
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

        //对引用赋值
        private MaterialText m_MaterialText;

        private CatalogueComponent m_CatalogueComponent;

        private PropconComponentData m_ComponentData;

        private NodeObject m_nodeDesTemplete;


        private Pelretec.Catalogue.CatalogueDomain.DetailText m_Detailtext;

        private Pelretec.Catalogue.CatalogueDomain.StandardBolt m_StandardBolt;


        [Browsable(false)]
        virtual public CatalogueComponent CatalogueComponent
        {
            get
            {
                // Loaded once while Accessor is available and cached; a null result is not cached,
                // so the lookup repeats on each read.
                if (m_CatalogueComponent == null &&  Accessor!=null)
                {
                    // A direct cast, so an object of another type stored under Catref throws
                    // InvalidCastException, whereas the MaterialText getter uses as and yields
                    // null instead.
                    m_CatalogueComponent = (CatalogueComponent)Accessor.Get(Catref);
                }
                return m_CatalogueComponent;
            }
        }


        [Browsable(false)]
        virtual public PropconComponentData PropconComponentData
        {
            get
            {
                if (m_ComponentData == null && Accessor != null)
                {
                    m_ComponentData = (PropconComponentData)Accessor.Get(Cmpref);
                }
                return m_ComponentData;
            }
        }

        [Browsable(false)]
        virtual public DetailText Detailtext
        {
            get
            {
                if (m_Detailtext == null && Accessor != null)
                {
                    m_Detailtext = (DetailText)Accessor.Get(Detref);
                }
                return m_Detailtext;
            }
        }


        [Browsable(false)]
        virtual public MaterialText MaterialText
        {
            get
            {
                if (m_MaterialText == null && Accessor != null)
                {
                    m_MaterialText = Accessor.Get(Matxt) as MaterialText;
                }
                return m_MaterialText;
            }
        }

        [Browsable(false)]
        virtual public NodeObject DesTemplete
        {
            get
            {
                // The template is resolved from a separate template library module in the owning
                // project rather than from this node's own accessor.
                if (m_nodeDesTemplete == null && Accessor != null && Tmpref != null)
                {
                    // Accessor.Owner and its Owner are dereferenced without checks, so both must
                    // be set whenever Accessor is.
                    Project pro = Accessor.Owner.Owner;
                    Module module = pro.OpenModule(PelretecEnumConverter.ToString(PelretecEnum.DesTempleteLibrary));
                    // If the module cannot be opened or has no accessor, the cache stays null and
                    // the module is opened again on the next read.
                    if (module != null && module.Accessor != null)
                    {
                        m_nodeDesTemplete = module.Accessor.Get(Tmpref);
                    }
                }
                return m_nodeDesTemplete;
            }
        }

        [Browsable(false)]
        virtual public StandardBolt StandardBolt
        {
            get
            {
                if (m_StandardBolt == null && Accessor!=null)
                {
                    m_StandardBolt = (StandardBolt)Accessor.Get(Bltref);
                }
                return m_StandardBolt;
            }
        }
        public virtual List<String> GetQuestions() { return m_listQuestions; }
        public virtual List<String> GetAnswers() { return m_listAnswers; }
        public virtual LinkedList<Sele> GetSelePath() { return m_linkedlistSelePath; }
        /// <summary>
        /// Reads the explicit SHOP answer first. With no stored questions, it walks up the owners
        /// until a node whose question mentions SHOP and tests the answer that child gave it.
        /// </summary>
        public virtual bool GetShopFlag() {
            // The first SHOP entry wins; the answer list must be at least as long as the question
            // list, or the index throws.
            for (int i = 0; i < m_listQuestions.Count; ++i) {
                if (m_listQuestions[i] == "SHOP") {
                    // Matching is case-sensitive here but case-insensitive in the owner walk
                    // below.
                    return m_listAnswers[i].IndexOf("TRUE") >= 0;
                }
            }

            // Owners are consulted only when the node has no questions at all; a non-empty list
            // with no SHOP entry gives false straight away.
            if (m_listQuestions.Count==0)
            {
                    NodeObject nodeParent = Owner;
					String _tanswer = Tanswer;
					// Example: this node's Tanswer is "true" and its owner Sele asks "Shop?"; both
					// tests match after ToUpper, so the result is true. If that owner asks
					// something else, its own Tanswer is tested against the grandparent's
					// question. The Tanswer reached must be non-null, or ToUpper throws.
					while (nodeParent != null) {
						// Reaching the Spec ends the walk; only its own question decides, and a
						// Spec not asking SHOP gives false.
						if (nodeParent is Spec) {
							Spec specSpec=nodeParent as Spec;							
							// IndexOf is a substring test, so any question containing SHOP, such
							// as "SHOPFAB", counts as the SHOP question.
							if(specSpec.Question == null || specSpec.Question.ToUpper().IndexOf("SHOP") < 0)
								break;
							else
								return _tanswer.ToUpper().IndexOf("TRUE") >= 0;
						}

						// Every owner below the Spec must be a Sele, since spco.Tanswer is read a
						// few lines down without a null check.
						Sele spco = nodeParent as Sele;
                            if (spco!=null && spco.Question != null && spco.Question.ToUpper().IndexOf("SHOP") >= 0)
							return _tanswer.ToUpper().IndexOf("TRUE") >= 0;

						// Moves to the answer the owner gave its parent, so each step pairs a
						// question with the answer one level down.
						_tanswer = spco.Tanswer;
						nodeParent = nodeParent.Owner;
					}
            }
            // Reached when this node's non-empty list has no SHOP entry, the walk stops at a Spec
            // not asking SHOP, or no Spec is found among the owners.
            return false;
        }
        /// <summary>
        /// Same lookup as GetShopFlag for STYP; "A" is returned when no answer is found.
        /// </summary>
        public virtual String GetSType()
        {
            // Unlike GetShopFlag, the answer is returned as stored rather than tested, and the
            // question name must match exactly.
            for (int i = 0; i < m_listQuestions.Count; ++i)
            {
                if (m_listQuestions[i] == "STYP")
                    return m_listAnswers[i];
            }

            if (m_listQuestions.Count == 0)
            {
                NodeObject nodeParent = Owner;
                String _tanswer = Tanswer;
                while (nodeParent != null)
                {
                    if (nodeParent is Spec)
                    {
                        Spec specSpec = nodeParent as Spec;
                        if (specSpec.Question == null || specSpec.Question.ToUpper().IndexOf("STYP") < 0)
                            break;
                        else
                            return _tanswer;
                    }

                    Sele spco = nodeParent as Sele;
                    if (spco != null && spco.Question != null && spco.Question.ToUpper().IndexOf("STYP") >= 0)
                        return _tanswer;

                    // The same precondition as in GetShopFlag holds: a non-Sele owner below the
                    // Spec makes spco null here.
                    _tanswer = spco.Tanswer;
                    nodeParent = nodeParent.Owner;
                }
            }
            return "A";
        }

        public string GetSdteSpec()
        {
            // These parameterless overloads pass GetContext() on to the context overloads below,
            // so they also return null when there is no detail text.
            return GetSdteSpec(GetContext());
        }

        public String GetSdteRtext()
        {
            return GetSdteRtext(GetContext());
        }

        public String GetSdteStext()
        {
            return GetSdteStext(GetContext());
        }

        public String GetSdteTtext()
        {
            return GetSdteTtext(GetContext());
        }

        /// <summary>
        /// Concatenates the id, the spec text and the R text; a null part adds nothing, so
        /// different parts can produce the same key.
        /// </summary>
        public String GetSignId(ContextHandleStrategy context)
        {
            // For example, Id 42 with spec text "A1" and R text "B" gives "42A1B", and spec text
            // "A" with R text "1B" gives the same key.
            return Id.ToString() + GetSdteSpec(context) + GetSdteRtext(context);
        }

        public String GetSdteSpec(ContextHandleStrategy context)
        {
            // Reading Detailtext may trigger its lazy Accessor lookup; with no Accessor or nothing
            // stored under Detref, the result is null.
            DetailText detail= Detailtext;
            if (detail != null)
                return ParseSDTEText(detail.Cspc, context);
            return null;
        }

        public String GetSdteRtext(ContextHandleStrategy context)
        {
            DetailText detail = Detailtext;
            if (detail != null)
                return ParseSDTEText(detail.Rtext, context);
            return null;
        }

        public String GetSdteStext(ContextHandleStrategy context)
        {
            DetailText detail = Detailtext;
            if (detail != null)
                return ParseSDTEText(detail.Stext, context);
            return null;
        }

        public String GetSdteTtext(ContextHandleStrategy context)
        {
            DetailText detail = Detailtext;
            if (detail != null)
                return ParseSDTEText(detail.Ttext, context);
            return null;
        }
        private string ParseSDTEText(string text, ContextHandleStrategy context)
        {
            return ExpParser.ParseString(text, context);
        }

        private String ParseSDTEText(String text)
        {
           return ExpParser.ParseString(text, GetContext());
        }

        /// <summary>
        /// Returns the nearest Spec among the owners, or null when none is found.
        /// </summary>
        public virtual Spec GetOwnerSpec()
        {
            NodeObject temp = Owner;
            // Stops at the first Spec, so any Spec further up the chain is never reached.
            while (temp != null && !(temp is Spec))
            {
                temp = temp.Owner;
            }
            return temp as Spec;
        }

        /// <summary>
        /// Answers "SPRE" queries with this node, case-insensitively; other types go to the base.
        /// </summary>
        public override object QueryObjectBy(string strType)
        {
            // strType must be non-null, since ToUpper is called on it; any casing of SPRE matches.
            if (strType.ToUpper() == "SPRE")
            {
                return this;
            }
            return base.QueryObjectBy(strType);
        }
    }
}
