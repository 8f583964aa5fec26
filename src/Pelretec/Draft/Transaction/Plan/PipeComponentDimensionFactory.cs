/*
 * Builds the dimension graphics for one pipe branch of a drawing. Create() walks the branch from
 * its head up to its tail. It turns each component and its tube into a list of real connection
 * points and a list of dimension points. Both lists go to the inner, middle, outer and skew
 * strategies, and each strategy records lines into its own DimensionPointContainer. After the
 * walk, the tail is handled as a branch end, outer lines repeated by middle lines are dropped, and
 * each container line becomes an aligned or skew dimension in the matching GmSet. Elbows and bends
 * also add angle dimensions directly, and NodeVisible and TubeVisible let subclasses exclude
 * components.
 */
using System;
using System.Collections.Generic;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using System.Collections;
using Pelretec.Draft.Specification;
using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Catalogue;


namespace Pelretec.Draft.Transaction.Plan
{
    /// <summary>
    /// Nothing here ever clears the containers or the dimension sets, so each further call to
    /// Create adds to what earlier calls collected; a fresh instance starts from empty.
    /// </summary>
    class PipeComponentDimensionFactory
    {
        private Branch m_Branch;
        private DraftSpec m_Spec;
        private ProjectionInfo m_Info;

        /// <summary>
        /// Angle dimensions are added straight into this set by CreateElbowAndBend rather than
        /// passing through a container.
        /// </summary>
        private GmSet m_AngleDims = new GmSet();
        private GmSet m_InnerDims = new GmSet();
        private GmSet m_MiddleDims = new GmSet();
        private GmSet m_OuterDims = new GmSet();
        private GmSet m_SkewDims = new GmSet();
        DimensionFactory m_MiddleDimensionFactory;
        DimensionFactory m_OuterDimensionFactory;
        DimensionFactory m_InnerDimensionFactory;
        DimensionFactory m_SkewDimensionFactory;

        /// <summary>
        /// Each container collects lines from one strategy during the walk; they become dimension
        /// graphics only at the end, in CreateDimensionFromContainer.
        /// </summary>
        private DimensionPointContainer m_InnerDimContainer = new DimensionPointContainer();
        private DimensionPointContainer m_MiddleDimContainer = new DimensionPointContainer();
        private DimensionPointContainer m_OuterDimContainer = new DimensionPointContainer();
        private DimensionPointContainer m_SkewDimContainer = new DimensionPointContainer();
        /// <summary>
        /// Filled only by ObtainDimensionArea, with centerline points at branch ends and where the
        /// path turns; no strategy writes to it.
        /// </summary>
        private DimensionPointContainer m_DimCenterlineContainer = new DimensionPointContainer();

        /// <summary>
        /// Any of these may be null, and Perform then skips that dimension level.
        /// </summary>
        IIsoDimensionStrategy m_InnerDimStrategy;
        IIsoDimensionStrategy m_MiddleDimStrategy;
        IIsoDimensionStrategy m_OuterDimStrategy;
        IIsoDimensionStrategy m_SkewDimStrategy;


        /// <summary>
        /// Subclasses override this; returning false makes Create() record only the component's
        /// arrive point instead of dispatching the component to its type-specific method.
        /// </summary>
        protected virtual bool NodeVisible(ITubeComponent com)
        {
            return true;
        }

        /// <summary>
        /// Subclasses override this; returning false makes Create() record only the tube's arrive
        /// point instead of calling CreateTube.
        /// </summary>
        protected virtual bool TubeVisible(ITubeComponent com)
        {
            return true;
        }

        TagLinearArrangement ArrangementForTags = new TagLinearArrangement();

