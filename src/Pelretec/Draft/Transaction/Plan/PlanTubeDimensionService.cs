/*
 * Generates the automatic pipe annotations for a plan drawing by walking every piping branch the
 * plan refers to. The constructor caches spacing values from the drawing spec. Create then splits
 * each branch's components into runs wherever a component changes elevation, and wraps each
 * visible component in a PlanTube. CreateBranchDimensions picks tubes from each run and sends them
 * to the elevation, position-elevation, slope and pipe-number builders. Those builders append
 * leaders, texts, arrows and slope flags to the plan entity's GmLeaderSet and GmDimensionSet.
 * PlanTube decides whether a component is drawable and measures it by its longest visible drawn
 * segment.
 */
using System;
using System.Collections.Generic;
using Pelretec.Draft.Specification;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.Interface;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft.Symbol;

using AttachmentType = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint;
namespace Pelretec.Draft.Transaction.Plan
{
    /// <summary>
    /// PelreTec 规划布置图管道自动生成标注服务
    /// </summary>
    class PlanTubeDimensionService
    {
        /// <summary>
        /// Bore threshold, taken from the spec at the view scale, above which a pipe counts as
        /// double-line, so text offsets must also clear half the drawn pipe width.
        /// </summary>
        private double SingleDoubleLineDivision;
        /// <summary>
        /// Base gap between a pipe's centreline and its annotation text, before any half-bore
        /// allowance is added.
        /// </summary>
        private double TextPipeLineSpace;
        private PlanEntity m_planEntity;
        private DraftSpec m_Spec;
        private SymbolManager m_symbolManager;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="planEntity">规划布置图实体对象</param>
        /// <param name="spec">规划布置图规格</param>
        public PlanTubeDimensionService(PlanEntity planEntity, DraftSpec spec)
        {
            m_Spec = spec;
            m_planEntity = planEntity;
            // The division depends on the view scale, so the service must be built for the plan
            // view it annotates.
            SingleDoubleLineDivision = m_Spec.PlanContent.GetSingleDoubleLineDivision(m_planEntity.ViewProxy.ModelPropery.Scale);
            TextPipeLineSpace = m_Spec.PlanContent.TextPipeLineSpace;
            IsoDimensionSpec DimSpec = m_Spec.DimsionSpec;
            m_symbolManager = new SymbolManager();
            m_symbolManager.LoadSymbolsASC(DimSpec.SymbolFile);
        }

        /// <summary>
        /// 创建规划布置图管道接管口及短管自动标注
        /// </summary>
        public void Create()
        {
            // Counts only branches that pass IsPipingPipe and is pre-incremented, so the first
            // annotated branch gets index 1 and skipped branches leave no gaps.
            int nIndex = 0;
            List<Branch> theBranchs = m_planEntity.GetReferedBranchs();
            foreach (Branch theBranch in theBranchs)
            {
                if (PlanEntity.IsPipingPipe(theBranch))
                {
                    List<List<PlanTube>> componentGroups = CreateComponentGroups(theBranch, m_planEntity);
                    CreateBranchDimensions(componentGroups, m_planEntity, ++nIndex);
                }
            }
        }

