/*
 * A structural component taken from a catalogue entry: it adds a rotation angle, text fields,
 * material and other references, and a link to another object by id (Cref). Connect looks up Cref
 * lazily and caches the result. Setting Cref clears that cache, and setting Connect rewrites Cref,
 * so the two stay in step. Display calls also cover child objects: Show draws this component
 * first, while Update, Erase and Highlight deal with the children first.
 */
using System.ComponentModel;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.FrameWork;
using Pelretec.Graphics;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;

namespace Pelretec.Design.StructDomain
{
    public class StructComponent :
        DesignComponentWithCata
    {
        //角度
        protected double m_dbBangle = 0;
        //描述
        protected string m_strDescription = null;
        //功能
        protected string m_strFunction = null;
        //目的
        protected string m_strPurpose = null;
        //防火等级
        protected double m_dbFiresist = 0;
        //等级
        protected double m_dbGrade = 0;
        //大类型
        protected string m_strGtype = null;
        //元件的号码
        protected double m_dbNumber = 0;
        //自由标志符
        protected bool m_bJfree = false;
        protected ObjectId m_strInref = null;
        //材料规范引用
        protected ObjectId m_strMatref = null;
        //引用对象
        protected ObjectId m_strCref = null;
        //连接对象
        protected NodeObject m_Connect = null;

        public StructComponent()
            : base()
        {
        }

        /// <summary>
        /// Null when there is no owner or the owner is not catalogue-backed.
        /// </summary>
        public virtual DesignComponentWithCata GetOwnerDesignComponent()
        {
            return Owner as DesignComponentWithCata;
        }

        /// <summary>
        /// Looks up Cref on each call without caching, unlike Connect. The result is null when
        /// either Cref or the accessor is missing, or the target is not catalogue-backed.
        /// </summary>
        public virtual DesignComponentWithCata GetAttachDesignComponent()
        {
            if (Cref == null)
            {
                return null;
            }
            if (Accessor == null)
            {
                return null;
            }
            NodeObject attachNode = Accessor.Get(Cref);
            return (attachNode as DesignComponentWithCata);
        }

        /// <summary>
        /// Struct components evaluate their expressions in this struct-specific context instead of
        /// the base design one.
        /// </summary>
        protected override BaseContextHandleStrategy CreateContext()
        {
            return new ContextHandleStrategyForStruct();
        }

        [Category("方位")]
        [Description("绕中心Z轴旋转的角度")]
        [DisplayName("角度")]
        public virtual double Bangle
        {
            get { return m_dbBangle; }
            set { m_dbBangle = value; }
        }

        [Category("引用属性")]
        [DisplayName("引用对象")]
        [Description("引用对象")]
        public virtual ObjectId Cref
        {
            get { return m_strCref; }
            set
            {
                // Clearing the cached object makes Connect look up the new id on its next read.
                m_strCref = value;
                m_Connect = null;
            }
        }

        /// <summary>
        /// Reads the cached field without looking anything up, so it stays null until the Connect
        /// getter or setter has filled it; it is also null when the cached object is not a
        /// StructSection.
        /// </summary>
        public StructSection ConnectStructSection
        {
            get { return m_Connect as StructSection; }
        }

        [Browsable(false)]
        public NodeObject Connect
        {
            get
            {
                // A null lookup result is not cached, so each read tries again until an object is
                // found.
                if (m_Connect == null && Accessor != null)
                    m_Connect = Accessor.Get(Cref);
                return m_Connect;
            }
            set
            {
                // Setting the object also overwrites Cref with its Id, or clears it for null, so
                // the reference and the cache never point at different objects.
                m_Connect = value;
                if (m_Connect != null)
                {
                    m_strCref = m_Connect.Id;
                }
                else
                {
                    m_strCref = null;
                }
            }
        }

        [Category("引用属性")]
        [Description(" ")]
        [Browsable(false)]
        [DisplayName(" ")]
        public virtual ObjectId Inref
        {
            get { return m_strInref; }
            set { m_strInref = value; }
        }

        //材料规范引用
        [Category("引用属性")]
        [Description("此引用指向元件等级库的一个材料")]
        [DisplayName("材料规范引用")]
        public virtual ObjectId Matref
        {
            get { return m_strMatref; }
            set { m_strMatref = value; }
        }

        //描述
        [Category("基本属性")]
        [DisplayName("描述")]
        [Description("描述")]
        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        //功能
        [DisplayName("功能")]
        [Description("功能")]
        [Category("基本属性")]
        public virtual string Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }

        //目的
        [Description("目的")]
        [Category("基本属性")]
        [DisplayName("目的")]
        public virtual string Purpose
        {
            get { return m_strPurpose; }
            set { m_strPurpose = value; }
        }

        //防火等级
        [Browsable(false)]
        public virtual double Firesist
        {
            get { return m_dbFiresist; }
            set { m_dbFiresist = value; }
        }

        //等级
        [Browsable(false)]
        public virtual double Grade
        {
            get { return m_dbGrade; }
            set { m_dbGrade = value; }
        }

        //大类型
        [Browsable(false)]
        [DisplayName("大类型")]
        [Category("基本属性")]
        [Description("大类型")]
        public virtual string Gtype
        {
            get { return m_strGtype; }
            set { m_strGtype = value; }
        }

        //自由标志符
        [Browsable(false)]
        public virtual bool Jfree
        {
            get { return m_bJfree; }
            set { m_bJfree = value; }
        }

        //元件的号码
        [Browsable(false)]
        public virtual double Number
        {
            get { return m_dbNumber; }
            set { m_dbNumber = value; }
        }

        /// <summary>
        /// Children are gathered first. This component's own representation is appended to the
        /// children's set, or returned alone when there is no child set.
        /// </summary>
        public override IGrEntity GetGraphicRepresentation(IPrimitiveFilter thePrimitiveFilter)
        {
            GrEntitySet childSet = GetGraphicRepresentationForChildren(thePrimitiveFilter);
            IGrEntity currGrEnt = base.GetGraphicRepresentation(thePrimitiveFilter);
            if (childSet == null)
            {
                return currGrEnt;
            }
            if (currGrEnt != null)
            {
                childSet.Items.Add(currGrEnt);
            }
            return childSet;
        }

        /// <summary>
        /// This component is drawn before its children.
        /// </summary>
        public override void Show(IGraphicSpace space)
        {
            base.Show(space);
            ShowChild(space);
        }

        /// <summary>
        /// Children are updated before this component.
        /// </summary>
        public override void Update(IGraphicSpace space)
        {
            UpdateChild(space);
            base.Update(space);
        }

        /// <summary>
        /// Children are erased before this component.
        /// </summary>
        public override void Erase(IGraphicSpace space)
        {
            EraseChild(space);
            base.Erase(space);
        }

        /// <summary>
        /// Children are highlighted before this component, in the same color.
        /// </summary>
        public override void Highlight(IGraphicSpace space, Color color)
        {
            HighlightChild(space, color);
            base.Highlight(space, color);
        }

        /// <summary>
        /// Overrides with an empty body, so a connect call changes nothing here and the base
        /// behaviour does not run.
        /// </summary>
        public override void ConnectTo(NodeObject connectedComp, NodeObject oldConnectedComp)
        {
        }

    }

}