        public PipeComponentDimensionFactory(Branch branch, DraftSpec spec, ProjectionInfo prjInfo)
        {
            m_Branch = branch;
            m_Spec = spec;
            m_Info = prjInfo;


            IsoDimensionSpec spcDim = spec.DimsionSpec;

            // Strategies and factories are built per level from the matching spec entry; the skew
            // factory is the exception, built from the middle spec and then given the skew spec
            // through SkewDimensionSpec.
            m_InnerDimStrategy = IsoDimensionStrategyFactory.CreateInner(spcDim.InnerDimension);
            m_MiddleDimStrategy = IsoDimensionStrategyFactory.CreateMiddle(spcDim.MiddleDimension);
            m_OuterDimStrategy = IsoDimensionStrategyFactory.CreateOuter(spcDim.OuterDimension);
            m_SkewDimStrategy = IsoDimensionStrategyFactory.CreateSkew(spcDim.SkewDimension);

            m_InnerDimensionFactory = new DimensionFactory(spcDim.InnerDimension, m_Info);
            m_MiddleDimensionFactory = new DimensionFactory(spcDim.MiddleDimension, m_Info);
            m_OuterDimensionFactory = new DimensionFactory(spcDim.OuterDimension, m_Info);
            m_SkewDimensionFactory = new DimensionFactory(spcDim.MiddleDimension, m_Info);
            m_SkewDimensionFactory.SkewDimensionSpec = spcDim.SkewDimension;

           
        }

        public Branch Branch
        {
            get { return m_Branch; }
            set { m_Branch = value; }
        }

        /// <summary>
        /// The setters swap the target set, and CreateDimensionFromContainer adds to whichever set
        /// is assigned at the moment it runs.
        /// </summary>
        public GmSet InnerDims
        {
            get { return m_InnerDims; }
            set { m_InnerDims = value; }
        }

        public GmSet MiddleDims
        {
            get { return m_MiddleDims; }
            set { m_MiddleDims = value; }
        }

        public GmSet OuterDims
        {
            get { return m_OuterDims; }
            set { m_OuterDims = value; }
        }

        public GmSet SkewDims
        {
            get { return m_SkewDims; }
            set { m_SkewDims = value; }
        }

        public GmSet AngleDims
        {
            get { return m_AngleDims; }
            set { m_AngleDims = value; }
        }

        public void Create()
        {
            ITubeComponent componentHead = Branch.GetBranchHead();
            ITubeComponent componentTail = Branch.GetBranchTail();

            // The tail is never visited inside the loop; it is passed to CreateBranchEnd once,
            // after the walk.
            ITubeComponent component = componentHead;

            // 循当前分支上,管子上的所有点,创建尺寸
            while (component != componentTail)
            {
                // Each component is guarded on its own: an exception is logged, and because the
                // finally block still advances to the next component, the walk goes on.
                try
                {

                    if (NodeVisible(component))
                    {
                        Create(component);
                    }
                    else
                    {
                        // For a hidden node, the arrive point is added as both dimension and real
                        // position. StartNewContainer is then called on the inner, middle and
                        // outer containers, so later points go into a new container. The skew
                        // container is left untouched.
                        GmPPoint point = component.GetArrivePoint();
                        GePoint3d dimPoint = point.Axis.Location;

                        m_InnerDimContainer.AddContinue(dimPoint, dimPoint);
                        m_MiddleDimContainer.AddContinue(dimPoint, dimPoint);
                        m_OuterDimContainer.AddContinue(dimPoint, dimPoint);

                        m_InnerDimContainer.StartNewContainer();
                        m_MiddleDimContainer.StartNewContainer();
                        m_OuterDimContainer.StartNewContainer();
                    }


                    // Only a valid tube is measured or recorded, so a component with an invalid
                    // tube contributes nothing for its tube.
                    if (component.Tube.IsValide())
                    {
                        if (TubeVisible(component))
                        {
                            CreateTube(component.Tube);
                        }
                        else
                        {
                            // A hidden tube is handled the same way as a hidden node, using the
                            // tube's arrive point.
                            GmPPoint tubePoint = component.Tube.GetArrivePoint();
                            GePoint3d tubeDimPoint = tubePoint.Axis.Location;

                            m_InnerDimContainer.AddContinue(tubeDimPoint, tubeDimPoint);
                            m_MiddleDimContainer.AddContinue(tubeDimPoint, tubeDimPoint);
                            m_OuterDimContainer.AddContinue(tubeDimPoint, tubeDimPoint);

                            m_InnerDimContainer.StartNewContainer();
                            m_MiddleDimContainer.StartNewContainer();
                            m_OuterDimContainer.StartNewContainer();
                        }
                    }

                }
                catch (System.Exception ex)
                {
                    ErrorManager.Error(ex, ErrorManager.eOutputFrom);
                }
                finally
                {
                    component = Branch.Next(component);
                }
            }



            // The tail reaches the strategies after every other component, and only then are the
            // containers converted to dimensions.
            CreateBranchEnd(componentTail);

            CreateDimensionFromContainer();
        }


