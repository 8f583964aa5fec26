/*
 * Models the straight pipe run that belongs to an ITubeComponent, from that component's leave
 * point to the arrival point of the next non-attached component in its Branch. Identity,
 * ownership, accessor and the specification reference all come from the owning component, and the
 * Accessor, Type, Id and Owner setters ignore their values. The specification is reached by
 * following the owner's Lstube reference through the catalogue module to an Spco and then to its
 * CatalogueComponent. IsValide and CreateEntity run the same chain of checks on the two end points
 * through PortMatcher. CreateEntity then falls back to a line or a plain cylinder, or places each
 * catalogue primitive along the run.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;

namespace Pelretec.Design.Pipe
{
    public class Tube : DesignComponent
    {
        #region 属性
        #region 是否为进场管Shop
        /// <summary>
        /// 是否为进场管件
        /// </summary>
        public bool Shop
        {
            get
            {
                // The value is stored on the owning component, not in this object.
                return ComponentOwner.TubeShop;
            }
            set
            {
                ComponentOwner.TubeShop = value;
            }
        }
        #endregion
        #region 默认可以算静管Static
        /// <summary>
        /// 是否可以算静管Static
        /// </summary>
        public bool CanStatic
        {
            get { return ComponentOwner.CanStaticalTube; }
            set
            {
                ComponentOwner.CanStaticalTube = value;
            }
        }
        #endregion
        #endregion
        #region 成员变量
        /// <summary>
        /// 所有者管件
        /// </summary>
        protected ITubeComponent m_ComponetOwner;
        /// <summary>
        /// 管子指向的规范接口
        /// </summary>
        protected Spco m_Spco = null;
        #endregion
        #region 成员方法
        public Tube()
        {
        }
        /// <summary>
        /// 构造函数，其所有者为管子对应的管件，tubeSpco为管子对应设计库的元素
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="tubeSpco"></param>
        public Tube(ITubeComponent owner, ObjectId tubeSpco)
        {
            m_ComponetOwner = owner;
        }
        #region 转换支持函数
        /// <summary>
        /// 得到管子对应的规范接口
        /// </summary>
        /// <returns>管子对应的规范接口</returns>
        public Spco GetSpco()
        {
            // A null Lstube or an unavailable catalogue accessor returns null without logging and
            // leaves m_Spco as it was.
            if(m_ComponetOwner.Lstube != null)
            {
                PersistAccessor accessor = GetSpcoAccessor();
                if (accessor != null)
                {
                    NodeObject node = accessor.Get(m_ComponetOwner.Lstube);
                    // A dangling reference, or a node of another type, is reported through
                    // ErrorManager with the owner's name, its Id, the reference and, when a node
                    // exists, its actual type.
                    if (node == null || !(node is Spco))
                    {
                        string strError = "{0}(ID{1})所带的管子，Spco引用{3}对应的节点不存在，或引用的节点不是Spco类型{2}。";
                        ErrorManager.Error(string.Format(strError, Owner.GetNavigationName(),
                            Owner.Id,
                            node != null ? "(实际为" + node.Type + ")" : string.Empty,
                            m_ComponetOwner.Lstube));
                    }
                    // Execution continues after the error, so in those cases m_Spco is overwritten
                    // with null and null is returned.
                    m_Spco = node as Spco;
                    return m_Spco;
                }
            }
            //如果管子指针为null，或没有找到对应的节点，则返回null
            return null;
        }
        /// <summary>
        /// 得到管子对应的规范对象访问器
        /// </summary>
        /// <returns>管子对应的规范对象访问器</returns>
        protected PersistAccessor GetSpcoAccessor()
        {
            if (Accessor != null)
            {
                // Walks two owners up from the owner component's accessor and opens the catalogue
                // module there; a null accessor gives null.
                return this.Accessor.Owner.Owner.OpenModule(Module.CataModule).Accessor;
            }
            return null;
        }
        /// <summary>
        /// 根据SPCO得到管子对应的规范元
        /// </summary>
        /// <returns>管子对应的规范元</returns>
        public CatalogueComponent GetScom()
        {
            Spco spco = GetSpco();
            if (spco == null) return null;
            // Null when the tube has no resolvable Spco, so callers must check before use.
            return spco.CatalogueComponent;
        }
        #endregion
        /// <summary>
        /// 管件规范引用
        /// </summary>
        [System.ComponentModel.Category("管件属性"),
        System.ComponentModel.DisplayName("管件规范引用"),
        System.ComponentModel.Description("指向等级库中的一个规范引用,该引用表示管件的规范,包含有管件的材料,关键点,图形的描述")]
        public virtual ObjectId Spref
        {
            get
            {
                // Reads and writes the owner's Lstube, so changing it changes what GetSpco
                // resolves.
                return ComponentOwner.Lstube;
            }
            set
            {
                ComponentOwner.Lstube = value;
            }
        }

        protected override Pelretec.FrameWork.BaseContextHandleStrategy CreateContext()
        {
            return new ContextHandleStrategyForTube();
        }

        /// <summary>
        /// 获得数量
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override double Quantity
        {
            // A tube's quantity is its end-to-end length from GetLength.
            get { return GetLength(); }
        }

        /// <summary>
        /// 得到设计管子关联的管件对象
        /// </summary>
        public ITubeComponent ComponentOwner
        {
            get { return m_ComponetOwner; }
            set { m_ComponetOwner = value; }
        }
        /// <summary>
        /// 获得访问器
        /// </summary>
        public override Pelretec.FrameWork.PersistAccessor Accessor
        {
            get
            {
                //返回设定元件的访问器
                return ComponentOwner.Accessor;
            }
            // Assignments have no effect; the value is always read from the owner.
            set
            {
            }
        }

        /// <summary>
        /// 获得类型
        /// </summary>
        public override string Type
        {
            // The type is always TUBE; the setter discards values.
            get { return Pelretec.FrameWork.PdmsTypeManager.TUBE; }
            set
            {
            }
        }
        /// <summary>
        /// 判断管子是否有效
        /// </summary>
        /// <returns>如果管子有效返回true否则返回false。</returns>
        public bool IsValide()
        {
            //如果管子对应的规范不存在则不合法
            if (GetSpco() == null)
            {
                return false;
            }
            //如果该管子吸附到漏斗上，则不需要生成零件
            if (ComponentOwner.IsAttach)
            {
                return false;
            }
            //得到管子的起点和终点
            GmPPoint pPointArr = GetArrivePoint();
            // The arrive point is the owner's leave point and the leave point is the next
            // component's arrive point, so for a proper run they face each other along one axis,
            // which the PortMatcher.IsMatch check below tests without connection types.
            GmPPoint pPointLeav = GetLeavePoint();
            if (pPointArr == null || pPointLeav == null)
            {
                return false;
            }
            //计算管子的长度
            double dDistance = (pPointLeav.Axis.Location - pPointArr.Axis.Location).Magnitude;
            // The run must be strictly longer than PipecompDistance; coincident end points fail
            // here.
            if (dDistance <= FrameWork.Application.Config.ModelPrecision.PipecompDistance)
            {
                return false;
            }
            //如果管子两端的连接点不匹配则不合法
            if (!PortMatcher.IsMatch(pPointArr, pPointLeav))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获得颜色
        /// </summary>
        /// <returns></returns>
        public override Pelretec.Graphics.GeometricModel.Color GetColor()
        {
            // The colour follows the owning component when it is a DesignNodeObject; otherwise
            // this object's own Color is used.
            if (ComponentOwner != null && ComponentOwner is DesignNodeObject)
            {
                return ((DesignNodeObject)ComponentOwner).GetColor();
            }
            else
                return Color;
        }
        /// <summary>
        /// 得到管子的长度
        /// </summary>
        [Obsolete]
        public double TubeLength
        {
            get { return GetLength(); }
        }
        /// <summary>
        /// 设计长度
        /// </summary>
        public double Length
        {
            get { return GetLength(); }
        }
        /// <summary>
        /// 得到管件起终点距离。
        /// </summary>
        public GeVector3d Distance
        {
            get
            {
                GmPPoint pPointArr = GetArrivePoint();
                GmPPoint pPointLeav = GetLeavePoint();
                // When either end cannot be found, the result is GeVector3d.OrignAxis instead of a
                // computed vector.
                if (pPointArr == null || pPointLeav == null) return GeVector3d.OrignAxis;
                GeAxis3d axis = pPointLeav.Axis;
                return axis.Location - pPointArr.Axis.Location;
            }
        }
        /// <summary>
        /// 得到元件的系列信息：长度。
        /// </summary>
        /// <returns>长度</returns>
        public double GetLength()
        {
            GmPPoint pPointArr = GetArrivePoint();
            GmPPoint pPointLeav = GetLeavePoint();
            // Missing ends give 0. Example: arrive at (0,0,0) and leave at (3,4,0) give 5.
            if (pPointArr == null || pPointLeav == null) return 0.0;
            GeAxis3d axis = pPointLeav.Axis;
            GeVector3d heightV = axis.Location - pPointArr.Axis.Location;
            return heightV.Magnitude;
        }
        /// <summary>
        /// 得到元件中心线距离（Z方向距离）。
        /// </summary>
        /// <returns>长度</returns>
        public double GetLengthAlongAxis()
        {
            GmPPoint pPointArr = GetArrivePoint();
            GmPPoint pPointLeav = GetLeavePoint();
            if (pPointArr == null || pPointLeav == null) return 0.0;
            GeVector3d directionAxis = new GeVector3d(pPointArr.Axis.Direction);
            GeAxis3d axis = pPointLeav.Axis;
            // Projects the end-to-end vector onto the arrive direction, so with that direction at
            // +X the same ends give 3 rather than 5; a leave point behind the start gives a
            // negative value.
            return (axis.Location - pPointArr.Axis.Location) * directionAxis;
        }
        //得到管件特殊信息
        public override string GetFullName()
        {
            // A BEL character separates the base full name from the tube type marker.
            return base.GetFullName() + "\a" + PdmsTypeManager.TUBE;
        }
        public override ObjectId Id
        {
            get
            {
                // Id and Owner are those of the owning component; their setters discard values.
                return ComponentOwner.Id;
            }
            set
            {
            }
        }
        public override NodeObject Owner
        {
            get
            {
                return ComponentOwner.Owner;
            }
            set
            {
            }
        }
        #endregion
        #region 三维渲染功能
        protected GmLine CreateLine(GePoint3d startPoint, GePoint3d endPoint)
        {
            GmLine line = new GmLine();
            line.StartPoint = startPoint;
            line.EndPoint = endPoint;
            return line;
        }
        /// <summary>
        /// 创建用当元素代替的圆柱，用于管通因没有目录库对应数据以显示用。
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="dBore"></param>
        /// <param name="dLength"></param>
        /// <returns></returns>
        protected GmEntity CreateCylinder(GeAxis3d axis, double dBore, double dLength)
        {
            // The cylinder starts at the axis location and extends dLength along the axis
            // direction. A centre line of the same length is added beside it, flagged as centre
            // line only, not as tube, and with no obstruction.
            GmSet set = new GmSet();
            GmLCylinder cylinder = new GmLCylinder();
            cylinder.Axis = axis;
            cylinder.Diameter = dBore;
            cylinder.DistanceToBottom = 0.0;
            cylinder.DistanceToTop = dLength;
            set.Add(cylinder);
            // 加入中心线
            GmLine ltpModel = new GmLine();
            ltpModel.StartPoint = axis.Location;
            ltpModel.EndPoint = axis.Location + new GeVector3d(axis.Direction) * dLength;
            ltpModel.CenterLineFlag = true;
            ltpModel.TubeFlag = false;
            ltpModel.ObstructionFlag = Obstruction.None;
            set.Add(ltpModel);
            return set;
        }
        /// <summary>
        /// 得到boxing的方向，保证是垂直于管线方向且是整个变换矩阵中Z
        /// 将Z变为X比较容易理解
        /// </summary>
        /// <param name="vLeave"></param>
        /// <returns></returns>
        protected GeDirection3d GetBoxingDirection(GeDirection3d vLeave)
        {
            // The result is perpendicular to vLeave. It is taken from the component's own frame
            // when the owner is a PipeComponent, and otherwise from the Zone found three owner
            // levels up.
            ITubeComponent tubeComp = ComponentOwner;
            if (tubeComp is PipeComponent)
            {
                PipeComponent pipeComp = tubeComp as PipeComponent;
                // If vLeave runs along Z, crossing it with Z would give no direction, so Y is used
                // instead. Example: vLeave at +X and DirZ at +Z give +X × +Z = -Y.
                if (vLeave.IsParallelTo(pipeComp.DirZ))
                {
                    return vLeave.Crossed(pipeComp.DirY);
                }
                else
                {
                    return vLeave.Crossed(pipeComp.DirZ);
                }
            }
            else
            {
                // Walks to the owner, the owner's owner and the next level up; any missing level,
                // or a top level that is not a Zone, falls through to DX.
                NodeObject objZone = tubeComp.Owner;
                if (objZone != null)
                {
                    objZone = objZone.Owner;
                    if (objZone != null)
                    {
                        objZone = objZone.Owner;
                        Zone z = objZone as Zone;
                        if (z != null)
                        {
                            if (vLeave.IsParallelTo(z.DirZ))
                            {
                                // In the parallel case the zone's Y direction is returned as is,
                                // not crossed with vLeave.
                                return z.DirY;
                            }
                            else
                            {
                                return vLeave.Crossed(z.DirZ);
                            }
                        }
                    }
                }
            }
            return GeDirection3d.DX;
        }
        public override Pelretec.Graphics.GeometricProcessor.GeTransformation3d GetTransform(Type type)
        {
            return GeTransformation3d.Identity;
        }
        public override IGrEntity CreateEntity(RepresentationFilter filter)
        {
            return null;
        }
        /// <summary>
        /// 根据设计信息计算几何图形
        /// </summary>
        /// <returns>管子的几何图形</returns>
        public override GmEntity CreateEntity()
        {
            //如果该管子吸附到漏斗上，则不需要生成零件
            if (ComponentOwner.IsAttach)
            {
                return null;
            }
            GmPPoint pPointArr = GetArrivePoint();
            GmPPoint pPointLeav = GetLeavePoint();

            if (pPointArr == null || pPointLeav == null) return null;
            double dDistance = (pPointLeav.Axis.Location - pPointArr.Axis.Location).Magnitude;
            // Runs shorter than PipecompDistance produce no geometry.
            if (dDistance < FrameWork.Application.Config.ModelPrecision.PipecompDistance)
            {
                return null;
            }

            // Ends that do not line up, or a missing catalogue component below, are drawn as a
            // bare line between the end points instead of nothing.
            if (!PortMatcher.IsMatch(pPointArr, pPointLeav))
            {
                return CreateLine(pPointArr.Axis.Location, pPointLeav.Axis.Location);
            }

            CatalogueComponent scom = GetScom();
            if (scom == null)
            {
                return CreateLine(pPointArr.Axis.Location, pPointLeav.Axis.Location);
            }

            GeometrySet catSet = scom.GeometrySet;
            // Without catalogue primitives a cylinder stands in. Its diameter is the second
            // catalogue parameter when at least two exist, and otherwise the arrive bore. Example:
            // with one parameter and an arrive bore of 100, the cylinder is 100 across and
            // dDistance long.
            if (catSet == null || catSet.SubObjects.Count == 0)
            {
                double dBore = 0.0;
                if (scom.Param.Count < 2)
                {
                    dBore += pPointArr.Bore;
                }
                else
                {
                    dBore += (double)scom.Param[1];
                }
                return CreateCylinder(pPointArr.Axis, dBore, dDistance);
            }

            // The transform is computed once and used only for primitives that none of the cases
            // below handle.
            GeTransformation3d tran = GetTransformForBaseEntity(); 
            GmSet set = new GmSet();
            foreach (NodeObject obj in catSet.SubObjects)
            {
                // The cast sits inside the try, so a child that is not a GTPrimitive is logged and
                // skipped like any other failure.
                GTPrimitive ik = (GTPrimitive)obj;
                try
                {
                    GmEntity entity = Pelretec.Catalogue.CatalogueDomain.Factory.GeometryFactory.CreateEntity(ik, scom.PortSet, GetContext());
                    if (entity == null)
                    {
                        continue;
                    }

                    // Tube primitives are fitted to the run: length dDistance, arrive axis and
                    // arrive bore replace whatever the catalogue produced.
                    if (entity is GmTube)
                    {
                        GmTube tube = entity as GmTube;
                        tube.Length = dDistance;
                        tube.Axis = pPointArr.Axis;
                        tube.Diameter = pPointArr.Bore;

                        set.Add(entity);
                    }
                    else if (entity is GmBoxing)
                    {
                        GmBoxing Boxing = entity as GmBoxing;
                        // Boxes take the run length as YLength and get an X direction
                        // perpendicular to the run from GetBoxingDirection.
                        Boxing.YLength = dDistance;
                        Boxing.Axis = pPointArr.Axis;
                        Boxing.XDirection = GetBoxingDirection(pPointArr.Axis.Direction);
                        set.Add(entity);
                    }
                    else if (entity is Gm3dPolyline)
                    {
                        Gm3dPolyline polyLine = entity as Gm3dPolyline;
                        if (polyLine.PointList.Count < 2)
                            //折线点不足两个时用直线代替，否则后续处理会抛异常。
                            set.Add(CreateLine(pPointArr.Axis.Location, pPointLeav.Axis.Location));
                        else
                            set.Add(polyLine);
                    }
                    else if (entity is GmGensecStructBody)
                    {
                        // Structural bodies are turned about global Z so that their X axis follows
                        // the horizontal part of the run; the translation to the arrive location
                        // is then combined with that turn.
                        GeVector3d vBarv = pPointLeav.Axis.Location - pPointArr.Axis.Location;
                        GeTransformation3d tranBarv = GeTransformation3d.Identity;
                        // A purely vertical run has no horizontal part, so the rotation is skipped
                        // rather than built from a zero direction. Example: a run of (0,5,0) turns
                        // X onto Y, a 90 degree rotation.
                        if (Math.Abs(vBarv.X) > 0 || Math.Abs(vBarv.Y) > 0)
                        {
                            GeDirection3d v1 = new GeDirection3d(vBarv.X, vBarv.Y, 0);
                            //计算出该变换矩阵
                            tranBarv = GeTransformation3d.Rotation(GeAxis3d.OZ, GeDirection3d.DX, v1);
                        }
                        tranBarv = GeTransformation3d.Translation(pPointArr.Axis.Location.ToVector()) * tranBarv;
                        entity.TransformBy(tranBarv);
                        set.Add(entity);
                    }
                    else
                    {
                        entity.TransformBy(tran);
                        set.Add(entity);
                    }
                    
                }
                catch (Exception e)
                {
                    // A failing primitive is logged, and the remaining ones are still built.
                    ErrorManager.Error(e);
                    continue;
                }
            }
            return set;
        }

        public GmEntity CreatePerLine(GePoint3d ptFirst, GePoint3d ptNext)
        {
            return null;
        }

        /// <summary>
        /// 得到转换到标准几何的转换
        /// </summary>
        /// <returns></returns>
        private GeTransformation3d GetTransformForBaseEntity()
        {
            // Design frame: origin and X come from the owner's leave axis, and Z comes from the
            // direction of owner point 31, or global Z when that point is missing. If the two are
            // parallel, the frame is built from the leave axis alone.
            GeAxis3d axleLeave = m_ComponetOwner.GetLeavePoint().Axis;
            GmPPoint pPointTop = m_ComponetOwner.GetPoint(31);
            GeDirection3d vFixupTop = GeDirection3d.DZ;
            if (pPointTop != null)
            {
                vFixupTop = pPointTop.Axis.Direction;
            }
            GeGeneralCoordinateSystem3d wcs = GeGeneralCoordinateSystem3d.WCS;
            if (vFixupTop.IsParallelTo(axleLeave.Direction))
            {
                wcs = new GeGeneralCoordinateSystem3d(axleLeave);
            }
            else
            {
                wcs = new GeGeneralCoordinateSystem3d(axleLeave.Location, //basepoint
                    axleLeave.Direction,//x
                    vFixupTop);       //z
            }
            //得到变化
            CatalogueComponent scom = GetScom();
            // CreateEntity calls this only after finding a catalogue component. The catalogue
            // frame is built the same way from port 1, with its direction reversed, and from port
            // 30, defaulting to global Z.
            GeAxis3d axisOfBase = Pelretec.Catalogue.CatalogueDomain.Factory.GeometryFactory.CreatePoint(scom.PortSet[1], scom.PortSet, GetContext()).Axis;
            axisOfBase = new GeAxis3d(axisOfBase.Location, -axisOfBase.Direction);

            GeDirection3d vDesignFitupTop = GeDirection3d.DZ;
            if (scom.PortSet.HasPoint(30))
            {
                GmPPoint pointTop = Pelretec.Catalogue.CatalogueDomain.Factory.GeometryFactory.CreatePoint(scom.PortSet[30], scom.PortSet, GetContext());
                vDesignFitupTop = pointTop.Axis.Direction;
            }
            GeGeneralCoordinateSystem3d gcsOfBase = GeGeneralCoordinateSystem3d.WCS;
            if (vDesignFitupTop.IsParallelTo(axisOfBase.Direction))
            {
                gcsOfBase = new GeGeneralCoordinateSystem3d(axisOfBase);
            }
            else
            {
                gcsOfBase = new GeGeneralCoordinateSystem3d(axisOfBase, vDesignFitupTop);
            }

            // The displacement maps geometry from the catalogue frame onto the design frame.
            return GeTransformation3d.Displacement(gcsOfBase, wcs);
        }
        #endregion
        /// <summary>
        /// 获得头位
        /// </summary>
        /// <returns></returns>
        public GmPPoint GetArrivePoint()
        {
            // The tube starts where its owner leaves, and the point is numbered 1 as this tube's
            // first end.
            GmPPoint pPointBottom = ComponentOwner.GetLeavePoint();
            if (pPointBottom != null)
            {
                pPointBottom.Number = 1;
            }
            return pPointBottom;
        }
        //得到尾部点，取分支中下一个非吸附元件的到达点
        public GmPPoint GetLeavePoint()
        {
            // Only components owned by a Branch have a following component; otherwise there is no
            // end point.
            Branch branch = ComponentOwner.Owner as Branch;
            if (branch == null)
            {
                return null;
            }
            ITubeComponent componentTop = null;
            // An attached owner ends at its own arrive point; otherwise attached components are
            // skipped. Example: with the order owner, attached B, C, the end is C's arrive point;
            // if nothing follows, the result is null.
            if (ComponentOwner.IsAttach)
            {
                componentTop = ComponentOwner;
            }
            else
            {
                componentTop = branch.Next(ComponentOwner);
                while (componentTop != null && componentTop.IsAttach)
                {
                    componentTop = branch.Next(componentTop);
                }
            }
            if (componentTop == null)
            {
                return null;
            }

            GmPPoint pPointTop = componentTop.GetArrivePoint();
            if (pPointTop != null)
            {
                // Numbered 2 as the tube's second end.
                pPointTop.Number = 2;
            }
            return pPointTop;
        }

        /// <summary>
        /// 得到管路端点数，默认为2（默认：2）
        /// </summary>
        /// <returns>管路端点数</returns>
        public virtual int GetPointCount()
        {
            return 2;
        }

        public override IList<GmPPoint> GetSnapPointSet()
        {
            return GetConnectPointSet();
        }
        public override IList<GmPPoint> GetPointSet()
        {
            // The connect set is a fresh empty list, so appending the two ends affects only this
            // call's result; either end can be null.
            IList<GmPPoint> points = GetConnectPointSet();
            points.Add(GetArrivePoint());
            points.Add(GetLeavePoint());
            return points;
        }
        public override IList<GmPPoint> GetConnectPointSet()
        {
            return new List<GmPPoint>();
        }
        /// <summary>
        /// 得到ID端点GmPPoint，返回null，表示无效指针
        /// </summary>
        /// <param name="nIndex">端口索引</param>
        /// <returns>ID端点GmPPoint</returns>
        public override GmPPoint GetPoint(int nIndex)
        {
            // Index 0 is the catalogue base point, 1 the start and 2 the end; any other index
            // gives null.
            switch (nIndex)
            {
                case 0:
                    {
                        return GetBasePoint();
                    }
                case 1:
                    {
                        return GetArrivePoint();
                    }
                case 2:
                    {
                        return GetLeavePoint();
                    }
            }
            return null;
        }
        /// <summary>
        /// 得到管件的规范基点元素（用于当前规范库没有几何元素代替时融入规范元的几何中）
        /// </summary>
        /// <returns></returns>
        private GmPPoint GetBasePoint()
        {
            CatalogueComponent scom = GetScom();
            if (scom == null)
            {
                return null;
            }
            GTPortSet portSetOfScom = scom.PortSet;
            if (portSetOfScom == null)
            {
                return null;
            }
            // Port 1 of the catalogue component serves as the base point; each missing step
            // returns null.
            GTPPoint templateBasePoint = portSetOfScom[1];
            if (templateBasePoint == null)
            {
                return null;
            }
            GmPPoint pointOfBase = Pelretec.Catalogue.CatalogueDomain.Factory.GeometryFactory.CreatePoint(templateBasePoint, portSetOfScom, scom.GetContext());
            if (pointOfBase == null)
            {
                return null;
            }

            // Uses the base class transform, not this class's override, which always returns
            // identity.
            pointOfBase.Axis = pointOfBase.Axis.Transformed(base.GetTransform(null));
            return pointOfBase;
        }

        public override void ConnectTo(NodeObject connectedComp, NodeObject oldConnectedComp)
        {
        }
        /// <summary>
        /// 管件的连接坐标系，没有任何作用，避免警告
        /// </summary>
        public override void SetCoorSystem(int nIndex, GePoint3d point, GeDirection3d dir)
        {
        }

        /// <summary>
        /// 保温规范元
        /// </summary>
        [System.ComponentModel.Description("保温引用"),
        System.ComponentModel.Category("管件属性"),
        System.ComponentModel.DisplayName("保温引用")]
        public Spco ISpref
        {
            // The insulation specification comes from the owning component.
            get { return ComponentOwner.ISpref; }
        }
    }
}
