/*
 * Lays out fittings along a pipe Branch between its head and tail. The constructor first builds
 * trial components at each end (an ELBO, plus a FLAN and GASK where that end's reference has a
 * flanged connection) and reads two work points from them. MakeGm then picks a Line, Plane or Cube
 * routing shape from those points. A route is a string of single-letter point labels from that
 * shape. Route walks it, adds an ELBO wherever the path turns and FLAN/GASK pairs at flanged ends,
 * and creates them all together through one MultiCreateOperate; DefaultRoute just uses the shape's
 * first route.
 */
using System;
using System.Collections.Generic;
using Pelretec.CommonTransaction;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Design.Primitives;
using System.Windows.Forms;
using Pelretec.Design.DesignOrientation;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;



namespace Pelretec.PipeTransaction.AutoRoutePipe
{
    /// <summary>
    /// 管道自动布置功能
    /// </summary>
    internal class AutoRoutePipeTrans
    {
        // 当布置的管线
        private Branch m_branch;

        // 图形显示类
        private BaseGm m_gm;

        //get set函数
        public BaseGm Gm
        {
            get { return m_gm; }
            // Set by the constructor from MakeGm; Route, GetRoutes and GetBestRouter all read
            // their points and routes from whatever shape is stored here.
            set { m_gm = value; }
        }

        /// <summary>
        /// 根据分支构造
        /// </summary>
        public AutoRoutePipeTrans(Branch branch)
        {
            // The branch must be stored before MakeWorkPoint runs, because the work point helpers
            // read its specs, ports, Href, Tref and Accessor.
            m_branch = branch;

            GePoint3d ptStart, ptEnd;
            //计算工作点
            this.MakeWorkPoint(out ptStart, out ptEnd);

            //根据起始点生成Gm
            Gm = MakeGm(ptStart, ptEnd);
        }