        private void Create(ITubeComponent tubeComponent)
        {
            // Type is upper-cased before matching, so case does not matter; any type not listed
            // goes to CreateDefaultComponent.
            switch (tubeComponent.Type.ToUpper())
            {
                case "BRANCHHEAD":
                case "BRANCHTAIL":
                    {
                        CreateBranchEnd(tubeComponent);
                        break;
                    }
                case "TEE":
                    {
                        CreateTee(tubeComponent);
                        break;
                    }
                case "CROS":
                    {
                        CreateCross(tubeComponent);
                        break;
                    }
                case "ELBO":
                case "BEND":
                    {
                        CreateElbowAndBend(tubeComponent);
                        break;
                    }
                default:
                    {
                        CreateDefaultComponent(tubeComponent);
                        break;
                    }
            }
        }

        //流程化
        void Perform(DesignComponent comp, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {

            // Every strategy receives the same two lists, laid out as index 0 centre, 1 arrive, 2
            // leave, then any branch points. The order is fixed at inner, middle, outer, skew, and
            // ObtainDimensionArea runs last.
            if (m_InnerDimStrategy != null)
            {
                m_InnerDimStrategy.Perform(comp, m_InnerDimContainer, realPoints, dimPoints);
            }
            if (m_MiddleDimStrategy!= null)
            {
                m_MiddleDimStrategy.Perform(comp, m_MiddleDimContainer, realPoints, dimPoints);
            }
            if (m_OuterDimStrategy != null)
            {
                m_OuterDimStrategy.Perform(comp, m_OuterDimContainer, realPoints, dimPoints);
            }
            if (m_SkewDimStrategy != null)
            {
                m_SkewDimStrategy.Perform(comp, m_SkewDimContainer, realPoints, dimPoints);
            }
            ObtainDimensionArea(comp, realPoints, dimPoints);
        }


        /// <summary>
        /// Records centerline points. A branch head starts a new container with its point, and a
        /// branch tail adds its point. The listed fitting types add their centre only where the
        /// arrive and leave directions differ.
        /// </summary>
        public void ObtainDimensionArea(DesignComponent comp, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            DimensionPointContainer DimDirection = m_DimCenterlineContainer;


            switch (comp.Type.ToUpper())
            {
                case "BRANCHHEAD":
                    DimDirection.StartNewContainer();
                    DimDirection.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    break;
                case "BRANCHTAIL":
                    DimDirection.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                    break;
                case "BEND":
                case "ELBO":
                case "TEE":
                case "CROSS":
                case "INST":
                    // Example: an arrive direction of (1,0,0) and a leave direction of (0,1,0) are
                    // not parallel, so the centre point is added. Indexes 1 and 2 are read here,
                    // so the lists need at least three entries.
                    double tolerance = 0.01;
                    if (!realPoints[1].Axis.Direction.IsParallelTo(realPoints[2].Axis.Direction, tolerance))
                    {
                        DimDirection.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                    }
                    break;
                default: break;

            }

        }


        private void CreateDimensionFromContainer()
        {
            // This must run before the outer dimensions are created, so that outer lines already
            // covered by a middle line are not drawn twice.
            RemoveReptition(m_MiddleDimContainer, m_OuterDimContainer);

            CreateDimensionFromContainer(m_InnerDimensionFactory, m_InnerDimContainer, InnerDims);
            CreateDimensionFromContainer(m_MiddleDimensionFactory, m_MiddleDimContainer, MiddleDims);
            CreateDimensionFromContainer(m_OuterDimensionFactory, m_OuterDimContainer, OuterDims);
            CreateSkewDimensionFromContainer(m_SkewDimensionFactory, m_SkewDimContainer, SkewDims);

        }


        /// <summary>
        /// The external dimensions repeat with middle.
        /// </summary>
        /// <param name="sourceContainer"></param>
        /// <param name="repeatContainer"></param>
        private void RemoveReptition(DimensionPointContainer sourceContainer, DimensionPointContainer repeatContainer)
        {
            // target1 holds the middle lines; target holds the outer lines, which may be removed.
            IList<DimensionPointContainer.Line> target1 = sourceContainer.Lines;
            IList<DimensionPointContainer.Line> target = repeatContainer.Lines;

            int nCount = target.Count;
            // The loop walks backwards so that RemoveAt does not shift indexes still to be
            // visited. A line matches only when its real start and real end compare equal with ==
            // to a middle line's, in the same order, so a reversed line is kept.
            for (int i = nCount - 1; i >= 0; i--)
            {
                DimensionPointContainer.Line line = target[i];
                foreach (DimensionPointContainer.Line sourceLine in target1)
                {
                    if ((sourceLine.RealStart == line.RealStart) && (sourceLine.RealEnd == line.RealEnd))
                    {
                        target.RemoveAt(i);
                        break;
                    }
                }
            }

        }

        private void CreateDimensionFromContainer(DimensionFactory factory, DimensionPointContainer dimContainer, GmSet dimSet)
        {
            foreach (DimensionPointContainer.Line line in dimContainer.Lines)
            {
                // Each container line gives exactly one aligned dimension, built from its
                // dimension start and end and its real start and end.
                dimSet.Add(factory.CreateAlignedDim(line.DimStart, line.DimEnd, line.RealStart, line.RealEnd));
            }

        }

        private void CreateSkewDimensionFromContainer(DimensionFactory factory, DimensionPointContainer dimContainer, GmSet dimSet)
        {
            foreach (DimensionPointContainer.Line line in dimContainer.Lines)
            {
                dimSet.Add(factory.CreateSkewDimension(line.DimStart, line.DimEnd, line.RealStart, line.RealEnd));
            }
        }

        private void CreateTube(Tube tube)
        {
            if (!tube.IsValide())
                return;

            GmPPoint arrivePoint = tube.GetArrivePoint();
            GmPPoint leavePoint = tube.GetLeavePoint();
            GePoint3d arriveDimPoint = arrivePoint.Axis.Location;
            GePoint3d leaveDimPoint = leavePoint.Axis.Location;


            IList<GmPPoint> realPoints = new List<GmPPoint>();
            IList<GePoint3d> dimPoints = new List<GePoint3d>();

            // A tube has no centre connection, so realPoints[0] is null and dimPoints[0] is the
            // midpoint of the arrive and leave points. For example, arrive (0,0,0) and leave
            // (100,0,0) give (50,0,0). Strategies therefore get a null real centre for tubes.
            realPoints.Add(null);
            dimPoints.Add((arrivePoint.Axis.Location + leavePoint.Axis.Location.ToVector()) /2);

            realPoints.Add(arrivePoint);
            realPoints.Add(leavePoint);

            dimPoints.Add(arrivePoint.Axis.Location);
            dimPoints.Add(leavePoint.Axis.Location);

            Perform(tube, realPoints, dimPoints);
        }
        private void CreateTee(ITubeComponent tubeComponent)
        {
            GmSet dimSets = new GmSet();


            // Point 0 is taken as the tee's centre.
            GmPPoint centerPoint = tubeComponent.GetPoint(0);
            GmPPoint arrivePoint = tubeComponent.GetArrivePoint();
            GmPPoint leavePoint = tubeComponent.GetLeavePoint();
            GmPPoint branchPoint = null;

            // Slots are indexed by connection Number minus one, and the first slot left empty
            // holds the branch. For example, arrive Number 1 and leave Number 3 leave slot 1 free,
            // so the branch is GetPoint(2). A Number outside 1 to 3 throws, and Create() logs
            // that.
            GmPPoint[] points = new GmPPoint[3];
            points[arrivePoint.Number - 1] = arrivePoint;
            points[leavePoint.Number - 1] = leavePoint;

            for (int i = 0; i < 3; i++)
            {
                if (points[i] == null)
                {
                    branchPoint = tubeComponent.GetPoint(i + 1);
                    points[i] = branchPoint;
                    break;
                }
            }

            // With three slots and only two filled, one slot is always free, so this triggers only
            // when GetPoint returned null; the tee is then skipped with a logged error.
            if (branchPoint == null)
            {
                ErrorManager.Error("三通" + tubeComponent.Id + "缺少分支连接点");
                return;
            }


            IList<GmPPoint> realPoints = new List<GmPPoint>();
            IList<GePoint3d> dimPoints = new List<GePoint3d>();

            realPoints.Add(centerPoint);
            realPoints.Add(arrivePoint);
            realPoints.Add(leavePoint);
            realPoints.Add(branchPoint);

            dimPoints.Add(centerPoint.Axis.Location);
            dimPoints.Add(arrivePoint.Axis.Location);
            dimPoints.Add(leavePoint.Axis.Location);
            dimPoints.Add(branchPoint.Axis.Location);

            Perform(tubeComponent as DesignComponent, realPoints, dimPoints);
        }

        private void CreateCross(ITubeComponent tubeComponent)
        {
            GmSet dimSets = new GmSet();


            GmPPoint centerPoint = tubeComponent.GetPoint(0);
            GmPPoint arrivePoint = tubeComponent.GetArrivePoint();
            GmPPoint leavePoint = tubeComponent.GetLeavePoint();
            GmPPoint branchPoint1 = null;
            GmPPoint branchPoint2 = null;
            // This uses the same slot scheme as CreateTee, with four slots; the first two empty
            // slots become the branches. For example, arrive Number 2 and leave Number 4 give
            // GetPoint(1) and GetPoint(3).
            GmPPoint[] points = new GmPPoint[4];
            points[arrivePoint.Number - 1] = arrivePoint;
            points[leavePoint.Number - 1] = leavePoint;

            for (int i = 0; i < 4; i++)
            {
                if (points[i] == null)
                {
                    if (branchPoint1 == null)
                    {
                        branchPoint1 = tubeComponent.GetPoint(i + 1);
                        points[i] = branchPoint1;
                    }
                    else
                    {
                        branchPoint2 = tubeComponent.GetPoint(i + 1);
                        points[i] = branchPoint2;
                        break;
                    }
                }
            }


            // The cross is skipped with a logged error if either branch lookup returned null.
            if (branchPoint1 == null || branchPoint2 == null)
            {
                ErrorManager.Error("四通" + tubeComponent.Id + "缺少分支连接点");
                return;
            }

            IList<GmPPoint> realPoints = new List<GmPPoint>();
            IList<GePoint3d> dimPoints = new List<GePoint3d>();

            realPoints.Add(centerPoint);
            realPoints.Add(arrivePoint);
            realPoints.Add(leavePoint);
            realPoints.Add(branchPoint1);
            realPoints.Add(branchPoint2);

            dimPoints.Add(centerPoint.Axis.Location);
            dimPoints.Add(arrivePoint.Axis.Location);
            dimPoints.Add(leavePoint.Axis.Location);
            dimPoints.Add(branchPoint1.Axis.Location);
            dimPoints.Add(branchPoint2.Axis.Location);

            Perform(tubeComponent as DesignComponent, realPoints, dimPoints);
        }

        private void CreateDefaultComponent(ITubeComponent tubeComponent)
        {
            // Other components are read by point numbers 1 and 2 rather than by arrive and leave
            // lookups, and Arrive decides which of the two is the arrive end.
            GmPPoint point1 = tubeComponent.GetPoint(1);
            GmPPoint point2 = tubeComponent.GetPoint(2);

            if (point1 == null || point2 == null)
            {
                ErrorManager.Error(tubeComponent.Id + "没有点1或者点2");
                return;
            }
            GmPPoint centerPoint = tubeComponent.GetPoint(0);
            GmPPoint arrivePoint = null;
            GmPPoint leavePoint = null;

            // Arrive equal to 1 makes point 1 the arrive end; any other value makes point 2 the
            // arrive end.
            if (tubeComponent.Arrive == 1)
            {
                arrivePoint = point1;
                leavePoint = point2;
            }
            else
            {
                arrivePoint = point2;
                leavePoint = point1;
            }


            IList<GmPPoint> realPoints = new List<GmPPoint>();
            IList<GePoint3d> dimPoints = new List<GePoint3d>();
            realPoints.Add(centerPoint);
            realPoints.Add(arrivePoint);
            realPoints.Add(leavePoint);

            dimPoints.Add(centerPoint.Axis.Location);
            dimPoints.Add(arrivePoint.Axis.Location);
            dimPoints.Add(leavePoint.Axis.Location);

            Perform(tubeComponent as DesignComponent, realPoints, dimPoints);
        }

        private void CreateElbowAndBend(ITubeComponent tubeComponent)
        {
            GmSet dimSets = new GmSet();


            GmPPoint centerPoint = tubeComponent.GetPoint(0);
            GmPPoint arrivePoint = tubeComponent.GetArrivePoint();
            GmPPoint leavePoint = tubeComponent.GetLeavePoint();


            IList<GmPPoint> realPoints = new List<GmPPoint>();
            IList<GePoint3d> dimPoints = new List<GePoint3d>();

            realPoints.Add(centerPoint);
            realPoints.Add(arrivePoint);
            realPoints.Add(leavePoint);

            dimPoints.Add(centerPoint.Axis.Location);
            dimPoints.Add(arrivePoint.Axis.Location);
            dimPoints.Add(leavePoint.Axis.Location);

            // The angle dimension is placed at the centre and spans the arrive and leave
            // directions. It is built by the middle factory and goes straight into m_AngleDims, so
            // it is added even when every strategy is null.
            m_AngleDims.Add(m_MiddleDimensionFactory.CreateAngleDim(centerPoint.Axis.Location, arrivePoint.Axis.Direction, leavePoint.Axis.Direction));

            Perform(tubeComponent as DesignComponent, realPoints, dimPoints);
        }

        private void CreateBranchEnd(ITubeComponent branchEnd)
        {
            IList<GmPPoint> realPoints = new List<GmPPoint>();
            IList<GePoint3d> dimPoints = new List<GePoint3d>();

            // A branch end has a single point, so that point fills the centre, arrive and leave
            // slots. This keeps the three-entry layout that the strategies and ObtainDimensionArea
            // index into.
            GmPPoint endPoint = branchEnd.GetArrivePoint();
            realPoints.Add(endPoint);
            realPoints.Add(endPoint);
            realPoints.Add(endPoint);

            GePoint3d farPoint = endPoint.Axis.Location;
            dimPoints.Add(farPoint);
            dimPoints.Add(farPoint);
            dimPoints.Add(farPoint);


            Perform(branchEnd as DesignComponent, realPoints, dimPoints);

        }


    }
}