        /// <summary>
        /// 获取分支所属之管子分组
        /// </summary>
        /// <param name="theBranch">分支对象</param>
        /// <param name="planEntity">规划布置图实体对象</param>
        /// <returns>分支所属之管子分组</returns>
        private List<List<PlanTube>> CreateComponentGroups(Branch theBranch, PlanEntity planEntity)
        {
            // 分支是按水平还是垂直方向分组？
            // 分支内的管线的方向并不完全相同，有的在水平面内，有的在垂直面内
            // 按管线的方向对管线编组：水平面内的管线为一组，垂直面内的为一组
            List<List<PlanTube>> listGroups = new List<List<PlanTube>>();
            // A branch with no sub-objects yields an empty list, and CreateBranchDimensions then
            // draws nothing for it.
            if (theBranch.SubObjects.Count == 0)
            {
                return listGroups;
            }
            List<PlanTube> group = new List<PlanTube>();

            // 头部
            ITubeComponent iTube = theBranch.GetBranchHead();
            // Head and tail are added only when the plan shows them, so a group may start or end
            // with a pipe component instead.
            if (planEntity.NodeVisible(iTube))
            {
                group.Add(new PlanTube(iTube, planEntity));
            }

            // 中间管线
            for (int ii = 0, count = theBranch.SubObjects.Count; ii < count; ii++)
            {
                PipeComponent pipeComponent = theBranch.SubObjects[ii] as PipeComponent;
                // Components without a plan object are skipped entirely; they neither join a group
                // nor split one.
                if (planEntity.MapNodeToPlanObjects.ContainsKey(pipeComponent))
                {
                    GeAxis3d arriveAxis = pipeComponent.GetArrivePoint().Axis;
                    GePoint3d arrivePoint = arriveAxis.Location;
                    GePoint3d leavePoint = pipeComponent.GetLeavePoint().Axis.Location;
                    // A component whose arrive and leave points are within 0.01 in Z is level and
                    // extends the current run. Any other component closes the current run and
                    // opens a new one that it heads. For example, level, level, rising, level
                    // gives two groups: [head, level, level] and [rising, level, tail].
                    if (Math.Abs(arrivePoint.Z - leavePoint.Z) < 0.01)
                    {
                        group.Add(new PlanTube(pipeComponent, planEntity));
                    }
                    else
                    {
                        // The closed group is stored even if it is empty, for example when the
                        // first component already rises; empty groups are skipped later.
                        listGroups.Add(group);
                        group = new List<PlanTube>();
                        group.Add(new PlanTube(pipeComponent, planEntity));
                    }
                }
            }

            // 尾部
            iTube = theBranch.GetBranchTail();
            if (planEntity.NodeVisible(iTube))
            {
                group.Add(new PlanTube(iTube, planEntity));
            }
            // The last open run, including the tail, is always stored, so a non-empty branch gives
            // at least one group.
            listGroups.Add(group);
            return listGroups;
        }

