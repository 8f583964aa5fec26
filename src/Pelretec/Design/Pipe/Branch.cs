/*
 * Represents one pipe branch: it stores a large set of descriptive, specification and end-point
 * attributes, most of which are plain property-grid fields, and it owns two end components, a head
 * and a tail. The constructor ties both ends to the branch. Drawing, erasing and highlighting each
 * act on the head first, then the branch's own children through the base class, then the tail.
 * Next and Prev walk the child list with the head and tail acting as sentinels at either end,
 * skipping some attachments. Head and tail positions and directions are stored relative to the
 * branch; the port methods map them to and from world coordinates through GetTransform.
 */
using System;
using System.Collections.Generic;

using System.Collections;

using System.ComponentModel;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.CADExtensions.DatabaseServices;


using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.Pipe
{
	/// <summary>
	/// 分支。
	/// </summary>   
    public class Branch : DesignNodeObject,IPPointComponent, ICloneable, IReferToItself, IHasNotCoordinateForPdms, IHasCoordinate
	{
        #region Member
        protected bool m_bBuilt;
		protected string m_strFunction;
		protected string m_strDescription;
		protected string m_strPurpose;
		protected ObjectId m_strPspec;
		protected ObjectId m_strIspec;
		protected ObjectId m_strTspec;
		protected string m_strPtspec;
        /// <summary>
        /// Starts true, so a new branch has the Shop flag set until something clears it.
        /// </summary>
        protected bool m_bShop = true;
        /// <summary>
        /// Starts at -10000 rather than 0; the Temperature property's description gives the same
        /// default.
        /// </summary>
        protected double m_dbTemperature = -10000;
        protected double m_dbPressure;
		protected int m_nErection;
		protected string m_strLinetype;
		protected ObjectId m_strCasref;
		protected ObjectId m_strFluref;
		protected ObjectId m_strMatref;
		protected string m_strDscode;
		protected string m_strInschedule;
		protected string m_strDuty;
		protected double m_dCcentre;
		protected double m_dCclass;
		protected double m_dSafclass;
        protected bool m_bLissue;
		protected double m_dbPmaximum;
		protected double m_dbSmaximum;
		protected double m_dbJmaximum;
		protected double m_dbWmaximum;
		protected string m_strDrrf;
		protected string m_strDeldsg;
		protected ObjectId m_strOrrf;
		protected string m_strRlstored;
		protected double m_dbBrlock;
		protected double m_dbBstaus;
		protected bool m_strDetail;
		protected string m_strFlowdirection;

		protected StdArrayList m_strJnumberArray;
		protected StdArrayList m_strJoiprefixArray;
		protected bool m_bLstressed;
		protected string m_strMtohead;

		protected StdArrayList m_strPtnbarray;
		protected double m_dbPtnhead;
		protected string m_strSplh;
		protected string m_strSpsp;

		protected StdArrayList m_strTdmtypeArray;
		protected bool m_bTsfbreak;
		protected string m_strTwrf;
		

		
		protected StdArrayList m_strHdmfarray;
		protected StdArrayList m_strHdmtypeArray;
		protected ObjectId m_strHstube;
		protected string m_strHwrf;


		protected string m_strHconnect;
		protected double m_dHbore;
		protected ObjectId m_strHref;
		protected GePoint3d m_HPosition;
		protected GeDirection3d m_HDirection=GeDirection3d.DX;
		protected double m_dHSizeX;
		protected double m_dHSizeY;

		protected ObjectId m_strTref;
		protected GePoint3d m_TPosition;
		protected GeDirection3d m_TDirection = -GeDirection3d.DX;
		protected string m_strTconnect;
		protected double m_dTbore;
		protected double m_dTSizeX;
		protected double m_dTSizeY;
        /// <summary>
        /// Both end flags start true for a new branch.
        /// </summary>
        protected bool m_bLhead = true;
        protected bool m_bLtail = true;

        /// <summary>
        /// Each branch gets its own head and tail instance from these factory calls; they live for
        /// the whole life of the branch and are only reached through GetBranchHead and
        /// GetBranchTail.
        /// </summary>
        private BranchEndComponent m_BranchHead = BranchEndComponent.CreateHead();
        private BranchEndComponent m_BranchTail = BranchEndComponent.CreateTail();
                		
		#endregion

        public Branch()
        {
            // The ends need their Owner set to this branch before any drawing or traversal code
            // uses them, which is why this runs in the constructor rather than lazily.
            m_BranchHead.Owner = this;
            m_BranchTail.Owner = this;
        }
        #region IComponent 成员

        /// <summary>
        /// 类型
        /// </summary>
        [Browsable(false)]
        public override string Type
        {
            // The getter returns the constant "BRAN" whatever value the setter stores.
            get { return "BRAN"; }
            set { m_strType = value; }
        }

        /// <summary>
        /// 分支头现场制标记
        /// </summary>
        [Category("基本属性")]
        [DisplayName("分支头现场制标记"), Description("该值为TRUE表示为现场制,为FALSE表示该为预制")]
        public virtual bool Built
        {
            get { return m_bBuilt; }
            set { m_bBuilt = value; }
        }
		[Browsable(false)]
        [DisplayName("分支头现场制标记"), Description("该值为TRUE表示为现场制,为FALSE表示该为预制")]
        [Category("基本属性")]
        public virtual bool Shop
        {
            get { return m_bShop; }
            set { m_bShop = value; }
        }

		/// <summary>
		/// 分支头的管子是否参与管子统计
		/// </summary>
		[Category("基本属性")]
        [DisplayName("分支头统计标记"), Description("为FALSE或表示此分支头的管子不参与统材")]
		public virtual bool CanStaticalTube
		{
			get 
			{
				// With no stored value the tube is counted, so a branch that never set Mtohead
				// reports true.
				if (m_strMtohead==null) return true;

				// The comparison ignores case: "off" or "False" give false, while any other text,
				// such as "ON" or "no", gives true.
				return !(m_strMtohead.ToUpper()=="OFF"||m_strMtohead.ToUpper()=="FALSE");
			}
			set
			{
				// Writing through this property stores only "ON" or "OFF", both of which the
				// getter reads back to the same bool.
				m_strMtohead = value?"ON":"OFF";
			}
		}
        [Browsable(false)]
		[Category("基本属性")]
        [DisplayName("分支头统计标记"), Description("为TRUE表示此分支头的管子不参与统材")]
		public virtual string Mtohead
		{
			// This is the raw text that CanStaticalTube interprets; setting it directly can store
			// values other than "ON" and "OFF".
			get {return m_strMtohead;}
			set {m_strMtohead=value;}
		}

        [Category("基本属性")]
        [DisplayName("功能"), Description("功能")]
        public virtual string Function
		{
			get {return m_strFunction;}
			set {m_strFunction=value;}
		}

        [Category("基本属性")]
        [DisplayName("描述"), Description("描述")]
		public virtual string Description
		{
			get {return m_strDescription;}
			set {m_strDescription=value;}
		}

        [Category("基本属性")]
        [DisplayName("目的"), Description("目的")]
		public virtual string Purpose
		{
			get {return m_strPurpose;}
			set {m_strPurpose=value;}
		}

        [DisplayName("温度"), Description("分支的温度值，默认为-10000")]
        [Category("分支属性")]
        public virtual double Temperature
        {
            get { return m_dbTemperature; }
            set { m_dbTemperature = value; }
        }
        [Category("分支属性")]
        [DisplayName("压力"), Description("分支的压力值，默认为0")]
		public virtual double Pressure
		{
			get {return m_dbPressure;}
			set {m_dbPressure=value;}
		}

        [Category("分支属性")]
        [DisplayName("管道等级引用"), Description("此引用指向元件库的一个等级,用来表示管道等级")]
        [PropertyEditor.Attributes.ReferenceType( PelretecEnum.SPECIFICATION,"SPEC",PelretecEnum.PIPE_SPEC )]
		public virtual ObjectId Pspec
		{
			get {return m_strPspec;}
			set{m_strPspec=value;}
		}
        
        [Category("分支属性")]
        [DisplayName("保温等级引用"), Description("此引用指向元件等级库的一个等级,用来表示保温等级")]
        [PropertyEditor.Attributes.ReferenceType( PelretecEnum.SPECIFICATION,"SPEC", PelretecEnum.INSULATION_SPEC)]
        public virtual ObjectId Ispec
		{
			get {return m_strIspec;}
			set
			{
				m_strIspec=value;
			}
		}

        [Category("分支属性")]
        [DisplayName("伴热等级引用"), Description("此引用指向元件等级库的一个等级,用来表示伴热等级")]
        [PropertyEditor.Attributes.ReferenceType( PelretecEnum.SPECIFICATION,"SPEC", PelretecEnum.TRACE_SPEC)]
        public virtual ObjectId Tspec
		{
			get {return m_strTspec;}
			set{m_strTspec=value;}
		}
        
        [Category("分支属性")]
        [DisplayName("防腐等级引用"), Description("此引用指向元件等级库的一个等级,用来表示防腐等级。该属性参与材料统计")]
        public virtual string Ptspec
		{
			get {return m_strPtspec;}
			set{m_strPtspec=value;}
		}


        [Category("分支属性")]
        [DisplayName("工况引用"), Description("此引用指向特性库的一个工况，可用于应力分析，该值可被分支继承")]
        public virtual ObjectId Casref
		{
			get {return m_strCasref;}
			set{m_strCasref=value;}
		}
        [Category("分支属性")]
        [DisplayName("流体引用"), Description("此引用指向特性库的一个流体，可用于应力分析，该值可被分支继承")]
        public virtual ObjectId Fluref
		{
			get {return m_strFluref;}
			set{m_strFluref=value;}
		}

        [Category("分支属性")]
        [DisplayName("材料引用"), Description("此引用指向元件库的一个材料引用，可用于应力分析，该值可被分支继承")]
        public virtual ObjectId Matref
		{
			get {return m_strMatref;}
			set{m_strMatref=value;}
		}
        
        #region Pdms属性
        [Browsable(false)]
        public virtual string Linetype
		{
			get {return m_strLinetype;}
			set {m_strLinetype=value;}
		}

        [Browsable(false)]
        public virtual int Erection
		{
			get { return m_nErection; }
			set {m_nErection=value;}
		}

        [Category("特殊信息")]
        [DisplayName("进度检查"), Description("描述项目的进度情况")]
		public virtual string Inschedule
		{
			get {return m_strInschedule;}
			set{m_strInschedule=value;}
		}
        [Browsable(false)]
        public virtual string Dscode
		{
			get {return m_strDscode;}
			set {m_strDscode=value;}
		}

        [Category("特殊信息")]
        [DisplayName("介质"), Description("管道中的介质，用于材料统计")]
        public virtual string Duty
		{
			get {return m_strDuty;}
			set{m_strDuty=value;}
		}

        [Category("特殊信息")]
        [DisplayName("成本"), Description("描述管道的总体成本")]
        public virtual double Ccentre
		{
			get {return m_dCcentre;}
			set {m_dCcentre=value;}
		}

        [Category("特殊信息")]
        [DisplayName("成本级别"), Description("描述管道的成本级别")]
        public virtual double Cclass
		{
			get {return m_dCclass;}
			set{m_dCclass=value;}
		}

        [Category("特殊信息")]
        [DisplayName("安全级别"), Description("描述管道的安全级别")]
        public virtual double Safclass
		{
			get {return m_dSafclass;}
			set {m_dSafclass=value;}
		}
        [Browsable(false)]
        public virtual string Deldsg
		{
			get {return m_strDeldsg;}
			set {m_strDeldsg=value;}
		}
        [Browsable(false)]
        public virtual string Drrf
		{
			get {return m_strDrrf;}
			set {m_strDrrf=value;}
		}
        [Browsable(false)]
        public virtual double Jmaximum
		{
			get {return m_dbJmaximum;}
			set {m_dbJmaximum=value;}
		}
        [Browsable(false)]
        public virtual bool Lissue
		{
			get {return m_bLissue;}
			set {m_bLissue=value;}
		}
        [Browsable(false)]
        public virtual ObjectId Orrf
		{
			get {return m_strOrrf;}
			set {m_strOrrf=value;}
		}
        [Browsable(false)]
        public virtual double Pmaximum
		{
			get {return m_dbPmaximum;}
			set {m_dbPmaximum=value;}
		}
        [Browsable(false)]
        public virtual double Wmaximum
		{
			get {return m_dbWmaximum;}
			set {m_dbWmaximum=value;}
		}
        [Browsable(false)]
        public virtual string Rlstored
		{
			get {return m_strRlstored;}
			set {m_strRlstored=value;}
		}
        [Browsable(false)]
        public virtual double Smaximum
		{
			get {return m_dbSmaximum;}
			set {m_dbSmaximum=value;}
		}
        [Browsable(false)]
        public virtual double Brlock
		{
			get {return m_dbBrlock;}
			set {m_dbBrlock=value;}
		}
        [Browsable(false)]
        public virtual double Bstaus
		{
			get {return m_dbBstaus;}
			set {m_dbBstaus=value;}
		}
        [Browsable(false)]
        public virtual bool Detail
		{
			get {return m_strDetail;}
			set {m_strDetail=value;}
		}
        [Browsable(false)]
        public virtual string Flowdirection
		{
			get {return m_strFlowdirection;}
			set {m_strFlowdirection=value;}
		}
        #endregion

        /// <summary>
        /// 头公称直径
        /// </summary>
        [Category("分支头")]
        [DisplayName("公称直径"), Description("分支头的公称直径")]
        public virtual double Hbore
        {
            get { return m_dHbore; }
            set { m_dHbore = value; }
        }

        /// <summary>
        /// 头连接端面
        /// </summary>
        [Category("分支头")]
        [DisplayName("连接端面"), Description("分支头的连接端面")]
        public virtual string Hconnect
        {
            get { return m_strHconnect; }
            set { m_strHconnect = value; }
        }
        [Category("分支头")]
        [DisplayName("引用对象"), Description("分支头的引用对象")]
        public virtual ObjectId Href
		{
			get {return m_strHref;}
			set {m_strHref=value;}
		}
        [Category("分支头")]
        [DisplayName("引用管子等级"), Description("分支头的管子等级,它指向的元件等级库中的一个等级")]
        public virtual ObjectId Hstube
		{
			get {return m_strHstube;}
			set {m_strHstube=value;}
		}
		
        
        #region Pdms属性
        [Browsable(false)]
        public virtual string Hwrf
		{
			get {return m_strHwrf;}
			set {m_strHwrf=value;}
		}
        [Browsable(false)]
        public virtual double HSizeX
		{
			get {return m_dHSizeX;}
			set {m_dHSizeX=value;}
		}
        [Browsable(false)]
        public virtual double HSizeY
		{
			get {return m_dHSizeY;}
			set {m_dHSizeY=value;}
		}
        [Browsable(false)]
        public virtual bool Lhead
		{
			get {return m_bLhead;}
			set {m_bLhead=value;}
		}
        [Browsable(false)]
        public virtual string Twrf
		{
			get {return m_strTwrf;}
			set {m_strTwrf=value;}
		}
        #endregion

        /// <summary>
        /// 分支头的坐标
        /// </summary>
        [Category("分支头")]
        [DisplayName("分支头位置"), Description("分支头位置,这些坐标都是相对分支的坐标")]
        public virtual GePoint3d HPosition
        {
            get { return m_HPosition; }
            set { m_HPosition = value; }
        }

        /// <summary>
        /// 分支头的方向
        /// </summary>
        [Category("分支头")]
        [DisplayName("分支头方向"), Description("分支头方向,这些坐标都是相对分支的方向")]
        public virtual GeDirection3d HDirection
        {
            get { return m_HDirection; }
            set { m_HDirection = value; }
        }
        [Category("分支头")]
        [DisplayName("管子长度"),Description("管子长度")]
        public virtual string TubeLength
        {
            get
            {
                // Measures the head end's tube along its axis and formats it with "0.##", so at
                // most two decimals are kept and trailing zeros are dropped. For example, 12.3456
                // gives "12.35" and 100.0 gives "100". The property is read-only and is recomputed
                // on every read.
                return GetBranchHead().Tube.GetLengthAlongAxis().ToString("0.##");
            }
        }

        /// <summary>
        /// 尾公称直径
        /// </summary>
        [Category("分支尾")]
        [DisplayName("公称直径"), Description("分支尾的公称直径")]
        public virtual double Tbore
        {
            get { return m_dTbore; }
            set { m_dTbore = value; }
        }

        /// <summary>
        /// 尾连接端面
        /// </summary>
        [Category("分支尾")]
        [DisplayName("连接端面"), Description("分支尾的连接端面")]
        public virtual string Tconnect
        {
            get { return m_strTconnect; }
            set { m_strTconnect = value; }
        }
        [Category("分支尾")]
        [DisplayName("引用对象"), Description("分支尾的引用对象")]
        public virtual ObjectId Tref
		{
			get {return m_strTref;}
			set {m_strTref=value;}
		}

        #region Pdms属性
        [Browsable(false)]
        public virtual double TSizeX
		{
			get {return m_dTSizeX;}
			set{m_dTSizeX=value;}
		}
        [Browsable(false)]
        public virtual double TSizeY
		{
			get {return m_dTSizeY;}
			set {m_dTSizeY=value;}
		}
        [Browsable(false)]
        public virtual bool Ltail
		{
			get {return m_bLtail;}
			set {m_bLtail=value;}
		}
        #endregion

        /// <summary>
        /// 分支尾的坐标
        /// </summary>
        [Category("分支尾")]
        [DisplayName("分支尾位置"), Description("分支尾位置,这些坐标都是相对分支的坐标")]
        public virtual GePoint3d TPosition
        {
            get { return m_TPosition; }
            set { m_TPosition = value; }
        }
        /// <summary>
        /// 分支尾的方向
        /// </summary>
        [Category("分支尾")]
        [DisplayName("分支尾方向"), Description("分支尾方向,这些坐标都是相对分支的方向")]
        public virtual GeDirection3d TDirection
        {
            get { return m_TDirection; }
            set { m_TDirection = value; }
        }

        [Browsable(false)]
        public virtual StdArrayList Hdmfarray
		{
			get {return m_strHdmfarray;}
			set {m_strHdmfarray=value;}
		}
        [Browsable(false)]
        public virtual StdArrayList HdmtypeArray
		{
			get {return m_strHdmtypeArray;}
			set {m_strHdmtypeArray=value;}
		}
        [Browsable(false)]
        public virtual StdArrayList JnumberArray
		{
			get {return m_strJnumberArray;}
			set {m_strJnumberArray=value;}
		}
        [Browsable(false)]
        public virtual StdArrayList JoiprefixArray
		{
			get {return m_strJoiprefixArray;}
			set {m_strJoiprefixArray=value;}
		}
        [Browsable(false)]
        public virtual StdArrayList TdmtypeArray
		{
			get {return m_strTdmtypeArray;}
			set {m_strTdmtypeArray=value;}
		}
        [Browsable(false)]
        public virtual StdArrayList Ptnbarray
		{
			get {return m_strPtnbarray;}
			set {m_strPtnbarray=value;}
		}
        [Browsable(false)]
        public virtual bool Lstressed
		{
			get {return m_bLstressed;}
			set {m_bLstressed=value;}
		}
        [Browsable(false)]
        public virtual double Ptnhead
		{
			get {return m_dbPtnhead;}
			set {m_dbPtnhead=value;}
		}
        [Browsable(false)]
        public virtual string Splh
		{
			get {return m_strSplh;}
			set {m_strSplh=value;}
		}
        [Browsable(false)]
        public virtual string Spsp
		{
			get {return m_strSpsp;}
			set {m_strSpsp=value;}
		
		}
        [Browsable(false)]
        public virtual bool Tsfbreak
		{
			get {return m_bTsfbreak;}
			set {m_bTsfbreak=value;}
		
		}

        [Browsable(false)]
        public virtual StdArrayList XYSize
		{
			get 
			{
				// The getter builds a new list on each read, in the order head X, head Y, tail X,
				// tail Y. Changing that list does not change the branch; assign it back through
				// the setter instead.
				StdArrayList list = new StdArrayList();
				list.Add(m_dHSizeX);
				list.Add(m_dHSizeY);
				list.Add(m_dTSizeX);
				list.Add(m_dTSizeY);
				return list;
			}
			set 
			{
				// A null value is ignored and leaves all four sizes unchanged.
				if(value != null)
				{
					// Anything other than exactly four entries throws before any field is written,
					// so a bad list never leaves the sizes half updated. The message starts with
					// the branch id.
					if(value.Count != 4)
					{
						throw new Exception(m_id+ "XYSize数据错误");
					}

					// Entries are taken positionally in the same order the getter produces, and
					// each one is cast to double.
					m_dHSizeX = (double)value[0];
					m_dHSizeY = (double)value[1];
					m_dTSizeX = (double)value[2];
					m_dTSizeY = (double)value[3];
				}
			}
		}
        #endregion

        #region IGraphicDrawing 成员

        public override Pelretec.Graphics.Interface.IGrEntity GetGraphicRepresentation(Pelretec.Graphics.GeometricModel.IPrimitiveFilter thePrimitiveFilter)
        {
            // Collects the head, the branch's own representation and the tail into one set, in
            // that order, leaving out any part that yields null. The set is returned even when all
            // three parts are null.
            GrEntitySet entities = new GrEntitySet();
            Pelretec.Graphics.Interface.IGrEntity item = GetBranchHead().GetGraphicRepresentation(thePrimitiveFilter);
            if (item != null)
            {
                entities.Items.Add(item);
            }
            item = base.GetGraphicRepresentation( thePrimitiveFilter);
            if (item != null)
            {
                entities.Items.Add(item);
            }

            item = GetBranchTail().GetGraphicRepresentation(thePrimitiveFilter);
            if (item != null)
            {
                entities.Items.Add(item);
            }

            return entities;
        }

        #endregion

        #region IGraphicDrawing 成员

        /// <summary>
        /// 孤立根物件需要重写此方法
        /// </summary>
        public override void Show(Pelretec.Graphics.GeometricModel.IGraphicSpace space)
        {
            // Order matters for callers that rely on layering or events: head first, then the
            // children through the base class, then the tail.
            GetBranchHead().Show(space);
            base.Show(space);
            GetBranchTail().Show(space);
        }

        public override void Update(Pelretec.Graphics.GeometricModel.IGraphicSpace space)
        {
            // Update repeats Show's sequence and calls Show on the head, base and tail rather than
            // Update.
            GetBranchHead().Show(space);
            base.Show(space);
            GetBranchTail().Show(space);
        }

        public override void Erase(Pelretec.Graphics.GeometricModel.IGraphicSpace space)
        {
            // Erasing mirrors Show's order so that all three parts are removed from the space.
            GetBranchHead().Erase(space);
            base.Erase(space);
            GetBranchTail().Erase(space);
        }

        public override void Highlight(IGraphicSpace space, Color color)
        {
            // The base highlight receives the color exactly as passed, even when it is null. Only
            // the two ends fall back to the branch's own color from GetColor when null was passed.
            base.Highlight(space, color);
            if (color == null)
            {
                color = GetColor();
            }

            GetBranchHead().Highlight(space, color);
            GetBranchTail().Highlight(space, color);
        }
		#endregion

        #region ITubeJointComponent 成员

        /// <summary>
        /// 由Comp找其下一个组件。
        /// </summary>
        /// <param name="comp">当前的组件</param>
        /// <returns>返回Comp下一个组件。</returns>
        public virtual ITubeComponent Next(ITubeComponent comp)
        {
            PipeComponent retComp = null;
            // The result is null when comp is not an end component; it is then handled in the
            // child-list branch below.
            BranchEndComponent branchEndComp = comp as BranchEndComponent;

            if (branchEndComp == m_BranchHead)
            {
                // With no children, the head leads straight to the tail.
                if (this.SubObjects.Count == 0)
                    return m_BranchTail;

                // If the first child is not a PipeComponent, the cast yields null and null is
                // returned.
                retComp = this.SubObjects[0] as PipeComponent;
            }
            else
            {
                // 在当前的集合中找到当前的comp
                int currentIndex = -1;
                // Children are matched by Id rather than by reference, so any NodeObject carrying
                // the same Id as a child counts as that child.
                NodeObject node = comp as NodeObject;
                for (int i = 0; i < this.SubObjects.Count; i++)
                {
                    if (this.SubObjects[i].Id == node.Id)
                    {
                        currentIndex = i;
                        break;
                    }
                }

                // A component that is not among the children, including an end component that is
                // not the head, gives null.
                if (currentIndex == -1) return null;

                // The last child leads to the tail, so a walk from the head always ends at the
                // tail component.
                if (currentIndex == this.SubObjects.Count-1)
                    return m_BranchTail;

                retComp = this.SubObjects[currentIndex + 1] as PipeComponent;
            }

            // An "ATTA" child with no Spref is skipped by recursing from it. For example, with
            // children [A, X, B], where X is an "ATTA" with a null Spref, Next(A) finds X and then
            // returns Next(X), which is B. A trailing skipped attachment yields the tail.
            if (retComp != null && retComp.Spref == null && retComp.Type == "ATTA")
            {
                return Next(retComp);
            }

            return retComp;
        }

        /// <summary>
        /// 由Comp找其上一个组件。
        /// </summary>
        /// <param name="comp">当前的组件</param>
        /// <returns>返回Comp上一个组件。</returns>
        public virtual ITubeComponent Prev(ITubeComponent comp)
        {
            PipeComponent retComp = null;
            BranchEndComponent branchEndComp = comp as BranchEndComponent;

            // Prev is the mirror of Next: the tail leads to the last child, or to the head when
            // there are no children.
            if (branchEndComp == m_BranchTail)
            {
                if (this.SubObjects.Count == 0)
                    return m_BranchHead;

                retComp = this.SubObjects[this.SubObjects.Count - 1] as PipeComponent;
            }
            else
            {
                // 在当前的集合中找到当前的comp
                int currentIndex = -1;
                // Lookup is by Id, exactly as in Next, so both directions agree on which child
                // comp is.
                NodeObject node = comp as NodeObject;
                for (int i = 0; i < this.SubObjects.Count; i++)
                {
                    if (this.SubObjects[i].Id == node.Id)
                    {
                        currentIndex = i;
                        break;
                    }
                }

                // A component that is not among the children, including an end component that is
                // not the tail, gives null.
                if (currentIndex == -1) return null;

                // The first child steps back to the head.
                if (currentIndex == 0)
                    return m_BranchHead;

                retComp = this.SubObjects[currentIndex - 1] as PipeComponent;
            }

            // The same attachments are skipped as in Next. For example, with children [A, X, B],
            // where X is an "ATTA" with a null Spref, Prev(B) returns Prev(X), which is A.
            if (retComp != null && retComp.Spref == null && retComp.Type == "ATTA")
            {
                return Prev(retComp);
            }

            return retComp;
        }

        public virtual int GetSubObjectIndex(NodeObject obj)
        {
            // This uses the child collection's own IndexOf, whereas Next and Prev match children
            // by Id; the two can disagree for an object that is a different instance with the same
            // Id.
            return this.SubObjects.IndexOf(obj);
        }
        #endregion

        #region IPPointComponent 成员
        public virtual GmPPoint GetBranchHeadPort()
        {
            // Builds port number 1 from the stored branch-relative head axis, mapped into world
            // coordinates by the current branch transform. Bore and connection type are copied as
            // they are.
            GmPPoint p = new GmPPoint();
            p.Bore = Hbore;
            p.Axis = new GeAxis3d(HPosition, HDirection).Transformed(GetTransform());
            p.ConnectionType = Hconnect;
            p.Number = 1;
            p.Description = GetNavigationName() + "的分支头";

            return p;
        }
        public virtual void SetBranchHeadPort(GmPPoint value)
        {
			//将其转入到相对coordinateSystem的坐标
			GeTransformation3d GeTransformation3d = GetTransform();
			GeTransformation3d.Invert();
			GeAxis3d GeAxis3d = value.Axis.Transformed(GeTransformation3d);

			// Only bore, axis and connection type are taken from the port; its number and
			// description are ignored.
			Hbore = value.Bore;
			HPosition = GeAxis3d.Location;
			HDirection = GeAxis3d.Direction;
			Hconnect = value.ConnectionType;
        }
        public virtual GmPPoint GetBranchTailPort()
        {
            // Tail counterpart of GetBranchHeadPort, numbered 2 to match GetPoint's index for the
            // tail.
            GmPPoint p = new GmPPoint();
            p.Bore = Tbore;
            p.Number = 2;
            p.Axis = new GeAxis3d(TPosition, TDirection).Transformed(GetTransform());
            p.ConnectionType = Tconnect;
            p.Description = GetNavigationName() + "的分支尾";

            return p;
        }
        public virtual void SetBranchTailPort(GmPPoint value)
        {
			//将其转入到相对coordinateSystem的坐标
			GeTransformation3d GeTransformation3d = GetTransform();
			GeTransformation3d.Invert();
			GeAxis3d GeAxis3d = value.Axis.Transformed(GeTransformation3d);

			Tbore = value.Bore;
			TPosition = GeAxis3d.Location;
			TDirection = GeAxis3d.Direction;
			Tconnect = value.ConnectionType;
        }
        #endregion

        #region ICoordinateComponent 成员
        public virtual BranchEndComponent GetBranchHead()
        {
            return m_BranchHead;
        }

        public virtual BranchEndComponent GetBranchTail()
        {
            return m_BranchTail;
        }
        #endregion

        #region IPointHost 成员
        public virtual int GetPointCount()
        {
            // Returns the two connection ports, head and tail, while GetPoint also answers index 0
            // with the base point.
            return 2;
        }

        private GmPPoint GetBasePoint()
        {
            // The base point is number 0, sits at GetPos and points along DirZ. Its bore and
            // connection type are left at whatever GmPPoint defaults to.
            GmPPoint p = new GmPPoint();
            p.Description = GetNavigationName()+"的基点";
            p.Axis = new GeAxis3d(GetPos(), DirZ);
            p.Number = 0;
            return p;
        }
        public virtual IList<GmPPoint> GetPointSet()
        {
            return GetConnectPointSet();
        }

        public virtual IList<GmPPoint> GetSnapPointSet()
        {
            return GetConnectPointSet();
        }
        
        /// <summary>
        /// 得到连接点，不包括基点
        /// </summary>
        /// <returns></returns>
        public virtual IList<GmPPoint> GetConnectPointSet()
        {
			// A new list is built on every call, head port first and tail port second.
			IList <GmPPoint> gmPPoints = new List<GmPPoint>();
            gmPPoints.Add(GetBranchHeadPort());
            gmPPoints.Add(GetBranchTailPort());

            return gmPPoints;
        }
        public virtual GmPPoint GetPoint(int nIndex)
        {
            // The index follows the port numbers: 0 is the base point, 1 the head, 2 the tail, and
            // any other value gives null.
            switch (nIndex)
            {
                case 0:
                    return GetBasePoint();
                case 1:
                    return GetBranchHeadPort();
                case 2:
                    return GetBranchTailPort();
                default:
                    return null;
            }
        }
		protected override void AdjustForMirror(GeTransformation3d trans,GeTransformation3d oldTrans)
		{
            // Composes the inverse of the current branch transform with trans and oldTrans. Read
            // from right to left, a stored relative value is taken out with oldTrans, moved by
            // trans, and brought back into the branch's current frame.
            GeTransformation3d transform = GetTransform().Inverted() * trans * oldTrans;

			// Both ends' positions and directions go through the same composed transform, so head
			// and tail stay consistent with each other after a mirror.
			HPosition = transform * HPosition;
			HDirection = transform * HDirection;

			TPosition = transform * TPosition;
			TDirection = transform * TDirection;

		}
        public virtual void SetCoorSystem(int nIndex, GePoint3d point, GeDirection3d dir)
        {
        }
        #endregion

        #region IRwDrawing 成员
       

        public void ConnectTo(NodeObject connectedComp,NodeObject oldConnectedComp)
        {
        
        }

        #endregion
    }
}
