/*
 * Models a piping fitting together with the tube segment that belongs to it, backed by a catalogue
 * entry. Drawing, erasing, highlighting and graphic queries are applied first to the fitting
 * through the base class and then to the owned Tube, so the two always appear together. The Arrive
 * and Leave port indices tie catalogue port numbers to flow direction, and the point, bore,
 * connection and description helpers all look up ports by those indices. The insulation spec
 * lookup combines the ISpec reference, the owning branch's temperature and the arrive-port bore.
 * Most of the remaining properties only store values for the property grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Catalogue.CatalogueDomain.Factory;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Converters;
using RalriNo;
using Pelretec.PropertyEditor.Attributes;
using Pelretec.Catalogue.Interface;

namespace Pelretec.Design.Pipe
{
	/// <summary>
	/// 管件基类
	/// </summary>
	public class PipeComponent : DesignComponentWithCata, ITubeComponent, ICloneable, IStretchable
	{
		#region 字段
        /// <summary>
        /// 管件的高度
        /// </summary>
        protected double m_dbHeight;
        /// <summary>
        /// 管子的标准引用
        /// </summary>
        protected ObjectId m_strLstube;
        /// <summary>
        /// 管件的额外的引用
        /// </summary>
        protected ObjectId m_strCref;
        /// <summary>
        /// 管件的额外的引用数组
        /// </summary>
        protected StdArrayList m_strCrfArray;
        /// <summary>
        /// 斜支吊架引用
        /// </summary>
        protected ObjectId m_strCstref;
        /// <summary>
        /// 伴热管标准引用
        /// </summary>
        protected ObjectId m_strTspec;
        /// <summary>
        /// 管件的统材标记
        /// </summary>
        protected string m_strMtocomponent;
        /// <summary>
        /// 管子的统材标记
        /// </summary>
        protected string m_strMtotube;
        /// <summary>
        /// From here to m_strPtnbArray, each field has no logic in this class; it is only read and
        /// written through the property with the matching name.
        /// </summary>
        protected double m_dbAllowance;
        protected string m_strAttype;
        protected string m_strBselector;
        protected string m_strCmpx;
        protected bool m_bCsfbreak;
        protected string m_strDeldsg;
        protected StdArrayList m_strDmfArray;
        protected StdArrayList m_strDmtypeArray;
        protected string m_strDpfname;
        protected double m_dbDpgridref;
        protected string m_strFstatus;
        protected bool m_bHrelative;
        protected StdArrayList m_strInvfArray;
        protected StdArrayList m_strJnumberArray;
        protected StdArrayList m_strJoiprefixArray;
        protected bool m_bLend;
        protected bool m_bLoffline;
        protected bool m_bLoose;
        protected StdArrayList m_strLaxes;
        protected StdArrayList m_strMtorefArray;
        protected StdArrayList m_strMtoxArray;
        protected double m_dbNwelds;
        protected ObjectId m_strOrrf;
        protected StdArrayList m_strPtnbArray;
        /// <summary>
        /// 轴测图中的件号
        /// </summary>
        protected double m_dbPtno;
        /// <summary>
        /// 轴测图中的管子件号
        /// </summary>
        protected double m_dbPtntube;
        /// <summary>
        /// These three fields are likewise reachable only through RlexcludeArray, RlincludeArray
        /// and Rlock, which do no checking.
        /// </summary>
        protected StdArrayList m_strRlexcludeArray;
        protected StdArrayList m_strRlincludeArray;
        protected double m_dbRlock;
        protected bool m_strSpkbrk;
        /// <summary>
        /// Spool的号
        /// </summary>
        protected string m_strSpln;
        /// <summary>
        /// 管子Spool的标记
        /// </summary>
        protected string m_strSplt;
        /// <summary>
        /// Spool的起点终点等级
        /// </summary>
        protected string m_strSpsp;
        /// <summary>
        /// 轴测图中的注释文本
        /// </summary>
        protected string m_strStext;
        /// <summary>
        /// Backing store for Tsfbreak, which defaults to false like every other unset bool here.
        /// </summary>
        protected bool m_bTsfbreak;
        //公共原点对象
        protected ObjectId m_borderNode;

        /// <summary>
        /// 管子段(包含了管子的长度和管子的规格)
        /// </summary>
        protected Tube m_Tube = new Tube();


        /// <summary>
        /// 流入点索引
        /// </summary>
        protected int m_nArrive = 1;
        /// <summary>
        /// 流出点索引
        /// </summary>
        protected int m_nLeave = 2;

        /// <summary>
        /// 管子的角度
        /// </summary>
        protected double m_dbAngle = 90;
        /// <summary>
        /// 管子的半径
        /// </summary>
        protected double m_dbRadius = 225;
        
        /// <summary>
        /// 管子是否为现场制标记
        /// </summary>
        protected bool m_bTubeShop = true;
        /// <summary>
        /// Oriflag and Posflag both start as true, unlike the other flag fields, which start as
        /// false.
        /// </summary>
        protected bool m_bOriflag = true;
        protected bool m_bPosflag = true;
		#endregion

		#region 构造函数
		/// <summary>
		/// Every component is created with its own Tube instance, and the Tube getter has no
		/// setter, so that instance is never replaced.
		/// </summary>
		public PipeComponent()
		{
            // Links the tube back to this component so it can reach its owner; this must happen
            // before the tube is drawn or measured.
            m_Tube.ComponentOwner = this;
		}
		#endregion

		#region 属性

        /// <summary>
        /// 是否为attach类的管件，即具有挂接属性
        /// </summary>
        [Browsable(false)]
        public virtual bool IsAttach
        {
            get
            {
                // Both ATTA and TEESETON count as attachments, and GetLink skips such components
                // when it walks back along a branch.
                return (Type == PdmsTypeManager.ATTA || Type == PdmsTypeManager.TEESETON);
            }
        }
        
        /// <summary>
        /// 流入点
        /// </summary>
        [Category("管件属性"), Description("该值标识的是管件流入端的点集索引值"), DisplayName("流入端")]
        public virtual int Arrive
		{
			get
			{
				return m_nArrive;
			}
			set
			{
				// Any value is accepted without a check; if the catalogue has no port with this
				// number, GetArrivePoint throws and GetArrivePointBore returns 0.
				m_nArrive = value;
			}
		}

        /// <summary>
        /// 流出点
        /// </summary>
        [Category("管件属性"), DisplayName("流出端"), Description("该值标识的是管件流出端的点集索引值")]
        public virtual int Leave
		{
			get
			{
				return m_nLeave;
			}
			set
			{
				// Not checked against Arrive either; if both hold the same number, GetConnectPort
				// and GetConnectPointSet exclude only that one port.
				m_nLeave = value;
			}
		}

        /// <summary>
        /// 管子是否为现场制标记
        /// </summary>
        [Description("该值为TRUE表示该管子为现场制,为FALSE表示该管子为预制"), Category("管件属性"), DisplayName("管子现场制标记")]
        public virtual bool TubeShop
        {
            get
            {
                // The tube shop flag is only a second name for Built, so it reads and writes
                // m_bBuilt; the field m_bTubeShop plays no part here.
                return Built;
            }
            set
            {
                Built = value;
            }
        }

        /// <summary>
        /// 管子的长度
        /// </summary>
        [Category("管件属性"), Description("管子长度"), DisplayName("管子长度")]
        public virtual string TubeLength
        {
            get
            {
                // The length comes from the owned tube's length along its axis, with up to two
                // decimals and no trailing zeros: 1234.5678 becomes "1234.57" and 1200.0 becomes
                // "1200".
                return Tube.GetLengthAlongAxis().ToString("0.##");
            }
        }

        /// <summary>
        /// 管件的现场制标记
        /// </summary>
        [Description("该值为TRUE表示该管件为现场制管件,为FALSE表示该管件为预制管件,如假三通仅仅是在管子上打了一个孔，并不是实际的管件，这就是现场制")]
        [Category("管件属性"), DisplayName("管件现场制标记")]
        public override bool Shop
		{
			get
			{
				return m_bShop;
			}
			set
			{
				m_bShop = value;
			}
		}

        /// <summary>
        /// 管子的现场制标记
        /// </summary>
        [Browsable(false)]
        [Category("管件属性"), DisplayName("管子现场制标记")]
        [Description("该值为TRUE表示该管子为现场制,为FALSE表示该管子为预制")]
        public override bool Built
		{
			get
			{
				return m_bBuilt;
			}
			set
			{
				m_bBuilt = value;
			}
		}

        /// <summary>
        /// 管子的统材标记
        /// </summary>
        [DisplayName("管子统材标记"), Category("管件属性"), Description("为FALSE表示此管子不参与统材")]
        public virtual bool CanStaticalTube
        {
            get
            {
                // An unset flag means the tube is included in material take-off, so null returns
                // true.
                if (m_strMtotube == null)
                    return true;
                // The comparison ignores case, so "off", "Off" and "false" all give false; any
                // other text, including an empty string, gives true.
                if (m_strMtotube.ToUpper() == "OFF" ||
                    m_strMtotube.ToUpper() == "FALSE")
                    return false;
                return true;
            }
            set
            {
                // The setter always writes "ON" or "OFF", so it replaces whatever spelling the
                // getter accepted before.
                m_strMtotube = value ? "ON" : "OFF";
            }
        }

        /// <summary>
        /// 管件的统材标记
        /// </summary>
        [Description("为FALSE表示此管件不参与统材"), Category("管件属性"), DisplayName("管件统材标记")]
        public virtual bool CanStaticalComp
        {
            get
            {
                // Uses the same rules as CanStaticalTube, but on the component flag: null or
                // anything besides OFF/FALSE (in any case) means the component is counted.
                if (m_strMtocomponent == null)
                    return true;
                if (m_strMtocomponent.ToUpper() == "OFF" ||
                    m_strMtocomponent.ToUpper() == "FALSE")
                    return false;
                return true;
            }
            set
            {
                // Writes back in the canonical ON/OFF form, which Mtocomponent then shows as raw
                // text.
                m_strMtocomponent = value ? "ON" : "OFF";
            }
        }

        /// <summary>
        /// 管件的统材标记
        /// </summary>
        [Browsable(false), Category("管件属性"), DisplayName("管件统材标记"), Description("为OFF表示此管件不参与统材")]
        public virtual string Mtocomponent
        {
            get
            {
                return m_strMtocomponent;
            }
            set
            {
                m_strMtocomponent = value;
            }
        }

        /// <summary>
        /// 管子的统材标记
        /// </summary>
        [Browsable(false), Description("为OFF表示此管子不参与统材"), DisplayName("管子统材标记"), Category("管件属性")]
        public virtual string Mtotube
        {
            get
            {
                return m_strMtotube;
            }
            set
            {
                m_strMtotube = value;
            }
        }

        /// <summary>
        /// 管件的额外的可连接的引用，只有在多通件的情况下才有意义
        /// </summary>
        [Category("管件属性"), Description("对于多通管件除了流入流出端口外还有可连接的端口,该端口可连接对象,但是对象只能是一个分支的引用")]
        [DisplayName("引用对象")]
        public virtual ObjectId Cref
        {
            get
            {
                return m_strCref;
            }
            set
            {
                m_strCref = value;
            }
        }

        /// <summary>
        /// 管件的额外的可连接的引用组，只有在多通件的情况下才有意义
        /// </summary>
        [Category("管件属性"), Browsable(false), DisplayName("引用对象组"), Description("对于多通管件除了流入流出端口外还有多个可连接的端口,可连接多个对象,连接对象只能是一个分支的引用")]
        public virtual StdArrayList CrfArray
        {
            get
            {
                return m_strCrfArray;
            }
            set
            {
                m_strCrfArray = value;
            }
        }

        /// <summary>
        /// 设计参数,此参数为该设计元件的设计参数,比如为弯头的曲半径等参数
        /// </summary>
        [Category("管件属性"), Description("设计参数"), DisplayName("设计参数")]
        public override StdArrayList Desparam
        {
            get
            {
                return base.Desparam;
            }
            set
            {
                base.Desparam = value;
            }
        }

        /// <summary>
        /// 标准引用，此引用的对象的名称是“SPRE”，同时b.Type == STAN 
        /// </summary>
        [DisplayName("管件规范引用")]
        [Category("管件属性"), Description("指向等级库中的一个规范引用,该引用表示管件的规范,包含有管件的材料,关键点,图形的描述")]
        public override ObjectId Spref
        {
            get
            {
                return base.Spref;
            }
            set
            {
                base.Spref = value;
            }
        }

        /// <summary>
        /// 保温等级引用
        /// </summary>
        [DisplayName("保温等级引用")]
        [Category("管件属性"),
        ReferenceType(PelretecEnum.SPECIFICATION, "SPEC", PelretecEnum.INSULATION_SPEC),
        Description("此引用指向元件等级库的一个等级,用来表示保温等级")
        ]
        public override ObjectId ISpec
        {
            get
            {
                return m_strIspec;
            }
            set
            {
                m_strIspec = value;
            }
        }

        /// <summary>
        /// 管子的标准引用
        /// </summary>
        [Category("管件属性"), DisplayName("管子规范引用"), Description("指向等级库中的一个规范引用,该引用表示管子的规范,包含有管子的材料,关键点,图形的描述")]
        public virtual ObjectId Lstube
        {
            get
            {
                return m_strLstube;
            }
            set
            {
                m_strLstube = value;
            }
        }

        /// <summary>
        /// 伴热等级标准引用
        /// </summary>
        [Description("此引用指向元件等级库的一个等级,用来表示伴热等级")]
        [Category("管件属性"),
        ReferenceType(PelretecEnum.SPECIFICATION, "SPEC", PelretecEnum.TRACE_SPEC),
        DisplayName("伴热等级引用")]
        public virtual ObjectId TSpec
        {
            get
            {
                return m_strTspec;
            }
            set
            {
                m_strTspec = value;
            }
        }

        /// <summary>
        /// 公称直径
        /// </summary>
        [Description("依次显示各个端口的公称直径"), Category("管件属性"), NoCopyAttribute(), ReadOnly(true), DisplayName("公称直径")]
        public virtual string Bore
        {
            get
            {
                // Stays empty when no catalogue component can be found, so the grid then shows a
                // blank value.
                string strBore = "";
                CatalogueComponent compo = GetScom();
                if (compo != null)
                {
                    List<double> lstBore = compo.GetBoreList();
                    // One entry per port bore in catalogue order, each followed by a space: bores
                    // 100 and 50 give "100 50 ", trailing space included.
                    foreach (double dbBore in lstBore)
                    {
                        strBore += string.Format("{0} ", dbBore);
                    }
                }
                return strBore;
            }
        }

        /// <summary>
        /// 角度
        /// </summary>
        [Category("管件几何属性"), DisplayName("角度"), Description("此值只对弯头或者弯管等类型管件才有作用")]
        public virtual double Angle
        {
            get
            {
                return m_dbAngle;
            }
            set
            {
                m_dbAngle = value;
            }
        }

        /// <summary>
        /// 高度
        /// </summary>
        [Category("管件几何属性"), Description("此值只对有长度属性的管件才有作用"), DisplayName("长度")]
        public virtual double Height
        {
            get
            {
                return m_dbHeight;
            }
            set
            {
                m_dbHeight = value;
            }
        }

        /// <summary>
        /// 半径
        /// </summary>
        [Category("管件几何属性"), DisplayName("半径"), Description("此值只对有半径属性的弯头或者弯管等管件才有作用")]
        public virtual double Radius
        {
            get
            {
                return m_dbRadius;
            }
            set
            {
                m_dbRadius = value;
            }
        }        

        /// <summary>
        /// 设计参数
        /// </summary>
        [DisplayName("设计参数")]
        [Category("管件属性"), Description("修改设计参数")]
        public override DesiParamEditor DesiParamEditor
        {
            get
            {
                return base.DesiParamEditor;
            }
            set
            {
                base.DesiParamEditor = value;
            }
        }

        /// <summary>
        /// ATTA类型
        /// </summary>
        [DisplayName("ATTA类型")]
        [Category("附加属性"), Description("此值为HANG时,表示在此处有一个支吊架连接\n此值为XXXX时,在轴测图中标记用户控制的一个管道分割点;\n此值为CCCC时,在轴测图中产生一个一般的注释;\n此值为CCNN时,在轴测图中产生一个没有标注的注释;\n此值为FLOW时,在轴测图中产生一个流向箭头;\n")]
        public virtual string Attype
        {
            get
            {
                return m_strAttype;
            }
            set
            {
                m_strAttype = value;
            }
        }

        /// <summary>
        /// 斜支吊架引用
        /// </summary>
        [Category("附加属性"), DisplayName("支吊架引用"), Description("此引用只对ATTA管件才有作用 , 它指向的是一个支吊架引用")]
        public virtual ObjectId Cstref
        {
            get
            {
                return m_strCstref;
            }
            set
            {
                m_strCstref = value;
            }
        }

        /// <summary>
        /// 逻辑终点
        /// </summary>
        [Description("为TRUE表示此处为逻辑应力分析网的中断点"), Browsable(false), DisplayName("逻辑终点"), Category("附加属性")]
        public virtual bool Lend
        {
            get
            {
                return m_bLend;
            }
            set
            {
                m_bLend = value;
            }
        }

        /// <summary>
        /// 斜支吊架的方位标记
        /// </summary>
        [Category("附加属性"), Description("此方位只对ATTA管件才有作用,它标明引用支吊架的方位"), DisplayName("支吊架方位")]
        public virtual StdArrayList Laxes
        {
            get
            {
                return m_strLaxes;
            }
            set
            {
                m_strLaxes = value;
            }
        }

        /// <summary>
        /// 信息标签
        /// </summary>
        [Category("轴测图属性"), Description("为轴测图产生信息标签"), DisplayName("信息标签"), Browsable(false)]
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

        /// <summary>
        /// 管件的Spool编号
        /// </summary>
        [Category("轴测图属性"), Description("管件的Spool编号"), DisplayName("管件的Spool编号"), Browsable(false)]
        public virtual string Spln
        {
            get
            {
                return m_strSpln;
            }
            set
            {
                m_strSpln = value;
            }
        }

        /// <summary>
        /// 管子的Spool编号
        /// </summary>
        [Browsable(false), Description("管子的Spool编号"), DisplayName("管子的Spool编号"), Category("轴测图属性")]
        public virtual string Splt
        {
            get
            {
                return m_strSplt;
            }
            set
            {
                m_strSplt = value;
            }
        }

        /// <summary>
        /// Spool起点终点的等级
        /// </summary>
        [Category("轴测图属性"), Description("Spool起点终点的等级"), Browsable(false), DisplayName("Spool起点终点的等级")]
        public virtual string Spsp
        {
            get
            {
                return m_strSpsp;
            }
            set
            {
                m_strSpsp = value;
            }
        }

        /// <summary>
        /// 管件的轴测图的件号
        /// </summary>
        [Browsable(false), Description("轴测图中管件的编号"), DisplayName("管件的编号"), Category("轴测图属性")]
        public virtual double Ptno
        {
            get
            {
                return m_dbPtno;
            }
            set
            {
                m_dbPtno = value;
            }
        }

        /// <summary>
        /// 管子的轴测图的件号
        /// </summary>
        [Browsable(false), Description("轴测图中管子的编号"), DisplayName("管子的编号"), Category("轴测图属性")]
        public virtual double Ptntube
        {
            get
            {
                return m_dbPtntube;
            }
            set
            {
                m_dbPtntube = value;
            }
        }

        /// <summary>
        /// 螺栓集的编号
        /// </summary>
        [DisplayName("螺栓集的编号")]
        [Category("轴测图属性"), Browsable(false), Description("轴测图中螺栓集的编号")]
        public virtual StdArrayList PtnbArray
        {
            get
            {
                return m_strPtnbArray;
            }
            set
            {
                m_strPtnbArray = value;
            }
        }

        /// <summary>
        /// From here through Tsfbreak, every property is hidden from the property grid by
        /// Browsable(false) and only returns or assigns its backing field.
        /// </summary>
        [Browsable(false)]
        public virtual StdArrayList DmfArray
        {
            get
            {
                return m_strDmfArray;
            }
            set
            {
                m_strDmfArray = value;
            }
        }

        [Browsable(false)]
        public virtual StdArrayList DmtypeArray
        {
            get
            {
                return m_strDmtypeArray;
            }
            set
            {
                m_strDmtypeArray = value;
            }
        }

        [Browsable(false)]
        public virtual string Dpfname
        {
            get
            {
                return m_strDpfname;
            }
            set
            {
                m_strDpfname = value;
            }
        }

        [Browsable(false)]
        public virtual double Dpgridref
        {
            get
            {
                return m_dbDpgridref;
            }
            set
            {
                m_dbDpgridref = value;
            }
        }

        [Browsable(false)]
        public virtual StdArrayList MtorefArray
        {
            get
            {
                return m_strMtorefArray;
            }
            set
            {
                m_strMtorefArray = value;
            }
        }

        [Browsable(false)]
        public virtual StdArrayList MtoxArray
        {
            get
            {
                return m_strMtoxArray;
            }
            set
            {
                m_strMtoxArray = value;
            }
        }

        [Browsable(false)]
        public virtual StdArrayList JnumberArray
        {
            get
            {
                return m_strJnumberArray;
            }
            set
            {
                m_strJnumberArray = value;
            }
        }

        [Browsable(false)]
        public virtual StdArrayList JoiprefixArray
        {
            get
            {
                return m_strJoiprefixArray;
            }
            set
            {
                m_strJoiprefixArray = value;
            }
        }

        [Browsable(false)]
        public virtual ObjectId BorderNode
        {
            get
            {
                return m_borderNode;
            }
            set
            {
                m_borderNode = value;
            }
        }

        [Browsable(false)]
        public virtual double Allowance
        {
            get
            {
                return m_dbAllowance;
            }
            set
            {
                m_dbAllowance = value;
            }
        }

        [Browsable(false)]
        public virtual string Bselector
        {
            get
            {
                return m_strBselector;
            }
            set
            {
                m_strBselector = value;
            }
        }

        [Browsable(false)]
        public virtual string Cmpx
        {
            get
            {
                return m_strCmpx;
            }
            set
            {
                m_strCmpx = value;
            }
        }

        [Browsable(false)]
        public virtual bool Csfbreak
        {
            get
            {
                return m_bCsfbreak;
            }
            set
            {
                m_bCsfbreak = value;
            }
        }

        [Browsable(false)]
        public virtual string Deldsg
        {
            get
            {
                return m_strDeldsg;
            }
            set
            {
                m_strDeldsg = value;
            }
        }

        [Browsable(false)]
        public virtual string Fstatus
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
        public virtual bool Hrelative
        {
            get
            {
                return m_bHrelative;
            }
            set
            {
                m_bHrelative = value;
            }
        }

        [Browsable(false)]
        public virtual StdArrayList InvfArray
        {
            get
            {
                return m_strInvfArray;
            }
            set
            {
                m_strInvfArray = value;
            }
        }

        [Browsable(false)]
        public virtual bool Loffline
        {
            get
            {
                return m_bLoffline;
            }
            set
            {
                m_bLoffline = value;
            }
        }

        [Browsable(false)]
        public virtual bool Loose
        {
            get
            {
                return m_bLoose;
            }
            set
            {
                m_bLoose = value;
            }
        }

        [Browsable(false)]
        public virtual double Nwelds
        {
            get
            {
                return m_dbNwelds;
            }
            set
            {
                m_dbNwelds = value;
            }
        }

        [Browsable(false)]
        public virtual bool Oriflag
        {
            get
            {
                return m_bOriflag;
            }
            set
            {
                m_bOriflag = value;
            }
        }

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
        public virtual bool Posflag
        {
            get
            {
                return m_bPosflag;
            }
            set
            {
                m_bPosflag = value;
            }
        }

        [Browsable(false)]
        public virtual StdArrayList RlexcludeArray
        {
            get
            {
                return m_strRlexcludeArray;
            }
            set
            {
                m_strRlexcludeArray = value;
            }
        }

        [Browsable(false)]
        public virtual StdArrayList RlincludeArray
        {
            get
            {
                return m_strRlincludeArray;
            }
            set
            {
                m_strRlincludeArray = value;
            }
        }

        [Browsable(false)]
        public virtual double Rlock
        {
            get
            {
                return m_dbRlock;
            }
            set
            {
                m_dbRlock = value;
            }
        }
        
        [Browsable(false)]
        public virtual bool Tsfbreak
        {
            get
            {
                return m_bTsfbreak;
            }
            set
            {
                m_bTsfbreak = value;
            }
        }

        /// <summary>
        /// 管件的关键点
        /// </summary>
        [ReadOnly(true), Category("管件属性"), Description("设计元件的关键点"), DisplayName("关键点"), TypeConverter(typeof(PointSetConverter))]
		public virtual GmPPoint[] PointSet
		{
			get
			{
                // GetPointSet gives the key points. They are copied into a new array on each read,
                // so the grid's PointSetConverter never holds the list itself.
                IList<GmPPoint> lst = GetPointSet();
                int nCount = lst.Count;
				GmPPoint[] ptSet = new GmPPoint[nCount];
                for (int i = 0; i < nCount; i++)
                {
                    ptSet[i] = lst[i];
                }
                return ptSet;
			}
		}

        /// <summary>
        /// 管子
        /// </summary>
        [Browsable(false)]
        public virtual Tube Tube
        {
            get { return m_Tube; }
        }
        #endregion

		#region 几何图形接口

		/// <summary>
		/// 获取设计元件的图形
		/// </summary>
		/// <param name="thePrimitiveFilter">
		/// 图形过滤器，为NULL表示不过滤
		/// </param>
		/// <returns></returns>
		public override IGrEntity GetGraphicRepresentation(IPrimitiveFilter thePrimitiveFilter)
		{
			// Both parts are built with the same filter; if either part gives nothing, the other
			// is returned on its own without a wrapping set.
			IGrEntity grEntity = base.GetGraphicRepresentation(thePrimitiveFilter);
            IGrEntity grEntityTube = m_Tube.GetGraphicRepresentation(thePrimitiveFilter);
            if(grEntity == null)
                return grEntityTube;
            if(grEntityTube == null)
                return grEntity;
            // Only when the fitting and the tube both have graphics are they grouped, fitting
            // first and then tube.
            GrEntitySet setEntity = new GrEntitySet();
            setEntity.Items.Add(grEntity);
            setEntity.Items.Add(grEntityTube);
            return setEntity;
		}

        /// <summary>
        /// 获取与该设计元素连接的对象
        /// </summary>
        /// <returns></returns>
        public override IList<IDraw> GetLink()
        {
            // Gives null rather than an empty list when the component is outside a branch, is an
            // attachment, or is the first in its branch.
            IList<IDraw> lstDraw = new List<IDraw>();
            Branch branch = Owner as Branch;
            if (branch == null)
                return null;
            if(IsAttach) 
                return null;
            ITubeComponent compPrev = branch.Prev(this);
            if(compPrev == null)
                return null;
            // Attachments sit on the line but have no place in the connection chain, so the walk
            // goes back past them to the nearest real fitting.
            while(compPrev.IsAttach)
            {
                compPrev = branch.Prev(compPrev);
            }
            // The result holds at most one element, the previous non-attach component seen as
            // IDraw.
            lstDraw.Add(compPrev as IDraw);
            return lstDraw;
        }

        /// <summary>
        /// 在绘图区内显示设计元件的图形
        /// </summary>
        /// <param name="space">
        /// 在其内进行显示的图形区 <see cref="IGraphicSpace"/>
        /// </param>
        public override void Show(IGraphicSpace space)
        {
            // The fitting is drawn before its tube, and Erase removes them in the same order.
            base.Show(space);
            this.m_Tube.Show(space);
        }

        /// <summary>
        /// 从绘图区内擦除设计元件的图形
        /// </summary>
        /// <param name="space">
        /// 在其内进行擦除图形的图形区 <see cref="IGraphicSpace"/>
        /// </param>
        public override void Erase(IGraphicSpace space)
        {
            base.Erase(space);
            this.m_Tube.Erase(space);
        }

        /// <summary>
        /// 以指定的颜色高亮显示图形
        /// </summary>
        /// <param name="space"></param>
        /// <param name="color"></param>
        public override void Highlight(IGraphicSpace space, Color color)
        {
            // A null colour is replaced with the component's own colour before either part is
            // highlighted, so fitting and tube always share one colour.
            if (color == null)
                color = this.GetColor();
            base.Highlight(space, color);
            this.m_Tube.Highlight(space, color);
        }

        /// <summary>
        /// 在绘图区内更新设计元件的图形
        /// </summary>
        /// <param name="space">
        /// 在其内进行更新图形的图形区 <see cref="IGraphicSpace"/>
        /// </param>
        public override void Update(IGraphicSpace space)
        {
            // An update shows both parts again through the same calls as Show, rather than through
            // the base class's Update.
            base.Show(space);
            this.m_Tube.Show(space);
        }

		/// <summary>
		/// 根据类信息和设计参数创建几何实体类
		/// </summary>
		/// <returns>
		/// 几何实体类 <see cref="GmEntity"/>
		/// </returns>
		public override GmEntity CreateEntity()
		{
			GmEntity gmEnt = base.CreateEntity();
			if(gmEnt == null && this.Spref != null)
			{
				//为了兼容FHDR类 
				GmPoint  gmPoint = new GmPoint();
				// The point does not obstruct and sits at the local origin, so it adds no clash
				// volume and moves only with the component's transform.
				gmPoint.ObstructionFlag = Obstruction.eNo;
                gmPoint.Location = GePoint3d.Origin;
				return gmPoint;
			}
			return gmEnt;
		}

        /// <summary>
        /// 判断该管件是否具有相应端口
        /// </summary>
        /// <param name="nIndex"> 端口索引</param>
        /// <returns>有无该端口,具有nIndex=0或1的端口</returns>
        public virtual bool HasPoint(int nIndex)
        {
            //不管怎么样有基点
            if (nIndex == 0)
                return true;
            // Index 0 is the base point, which is handled by the line above, so only catalogue
            // port numbers 1 and up are looked up.
            if (nIndex < 0)
                return false;
            // Any missing link (no spec entry, catalogue component or port set) leads to false, as
            // does a number that no port has.
            Spco spco = GetSpco();
            if (spco != null)
            {
                CatalogueComponent compo = spco.CatalogueComponent;
                if (compo != null)
                {
                    GTPortSet ports = compo.PortSet;
                    if (ports != null)
                    {
                        foreach (GTPPoint port in ports.SubObjects)
                        {
                            if (port.Number == nIndex)
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 获取捕捉点集,卡箍的号码处理
        /// </summary>
        /// <returns></returns>
        public override IList<GmPPoint> GetSnapPointSet()
        {
            IList<GmPPoint> lst = GetPointSet();
            // Only flanges and gaskets are trimmed; every other type keeps its full point set for
            // snapping.
            if (Type == PdmsTypeManager.FLAN || Type == PdmsTypeManager.GASK)
            {
                // The base point is removed only when it is the first entry; a point numbered 0 at
                // any other position stays in the list.
                if (lst.Count >= 1 && lst[0].Number == 0)
                    lst.RemoveAt(0);
            }
            return lst;
        }

        /// <summary>
        /// 获取可连接端口
        /// </summary>
        /// <returns></returns>
        public int GetConnectPort()
        {
            // -1 stands for "no free port" and is returned when there is no catalogue component,
            // no port set, or no suitable port.
            int port = -1;
            CatalogueComponent compo = GetScom();
            if (compo == null)
                return port;
            GTPortSet ports = compo.PortSet;
            if (ports == null)
                return port;
            foreach (GTPPoint gpt in ports.SubObjects)
            {
                // Example: with Arrive 1, Leave 2 and ports 1, 2, 3, 4, port 3 is the first one
                // that passes and is returned; with only ports 1 and 2 the result is -1.
                if (gpt.Number != this.Leave && gpt.Number != this.Arrive)
                {
                    //除开流入流出端口
                    if (gpt.Number <= 3)
                    {
                        // Only numbers up to 3 count as branch ports here, and the first match in
                        // the port set's order wins.
                        return gpt.Number;
                    }
                }
            }
            return port;
        }

        /// <summary>
        /// 获取可连接点集
        /// </summary>
        /// <returns></returns>
        public override IList<GmPPoint> GetConnectPointSet()
        {
            // Always returns a list, never null; it is empty when catalogue data is missing.
            IList<GmPPoint> ptLst = new List<GmPPoint>();
            CatalogueComponent compo = GetScom();
            if (compo == null)
                return ptLst;
            GTPortSet lstGTPort = compo.PortSet;
            if (lstGTPort == null)
                return ptLst;
            GmPPoint point = null;
            foreach (GTPPoint gptp in lstGTPort.SubObjects)
            {
                // Unlike GetConnectPort, this keeps every port other than Arrive and Leave,
                // including numbers above 3.
                if(gptp.Number != this.Leave && gptp.Number != this.Arrive)
                {
                    // The point is built in catalogue space from the port definition and the
                    // component's context.
                    point = GeometryFactory.CreatePoint(gptp, lstGTPort, GetContext());
                    // Only the axis is moved into design space with the component's transform, so
                    // location and direction match where the component actually is.
                    point.Axis = point.Axis.Transformed(GetTransform(null));
                    ptLst.Add(point);
                }
            }
            return ptLst;
        }

		/// <summary>
		/// 获取流入点
		/// </summary>
		/// <returns>
		/// 流入点 <see cref="GmPPoint"/>
		/// </returns>
		public virtual GmPPoint GetArrivePoint()
		{
			GmPPoint point = GetPoint(this.Arrive);
			// The message quotes the component's name, followed by a non-breaking space.
			if(point == null)
				throw new Exception("无法获得管件：" + GetPdmsName() + "\u00A0的入口端！");
			return point;
		}
        /// <summary>
		/// 获取流出点
		/// </summary>
		/// <returns>
		/// 流出点 <see cref="GmPPoint"/>
		/// </returns>
		public virtual GmPPoint GetLeavePoint()
		{
			GmPPoint point = GetPoint(this.Leave);
			if(point == null)
				throw new Exception("无法获得管件：" + GetPdmsName() + "\u00A0的出口端！");
			return point;
		}

        /// <summary>
        /// 获取流入端口的公称口径
        /// </summary>
        /// <returns></returns>
        public virtual double GetArrivePointBore()
        {
            // Unlike GetArrivePoint, a missing port gives a bore of 0 instead of an exception;
            // ISpref then searches with that 0.
            GmPPoint pt = GetPoint(Arrive);
            if (pt != null)
                return pt.Bore;
            return 0;
        }
        /// <summary>
        /// 获取流出端口的公称口径
        /// </summary>
        /// <returns></returns>
        public virtual double GetLeavePointBore()
        {
            GmPPoint pt = GetPoint(Leave);
            if (pt != null)
                return pt.Bore;
            return 0;
        }

        /// <summary>
        /// 辅助函数,获取某个端口的描述
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        protected override string GetPointDesc(int nIndex)
        {
            // The checks run in this order, so a port that is both Arrive and a plain key point is
            // described as the inflow point, and index 0 is only called the base point when it is
            // neither Arrive nor Leave.
            if (nIndex == Arrive)
                return GetNavigationName() + "的流入点";
            if (nIndex == Leave)
                return GetNavigationName() + "的流出点";
            if (nIndex == 0)
                return GetNavigationName() + "的基点";
            // Example: index 3 on a component with Arrive 1 and Leave 2 gives the name followed by
            // 关键点3.
            return GetNavigationName() + "的关键点" + nIndex;
        }

        //镜像变换调整
        protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            // Mirror handling is left to the base class; there is no extra step for the tube here.
            base.AdjustForMirror(trans, oldTrans);
        }
		#endregion

        #region 等级相关
        /// <summary>
        /// 根据管径和温度,进行保温等级的筛选
        /// </summary>
        [Category("管件属性"), DisplayName("保温规范引用"), Description("根据管径和分支的温度,从保温等级中筛选引用")]
        public Spco ISpref
        {
            get
            {
                // Each lookup in the chain (spec reference, accessor, spec object, owning branch)
                // leads to null if it fails, so callers get no insulation rather than an
                // exception.
                if (ISpec == null)
                    return null;
                PersistAccessor accessor = GetCataAccessor();
                if (accessor == null)
                    return null;
                Spec speInsu = accessor.Get(ISpec) as Spec;
                if (speInsu == null)
                    return null;
                Branch branch = Owner as Branch;
                if (branch == null)
                    return null;
                // The arrive port's bore drives the search, so a reducer is insulated according to
                // its inlet size.
                double bore = GetArrivePointBore();
                SpecCriteria cri = new SpecCriteria();
                IList<Spco> specos = null;
                // Filters the insulation spec entries by the branch temperature and then by bore,
                // each with the combined equal-or-upper condition, and lists the matching entries.
                specos = cri.Add(SearchFor.eByTemp, branch.Temperature, Condition.eEqual | Condition.eUpper).Add(SearchFor.eByBore1, bore, Condition.eEqual | Condition.eUpper).List(speInsu).GetListSpco();
                if (specos.Count == 0)
                    return null;
                // When several entries match, the first one in the result list is used.
                return specos[0];
            }
        }

        /// <summary>
        /// 获取保温厚度
        /// </summary>
        /// <returns></returns>
        public virtual double GetInsulationThickness()
        {
            // 0 is the thickness used when there is no insulation entry, no catalogue component,
            // or no leading number.
            Spco scom = this.ISpref;
            if (scom == null)
                return 0;
            CatalogueComponent cco = scom.CatalogueComponent;
            if (cco == null)
                return 0;
            // The thickness is taken only from the first catalogue parameter, and only when it is
            // stored as a double; any other type gives 0.
            if (cco != null && cco.Param.Count > 0 && cco.Param[0] is double)
            {
                return (double)cco.Param[0];
            }
            return 0;
        }
        
        /// <summary>
        /// 规范表存取器
        /// </summary>
        /// <returns></returns>
        public virtual PersistAccessor GetCataAccessor()
        {
            // ISpref resolves ISpec through this method, so an override changes where the
            // insulation spec is looked up.
            return GetSpcoAccessor();
        }
        #endregion

        /// <summary>
        /// Resolves the Cref reference to the design component that this multi-way fitting is
        /// connected to.
        /// </summary>
        [Browsable(false)]
        public DesignComponent RefObject
        {
            get 
            {
                // Null when no reference is set, when the component has no accessor, or when the
                // reference cannot be resolved.
                if(Cref == null || Accessor == null)
                    return null;
                NodeObject nodeRef = Accessor.Get(Cref);
                if(nodeRef == null)
                    return null;
                if(nodeRef is Branch)
                {
                    Branch branch = nodeRef as Branch;
                    // A branch that starts at this component (its Href is this Id) is entered at
                    // its head; any other branch is reached at its tail.
                    if (branch.Href == Id)
                    {
                        return branch.GetBranchHead();
                    }
                    else
                        return branch.GetBranchTail();
                }
                // A reference that is neither a branch nor a design component yields null from
                // this cast.
                return nodeRef as DesignComponent; 
            }
        }

        /// <summary>
        /// 两个连通管件，进行连通后的处理
        /// </summary>
        /// <param name="connectedComp"></param>
        /// <param name="oldConnectedComp"></param>
        public override void ConnectTo(NodeObject connectedComp, NodeObject oldConnectedComp)
        {
            //只支持BranchEndComponent和对应的三通
            if(connectedComp is BranchEndComponent)
            {
                // Only tees and crosses hand the connection to the branch end; every other type,
                // and every other target, does nothing here, and the base class is not called.
                if(this.Type == PdmsTypeManager.CROS || this.Type == PdmsTypeManager.TEE)
                {
                    BranchEndComponent bec = connectedComp as BranchEndComponent;
                    // The branch end gets this component as its new connection, along with the old
                    // one, so it can update its own link.
                    bec.ConnectTo(this, oldConnectedComp);
                }
            }
        }

        #region IStretchable 成员
        /// <summary>
        /// 拉伸该设置元件
        /// </summary>
        /// <param name="ptResult"></param>
        public void Stretch(GmPPoint ptResult)
        {
            // Stretching and lengthening do the same thing; both move the whole component rather
            // than changing its size.
            Lengthen(ptResult);
        }

        /// <summary>
        /// 拉伸该设计元件
        /// </summary>
        /// <param name="ptResult"></param>
        public void Lengthen(GmPPoint ptResult)
        {
            // The port with the same number as the target point gives the starting location; the
            // component must have that port.
            GmPPoint ptOriginal = GetPoint(ptResult.Number);
            GeVector3d vec = ptResult.Axis.Direction;
            GeVector3d vecT = ptResult.Axis.Location - ptOriginal.Axis.Location;
            // Only the part of the displacement along the target axis is kept: with direction
            // (1,0,0), start (0,0,0) and target (100,20,0), the raw offset (100,20,0) becomes
            // (100,0,0). This assumes a unit direction.
            vecT = vec * (vecT.Dot(vec));
            // The component is translated rigidly by that projected offset, so its orientation
            // stays the same.
            TransformBy(GeTransformation3d.Translation(vecT));
        }
        #endregion
    }
}