        /// <summary>
        /// 创建分支标注
        /// </summary>
        /// <param name="listGroups">分支所属之管子分组</param>
        /// <param name="planEntity">规划布置图实体对象</param>
        /// <param name="nIndex">分支索引</param>
        private void CreateBranchDimensions(List<List<PlanTube>> listGroups, PlanEntity planEntity, int nIndex)
        {
            // 规划布置图类型不符，不需要加工艺标注
            if (m_Spec.PlanContent.PlanType != PlanType.Nuclear)
            {
                return;
            }

            // One-based position inside its group of the most recently chosen tube; it is passed
            // on to CreatePipeNumber together with the numbering tube.
            int nPlanTubeIndex = 0;	// 规划布置图管子索引，1，2，3...
            // Declared outside the group loop, so it ends up as the longest valid tube across all
            // groups of the branch, vertical tubes included.
            PlanTube thePlanITube = null;	// 用于标注编号的短管子
            foreach (List<PlanTube> group in listGroups)
            {
                if (group.Count == 0)
                {
                    continue; // 编组内没有元素	
                }

                bool bExistGroupNotPerp = false; // 有非垂直管道
                PlanTube theLongestVisibleTube = null;

                // 是否存在垂直向非垂直管道
                for (int ii = 0; ii < group.Count; ii++)
                {
                    PlanTube aTube1 = group[ii];
                    // Invisible, shorter than PlanTube.MINLENGTH, or end-on tubes take part in no
                    // selection.
                    if (!aTube1.IsValid())
                    {
                        continue;
                    }


                    // 编号管子永远存在
                    if ((thePlanITube == null) || (thePlanITube.GetLength() < aTube1.GetLength()))
                    {
                        nPlanTubeIndex = ii + 1;
                        thePlanITube = aTube1;
                    }

                    // 标注仅仅画在最长的非垂直管道上
                    ITubeComponent tubeComponent = aTube1.ITubeComponent;
                    GeDirection3d direction1 = tubeComponent.GetLeavePoint().Axis.Direction;
                    // Tubes running along Z appear as points in plan, so they can carry a number
                    // but no elevation or slope label.
                    if (direction1.IsParallelTo(GeDirection3d.DZ))
                    {
                        continue; // 垂直管道不放置
                    }

                    // Candidate for the elevation or slope label: the longest valid tube in this
                    // group that is not vertical.
                    if (theLongestVisibleTube == null || theLongestVisibleTube.GetLength() < aTube1.GetLength())
                    {
                        theLongestVisibleTube = aTube1;
                        nPlanTubeIndex = ii + 1;
                    }

                    // 不是垂直的管道？
                    if (!direction1.IsPerpendicularTo(GeDirection3d.DZ))
                    {
                        bExistGroupNotPerp = true;
                    }
                }

                // A group whose valid tubes are all vertical, or that has none, gets no elevation
                // or slope annotation.
                if (theLongestVisibleTube != null)
                {
                    // Level groups get a single centreline elevation on their longest tube. Sloped
                    // groups get position elevations at their first and last members, whether or
                    // not those passed IsValid, plus one slope tag on the longest tube.
                    if (!bExistGroupNotPerp)
                    {
                        // 分支没有非垂直管道，不放坡度和接管口号标注
                        CreatePipeEveation(theLongestVisibleTube, planEntity);
                    }
                    else
                    {
                        // 分支存在非垂直管道
                        // 只有首尾两根管子才放置坡度
                        CreatePosEveation(group[0], planEntity);
                        CreatePosEveation(group[group.Count - 1], planEntity);
                        CreatePipeSlopeTag(theLongestVisibleTube, planEntity);
                    }
                }
            } // foreach over 

            // 在编号短管子上放分支接管口号标志
            {
                if (thePlanITube != null)
                {
                    GeDirection3d directionEntityTube = thePlanITube.GetTube().GetLeavePoint().Axis.Direction;
                    // Tubes lying in the horizontal plane get their number placed with bTopLeft
                    // set, and all others with it cleared.
                    bool bTopLeft = directionEntityTube.IsPerpendicularTo(GeDirection3d.DZ); // 竖向管子上的编号在管线左边，横向的在管上
                    CreatePipeNumber(thePlanITube, planEntity, nIndex, bTopLeft, nPlanTubeIndex);
                }
            }
        }

        /// <summary>
        /// 创建编号图块标注
        /// </summary>
        /// <param name="planITube">管子对象</param>
        /// <param name="planEntity">规划布置图实体对象</param>
        private void CreatePosEveation(PlanTube planITube, PlanEntity planEntity)
        {
            // Draws a two-vertex leader from the component's position to a point offset 45 degrees
            // from it, labelled with the centreline elevation of that position.
            ITubeComponent iTube = planITube.ITubeComponent;
            GePoint3d pos = iTube.GetPos();
            GePoint3d posDraft = planEntity.ModelToDraft(pos);
            GmPPoint pp = iTube.GetLeavePoint();

            //---------------------------------
            // -0.400 块标注
            GmLeader leader = new GmLeader();
            GmText text = new GmText();
            leader.TextSet.Add(text);
            leader.Color = Color.FromRGB(m_Spec.PlanContent.ColorDimenPipe);
            // The leader is added to the set before its text and vertices are filled in; this
            // works because the same object is then mutated in place.
            planEntity.GmLeaderSet.Add(leader);

            // 文本和块
            text.Context = m_Spec.PlanContent.Elevation.GetElevationText(pos.Z, 0, PlanElevationTypes.eCenterLine);
            IsoDimensionSpec theDimSpec = m_Spec.DimsionSpec;
            if (theDimSpec != null)
            {
                text.Height = theDimSpec.TextHeight;
            }
            leader.Vertexts.Add(posDraft);


            // 斜45度引注，要加入接管口内径的考虑
            double scale = planEntity.ViewProxy.ModelPropery.Scale;
            GeAxis3d axis = pp.Axis;
            GeDirection3d direction = axis.Direction;
            // The sign of the leave direction's angle to +Y, measured about Z, chooses which of
            // two mirrored 45 degree rotations of the downward vector is used. Only the first case
            // also sets the TopLeft attachment.
            if (direction.AngleWithRefTo(GeDirection3d.DY, GeDirection3d.DZ) > 0)
            {
                // Leader length is twice the bore in drawing units. For example, a bore of 50 at
                // scale 0.02 moves the second vertex 2.0 units along the diagonal.
                posDraft += pp.Bore * scale * 2 * new GeDirection3d(0, -1, 0).Rotated(GeAxis3d.OZ, -(System.Math.PI / 4));;
                leader.AttachmentType = AttachmentType.TopLeft;
            }
            else
            {
                posDraft += pp.Bore * scale * 2 * new GeDirection3d(0, -1, 0).Rotated(GeAxis3d.OZ, (System.Math.PI / 4));
            }
            leader.Vertexts.Add(posDraft);
            //---------------------------------
        }

