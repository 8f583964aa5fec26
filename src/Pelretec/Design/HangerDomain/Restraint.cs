/*
 * Serves as the common base for support and hanger restraint nodes in the design model. It holds
 * descriptive text, a drawing number, a component-list string, a number, a cross-section area and
 * three ObjectId references (a layout or zone item, a hanger spec and a structural node), each
 * behind a virtual property. The constructor colours every new instance from the global support
 * colour setting. The property attributes decide which values the property editor shows and under
 * which category.
 */
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.FrameWork.Config;
using Pelretec.Graphics.GeometricModel;
using Pelretec.PropertyEditor.Attributes;

namespace Pelretec.Design.HangerDomain
{
    /// <summary>
    /// 多种支吊元件的抽象基类
    /// </summary>
    public class Restraint : DesignNodeObject
    {
        #region 成员变量
        /// <summary>
        /// 构件描述
        /// </summary>
        protected string m_strDescription;

        /// <summary>
        /// 构件目的 （如B型吊架、II型锚固支架）
        /// </summary>
        protected string m_strPurpose;

        /// <summary>
        /// 构件功能
        /// </summary>
        protected string m_strFunction;

        /// <summary>
        /// 图号
        /// </summary>
        protected string m_strDrwng;

        /// <summary>
        /// 支吊架组件列表
        /// </summary>
        protected string m_strInvfarray;

        /// <summary>
        /// 指向管道布局或区域特征项的唯一引用
        /// </summary>
        protected ObjectId m_strOrrf;

        /// <summary>
        /// 支吊体横截面积
        /// </summary>
        protected double m_dbArea;

        /// <summary>
        /// 支吊架的编号
        /// </summary>
        protected int m_nNumber;

        /// <summary>
        /// 指向支吊架规范或组件构件的数据参考
        /// </summary>
        protected ObjectId m_strStlRef;

        /// <summary>
        /// 支吊架等级
        /// </summary>
        protected ObjectId m_strHspec;
        #endregion

        #region 属性

        /// <summary>
        /// The virtual GetColorBySetting is called from this constructor. A subclass override
        /// therefore runs before the subclass constructor body and must not rely on fields that
        /// body sets.
        /// </summary>
        public Restraint()
        {
            Color = GetColorBySetting();
        }

        /// <summary>
        /// Takes the support colour from the global configuration singleton, so restraints follow
        /// that setting rather than a per-object choice.
        /// </summary>
        protected override Color GetColorBySetting()
        {
            return GlobalConfig.Instance.ColorConfig.SupportColor;
        }

        public override string Type
        {
            // Reports the fixed type code REST for every restraint and for any subclass that does
            // not override Type.
            get { return "REST"; }
            set { m_strType = value; }
        }

        /// <summary>
        /// 支吊架构件横截面积
        /// </summary>
        [Browsable(false)]
        public virtual double Area
        {
            // Area, Drwng, Invfarray and Orrf are marked Browsable(false), so they are kept on the
            // object but not shown in the property editor.
            get { return m_dbArea; }
            set { m_dbArea = value; }
        }

        /// <summary>
        /// 支吊架的编号
        /// </summary>
        [Category("基本属性"), DisplayName("编号"), Description("编号")]
        public virtual int Number
        {
            // Number, Function, Description and Purpose are grouped under the 基本属性 category in the
            // property editor and are stored with no validation.
            get { return m_nNumber; }
            set { m_nNumber = value; }
        }

        /// <summary>
        /// 构件功能
        /// </summary>
        [Category("基本属性"), DisplayName("功能"), Description("功能")]
        public virtual string Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }

        /// <summary>
        /// 支吊架构件描述
        /// </summary>
        [Category("基本属性"), DisplayName("描述"), Description("描述")]
        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        /// <summary>
        /// 支吊架构件的目的 （如B型吊架、II型锚固支架）
        /// </summary>
        [Category("基本属性"), DisplayName("目的"), Description("目的")]
        public virtual string Purpose
        {
            get { return m_strPurpose; }
            set { m_strPurpose = value; }
        }

        /// <summary>
        /// 图纸号
        /// </summary>
        [Browsable(false)]
        public virtual string Drwng
        {
            get { return m_strDrwng; }
            set { m_strDrwng = value; }
        }

        /// <summary>
        /// 支吊架组件列表
        /// </summary>
        [Browsable(false)]
        public virtual string Invfarray
        {
            get { return m_strInvfarray; }
            set { m_strInvfarray = value; }
        }

        /// <summary>
        /// 指向管道布局或区域特征项的唯一引用
        /// </summary>
        [Browsable(false)]
        public virtual ObjectId Orrf
        {
            get { return m_strOrrf; }
            set { m_strOrrf = value; }
        }

        /// <summary>
        /// 此引用指向支吊架等级的编码。
        /// </summary>
        [Category("支吊架属性"), DisplayName("支吊架等级引用"), Description("此引用指向元件库的一个支吊架等级"),
        ReferenceType(PelretecEnum.SystemDB, "SPEC", PelretecEnum.HSPE)]
        public virtual ObjectId Hspec
        {
            // The ReferenceType attribute on this property names the system database, SPEC and
            // HSPE. The setter itself just stores the given ObjectId with no checking.
            get { return m_strHspec; }
            set { m_strHspec = value; }
        }

        /// <summary>
        /// 此引用指向支吊架用map表示的设计对象。
        /// 通常，管道支吊架建模过程中，需要支吊架的几何描述由底层的结构元件的图素组成。这也许是支吊架的模型。
        /// </summary>
        [Category("支吊架属性"), DisplayName("结构节点引用"), Description("此引用指向设计库的一个结构节点")]
        public virtual ObjectId StlRef
        {
            // StlRef has no ReferenceType attribute, so unlike Hspec it declares no target kind,
            // and the setter stores any ObjectId as given.
            get { return m_strStlRef; }
            set { m_strStlRef = value; }
        }
        #endregion
    }
}
