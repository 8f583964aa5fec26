/*
 * Represents one end, head or tail, of a multi-way pipe branch as a design component. It keeps
 * almost no data of its own: almost every property reads or writes the owning Branch's head or
 * tail fields (port, position, reference, tube spec, flags), chosen by m_Type. Instances come only
 * from CreateHead or CreateTail, and Owner must then be set to a Branch, since nearly every member
 * dereferences m_Branch. The head end also carries its own Tube, which is drawn, erased and
 * highlighted together with it. Links to neighbours go through Cref and ConnectTo, and RefObject
 * and GetConnectObject turn a stored id back into a component through the branch's accessor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.Interface;
using Pelretec.FrameWork;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;

namespace Pelretec.Design.Pipe
{
    /// <summary>
    /// 多通管件的分支的连接对象
    /// </summary>
    public class BranchEndComponent : DesignComponent, ITubeComponent, ICloneable, IPseudoObject, IStretchable
    {
        /// <summary>
        /// 多通管件对象
        /// </summary>
        private Branch m_Branch;

        // 本管件为多通管件的头还是尾
        private BranchEndType m_Type = BranchEndType.eHead;
        // 管子统计为管材
        private bool m_bCompStatic = true;
        // 分支头对应的管子
        private Tube m_Tube = new Tube();


        /// <summary>
        /// 点的颜色,由其所在的管道确定
        /// </summary>
        /// <returns>点的颜色</returns>
        public override Color GetColor()
        {
            // Prefer the owner's colour so the end draws in the colour of its pipe; fall back to
            // the component's own Color when there is no owner or it is not a DesignNodeObject.
            if (Owner != null && Owner is DesignNodeObject)
            {
                return (Owner as DesignNodeObject).GetColor();
            }
            return Color;
        }
        /// <summary>
        /// 创建分支头
        /// </summary>
        /// <returns>分校端口对象</returns>
        public static BranchEndComponent CreateHead()
        {
            // The constructor is private, so these two factories are the only way to get an
            // instance, and each fixes the end type for the object's lifetime.
            return new BranchEndComponent(BranchEndType.eHead);
        }
        /// <summary>
        /// 创建分支尾
        /// </summary>
        /// <returns>分校端口对象</returns>
        public static BranchEndComponent CreateTail()
        {
            return new BranchEndComponent(BranchEndType.eTail);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="type">端口的类型</param>
        private BranchEndComponent(BranchEndType type)
        {
            m_Type = type;
            // Points the embedded tube back at this end, so the tube created with each instance
            // belongs to exactly one branch end.
            m_Tube.ComponentOwner = this;
        }
        /// <summary>
        /// 得到所属分支的访问对象
        /// </summary>
        [Browsable(false)]
        public override PersistAccessor Accessor
        {
            // The accessor is always the owning branch's; the setter ignores its value, so the end
            // cannot be given an accessor of its own.
            get { return m_Branch.Accessor; }
            set { }
        }
        #region ITubeComponent 成员
        /// <summary>
        /// 该属性用于查找当前分支端对象以外的另一个分支端对象
        /// </summary>
        [Browsable(false)]
        public DesignComponent RefObject
        {
            get
            {
                // A head follows the branch's Href and a tail follows its Tref; GetConnectObject
                // resolves either id into a component, or null.
                return (m_Type == BranchEndType.eHead) ? GetConnectObject(m_Branch.Href) : GetConnectObject(m_Branch.Tref);
            }
        }
        /// <summary>
        /// 根据一个对象唯一标识符得到一个设计对象实例
        /// </summary>
        /// <param name="id">对象的唯一标识符</param>
        /// <returns>设计对象实例</returns>
        private DesignComponent GetConnectObject(ObjectId id)
        {
            // A missing reference or an id the accessor cannot find both give null, not an
            // exception.
            if (id == null)
            {
                return null;
            }
            // The lookup uses this end's Accessor, which is the owning branch's accessor.
            NodeObject obj = Accessor.Get(id);
            if (obj == null)
            {
                return null;
            }
            // 说明连接的是分支，那么得到分支的相应的分支端口
            if (obj is Branch)
            {
                // Another branch stores references to branches, not to their ends, so the matching
                // end is picked by which of its two references holds this end's Id, which is the
                // owning branch's id.
                Branch refBranch = obj as Branch;
                // 对方分支的头端口引用本对象
                if (refBranch.Href == Id)
                {
                    // If the other branch's Href equals our Id, its head is the end linked to us;
                    // in every other case its tail is returned, even when its Tref does not match
                    // either.
                    return refBranch.GetBranchHead();
                }
                return refBranch.GetBranchTail();
            }// 得到相应的管件对象
            // Any other node is returned as a DesignComponent, or null if it is not one.
            return obj as DesignComponent;
        }
        /// <summary>
        /// 引用对象,可以是管子,也可以是管件
        /// </summary>
        [DisplayName("引用对象")]
        [Description("对于多通管件除了流入流出端口外还有可连接的端口,该端口可连接对象,但是对象只能是一个分支的引用")]
        [Category("管件属性")]
        public ObjectId Cref
        {
            get
            {
                // Cref is a view onto the branch: a head reads and writes Href, a tail reads and
                // writes Tref, so changing it changes the Branch directly.
                return (m_Type == BranchEndType.eHead) ? m_Branch.Href : m_Branch.Tref;
            }
            set
            {
                if (m_Type == BranchEndType.eHead)
                {
                    m_Branch.Href = value;
                }
                else
                {
                    m_Branch.Tref = value;
                }
            }
        }
        #endregion
        #region IDesignComponent 成员

        /// <summary>
        /// 该管件对象隶属的Element
        /// </summary>
        [Browsable(false)]
        public override NodeObject Owner
        {
            get
            {
                // Owner and m_Branch are the same object; a value that is not a Branch sets
                // m_Branch to null.
                return m_Branch;
            }
            set
            {
                m_Branch = value as Branch;
            }
        }
        /// <summary>
        /// 管件的显示颜色
        /// </summary>
        public override Color Color
        {
            get
            {
                return base.Color;
            }
            set
            {
                base.Color = value;
            }
        }
        /// <summary>
        /// 得到分支端口所属的分支
        /// </summary>
        public override ObjectId OwnerId
        {
            get
            {
                return m_Branch.Id;
            }
            set
            {
                if (m_ownerId != value)
                {
                    m_owner = null;
                }
                m_Branch.Id = value;

            }
        }
        /// <summary>
        /// 得到分支头(尾)对象的对象标识
        /// </summary>
        [BrowsableAttribute(false)]
        public override ObjectId Id
        {
            // The end shares its owner's id, so a head, a tail and their branch all report one Id;
            // the setter discards its value.
            get { return Owner.Id; }
            // 进入逻辑层之前不允许有此操作
            set { }
        }
        /// <summary>
        /// 管子规范引用
        /// </summary>
        [Description("指向等级库中的一个规范引用,该引用表示管子的规范,包含有管子的材料,关键点,图形的描述")]
        [Category("管件属性")]
        [DisplayName("管子规范引用")]
        public ObjectId Lstube
        {
            get
            {
                // A null Hstube becomes a new default ObjectId rather than null; otherwise a new
                // ObjectId is built from Hstube.
                return (m_Branch.Hstube == null) ? new ObjectId() : new ObjectId(m_Branch.Hstube);
            }
            set
            {
                m_Branch.Hstube = value;
            }
        }
        /// <summary>
        /// 管件现场制标记
        /// </summary>
        [DisplayName("管件现场制标记")]
        [Category("管件属性")]
        [Description("该值为TRUE表示该管件为现场制管件,为FALSE表示该管件为预制管件")]
        public Boolean Shop
        {
            get
            {
                return m_Branch.Shop;
            }
            set
            {
                m_Branch.Shop = value;
            }
        }
        /// <summary>
        /// 现场制管子标志
        /// </summary>
        [Description("该值为TRUE表示该管子为现场制,为FALSE表示该管子为预制")]
        [DisplayName("管子现场制标记")]
        [Category("管件属性")]
        public Boolean TubeShop
        {
            get
            {
                return m_Branch.Built;
            }
            set
            {
                m_Branch.Built = value;
            }
        }
        /// <summary>
        /// 管子长度,只读
        /// </summary>
        [DisplayName("管子长度")]
        [Description("管子长度")]
        [Category("管件属性")]
        public virtual String TubeLength
        {
            get
            {
                // The length comes from the embedded tube and is formatted with at most two
                // decimals, e.g. 123.456 gives "123.46" and 12.0 gives "12".
                return Tube.GetLengthAlongAxis().ToString("0.##");
            }
        }
        /// <summary>
        /// 管子统计标志
        /// </summary>
        [DisplayName("管子统材标记")]
        [Description("为FALSE表示此管子不参与统材")]
        [Category("管件属性")]
        public virtual bool CanStaticalTube
        {
            get
            {
                // The tube statistics flag is stored on the branch, while CanStaticalComp below is
                // held only in this end's own field, which defaults to true.
                return m_Branch.CanStaticalTube;
            }
            set
            {
                m_Branch.CanStaticalTube = value;
            }
        }
        /// <summary>
        /// 管件统计标志
        /// </summary>
        [DisplayName("管件统材标记")]
        [Description("为FALSE表示此管件不参与统材")]
        [Category("管件属性")]
        public virtual bool CanStaticalComp
        {
            get { return m_bCompStatic; }
            set { m_bCompStatic = value; }
        }
        /// <summary>
        /// 操作点信息相关数据的对象(管接的时候使用)
        /// </summary>
        /// <returns>返回操作点信息相关数据的对象(管接的时候使用)</returns>
        protected override BaseContextHandleStrategy CreateContext()
        {
            // Uses the tube's context strategy, which deals with operation points when pipes are
            // joined.
            return new ContextHandleStrategyForTube();
        }
        /// <summary>
        /// 相应的管段对象,多通管件的头或者尾,后端的多通管件对象而言就是出口端的管子
        /// </summary>
        [Browsable(false)]
        public Tube Tube
        {
            // Only the head end uses this tube for drawing; see Show, Erase and Highlight.
            get { return m_Tube; }
        }
        #endregion

        #region IScarceComponent 成员
        /// <summary>
        /// 多通管件的流入口的位置
        /// </summary>
        [DisplayName("流入端")]
        [Category("管件属性")]
        [Description("该值标识的是管件流入端的点集索引值")]
        public int Arrive
        {
            get
            {
                // Fixed at 1 to match GetPoint(int), where index 1 is the arrive point; the setter
                // ignores its value.
                return 1;
            }
            set { }
        }
        /// <summary>
        /// 多通管件的流出口的位置
        /// </summary>
        [DisplayName("流出端")]
        [Category("管件属性")]
        [Description("该值标识的是管件流出端的点集索引值")]
        public int Leave
        {
            get
            {
                // Fixed at 2 to match GetPoint(int), where index 2 is the leave point; the setter
                // ignores its value.
                return 2;
            }
            set { }
        }
        #endregion

        /// <summary>
        /// 分支端的类型键值
        /// </summary>
        public override String Type
        {
            get
            {
                // The getter depends only on the end type and returns one of the two graphic keys;
                // the value passed to the setter is not read back here.
                return (m_Type == BranchEndType.eHead) ? BranchHead : BranchTail;
            }
            set
            {
                m_strType = value;
            }
        }

        /// <summary>
        /// 保温引用
        /// </summary>
        [Description("保温引用")]
        [Category("管件属性")]
        [DisplayName("保温引用")]
        public Spco ISpref
        {
            get
            {
                // Each missing step (no insulation spec on the branch, no catalogue accessor, no
                // Spec found, no owning Branch) yields null rather than an error.
                if (m_Branch.Ispec == null)
                {
                    return null;
                }
                PersistAccessor cataAccessor = GetCataAccessor();
                if (cataAccessor == null)
                {
                    return null;
                }
                Spec spec = cataAccessor.Get(m_Branch.Ispec) as Spec;
                if (spec == null)
                {
                    return null;
                }
                Branch branch = Owner as Branch;
                if (branch == null)
                {
                    return null;
                }
                // Matching uses the bore of the arrive point; GetArrivePoint throws if the branch
                // has no port at this end.
                double bore = GetArrivePointBore();
                SpecCriteria criteria = new SpecCriteria();
                IList<Spco> spcos = null;
                // Filters the insulation spec by the branch temperature and bore 1, both equal
                // matches, and takes the first Spco found; an empty result gives null.
                spcos = criteria.Add(SearchFor.eByTemp, m_Branch.Temperature, Condition.eEqual)
                    .Add(SearchFor.eByBore1, bore, Condition.eEqual)
                    .List(spec).GetListSpco();
                if (spcos.Count == 0)
                {
                    return null;
                }
                return spcos[0];
            }
        }

        /// <summary>
        /// 得到保温层厚度,只有分支头有保温
        /// </summary>
        /// <returns>保温层厚度</returns>
        public virtual double GetInsulationThickness()
        {
            // Only the head carries insulation, so a tail always reports 0.
            if (m_Type == BranchEndType.eHead)
            {
                Spco spco = ISpref;
                if (spco == null)
                {
                    return 0;
                }
                CatalogueComponent cataComp = spco.CatalogueComponent;
                // The thickness is read from the first catalogue parameter, but only when there
                // is at least one parameter and the first is a double; otherwise the result is
                // 0.
                if (cataComp != null && cataComp.Param.Count > 0 && cataComp.Param[0] is double)
                {
                    return (double)cataComp.Param[0];
                }
                return 0;
            }
            return 0;
        }

        #region IDesignComponent 成员
        /// <summary>
        /// 得到对象对应的实体对象，由具体的子类实现，比如一个贝赛尔曲线
        /// </summary>
        /// <returns>GmEntity对象</returns>
        public override GmEntity CreateEntity()
        {
            // 创建一个锥体表示管子定位符,沿端口轴线负方向创建一个高度为5的锥体
            GmCone cone = new GmCone();
            // The marker is a 5 by 5 cone at the end's port; its final axis keeps the port
            // location but points opposite the port direction, and it is marked as not an
            // obstruction.
            GmPPoint pt = GetPoint();
            cone.Axis = pt.Axis;
            cone.Axis = new GeAxis3d(pt.Axis.Location, -pt.Axis.Direction);
            cone.Diameter = 5;
            // 锥体高为5
            cone.Height = 5;
            cone.ObstructionFlag = Obstruction.eNo;
            return cone;
        }
        #endregion

        #region ICADComponent 成员

        /// <summary>
        /// 分支头的图形键
        /// </summary>
        public static readonly String BranchHead = "BranchHead";
        /// <summary>
        /// 分支尾的图形键
        /// </summary>
        public static readonly String BranchTail = "BranchTail";

        /// <summary>
        /// 得到图形表示,分支头同时包含管子的图形
        /// </summary>
        /// <param name="thePrimitiveFilter">图形过滤条件</param>
        /// <returns>图形对象</returns>
        public override IGrEntity GetGraphicRepresentation(IPrimitiveFilter thePrimitiveFilter)
        {
            // 分支端对象的管子渲染,原因在于可以管子不接管件,保证图形和数据结构一致
            if (m_Type == BranchEndType.eHead)
            {
                // The head combines the tube's graphic and its own: if only one exists that one is
                // returned, if both exist they go into a GrEntitySet, and if neither exists the
                // result is null.
                IGrEntity tube = m_Tube.GetGraphicRepresentation(thePrimitiveFilter);
                IGrEntity comp = base.GetGraphicRepresentation(thePrimitiveFilter);
                if (tube == null)
                {
                    return comp;
                }
                if (comp == null)
                {
                    return tube;
                }
                GrEntitySet entitySet = new GrEntitySet();
                entitySet.Items.Add(tube);
                entitySet.Items.Add(comp);
                return entitySet;
            }
            return base.GetGraphicRepresentation(thePrimitiveFilter);
        }
        /// <summary>
        /// 创建图形对象
        /// </summary>
        /// <param name="filter">图形过滤条件</param>
        /// <returns>支持IAcDbEntity接口实例</returns>
        public override IGrEntity CreateEntity(RepresentationFilter filter)
        {
            // No graphic is built from a RepresentationFilter for a branch end.
            return null;
        }
        /// <summary>
        /// 显示在指定图形空间
        /// </summary>
        /// <param name="space">图形空间</param>
        public override void Show(IGraphicSpace space)
        {
            // A head shows its tube before its own marker; a tail shows only its marker.
            if (m_Type == BranchEndType.eHead)
            {
                m_Tube.Show(space);
                base.Show(space);
            }
            else
            {
                base.Show(space);
            }
        }
        /// <summary>
        /// 重载基类方法，返回自身的完整键值
        /// </summary>
        /// <returns>完整键值</returns>
        public override String GetFullName()
        {
            string strGraphicKey = (m_Type == BranchEndType.eHead) ? BranchHead : BranchTail;
            return base.GetFullName() + "\u0007" + strGraphicKey;
        }

        #endregion

        /// <summary>
        /// 得到相应的变换矩阵(实现父类方法)
        /// </summary>
        /// <param name="type">图形类型定义工厂类型</param>
        public override GeTransformation3d GetTransform(System.Type type)
        {
            // The end returns no transform of its own; the branch transform is applied separately
            // in GetPos and SetPos.
            return GeTransformation3d.Identity;
        }
        #region IDesignComponent 成员
        /// <summary>
        /// 在指定的空间删除图形
        /// </summary>
        /// <param name="space">图形空间</param>
        public override void Erase(IGraphicSpace space)
        {
            // The marker is erased for both ends; only a head then erases its tube as well.
            base.Erase(space);
            if (m_Type != BranchEndType.eHead)
            {
                return;
            }
            m_Tube.Erase(space);
        }
        /// <summary>
        /// 指定的颜色显示对象
        /// </summary>
        /// <param name="space">显示的空间</param>
        /// <param name="color">颜色</param>
        public override void Highlight(IGraphicSpace space,Color color)
        {
            // Highlighting follows the same rule: always the marker, and the tube only for a head.
            base.Highlight(space,color);
            if (m_Type == BranchEndType.eHead)
            {
                m_Tube.Highlight(space,color);
            }
        }
        /// <summary>
        /// 增量修改图形
        /// </summary>
        /// <param name="space">图形空间</param>
        public override void Update(IGraphicSpace space)
        {
            // A head redraws its own tube; a tail redraws the Tube of the component that
            // m_Branch.Prev returns for this end, then its marker.
            if (m_Type == BranchEndType.eHead)
            {
                m_Tube.Show(space);
                base.Show(space);
            }
            else
            {
                m_Branch.Prev(this).Tube.Show(space);
                base.Show(space);
            }
        }
        #endregion
        /// <summary>
        /// 得到捕捉点的数量
        /// </summary>
        /// <returns>点数量</returns>
        public virtual int GetPointCount()
        {
            // Reports two snap points although the point sets below contain only the single port
            // point.
            return 2;
        }
        #region IPPointComponent 成员
        /// <summary>
        /// 得到指定类型的可见的所有连接点集
        /// </summary>
        /// <returns>连接点集</returns>
        public override IList<GmPPoint> GetSnapPointSet()
        {
            // Snap, point and connect sets all hold just this end's port point.
            IList<GmPPoint> pts = new List<GmPPoint>();
            pts.Add(GetPoint());
            return pts;
        }
        /// <summary>
        /// 得到所有点集
        /// </summary>
        /// <returns>接点集</returns>
        public override IList<GmPPoint> GetPointSet()
        {
            IList<GmPPoint> pts = new List<GmPPoint>();
            pts.Add(GetPoint());
            return pts;
        }
        /// <summary>
        /// 得到指定类型的连接点信息
        /// </summary>
        /// <returns>连接点集</returns>
        public override IList<GmPPoint> GetConnectPointSet()
        {
            return GetPointSet();
        }
        /// <summary>
        /// 通过对象类型(入口并或者出口)得到连接点信息对象
        /// </summary>
        /// <param name="nIndex">点对象的位置索引</param>
        /// <returns>点对象</returns>
        public override GmPPoint GetPoint(int nIndex)
        {
            // Indices 1 and 2 both come from the same branch port and differ only in the Number
            // they set; any index other than 0, 1 or 2 gives null.
            if (nIndex == 1)
            {
                return GetArrivePoint();
            }
            if (nIndex == 2)
            {
                return GetLeavePoint();
            }
            // Index 0 is the arrive point renumbered 0 with its axis direction replaced by DZ
            // while keeping its location.
            if (nIndex == 0)
            {
                GmPPoint ptRet = GetArrivePoint();
                ptRet.Number = 0;
                ptRet.Axis = new GeAxis3d(ptRet.Axis.Location, GeDirection3d.DZ);
                return ptRet;
            }
            return null;// 没有对象符合这个要求
        }
        /// <summary>
        /// 设置接头信息上移动,对于管子和管件套空间处理,但是对于容器等对象不进行处理
        /// </summary>
        /// <param name="nIndex">点对象的位置索引</param>
        /// <param name="point">接头的位置点</param>
        /// <param name="dir">接头的输入方向</param>
        public override void SetCoorSystem(int nIndex, GePoint3d point, GeDirection3d dir)
        {
            // 在此什么也不做
            return;
        }
        /// <summary>
        /// 得到多通管件对象的入口点
        /// </summary>
        /// <returns>入口点</returns>
        public GmPPoint GetArrivePoint()
        {
            // Unlike GetPoint(), this throws when there is no port, naming the branch by Name or,
            // if that is null, by its Id.
            GmPPoint pt = GetPoint();
            if (pt == null)
            {
                string nodeName = (m_Branch.Name == null) ? m_Branch.Id.ToString() : m_Branch.Name;
                throw new Exception("无法获得分支：" + nodeName + " 的入口端！");
            }
            // Sets Number on the point returned by the branch so callers can tell arrive (1) from
            // leave (2).
            pt.Number = 1;
            return pt;
        }
        /// <summary>
        /// 得到多通管件对象的出口点
        /// </summary>
        /// <returns>出口点</returns>
        public GmPPoint GetLeavePoint()
        {
            GmPPoint pt = GetPoint();
            if (pt == null)
            {
                string nodeName = (m_Branch.Name == null) ? m_Branch.Id.ToString() : m_Branch.Name;
                throw new Exception("无法获得分支：" + nodeName + " 的出口端！");
            }
            pt.Number = 2;
            return pt;
        }
        /// <summary>
        /// 得到入口点的口径
        /// </summary>
        /// <returns></returns>
        public double GetArrivePointBore()
        {
            // GetArrivePoint throws instead of returning null, so the result is the port's bore.
            GmPPoint pt = GetArrivePoint();
            if (pt != null)
            {
                return pt.Bore;
            }
            return 0;
        }
        /// <summary>
        /// 得到出口点的口径
        /// </summary>
        /// <returns></returns>
        public double GetLeavePointBore()
        {
            GmPPoint pt = GetLeavePoint();
            if (null != pt)
            {
                return pt.Bore;
            }
            return 0;
        }
        #endregion
        /// <summary>
        /// 得到位置点
        /// </summary>
        /// <returns>返回位置点</returns>
        private GmPPoint GetPoint()
        {
            // Reads the branch's head or tail port according to m_Type; with no owning branch the
            // result is null.
            if (m_Branch == null)
            {
                return null;
            }
            if (m_Type == BranchEndType.eHead)
            {
                return m_Branch.GetBranchHeadPort();
            }
            else if (m_Type == BranchEndType.eTail)
            {
                return m_Branch.GetBranchTailPort();
            }
            return null;
        }
        /// <summary>
        /// 得到分支的变换
        /// </summary>
        /// <returns>变换</returns>
        private GeTransformation3d GetBranchTransform()
        {
            if (m_Branch == null)
            {
                return GeTransformation3d.Identity;
            }
            // Passing null gets the branch's own transform, which GetPos and SetPos use to move
            // between branch and absolute coordinates.
            return m_Branch.GetTransform(null);
        }

        #region IPositionComponent 成员
        /// <summary>
        /// 获取对象绝对定位点的坐标
        /// </summary>
        /// <returns>绝对坐标</returns>
        public override GePoint3d GetPos()
        {
            // Positions are stored on the branch in its local frame and turned into absolute
            // coordinates here; e.g. with a branch transform that translates by (100,0,0) and
            // HPosition (5,0,0), the result is (105,0,0).
            GeTransformation3d t = GetBranchTransform();
            if (m_Type == BranchEndType.eHead)
            {
                GePoint3d p = m_Branch.HPosition;
                return p.Transformed(t);
            }
            else
            {
                return m_Branch.TPosition.Transformed(t);
            }
        }
        /// <summary>
        /// 设置对象定位点的绝对坐标,如果使用绝对坐标
        /// </summary>
        /// <param name="pos">绝对坐标</param>
        public override void SetPos(GePoint3d pos)
        {
            GeTransformation3d t = GetBranchTransform();
            // SetPos reverses GetPos: the inverted transform turns an absolute point back into
            // branch coordinates, so the same example stores (5,0,0) for (105,0,0).
            t.Invert();
            if (m_Type == BranchEndType.eHead)
            {
                m_Branch.HPosition = pos.Transformed(t);
            }
            else
            {
                m_Branch.TPosition = pos.Transformed(t);
            }
        }
        /// <summary>
        /// 对象的坐标按照指定的变换矩阵进行变换,为了方便实现,采用绝对定位坐标表示
        /// </summary>
        /// <param name="trans">变换矩阵</param>
        public override void TransformBy(GeTransformation3d trans)
        {
            // Reads the port, transforms its axis, and writes it back through the branch's setter,
            // because the end holds no port of its own.
            GmPPoint thePointInfo = GetPoint();
            // 得到绝对坐标点
            thePointInfo.Axis = thePointInfo.Axis.Transformed(trans);
            if (m_Type == BranchEndType.eHead)
            {
                m_Branch.SetBranchHeadPort(thePointInfo);
            }
            else
            {
                m_Branch.SetBranchTailPort(thePointInfo);
            }
        }

        #endregion

        /// <summary>
        /// 得到相应的规范库对象
        /// </summary>
        /// <returns>规范库访问对象</returns>
        public virtual PersistAccessor GetCataAccessor()
        {
            // 采用就规范的库的访问对象
            return (Accessor == null) ? null :
                    Accessor.Owner.Owner.OpenModule(FrameWork.Module.CataModule).Accessor;
        }

        /// <summary>
        /// 查询上一级等级对象
        /// </summary>
        /// <returns>等级</returns>
        public virtual Spco GetSpco()
        {
            // The spec is taken from the embedded tube.
            return Tube.GetSpco();
        }

        #region IConnectableComponent 成员

        /// <summary>
        /// 与引用管子或者管件对接
        /// </summary>
        /// <param name="connectedComp">被对接的对象</param>
        /// <param name="oldConnectedComp">以前的对接的对象</param>
        public override void ConnectTo(NodeObject connectedComp, NodeObject oldConnectedComp)
        {
            // 得到当前对象的引用属性
            UnConnect(oldConnectedComp);
            // The old connection is removed first, so passing a null new component still
            // disconnects.
            if (connectedComp == null)
            {
                return;
            }
            PropertyInfo pi = null;
            // The other object is linked through a public property named Cref found by reflection;
            // if it has none, nothing more happens and this end's Cref is left unchanged.
            pi = connectedComp.GetType().GetProperty("Cref");
            if (pi == null)
            {
                return;
            }
            // Both sides are written: the other object's Cref gets this end's Id, which is the
            // branch id, and this end's Cref gets the other object's Id.
            pi.SetValue(connectedComp, Id, null);
            Cref = connectedComp.Id;
        }
        #endregion
        /// <summary>
        /// 实现对接口的获取
        /// </summary>
        public NodeObject ActualObject
        {
            get { return Owner; }
        }

        #region ICloneable Members

        /// <summary>
        /// 从指定的对象得到相关数据
        /// </summary>
        /// <param name="srcObj">输入对象</param>
        public override void CopyFrom(NodeObject srcObj)
        {
            // Only the side matching this end's type is copied: the source branch's head or tail
            // port, plus the source's Cref into Href or Tref.
            BranchEndComponent comp = srcObj as BranchEndComponent;
            if (m_Type == BranchEndType.eHead)
            {
                m_Branch.SetBranchHeadPort(comp.m_Branch.GetBranchHeadPort());
                m_Branch.Href = comp.Cref;
            }
            else if (m_Type == BranchEndType.eTail)
            {
                m_Branch.SetBranchTailPort(comp.m_Branch.GetBranchTailPort());
                m_Branch.Tref = comp.Cref;
            }
        }
        /// <summary>
        /// 从指定对象深拷贝
        /// </summary>
        /// <param name="srcObj">对象</param>
        public override void DeepCopyFrom(NodeObject srcObj)
        {
            // A deep copy does the same as CopyFrom.
            CopyFrom(srcObj);
        }
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns>返回对象</returns>
        public override object Clone()
        {
            // A new branch of the owner's runtime type is built with its parameterless constructor
            // and filled from the owner; the result is that new branch's head or tail, not a new
            // standalone end.
            Branch theBranch = Activator.CreateInstance(this.Owner.GetType(), null) as Branch;
            theBranch.CopyFrom(Owner);
            return (m_Type == BranchEndType.eHead) ? theBranch.GetBranchHead() : theBranch.GetBranchTail();
        }
        /// <summary>
        /// 深拷贝
        /// </summary>
        /// <returns></returns>
        public override NodeObject DeepClone()
        {
            // Same as Clone, which already copies the whole owning branch.
            return Clone() as NodeObject;
        }

        #endregion
        /// <summary>
        /// 由于该对象是无对应管子实体的对象,所以本方法没有实际的意义
        /// </summary>
        [Browsable(false)]
        public bool IsAttach
        {
            // Always false.
            get { return false; }
        }

        #region IStretchable 成员
        /// <summary>
        /// 贴边操作
        /// </summary>
        /// <param name="ptResult"></param>
        public void Stretch(GmPPoint ptResult)
        {
            // Stretching is the same operation as lengthening.
            Lengthen(ptResult);
        }

        /// <summary>
        /// 长度操作
        /// </summary>
        /// <param name="ptResult"></param>
        public void Lengthen(GmPPoint ptResult)
        {
            // Compares against this end's point at the same index as ptResult's Number (0, 1 or
            // 2).
            GmPPoint comPt = GetPoint(ptResult.Number);
            GeVector3d moveDir = (GeVector3d)ptResult.Axis.Direction;
            GeVector3d orgDir = ptResult.Axis.Location - comPt.Axis.Location;
            // Projects the offset onto the move direction, so only the movement along that axis is
            // kept; e.g. with a unit direction (1,0,0), ptResult at (10,3,0) and this end at
            // (4,0,0), the offset (6,3,0) becomes (6,0,0).
            orgDir = moveDir * orgDir.Dot(moveDir);
            // The end moves by that projected vector, which updates the branch's port via
            // TransformBy.
            TransformBy(GeTransformation3d.Translation(orgDir));
        }

        #endregion

        /// <summary>
        /// Branch end type
        /// </summary>
        private enum BranchEndType
        {
            /// <summary>
            /// 头
            /// </summary>
            eHead,
            /// <summary>
            /// 尾
            /// </summary>
            eTail
        }
    }
}