        /// <summary>
        /// 创建管道坡度标注
        /// </summary>
        /// <param name="planITube">管子对象</param>
        /// <param name="planEntity">规划布置图实体对象</param>
        private void CreatePipeSlopeTag(PlanTube planITube, PlanEntity planEntity)
        {
            if (!m_Spec.PlanContent.DrawingPipe.CreateSlope)
            {
                return; // 不放置坡度标注
            }

            // 管段为空或可视段为空或没有子元素
            Tube tube = planITube.GetTube();
            // The tag is laid along the longest visible drawn segment, so a pipe hidden in plan
            // gets no tag.
            GmLine segment = planITube.GetLengthestVisibleSegment();
            if ((tube == null) || (segment == null))
            {
                return;
            }
            GmPPoint gmArrivePoint = tube.GetArrivePoint();
            GmPPoint gmLeavePoint = tube.GetLeavePoint();
            if ((gmArrivePoint == null) || (gmLeavePoint == null))
            {
                return;
            }

            // 管道必须与平面相交（相交或者平行）
            GePoint3d arrivePoint = planEntity.ModelToDraft(gmArrivePoint.Axis.Location);
            GePoint3d leavePoint = planEntity.ModelToDraft(gmLeavePoint.Axis.Location);
            GePlane plnXOY = GePlane.XOY; // 模型空间坐标
            // Level pipes have no slope and pipes along Z have no plan run to label, so both are
            // left out. The checks use the model-space line with a 0.0001 tolerance.
            if (plnXOY.IsParallelTo(new GeLine3d(gmArrivePoint.Axis.Location, gmLeavePoint.Axis.Location), 0.0001))
            {
                return;
            }
            if (plnXOY.IsPerpendicularTo(new GeLine3d(gmArrivePoint.Axis.Location, gmLeavePoint.Axis.Location), 0.0001))
            {
                return;
            }
            // Coincident drafted endpoints would give a zero vector for the direction below.
            if (leavePoint.DistanceTo(arrivePoint) <= 1e-6) // 防止重合点求向量报错
            {
                return; // 管道垂直平面XOY
            }

            // 绘制管道坡度标注
            GeAxis3d theTubeAxis = gmLeavePoint.Axis;
            GeDirection3d direction = new GeDirection3d(theTubeAxis.Location - gmArrivePoint.Axis.Location);

            // 管子原点到其在平面投影点的连线在平面上
            GePoint3d arrivePointInPLN = plnXOY.GetOrthogonalProjection(gmArrivePoint.Axis.Location);
            GePoint3d leavePointInPLN = plnXOY.GetOrthogonalProjection(gmLeavePoint.Axis.Location);
            // Runs under 1.0 in plan are left out; this also keeps the projected direction well
            // defined.
            if (arrivePointInPLN.DistanceTo(leavePointInPLN) < 1.0)
            {
                return;
            }
            GeDirection3d directionInPLN = new GeDirection3d(leavePointInPLN - arrivePointInPLN);
            // The angle between the plan projection and the true 3D direction is the pipe's
            // inclination, so its tangent is rise over run. For example, arrive (0,0,0) and leave
            // (1000,0,10) give tan = 0.01.
            double angle = directionInPLN.AngleTo(direction);

            double tangent = Math.Tan(angle);

            double offSpaceLength = TextPipeLineSpace;
            // Offset grows by half the scaled bore when pipes are drawn double-line, either
            // because single-line mode is off or because the bore exceeds the division.
            if (!m_Spec.PlanContent.PipeSingle || gmArrivePoint.Bore > SingleDoubleLineDivision)
            {
                offSpaceLength += gmArrivePoint.Bore * 0.5 * m_planEntity.ProjectInfo.Scale;
            }

            // Up to four decimals, right-aligned in a field of width 4. A tangent of 0.01 gives
            // "i=0.01", and 0.00125 gives "i=0.0013".
            string sloppingLandingtext = string.Format("i={0,4:0.####}", tangent);
            GmPipeSlopFlag theTag = new GmPipeSlopFlag(segment.StartPoint, segment.EndPoint, sloppingLandingtext);
            theTag.OffsetDist = offSpaceLength;
            planEntity.GmDimensionSet.Add(theTag);
        }

