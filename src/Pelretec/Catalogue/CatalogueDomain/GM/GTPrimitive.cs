/*
 * Defines the common display and collision settings of geometric primitives, plus two subclasses:
 * GTBody, which adds nothing, and GTProfile, which adds a Plaxis string and reports a fixed type.
 * Each setting is a virtual property over a protected field. Obstruction and Nappflag start at 2,
 * and Level starts as the list 0, 10. ObstructString has no storage of its own and goes through
 * ObstructConvert in both directions, so it always reflects Obstruction. IsNegative decides from
 * the owner node alone whether a primitive counts as negative.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using Pelretec.PropertyEditor.Attributes;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

using Pelretec.Converters;


namespace Pelretec.Catalogue.CatalogueDomain.GM {
    /// <summary>
    /// PRIM 属性名：GTPrimitive
    /// </summary>
    public class GTPrimitive : NodeObject {
        /// <summary>
        /// Clflag, Tuflag, NoDims and Reverse start false because nothing assigns them.
        /// </summary>
        protected bool m_bClflag;
        protected bool m_bTuflag;
        protected bool m_bNoDims; //描述主对象是否没有尺寸设置
        protected bool m_bReverse; //该基形为负几何基形时，该属性决定它是否着色反显. for Visual State 2007-09-29 

        /// <summary>
        /// Starts at 2, and ObstructString reads this value, so a new primitive reports the
        /// converter's text for 2 until it is changed.
        /// </summary>
        protected int m_iObstruction = 2;
        /// <summary>
        /// Each instance gets its own list here, so primitives never share a default Level list.
        /// </summary>
        protected StdArrayList m_strLevel = new StdArrayList();
        protected int m_iNappflag = 2;
         
        /// <summary>
        /// 构造函数
        /// </summary>
        public GTPrimitive() {
            // Fills the new list with the two bounds 0 and 10, so Level holds a two-entry interval
            // from construction onward.
            m_strLevel.Add(0);
            m_strLevel.Add(10);
        }

        /// <summary>
        /// Browsable(false) keeps Reverse out of the property grid, but code can still read and set
        /// it.
        /// </summary>
        [Browsable(false)]
        public virtual bool Reverse {
            get {
                return this.m_bReverse;
            }
            set {
                m_bReverse = value;
            }
        }
        /// <summary>
        /// 原属性：Level 2005-12-14
        /// 修改为： Level
        /// ATTCOUNT="13"
        /// ATTROLE="DRES"
        ///  ATTDATATYPE="INTEGER ARRAY"
        ///  COLUMN="CUA_INTEGER1, CUA_INTEGER2"
        /// </summary>
        [TypeConverter(typeof(LevelConverter)), RedrawWhenChanged(), Category("显示属性"), DisplayName("显示标准"), Description("是一个整数区间,用来控制是否显示")]	
        public virtual StdArrayList Level {
            // The getter hands out the stored list itself, so editing it changes this primitive's
            // Level directly. The setter keeps the list it is given.
            get {
                return this.m_strLevel;
            }
            set {
                m_strLevel = value;
            }
        }
        /// <summary>
        /// obstructString 属性（字符串形式）
        /// </summary>
        [Category("显示属性"), RedrawWhenChanged(), Description("描述碰撞类型,没有碰撞为0,软碰撞为1,硬碰撞2"), TypeConverter(typeof(ObstructConvert)), DisplayName("碰撞类型"), NoCopy]
        public virtual string ObstructString {
            // The getter converts the current Obstruction to text, and the setter converts the
            // text back and writes Obstruction.
            get {
                return ObstructConvert.ConvertTo(Obstruction);
            }
            set {
                Obstruction = ObstructConvert.ConvertTo(value);
            }
        }
        /// <summary>
        ///  原属性：Obstruction 2005-12-14
        ///  修改为： ObstructString 碰撞
        /// ATTROLE="PROD"
        /// ATTDATATYPE="INTEGER"
        /// COLUMN="CUA_INTEGER1"
        /// MEMBERS=0, 10  为 没有碰撞， 为 0，软碰撞，为 1，   硬碰撞 为 2
        /// </summary>
        [Browsable(false)]
        public virtual int Obstruction {
            get {
                return this.m_iObstruction;
            }
            set {
                m_iObstruction = value;
            }
        }
        /// <summary>
        /// 原属性：CLFLAG 2005-12-14
        /// 修改为： ClFlag
        /// ATTROLE="PROD"
        /// ATTDATATYPE="INTEGER"
        /// COLUMN="CUA_INTEGER1"
        /// MEMBER="2,10"
        ///</summary>
        [DisplayName("中心线标记"), Description("标志中心线模式下是否显示该形基本体"), Category("显示属性")]
        public virtual bool Clflag {
            get {
                return this.m_bClflag;
            }
            set {
                m_bClflag = value;
            }
        }
        /// <summary>
        /// 原属性：TUFLAG 2005-12-14
        /// 修改为： TuFlag
        /// ATTROLE="PROD"
        /// ATTDATATYPE="INTEGER"
        /// COLUMN="CUA_INTEGER1"
        /// MEMBER=-1,10
        /// </summary>
        [DisplayName("实体标记"), Description("标志实体模式下是否显示该形基本体"), Category("显示属性")]
        public virtual bool Tuflag {
            get {
                return this.m_bTuflag;
            }
            set {
                m_bTuflag = value;
            }
        }
        /// <summary>
        ///原属性：NAPPFLAG 2005-12-14
        ///修改为：NappFlag
        ///ATTROLE="PROD"
        ///ATTDATATYPE="INTEGER"
        ///COLUMN="CUA_INTEGER1"
        ///MEMBER=0,10  
        ///</summary>
        [Description("描述该实体参与碰撞检测的特性；\n0: 不占有；1: 软占有；2: 硬占有"), DisplayName("空间占有特性"), Category("显示属性")]
        public virtual int Nappflag {
            get {
                return this.m_iNappflag;
            }
            set {
                m_iNappflag = value;
            }
        }
        /// <summary>
        /// Browsable(false) hides NoDims from the grid even though a Category is given.
        /// </summary>
        [Category("显示属性"), Browsable(false)]
        public virtual bool NoDims {
            get {
                return this.m_bNoDims;
            }
            set {
                m_bNoDims = value;
            }
        }


        /// <summary>
        /// Returns true when the owner is a node of type "NGMS" or is itself a primitive, and false
        /// when there is no owner or any other owner. For example, a primitive nested under another
        /// GTPrimitive counts as negative whatever its own flags say.
        /// </summary>
        public virtual bool IsNegative() {
            if (Owner == null)
                return false;

            if (Owner.Type == "NGMS")
                return true;

            // Tested after the type string, so an owner that matches either check gives true.
            if (Owner is GTPrimitive)
                return true;

            return false;
        }
    }
    /// <summary>
    /// 名称：体
    /// 关键字：BOX/SCYL/CYLI/LPYR/SPHE/RECTORUS/DISH/TORU/QCIR/CONE/REVO/TUBE/PKTU/PRTU/SPRM/SNOU
    /// 导航路径：HOME/&{NGMS|VGMS}/....../{体关键字}
    /// </summary>
    public class GTBody : GTPrimitive {
        /// <summary>
        /// Adds no state; it only gives bodies a distinct type below GTPrimitive.
        /// </summary>
        public GTBody() {
        }
    }
    /// <summary>
    /// 名称：SPRO
    /// 导航路径：HOME/VGMS/SPME/SPRO
    /// </summary>
    public class GTProfile : GTBody {
        protected string m_strPlaxis;
        public GTProfile()	{
        }
        public virtual string Plaxis	{
            // Plaxis is stored as given and stays null until set.
            get { return this.m_strPlaxis; }
            set { this.m_strPlaxis = value; }
        }

        /// <summary>
        /// Always reports "SPRO" and silently ignores assignment, so a profile's type cannot be
        /// changed through this property.
        /// </summary>
        public override string Type {
            get { return "SPRO"; }
            set { }
        }
    }
}