        /// <summary>
        /// 默认布置管线产生元件
        /// </summary>
        /// <returns>true 默认布置成功</returns>
        public bool DefaultRoute()
        {
            // Uses the shape's first route; with no routes GetBestRouter returns null and nothing
            // is laid out.
            string strMethod = this.GetBestRouter();
            if (strMethod != null)
            {
                return this.Route(strMethod);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 按照规则布置
        /// </summary>
        /// <param name="strMethod">路径</param>
        /// <returns>true 布置成功</returns>
        public bool Route(string strMethod)
        {
            // Any exception on the way is reported through ErrorManager as an assert and turns
            // into a false result.
            try
            {
                //多条记录集
                MultiCreateOperate cNodeList = new MultiCreateOperate();

                //首先是如果有法兰则在起始端进行添加法兰和垫片
                if (this.IsBranchHeadConnecToNozzle())
                {
                    //添加法兰和垫片
                    this.NewFlangeGasketToBranch(cNodeList, m_branch.GetBranchHeadPort().Bore, true);
                }

                //遍历路径
                int nCount = strMethod.Length;
                // Each character of strMethod is one point label of the shape. The first point
                // takes its arrive direction from the head port axis, and the last point leaves
                // along the negated tail port axis. Every other direction is the raw vector
                // between consecutive points. Example with the Line route "AB": at A, arrive is
                // the head axis and leave is B − A; at B, arrive is B − A and leave is the negated
                // tail axis. So an ELBO appears at A only if the head axis does not already point
                // along B − A.
                for (int i = 0; i < nCount; ++i)
                {
                    //获得当前位置
                    GePoint3d ptBase = Gm.GetPosByFlag(strMethod[i].ToString());
                    //进入方向
                    GeVector3d vrArrive = GeVector3d.ZAxis;
                    //离开方向
                    GeVector3d vrLeave = GeVector3d.YAxis;

                    //需要计算进入方向和离开方向
                    //开始元件
                    if (i == 0)
                    {
                        vrArrive = new GeVector3d(m_branch.GetBranchHeadPort().Axis.Direction);
                        vrLeave = this.Gm.GetRouteDirection(strMethod[i].ToString(), strMethod[i + 1].ToString());
                    }
                    else if (i == nCount - 1)
                    {
                        //结束元件
                        vrArrive = this.Gm.GetRouteDirection(strMethod[i - 1].ToString(),
                            strMethod[i].ToString());
                        vrLeave = new GeVector3d(-m_branch.GetBranchTailPort().Axis.Direction);
                    }
                    else
                    {
                        //中间过程
                        vrArrive = this.Gm.GetRouteDirection(strMethod[i - 1].ToString(),
                            strMethod[i].ToString());
                        vrLeave = this.Gm.GetRouteDirection(strMethod[i].ToString(),
                            strMethod[i + 1].ToString());
                    }

                    //判断是否选择添加弯头
                    SelectElbow(cNodeList, ptBase, vrArrive, vrLeave);
                }

                //最后才是是否起始端有法兰则在终止端进行添加法兰和垫片
                if (this.IsBranchTailConnecToNozzle())
                {
                    //添加法兰和垫片
                    this.NewFlangeGasketToBranch(cNodeList, m_branch.GetBranchTailPort().Bore, false);
                }

                //如果产生一个节点，则向数据库增加节点
                if (cNodeList.Count > 0)
                {
                    // True only when at least one component was collected and CreateMultiNode
                    // succeeds; a failed creation falls through to the final return false.
                    if (CommonTransInterface.CreateMultiNode(cNodeList))
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
                return false;
            }

            return false;
        }

        /// <summary>
        /// 判断是否放置一个弯头
        /// </summary>
        /// <param name="cNodeList">已产生的节点列表</param>
        /// <param name="ptBase">弯头插入点</param>
        /// <param name="vtArrive">进入方向</param>
        /// <param name="vtLeave">离开方向</param>
        private void SelectElbow(MultiCreateOperate cNodeList, GePoint3d ptBase, GeVector3d vtArrive, GeVector3d vtLeave)
        {
            //首先判断这个点的方向，平行的不需要放弯头
            if (vtArrive.IsParallelTo(vtLeave) && !vtArrive.IsOppositeTo(vtLeave, 1e-4))
            {
                // Skips only when both directions are parallel with the same sense; a reversal or
                // any other angle gets an ELBO.
                return;
            }

            //不共线，插入弯头
            CreateElbow(cNodeList, ptBase, vtArrive, vtLeave);
        }

        /// <summary>
        /// 创建一个新的弯头
        /// </summary>
        /// <param name="cNodeList">已产生的节点列表</param>
        /// <param name="ptBase">弯头插入点</param>
        /// <param name="vtArrive">进入方向</param>
        /// <param name="vtLeave">离开方向</param>
        private void CreateElbow(MultiCreateOperate cNodeList, GePoint3d ptBase, GeVector3d vtArrive, GeVector3d vtLeave)
        {
            // The ELBO is always looked up with the head port's bore, whichever point of the route
            // it is placed at.
            SpcoSelectTrans spcoSelectTrans = new SpcoSelectTrans(m_branch.Pspec, "ELBO", m_branch.GetBranchHeadPort().Bore);
            //插入一个弯头ELBO，库中可以选定弯头或弯管
            Spco spco;
            spco = spcoSelectTrans.Select(true, false);

            //其中可以修改选择类型的时候，带着默认类型选择，同时需要增加一个校验次数，来选择是否校验还是无校验，因为官件中有好多已知填写，如果校验，实际计算的时候存在问题
            if (spco == null)
            {
                // With no matching spec component the user is told and this point gets no ELBO,
                // but Route carries on with the remaining points.
                string strMessage = string.Format("该等级下没有合适的弯头！");
                MessageBox.Show(strMessage);
                return;
            }

            PipeComponent elbo = new PipeComponent();
            elbo.Type = "ELBO";
            //获得ELBO对应BRAN的选择关系
            elbo.Spref = new ObjectId(spco.Id);
            elbo.TSpec = new ObjectId(m_branch.Tspec);
            elbo.ISpec = new ObjectId(m_branch.Ispec);
            //生成新的对象
            elbo.Accessor = m_branch.Accessor;
            elbo.Owner = m_branch;
            elbo.Shop = spco.GetShopFlag();
            elbo.InitDesparam();

            // 修改ELBO朝向,设置朝向是通过一个旋转变换矩阵来变换弯头元件的
            //首先得计算出元件的转换矩阵
            //首先计算弯头的角度
            double dRadAngle = vtArrive.AngleTo(vtLeave);
            // AngleTo gives radians and Angle is kept in degrees: perpendicular arrive and leave
            // give π/2, so 90; a reversal gives π, so 180.
            elbo.Angle = dRadAngle * 180 / Math.PI;

            //改变朝向
            SetElbowCoordinateSystem(elbo, vtArrive, vtLeave, ptBase);

            //需要校验下尺寸，可能需要改一些属性，比如管子类型
            GmPPoint leavePoint = elbo.GetLeavePoint();
            // When the component has a leave point, a TUBE matching that bore is looked up and
            // stored as Lstube; if none is found, Lstube is left as it was.
            if (leavePoint != null)
            {
                //设置规格改变查询条件
                spcoSelectTrans.ResetCondition(m_branch.Pspec, "TUBE", leavePoint.Bore);
                //现在得过滤一下最大值
                spco = spcoSelectTrans.Select(true);
                if (spco != null)
                {
                    elbo.Lstube = new ObjectId(spco.Id);
                }
            }

            // Passed without a position, unlike the head FLAN and GASK, which are passed with 0.
            cNodeList.Add(elbo, m_branch);
        }

        /// <summary>
        /// 调整元件变换朝向
        /// </summary>
        /// <param name="vtArrive">进入方向</param>	
        /// <param name="vtLeave">出去方向</param>
        /// <param name="ptBase">目标位置</param>
        public void SetElbowCoordinateSystem(PipeComponent com, GeVector3d vtArrive, 
            GeVector3d vtLeave, GePoint3d ptBase)
        {
            //首先将弯头平移到指定位置，进入方向跟布置方向相反
            com.SetCoorSystem(com.Arrive, ptBase, (-vtArrive).Direction);
            // The arrive point now sits at ptBase, facing against vtArrive, and the component
            // position is moved there too.
            com.SetPos(ptBase);

            //转换矩阵
            GeAxis3d tempAxis = com.GetArrivePoint().Axis;
            //根据进入方向调整对象
            tempAxis.Direction = vtArrive.Direction;

            //首先先根据进入点方向调整弯头元件,计算在进入方向上的投影
            GeVector3d pLeaveProject = DesCalculator.DirectionProject(com.GetLeavePoint().Axis.Direction, vtArrive);
            // The component's current leave direction and the wanted vtLeave are both projected
            // with respect to vtArrive, so that they can be compared as a rotation about the
            // arrive axis.
            GeVector3d pBranchProject = DesCalculator.DirectionProject(vtLeave, vtArrive);

            //如果其中一个为三0，则返回
            if (pLeaveProject.Magnitude < 1e-4 || pBranchProject.Magnitude < 1e-4)
            {
                // A near-zero projection gives no usable angle, so the component keeps the
                // orientation set above. Otherwise it is turned about tempAxis by the signed angle
                // that AngleWithRefTo measures around vtArrive.
                return;
            }

            //或取弯头方向和分支方向的投影角度
            double dRadRotateAngle = pLeaveProject.AngleWithRefTo(pBranchProject, vtArrive);

            //根据进入方向和通过向量构造变换矩阵
            GeTransformation3d trans = GeTransformation3d.Rotation(tempAxis, dRadRotateAngle);

            // 将弯头根据以上的转换阵进行变换
            com.TransformBy(trans);

            return;
        }

        /// <summary>
        /// 与分支进行连接，目前假定在每次布置的位置加一个法兰和垫片
        /// </summary>
        /// <param name="cNodeList">产生节点列表</param>
        /// <param name="bIsHead">true：br头 false:br尾</param>
        private void NewFlangeGasketToBranch(MultiCreateOperate cNodeList, double bore, bool bIsHead)
        {
            // FLAN comes before GASK in this list. AjustConnect walks the list backwards, so the
            // GASK connects to the branch and the FLAN connects to the GASK.
            List<string> strTypes = new List<string>();
            strTypes.Add(PdmsTypeManager.FLAN);
            strTypes.Add(PdmsTypeManager.GASK);
            List<NodeObject> inComs = new List<NodeObject>();
            for (int i = 0; i < strTypes.Count; ++i)
            {
                //法兰和垫片
                SpcoSelectTrans spcoSelectTrans = new SpcoSelectTrans(m_branch.Pspec, strTypes[i], bore);
                Spco spco;
                spco = spcoSelectTrans.Select(true, false);

                //其中可以修改选择类型的时候，带着默认类型选择，同时需要增加一个校验次数，来选择是否校验还是无校验，因为官件中有好多已知填写，如果校验，实际计算的时候存在问题
                if (spco == null)
                {
                    string strMessage = string.Format("该等级下没有合适的 {0}", strTypes[i]);
                    MessageBox.Show(strMessage);
                    // A missing type is reported and skipped, so the list may end up holding one
                    // component or none.
                    continue;
                }

                PipeComponent inCom = NodeObject.CreateInstance(strTypes[i]) as PipeComponent;
                //获得ELBO对应BRAN的选择关系
                inCom.Spref = spco.Id;
                inCom.TSpec = m_branch.Tspec;
                inCom.ISpec = m_branch.Ispec;
                //生成新的对象
                inCom.Accessor = m_branch.Accessor;
                inCom.Owner = m_branch;
                inCom.Shop = spco.GetShopFlag();
                inCom.InitDesparam();

                // Same TUBE lookup as for the ELBO, keyed on this component's leave bore.
                GmPPoint leavePoint = inCom.GetLeavePoint();
                if (leavePoint != null)
                {
                    //设置规格改变查询条件
                    spcoSelectTrans.ResetCondition(m_branch.Pspec, "TUBE", leavePoint.Bore);
                    //现在得过滤一下最大值
                    spco = spcoSelectTrans.Select(true);
                    if (spco != null)
                    {
                        inCom.Lstube = new ObjectId(spco.Id);
                    }
                }

                inComs.Add(inCom);
            }

            //调整进出口连接
            this.AjustConnect(m_branch, inComs, bIsHead);

            //如果插在分支尾，则需要调换进出点
            if (!bIsHead)
            {
                // At the tail, the first component is reversed. Its Arrive and Leave indices swap,
                // and the old arrive point is placed at the location and direction the old leave
                // point had.
                PipeComponent first = inComs[0] as PipeComponent;
                GmPPoint ptLeave = first.GetLeavePoint();
                int nTemp = first.Arrive;
                first.Arrive = first.Leave;
                first.Leave = nTemp;
                first.SetCoorSystem(first.Leave, ptLeave.Axis.Location, ptLeave.Axis.Direction);
            }

            foreach (NodeObject node in inComs)
            {
                // Head pieces are passed with position 0, tail pieces without a position.
                if (bIsHead)
                {
                    //与分支的插入点1分钟连接
                    cNodeList.Add(node, m_branch, 0);
                }
                else
                {
                    //与分支最后排连接
                    cNodeList.Add(node, m_branch);
                }
            }  
        }

        /// <summary>
        /// 检测起始端是否有Nozzle，起始端Nozzle需要加一对法兰和垫片
        /// </summary>
        /// <returns>true:起始端有法兰</returns>
        private bool IsBranchHeadConnecToNozzle()
        {
            string strType = "";

            //由起始端的ISOG的参考号查询
            NodeObject refCom = m_branch.Accessor.Get(m_branch.Href);
            // Href is resolved through the branch's Accessor; an unresolved reference means no
            // flange pair is needed.
            if (refCom == null)
            {
                return false;
            }

            IList<GmPPoint> cIpSet;

            // Only DesNozzle and PipeComponent references are examined, and only the first connect
            // point's ConnectionType counts; any other kind of node, or no connect points, gives
            // false.
            if (refCom is DesNozzle)
            {
                cIpSet = (refCom as DesNozzle).GetConnectPointSet();
                if (cIpSet.Count < 1)
                {
                    return false;
                }

                strType = cIpSet[0].ConnectionType;
            }
            else if (refCom is PipeComponent)
            {
                cIpSet = (refCom as PipeComponent).GetConnectPointSet();
                if (cIpSet.Count < 1)
                {
                    return false;
                }

                strType = cIpSet[0].ConnectionType;
            }
            else
            {
                return false;
            }

            //判断需要生成法兰和垫片的那种类型
            string strFirstChar = strType.Substring(0, 1);
            // A ConnectionType starting with F or L asks for a FLAN/GASK pair.
            if (strFirstChar == "F" || strFirstChar == "L")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 检测终止端是否有Nozzle，终止端Nozzle需要加一对法兰和垫片
        /// </summary>
        /// <returns>true:终止端有法兰</returns>
        private bool IsBranchTailConnecToNozzle()
        {
            // Same test as the head check, applied to Tref. It runs once while the tail work point
            // is built and again when Route finishes.
            string strType = "";

            //由终止端的ISOG的参考号查询
            NodeObject refCom = m_branch.Accessor.Get(m_branch.Tref);
            if (refCom == null)
            {
                return false;
            }

            IList<GmPPoint> cIpSet;

            if (refCom is DesNozzle)
            {
                cIpSet = (refCom as DesNozzle).GetConnectPointSet();
                if (cIpSet.Count < 1)
                {
                    return false;
                }

                strType = cIpSet[0].ConnectionType;
            }
            else if (refCom is PipeComponent)
            {
                cIpSet = (refCom as PipeComponent).GetConnectPointSet();
                if (cIpSet.Count < 1)
                {
                    return false;
                }

                strType = cIpSet[0].ConnectionType;
            }
            else
            {
                return false;
            }

            //判断需要生成法兰和垫片的那种类型
            string strFirstChar = strType.Substring(0, 1);
            if (strFirstChar == "F" || strFirstChar == "L")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 计算默认工作点
        /// </summary>
        /// <param name="startPoint">起始点</param>
        /// <param name="endPoint">终止点</param>
        private void MakeWorkPoint(out GePoint3d startPoint, out GePoint3d endPoint)
        {
            // Head first, then tail. Each call builds its own trial components and shows a message
            // if no ELBO could be built.
            startPoint = this.GetHeadWorkPoint();
            endPoint = this.GetTailWorkPoint();
        }

        /// <summary>
        /// 根据类型集，管径和算法插入各元件，校验端口，计算工作点
        /// </summary>
        /// <param name="strTypes">类型</param>
        /// <param name="bore">末端的管径</param>
        /// <param name="bWard">true:向首部 false:向尾部</param>
        /// <returns>工作起始点</returns>
        private GePoint3d GetWorkPoint(List<string> strTypes, double bore, bool bWard)
        {
            // Builds one trial component per type that has a spec match, in list order; types with
            // no match are skipped without a message.
            List<NodeObject> inComs = new List<NodeObject>();
            foreach (string strType in strTypes)
            {
                SpcoSelectTrans spcoSelectTrans = new SpcoSelectTrans(m_branch.Pspec, strType, bore);
                Spco spco;
                spco = spcoSelectTrans.Select(true, false);

                //从官中选出ELBO
                if (spco != null)
                {
                    //先插入ELBO来计算
                    PipeComponent inCom = NodeObject.CreateInstance(strType) as PipeComponent;
                    inCom.Spref = new ObjectId(spco.Id);
                    inCom.TSpec = new ObjectId(m_branch.Tspec);
                    inCom.ISpec = new ObjectId(m_branch.Ispec);
                    inCom.Accessor = m_branch.Accessor;
                    inCom.Owner = m_branch;
                    inCom.Shop = spco.GetShopFlag();
                    inCom.InitDesparam();

                    GmPPoint leavePoint = inCom.GetLeavePoint();
                    if (leavePoint != null)
                    {
                        //需要校验下尺寸，可能需要改一些属性，比如管子类型
                        spcoSelectTrans.ResetCondition(m_branch.Pspec, "TUBE", leavePoint.Bore);
                        //现在得过滤一下最大值
                        spco = spcoSelectTrans.Select(true);
                        if (spco != null)
                        {
                            inCom.Lstube = new ObjectId(spco.Id);
                        }
                    }

                    // These trial components are connected but not put into any MultiCreateOperate
                    // here; only their positions are used.
                    inComs.Add(inCom);
                }
            }

            //调整进出口连接
            this.AjustConnect(m_branch, inComs, bWard);

            // 获得弯头的位置
            GePoint3d ptLocation = new GePoint3d();
            bool bFoundElbow = false;

            // With the list ELBO, FLAN, GASK, the GASK connects to the branch, the FLAN to the
            // GASK and the ELBO to the FLAN. This makes the ELBO the outermost piece, and its
            // position becomes the work point.
            foreach (PipeComponent com in inComs)
            {
                if (com.Type == "ELBO")
                {
                    ptLocation = com.GetPos();
                    bFoundElbow = true;
                }
            }

            // Without an ELBO the returned point stays a default-constructed GePoint3d.
            if (!bFoundElbow)
            {
                //如果没有达到要求的元件进行提示
                MessageBox.Show("计算工作点失败,请确认该等级下是否有合适的弯头元件!");
            }

            // 修改过管支，结果返回
            return ptLocation;
        }

        /// <summary>
        /// 计算管支头工作点，包括Nozzle要插入的非法兰和垫片在内
        /// </summary>
        /// <returns>起始工作点</returns>
        private GePoint3d GetHeadWorkPoint()
        {
            // ELBO is put first so that it ends up farthest from the branch once AjustConnect
            // chains the list backwards.
            List<string> strTypes = new List<string>();

            //首先按管支的规格选择弯头
            strTypes.Add("ELBO");

            //如果起始端连接的是一个Nozzle
            //需要产生的非法兰和垫片
            if (this.IsBranchHeadConnecToNozzle())
            {
                //需要插入法兰和垫片
                strTypes.Add("FLAN");
                strTypes.Add("GASK");
            }

            //通过造件得到起始工作点
            return this.GetWorkPoint(strTypes, m_branch.GetBranchHeadPort().Bore, true);
        }

        /// <summary>
        /// 计算管支尾工作点，由元件List造型
        /// </summary>
        /// <returns>终止工作点</returns>
        private GePoint3d GetTailWorkPoint()
        {
            // Mirrors GetHeadWorkPoint using the tail bore and false as the direction flag.
            List<string> strTypes = new List<string>();
            strTypes.Add(PdmsTypeManager.ELBO);

            //首先按管支的规格选择弯头
            if (this.IsBranchTailConnecToNozzle())
            {
                //需要插入法兰和垫片
                strTypes.Add(PdmsTypeManager.FLAN);
                strTypes.Add(PdmsTypeManager.GASK);
            }

            //通过造件得到起始工作点
            return this.GetWorkPoint(strTypes, m_branch.GetBranchTailPort().Bore, false);
        }

        /// <summary>
        /// 根据传入的节点调整Con link属性
        /// </summary>
        private bool AjustConnect(NodeObject refNode, List<NodeObject> nodeList, bool bWard)
        {
            // 调整连接关系为两两调整连接
            // 假定nodelist是顺序的连接的列表
            for (int i = nodeList.Count - 1; i >= 0; i--)
            {
                //首部一个元件的参考是分支
                if (i == nodeList.Count - 1)
                {
                    // The last list entry connects to refNode and each earlier entry connects to
                    // the one after it. For example, [ELBO, FLAN, GASK] gives GASK to branch, FLAN
                    // to GASK, ELBO to FLAN. With an empty list nothing is connected.
                    this.AjustPortConnect(nodeList[i], refNode, bWard);
                }
                else
                {
                    //中间是相互调整
                    this.AjustPortConnect(nodeList[i], nodeList[i + 1], bWard);
                }
            }

            // Always returns true.
            return true;
        }

        /// <summary>
        /// 调整元件与参考节点的端口连接
        /// </summary>
        /// <param name="node">待调整的元件</param>
        /// <param name="refNode">参考节点</param>
        /// <param name="bForwards">连接方向</param>
        private void AjustPortConnect(NodeObject node, NodeObject refNode, bool bForwards)
        {
            //设置Arrive 和Leave Reference
            ComponentConnTrans conTrans = new ComponentConnTrans(refNode, node as PipeComponent,
                bForwards, false);

            // The direction flag from the caller (bWard or bIsHead) is passed straight through as
            // bForwards.
            conTrans.Connect(true);
        }

        /// <summary>
        /// 获得分支路径集
        /// </summary>
        /// <returns>分支路径集</returns>
        public List<string> GetRoutes()
        {
            // Returns the shape's own list instance, so changes made by the caller alter the
            // shape's routes.
            return Gm.GetRoutes();
        }

        /// <summary>
        /// 获得默认路径
        /// </summary>
        /// <returns>最优路径</returns>
        private string GetBestRouter()
        {
            List<string> cRouters = Gm.GetRoutes();
            if (cRouters.Count > 0)
            {
                // The first route counts as the best one, so the order in which a shape fills its
                // routes decides the default.
                return cRouters[0];
            }

            return null;
        }

        /// <summary>
        /// 判断起终点选择布置图形
        /// </summary>
        /// <param name="ptStart">起始点</param>
        /// <param name="ptEnd">终止点</param>
        /// <returns>BaseGm</returns>
        private BaseGm MakeGm(GePoint3d ptStart, GePoint3d ptEnd)
        {
            // The shape depends only on the vector between the work points, checked in order.
            // Near-coincident or axis-parallel points give a Line; a shared X, Y or Z coordinate
            // gives a Plane with that axis; anything else gives a Cube. Examples: (0,0,0) to
            // (0,0,300) is parallel to Z, so a Line; (0,0,0) to (100,0,50) shares Y, so a Plane
            // with YAxis; (0,0,0) to (100,200,50) gives a Cube.
            GeVector3d vtStart = ptEnd - ptStart;

            //根据终止端，来进行图形的选择
            //通过选择的图形的路由进行布置

            //如果向量等于0
            if (vtStart.Magnitude < 1e-4)
            {
                //两点重合
                return new Line(ptStart, ptEnd);
            }
            //如果平行
            else if (vtStart.IsParallelTo(GeVector3d.XAxis, 1e-4)
                || vtStart.IsParallelTo(GeVector3d.YAxis, 1e-4)
                || vtStart.IsParallelTo(GeVector3d.ZAxis, 1e-4))
            {
                //平行
                return new Line(ptStart, ptEnd);
            }
            //垂直于YOZ
            else if (Math.Abs(ptStart.X - ptEnd.X) < 1e-4)
            {
                // Reached only when the vector is not axis-parallel, so the points share X but
                // differ in both Y and Z.
                return new Plane(ptStart, ptEnd, GeVector3d.XAxis);
            }
            //垂直于XOZ
            else if (Math.Abs(ptStart.Y - ptEnd.Y) < 1e-4)
            {
                return new Plane(ptStart, ptEnd, GeVector3d.YAxis);
            }
            //垂直于XOY
            else if (Math.Abs(ptStart.Z - ptEnd.Z) < 1e-4)
            {
                return new Plane(ptStart, ptEnd, GeVector3d.ZAxis);
            }
            //立方体
            else
            {
                return new Cube(ptStart, ptEnd);
            }
        }
    }
}