        /// <summary>
        /// 创建管道高程标注
        /// </summary>
        /// <param name="thePlanITube">管子对象</param>
        /// <param name="planEntity">规划布置图实体对象</param>
        private void CreatePipeEveation(PlanTube thePlanITube, PlanEntity planEntity)
        {
            // Nothing is drawn when automatic elevation is turned off in the spec.
            if ((thePlanITube == null) || (!m_Spec.PlanContent.DrawingPipe.AutoElevation))
            {
                return;
            }
            GmPPoint arrivePoint = thePlanITube.GetTube().GetArrivePoint();
            GePoint3d ptArriveAbs = arrivePoint.Axis.Location;
            // Elevation is computed at the arrive point using its bore and the configured
            // elevation type, so the text can refer to centre, top or bottom of pipe as the spec
            // chooses.
            string sElevationText = m_Spec.PlanContent.Elevation.GetElevationText(ptArriveAbs.Z,
                                                    arrivePoint.Bore, m_Spec.PlanContent.DrawingPipe.ElevationType);
            // Placed on the non-top-left side and without a flow arrow, so it sits opposite any
            // pipe number.
            CreateTubeText(thePlanITube, sElevationText, false, planEntity, false);
        }

        /// <summary>
        /// 创建管道编号标注
        /// </summary>
        /// <param name="thePlanITube">管子对象</param>
        /// <param name="planEntity">规划布置图实体对象</param>
        /// <param name="nBranchIndex">分支索引</param>
        /// <param name="bTopLeft">在管子上侧还是下侧</param>
        /// <param name="nTubeIndex">管子索引</param>
        private void CreatePipeNumber(PlanTube thePlanITube, PlanEntity planEntity,
                                      int nBranchIndex, bool bTopLeft, int nTubeIndex)
        {
            if (thePlanITube == null)
            {
                return;
            }
            // Returns early when neither numbering nor flow direction is enabled; only the
            // PipeNumber setting leads to any text below.
            if ((!m_Spec.PlanContent.DrawingPipe.PipeNumber) && (!m_Spec.PlanContent.DrawingPipe.MediumDirection))
            {
                return;
            }

            // 编号和方向标注

            //----------------------
            if (m_Spec.PlanContent.DrawingPipe.PipeNumber)
            {
                // 接管表名称
                string pspecName = "";
                Branch theBranch = thePlanITube.GetOwner();
                Pelretec.FrameWork.PersistAccessor theAccessor = SpecInterface.CurrentCataModule().Accessor;
                // The spec name comes from the catalogue by the branch's Pspec reference, and a
                // leading '/' is dropped. If the lookup does not yield a Spec, the last field of
                // the label stays empty.
                Spec spec = theAccessor.Get(theBranch.Pspec) as Spec;
                if (null != spec)
                {
                    pspecName = spec.Name;
                    if (pspecName.StartsWith("/"))
                    {
                        pspecName = pspecName.Substring(1);
                    }
                }
                double branBore = thePlanITube.GetTube().GetArrivePoint().Bore;
                // 工段名称
                string sectionName = theBranch.Name;
                // Falls back from the branch name to its owner's name, then to "/". The first
                // character is always removed, so "/" becomes an empty section.
                if (sectionName == null || sectionName == "")
                {
                    sectionName = theBranch.Owner.Name;
                }
                if (sectionName == null || sectionName == "")
                {
                    sectionName = "/";
                }
                sectionName = sectionName.Remove(0, 1);

                // Keeps at most the first two dash-separated parts. "A1-B2-C3" becomes "A1-B2",
                // "A1-B2" becomes "A1-", and "A1" stays "A1".
                string[] sectionoldName = sectionName.Split(new char[] { '-' });
                if (sectionoldName.Length > 1)
                {
                    sectionName = sectionoldName[0] + "-";
                    if (sectionoldName.Length > 2)
                    {
                        sectionName += sectionoldName[1];
                    }
                }

                // Example: section "A1-B2", bore 80 and spec "/CS150" give "A1-B2-80-CS150"; the
                // bore uses default double formatting.
                string strText = string.Format("{0}-{1}-{2}", sectionName, branBore, pspecName);

                // Only the number text requests the flow-direction arrow.
                CreateTubeText(thePlanITube, strText, bTopLeft, planEntity, true);
            }
            //----------------------
        }

        /// <summary>
        /// 创建管子文本
        /// </summary>
        /// <param name="thePlanITube">管子对象</param>
        /// <param name="strText">文本</param>
        /// <param name="bIsTopLeft">文本在管线的左边还是右边？</param>
        /// <param name="planEntity">规划布置图实体对象</param>
        /// <param name="bWithArray">文本是否包含介质流向标志</param>
        private void CreateTubeText(PlanTube thePlanITube, string strText, bool bIsTopLeft, PlanEntity planEntity, bool bWithArray)
        {
            Tube theTube = thePlanITube.GetTube();
            GmPPoint tubeArrivePoint = theTube.GetArrivePoint();
            // Text is centred on the midpoint of the longest visible segment, flattened to Z = 0;
            // without such a segment nothing is drawn.
            GmLine segment = thePlanITube.GetLengthestVisibleSegment();
            // 文本
            if (segment == null)
            {
                return;
            }
            GePoint3d ptStart = segment.StartPoint;
            GePoint3d ptEnd = segment.EndPoint;
            GePoint3d ptCenter = new GePoint3d((ptStart.X + ptEnd.X) / 2, (ptStart.Y + ptEnd.Y) / 2, 0);

            // 间隙
            double scale = planEntity.ViewProxy.ModelPropery.Scale;
            double offSpaceLength = TextPipeLineSpace;
            if (!m_Spec.PlanContent.PipeSingle || tubeArrivePoint.Bore > SingleDoubleLineDivision)
            {
                offSpaceLength += tubeArrivePoint.Bore * scale * 0.5;
            }

            // 文本方向和位置
            GeDirection3d tubeDirDraft = planEntity.ModelToDraft(tubeArrivePoint.Axis.Direction);
            GeDirection3d dirDraft = tubeDirDraft;
            GePoint3d ptText = ptCenter;
            // Pipes running along drafted Y, within 0.01, get text shifted sideways in X (left
            // when bIsTopLeft). All other pipes get text shifted in Y (up when bIsTopLeft).
            if (dirDraft.IsParallelTo(GeDirection3d.DY, 0.01)) // 竖向文本，放最左边，水平向中间放置
            {
                ptText.X += bIsTopLeft ? -offSpaceLength : offSpaceLength;
            }
            else
            {
                ptText.Y += bIsTopLeft ? offSpaceLength : -offSpaceLength;
            }

            // 文本基线乖右向上（朝向观察者）
            if (dirDraft.Y <= -0.01)
            {
                dirDraft = -dirDraft;
            }

            if (dirDraft.X <= -0.01)
            {
                dirDraft = -dirDraft;
            }

            // 天正的竖直文字，倒过来写，而且是反的插入点
            // PDMAX需要处理，插入点需要类型处理
            GmText theText = new GmText();
            theText.Context = strText;
            theText.Location = ptText;
            theText.Direction = dirDraft;
            theText.Color = Color.FromRGB(m_Spec.PlanContent.ColorDimenPipe);
            // 根据管线的方向和文本的方向设置天正的插入基点，txd约定向左对齐，hdi约定向下布置
            // TX的竖直方向文字，左对齐是正常的；有管线，文本方向向远离X轴正向方向逆时针旋转90度
            theText.AttachmentType = bIsTopLeft ? AttachmentType.BottomLeft : AttachmentType.BottomRight;

            IsoDimensionSpec theDimSpec = m_Spec.DimsionSpec;
            if (theDimSpec != null)
            {
                theText.Height = theDimSpec.TextHeight;
            }
            planEntity.GmLeaderSet.Add(theText);

            // 管线存在介质流向是，放置介质流向标志
            if (bWithArray && m_Spec.PlanContent.DrawingPipe.MediumDirection)
            {
                // ActualWidth is read after the text and height are set, since the arrow position
                // depends on the finished text width.
                double textWidth = theText.ActualWidth;
                double dArrayHalfLength = m_Spec.PlanContent.DrawingPipe.MArrayLength / 2; // 标志箭头半角
                // Default position puts the arrow's midpoint half an arrow length from the segment
                // start.
                GePoint3d basePoint = ptStart + new GeVector3d(tubeDirDraft) * dArrayHalfLength; // 零点按管子方面移动箭头一半的距离
                double tubeLength = thePlanITube.GetLength(); // 取管道可视长度
                // Space on each side of the centred text, less half an arrow. For example, visible
                // length 100, text width 40 and arrow length 10 give (100-40)/2-5 = 25, so the
                // base moves 25 along the pipe. When the space is not positive, the default
                // position stays.
                double restSpace = (tubeLength - textWidth) / 2 - dArrayHalfLength; // 文本两边的空间两点按管子方面移动箭头一半的距离
                if (restSpace > 0)
                {
                    basePoint = ptStart + new GeVector3d(tubeDirDraft) * restSpace;
                }
                Gm3dPolyline mediumDirArray = m_Spec.PlanContent.DrawingPipe.CreateMediumDirArray();
                mediumDirArray.Color = theText.Color;
                GeDirection3d arrowDir = GeDirection3d.DX;
                // Angle from +X to the unflipped tube direction about Z, so the arrow points along
                // the component's arrive direction even when the text was reversed.
                double tubeAngle = arrowDir.AngleWithRefTo(tubeDirDraft, GeDirection3d.DZ);

                // 旋转箭头
                GeTransformation3d ge3dT = GeTransformation3d.Rotation(GeAxis3d.OZ, tubeAngle);
                mediumDirArray.TransformBy(ge3dT);

                // 移动箭头
                ge3dT = GeTransformation3d.Translation(GePoint3d.Origin, basePoint);
                mediumDirArray.TransformBy(ge3dT);
                planEntity.GmLeaderSet.Add(mediumDirArray);
            }
        }

        #region 局部类PlanTube===============================================
        /// <summary>
        /// 规划布置图管道对象
        /// </summary>
        class PlanTube
        {
            #region 常量
            /// <summary>
            /// 最小管线长度
            /// </summary>
            public const double MINLENGTH = 3.0;
            #endregion
            #region 成员变量
            /// <summary>
            /// 接口设计元素
            /// </summary>
            private Design.Pipe.ITubeComponent m_iTube;
            /// <summary>
            /// 规划布置图对象
            /// </summary>
            private PlanEntity m_planEntity;
            #endregion

            #region 属性
            /// <summary>
            /// 管子分量对象
            /// </summary>
            public ITubeComponent ITubeComponent
            {
                get
                {
                    // Plain accessor; GetTube, GetOwner and the visibility lookups all go through
                    // this field.
                    return m_iTube;
                }
                set
                {
                    m_iTube = value;
                }
            }
            #endregion

            #region 成员函数
            /// <summary>
            /// 获取管子对象
            /// </summary>
            /// <returns>管子对象</returns>
            public Tube GetTube()
            {
                if (m_iTube == null)
                {
                    return null;
                }
                return m_iTube.Tube;
            }

            /// <summary>
            /// 获取管子所属的分支
            /// </summary>
            /// <returns>管子所属的分支</returns>
            public Branch GetOwner()
            {
                // Yields null when the component's owner is not a Branch; CreatePipeNumber then
                // reads Pspec and Name from that result.
                return m_iTube.Owner as Branch;
            }
            #endregion

            #region 构造与析构函数
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="iTube">管子分量对象</param>
            /// <param name="planEntity">规划布置图对象</param>
            public PlanTube(ITubeComponent iTube, PlanEntity planEntity)
            {
                m_iTube = iTube;
                m_planEntity = planEntity;
            }
            #endregion

            #region 成员函数
            /// <summary>
            /// 管子是否有效
            /// </summary>
            /// <returns>管子是否有效</returns>
            public bool IsValid()
            {
                PlanObject pltITube = null;
                if (m_iTube is PipeComponent)
                {
                    // Pipe components are looked up by themselves and any other component by its
                    // owner, so a head or tail is judged by its owning object's visibility.
                    m_planEntity.MapNodeToPlanObjects.TryGetValue(m_iTube, out pltITube);
                }
                else
                {
                    m_planEntity.MapNodeToPlanObjects.TryGetValue(m_iTube.Owner, out pltITube);
                }
                if ((pltITube == null) || (!pltITube.TubeVisible))
                {
                    return false; // 管线不可视
                }

                Tube tube = GetTube();
                if (tube == null)
                {
                    return false; // 无效
                }

                // Rejects tubes shorter than MINLENGTH (3.0) and tubes whose arrive axis is
                // parallel to the view direction, which would appear only as a point.
                if (tube.GetLength() < MINLENGTH ||
                    tube.GetArrivePoint().Axis.Direction.IsParallelTo(m_planEntity.ViewProxy.GetViewDirection()))
                {
                    return false; // 到达截面与投影方向平行，平行于观察向量的管及其段不视图
                }

                return true;
            }

            /// <summary>
            /// 获取管子分量元素的长度
            /// </summary>
            /// <returns>管子分量元素的长度</returns>
            public double GetLength()
            {
                double tubeLength = 0;
                GmLine gmSegment = GetLengthestVisibleSegment();
                if (gmSegment != null)
                {
                    // Length is measured on the drawing's longest visible segment, not the model
                    // tube. It is 0 when no segment exists, which also loses every comparison in
                    // CreateBranchDimensions.
                    tubeLength = gmSegment.StartPoint.DistanceTo(gmSegment.EndPoint);
                }
                return tubeLength;
            }

            // 在可视段中将最长段返回
            public GmLine GetLengthestVisibleSegment()
            {
                PlanObject pltITube = null;
                // Looks up the component itself, so a component without its own entry in the map
                // yields null here even when IsValid accepted it through its owner.
                m_planEntity.MapNodeToPlanObjects.TryGetValue(m_iTube, out pltITube);
                if (pltITube == null)
                {
                    return null;
                }
                GmLine longestSeg = null;
                if (pltITube.TubeVisibleSegments != null && pltITube.TubeVisibleSegments.Count > 0)
                {
                    double maxSegLen = 0;
                    foreach (GmLine seg in pltITube.TubeVisibleSegments)
                    {
                        double segLen = seg.StartPoint.DistanceTo(seg.EndPoint);
                        // Strict comparison from an initial 0 means zero-length segments are never
                        // chosen and the first of equal-length segments wins.
                        if (maxSegLen < segLen)
                        {
                            maxSegLen = segLen;
                            longestSeg = seg;
                        }
                    }
                }
                return longestSeg;
            }
            #endregion
        }
        #endregion
    }
}
