/*
 * Turns one isometric branch into 2D drawing entities: pipe lines, fitting symbols, weld marks,
 * part-number tags, a branch id tag and four kinds of dimensions. Create walks the branch from
 * head to tail and sends each component to a builder chosen by its type, then draws the tube that
 * follows that component. The builders pass their real and virtual port points to Perform, which
 * lets each configured dimension strategy collect lines into its own container. Those containers
 * become dimension entities only after the walk. Weld symbols share a history of recent positions,
 * so a point already marked among the last eight is not marked again.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Draft.Isometric;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Report.Tables;
using Pelretec.FrameWork;
using Pelretec.Draft.Symbol;

namespace Pelretec.Draft.Transaction
{
	/// <summary>
	/// Holds per-branch state, so one instance serves one Create run; the output sets and the
	/// first-tube flag are never reset.
	/// </summary>
	class PipeComponentForBranchFactory
	{
		SymbolManager m_SymbolManager;

		IsoBranch m_Branch;
		DraftSpec m_Spec;
		ProjectionInfo m_Info;
		PartNumberFactory m_PartNumberFactory;
		MaterialList m_MaterialList;

		Graphic2dAssigner m_GrAssigner;

		/// <summary>
		/// True until the first tube tag of the branch is created; it is then passed once to
		/// CreateTubePartNumber and cleared, so every later tube tag gets false.
		/// </summary>
		bool m_BranchFirstTube = true;
		//	Result
		GmSet m_Entitys = new GmSet();
		/// <summary>
		/// Output sets filled during Create. Only the entity, pipe, weld and fitting sets are moved
		/// by the projection transform; tags, the branch tag and dimensions are added without it.
		/// </summary>
		GmSet m_PipeEntitys = new GmSet();
		GmSet m_FittingEntitys = new GmSet();
		GmSet m_TagEntitys = new GmSet();
		GmSet m_WeldEntitys = new GmSet();
		GmSet m_BranchTagEntitys = new GmSet();

		GmSet m_AngleDims = new GmSet();
		GmSet m_InnerDims = new GmSet();
		GmSet m_MiddleDims = new GmSet();
		GmSet m_OuterDims = new GmSet();
		GmSet m_SkewDims = new GmSet();

		//	尺寸线生成器
		DimensionFactory m_MiddleDimensionFactory;
		DimensionFactory m_OuterDimensionFactory;
		DimensionFactory m_InnerDimensionFactory;
		DimensionFactory m_SkewDimensionFactory;

		//	各容器的尺寸线数据采集器
		DimensionPointContainer m_InnerDimContainer = new DimensionPointContainer();
		DimensionPointContainer m_MiddleDimContainer = new DimensionPointContainer();
		DimensionPointContainer m_OuterDimContainer = new DimensionPointContainer();
		DimensionPointContainer m_SkewDimContainer = new DimensionPointContainer();
		DimensionPointContainer m_DimCenterlineContainer = new DimensionPointContainer();

		/// <summary>
		/// Built from the dimension spec in the constructor; Perform skips any of these that is
		/// null.
		/// </summary>
		IIsoDimensionStrategy m_InnerDimStrategy;
		IIsoDimensionStrategy m_MiddleDimStrategy;
		IIsoDimensionStrategy m_OuterDimStrategy;
		IIsoDimensionStrategy m_SkewDimStrategy;

		TagLinearArrangement ArrangementForTags = new TagLinearArrangement();
		/// <summary>
		/// Positions already given a weld or WELD symbol, in the order they were added;
		/// GetWeldSymbol compares new points only against the last eight entries.
		/// </summary>
		IList<GePoint3d> m_WeldPositionList = new List<GePoint3d>();

		public PipeComponentForBranchFactory(IsoBranch branch, DraftSpec spec,
										ProjectionInfo prjInfo,
										PartNumberFactory partNumberfactory,
										MaterialList materialList, SymbolManager manager)
		{
			this.m_Branch = branch;
			this.m_Spec = spec;
			this.m_Info = prjInfo;
			this.m_PartNumberFactory = partNumberfactory;
			this.m_MaterialList = materialList;

			// Each dimension kind gets a strategy, which decides which lines to collect, and a
			// factory, which turns collected lines into entities. Both are built from the same
			// spec entry.
			IsoDimensionSpec tempSpec = spec.DimsionSpec;
			this.m_InnerDimStrategy = IsoDimensionStrategyFactory.CreateInner(tempSpec.InnerDimension);
			this.m_MiddleDimStrategy = IsoDimensionStrategyFactory.CreateMiddle(tempSpec.MiddleDimension);
			this.m_OuterDimStrategy = IsoDimensionStrategyFactory.CreateOuter(tempSpec.OuterDimension);
			this.m_SkewDimStrategy = IsoDimensionStrategyFactory.CreateSkew(tempSpec.SkewDimension);

			m_InnerDimensionFactory = new DimensionFactory(tempSpec.InnerDimension, m_Info);
			m_MiddleDimensionFactory = new DimensionFactory(tempSpec.MiddleDimension, m_Info);
			m_OuterDimensionFactory = new DimensionFactory(tempSpec.OuterDimension, m_Info);
			// The skew factory is built on the middle dimension settings and receives the skew
			// settings through SkewDimensionSpec afterwards.
			m_SkewDimensionFactory = new DimensionFactory(tempSpec.MiddleDimension, m_Info);
			m_SkewDimensionFactory.SkewDimensionSpec = tempSpec.SkewDimension;
			m_SymbolManager = manager;
		}

		public Graphic2dAssigner GraphicAssigner
		{
			get { return this.m_GrAssigner; }
			set
			{
				this.m_GrAssigner = value;
			}
		}

		public IsoBranch Branch
		{
			get { return this.m_Branch; }
			set
			{
				this.m_Branch = value;
			}
		}

		/// <summary>
		/// The setters replace the set that Create fills. A set swapped in before Create receives
		/// the results, and one swapped in afterwards starts empty.
		/// </summary>
		public GmSet WeldEntitys
		{
			get { return this.m_WeldEntitys; }
			set { this.m_WeldEntitys = value; }
		}

		public GmSet Entitys
		{
			get { return this.m_Entitys; }
			set { this.m_Entitys = value; }
		}

		public GmSet PipeEntitys
		{
			get { return this.m_PipeEntitys; }
			set { this.m_PipeEntitys = value; }
		}

		public GmSet FittingEntitys
		{
			get { return this.m_FittingEntitys; }
			set { this.m_FittingEntitys = value; }
		}

		public GmSet TagEntitys
		{
			get { return this.m_TagEntitys; }
			set { this.m_TagEntitys = value; }
		}

		public GmSet InnerDims
		{
			get { return this.m_InnerDims; }
			set { this.m_InnerDims = value; }
		}

		public GmSet MiddleDims
		{
			get { return this.m_MiddleDims; }
			set { this.m_MiddleDims = value; }
		}

		public GmSet OuterDims
		{
			get { return this.m_OuterDims; }
			set { this.m_OuterDims = value; }
		}

		public GmSet SkewDims
		{
			get { return this.m_SkewDims; }
			set { this.m_SkewDims = value; }
		}

		public GmSet AngleDims
		{
			get { return this.m_AngleDims; }
			set { this.m_AngleDims = value; }
		}

		public GmSet BranchTagEntitys
		{
			get { return this.m_BranchTagEntitys; }
		}

		/// <summary>
		/// Processes every component from the head up to, but not including, the tail, along with
		/// each component's tube. The tail itself is handled once by CreateBranchEnd, with no tube.
		/// Tags and the branch tag are built before the transform, and dimensions are built after
		/// it. Any exception is reported and ends the run, and the sets keep whatever was added
		/// before the failure.
		/// </summary>
		public void Create()
		{
			try
			{
				IsoPipeComponentWithTube IsoPipeComponentWithTube = m_Branch.GetBranchHead();
				do
				{
					Create(IsoPipeComponentWithTube);
					CreateTube(IsoPipeComponentWithTube.Tube);
					IsoPipeComponentWithTube = m_Branch.Next(IsoPipeComponentWithTube);
				}
				while (IsoPipeComponentWithTube != m_Branch.GetBranchTail());
				CreateBranchEnd(m_Branch.GetBranchTail());
				CreateBranchTagEntity();
				CreateBranchLinkInfoTag();
				// Moves the drawn geometry into drawing space. The tag sets are not transformed
				// here.
				m_Entitys.TransformBy(m_Info.Transform);
				m_PipeEntitys.TransformBy(m_Info.Transform);
				m_WeldEntitys.TransformBy(m_Info.Transform);
				m_FittingEntitys.TransformBy(m_Info.Transform);

				// Dimensions are only generated once every component has fed the containers,
				// because RemoveReptition needs the full middle and outer line lists.
				CreateDimensionFromContainer();
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		/// <summary>
		/// Returns null when the component has no Spco or the material list has no entry for its
		/// shop, type and sign id. With no Spco, both error messages are reported, because the
		/// second check also sees null.
		/// </summary>
		MaterialItem GetMaterialItem(IsoPipeComponent tubeComponent)
		{
			MaterialItem materialItem = null;
			if (tubeComponent.Spco == null)
				ErrorManager.Error("Id = " + tubeComponent.IdName + "等级引用为空");
			else
				m_MaterialList.TryGetMaterial(
					tubeComponent.Shop, tubeComponent.Type, tubeComponent.Spco.GetSignId(tubeComponent.Context),
					out materialItem);
			if(materialItem == null)
			{
				ErrorManager.Error("Id = " + tubeComponent.IdName + "在材料表中找不到对应的编号");
			}
			return materialItem;
		}
		#region Create entity for tubeComponent
		/// <summary>
		/// The type is upper-cased before matching, so case does not matter here, unlike the exact
		/// comparisons used elsewhere in this class. Any type not listed falls to
		/// CreateDefaultComponent, which needs a symbol key.
		/// </summary>
		private void Create(IsoPipeComponentWithTube tubeComponent)
		{
			switch (tubeComponent.Type.ToUpper())
			{
				#region swith
				case "BRANCHHEAD":
				case "BRANCHTAIL":
					CreateBranchEnd(tubeComponent);
					break;
				case "ELBO":
				case "BEND":
					CreateElbowAndBend(tubeComponent);
					break;
				case "TEE":
				case "TESO":
					CreateTee(tubeComponent);
					break;
				case "CROS":
					CreateCross(tubeComponent);
					break;
				case "GASK":
					CreateGasket(tubeComponent);
					break;
				case "ATTA":
					CreateAttach(tubeComponent);
					break;
				case "WELD":
					CreateWeld(tubeComponent);
					break; 
				default:
					CreateDefaultComponent(tubeComponent);
					break;
				#endregion
			}
		}

		/// <summary>
		/// Adds a link-info tag at the head's virtual arrive point. It then adds one tag at the
		/// connect port of every component before the tail whose Connect is an IsoConnect and which
		/// has a port 3. Last, it adds one at the tail's virtual arrive point, because comp equals
		/// the tail when the loop ends.
		/// </summary>
		private void CreateBranchLinkInfoTag()
		{
			IsoPipeComponentWithTube comp = m_Branch.GetBranchHead();
			// Connect is passed through "as", so a non-IsoConnect connection reaches the factory
			// as null.
			GmEntity gm = m_PartNumberFactory.CreateBranchEndLinkInfo(comp.GetVirtualArrivePoint(),comp.Connect as IsoConnect);
			TagEntitys.Add(gm);
			for (; comp != m_Branch.GetBranchTail(); comp = m_Branch.Next( comp))
			{
				IsoPipeComponent conncet = comp.Connect;
				if (conncet != null && conncet is IsoConnect && comp.HasPoint(3))
				{
					GmPPoint connectPoint = comp.GetVirtualPoint(comp.ConnectPort);
					gm = m_PartNumberFactory.CreateBranchEndLinkInfo(connectPoint, conncet as IsoConnect);
					TagEntitys.Add(gm);
				}
			}
			gm = m_PartNumberFactory.CreateBranchEndLinkInfo(comp.GetVirtualArrivePoint(),comp.Connect as IsoConnect);
			TagEntitys.Add(gm);
		}

		/// <summary>
		/// Tags the branch on its longest tube, measured by VirtualLength over the same components
		/// Create walks. The strict greater-than keeps the first of equal lengths. If no tube is
		/// longer than zero, no branch tag is made.
		/// </summary>
		private void CreateBranchTagEntity()
		{
			IsoTube tube = null;
			Double maxLength = 0;
			IsoPipeComponentWithTube  comp = m_Branch.GetBranchHead();
			do
			{
				IsoTube leftTube = comp.Tube;
				Double temp = leftTube.VirtualLength;
				if (temp > maxLength)
				{
					tube = leftTube;
					maxLength = temp;
				}
				comp = m_Branch.Next(comp);
			}
			while (comp != m_Branch.GetBranchTail());

			if (tube != null)
			{
				GmPPoint arrivePoint = tube.GetVirtualArrivePoint();
				GmPPoint leavePoint = tube.GetVirtualLeavePoint();
				// The tag sits at the tube's midpoint and points from arrive to leave. For
				// example, arrive (0,0,0) and leave (10,0,0) give position (5,0,0) and direction
				// +X.
				GmEntity gm = m_PartNumberFactory.CreateBranchIdTag( 
					(leavePoint.Axis.Location + arrivePoint.Axis.Location.ToVector()) / 2, 
					new GeDirection3d(leavePoint.Axis.Location - arrivePoint.Axis.Location),
					m_Branch.NavigationName);
				BranchTagEntitys.Add(gm);
			}
		}

		/// <summary>
		/// The lists follow a fixed layout for every strategy: index 0 is the centre, 1 is arrive,
		/// 2 is leave, and any further entries are branch ports. The same lists go to all four
		/// strategies, each writing into its own container.
		/// </summary>
		private void Perform(IsoPipeComponent comp, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
		{
			if (m_InnerDimStrategy != null)
				m_InnerDimStrategy.Perform(comp, m_InnerDimContainer, realPoints, dimPoints);
			if (m_MiddleDimStrategy != null)
				m_MiddleDimStrategy.Perform(comp, m_MiddleDimContainer, realPoints, dimPoints);
			if (m_OuterDimStrategy != null)
				m_OuterDimStrategy.Perform(comp, m_OuterDimContainer, realPoints, dimPoints);
			if (m_SkewDimStrategy != null)
				m_SkewDimStrategy.Perform(comp, m_SkewDimContainer, realPoints, dimPoints);
		}
		//	把容器中的line转换为 尺寸线
		private void CreateDimensionFromContainer()
		{
			// Must run before the outer dimensions are created. Any outer line with the same real
			// start and end as a middle line is dropped, so that length is dimensioned only in the
			// middle row.
			RemoveReptition(m_MiddleDimContainer, m_OuterDimContainer);
			CreateDimensionFromContainer(m_InnerDimensionFactory,
				m_InnerDimContainer,
				m_InnerDims);
			CreateDimensionFromContainer(m_MiddleDimensionFactory,
				m_MiddleDimContainer,
				m_MiddleDims);
			CreateDimensionFromContainer(m_OuterDimensionFactory,
				m_OuterDimContainer,
				m_OuterDims);
			CreateSkewDimensionFromContainer(m_SkewDimensionFactory,
				m_SkewDimContainer,
				m_SkewDims);
		}
		//	相同的点合并
		void RemoveReptition(DimensionPointContainer sourceContainer, DimensionPointContainer repeatContainer)
		{
			IList<DimensionPointContainer.Line> sourceLines = sourceContainer.Lines;
			IList<DimensionPointContainer.Line> repeatLines = repeatContainer.Lines;
			int count = repeatLines.Count;
			// Walking backwards keeps RemoveAt from shifting lines that have not been checked yet.
			// The break stops a removed index from being removed again.
			for (int i = count - 1; i >= 0; i--)
			{
				DimensionPointContainer.Line repeatLine = repeatLines[i];
				foreach (DimensionPointContainer.Line sourceLine in sourceLines)
				{
					if (sourceLine.RealStart == repeatLine.RealStart &&
						sourceLine.RealEnd == repeatLine.RealEnd)
					{
						repeatLines.RemoveAt(i);
						break;
					}
				}
			}
		}

		private void CreateDimensionFromContainer(DimensionFactory factory,
												  DimensionPointContainer dimContainer,
												  GmSet dimSet)
		{
			foreach (DimensionPointContainer.Line line in dimContainer.Lines)
			{
				dimSet.Add(factory.CreateAlignedDim(line.DimStart, line.DimEnd, line.RealStart, line.RealEnd));
			}
		}

		/// <summary>
		/// Skew lines become skew dimensions. Slope lines become slope tags placed at the midpoint
		/// of their dimension points and pointing from DimStart to DimEnd; they go to TagEntitys
		/// rather than to the dimension set.
		/// </summary>
		private void CreateSkewDimensionFromContainer(DimensionFactory factory,
												  DimensionPointContainer dimContainer,
												  GmSet dimSet)
		{
			foreach (DimensionPointContainer.Line line in dimContainer.Lines)
			{
				dimSet.Add(factory.CreateSkewDimension(line.DimStart, line.DimEnd, line.RealStart, line.RealEnd));
			}
			foreach (DimensionPointContainer.Line line in dimContainer.SlopeLines)
			{
				TagEntitys.Add(m_PartNumberFactory.CreateSlopeAlongTube(line.RealStart, line.RealEnd,
					(line.DimEnd + line.DimStart.ToVector()) / 2,
					new GeDirection3d(line.DimEnd - line.DimStart)));
			}
		}


		/// <summary>
		/// Lets the dimension spec decide, by component type string, whether part-number tags are
		/// drawn.
		/// </summary>
		bool CanShowTag(string strType)
		{
			IsoDimensionSpec spec = m_Spec.DimsionSpec;
			return spec.CanShowTagBy(strType);
		}

		/// <summary>
		/// Draws a tube as one straight pipe line and feeds the dimension strategies. Invalid tubes
		/// produce nothing. Tubes owned by an ATTA component get dimension input but no part-number
		/// tag.
		/// </summary>
		private void CreateTube(IsoTube tube)
		{
			if(!tube.IsValide())
			{
				return;
			}

			IList<GmPPoint> realPointList = new List<GmPPoint>();
			GmPPoint realArrivePoint = tube.GetArrivePoint();
			GmPPoint realLeavePoint = tube.GetLeavePoint();
			// A tube has no centre point, so slot 0 is null in the real list and holds the
			// midpoint in the dimension list. This keeps arrive and leave at indices 1 and 2, as
			// the strategies expect.
			realPointList.Add(null);
			realPointList.Add(realArrivePoint);
			realPointList.Add(realLeavePoint);

			IList<GePoint3d> dimPointList = new List<GePoint3d>();
			GmPPoint arrivePoint = tube.GetVirtualArrivePoint();
			GmPPoint leavePoint = tube.GetVirtualLeavePoint();
			GePoint3d start, end;
			start = arrivePoint.Axis.Location;
			end = leavePoint.Axis.Location;
			dimPointList.Add((arrivePoint.Axis.Location + leavePoint.Axis.Location.ToVector()) / 2);
			dimPointList.Add(arrivePoint.Axis.Location);
			dimPointList.Add(leavePoint.Axis.Location);
			this.PipeEntitys.Add(CreateTubePolyline(start, end));
			Perform(tube, realPointList, dimPointList);

			if(tube.Owner.Type != "ATTA")
			{
				IsoPipeComponentWithTube attachComp = tube.Owner as IsoPipeComponentWithTube;
				IsoBranch branch = attachComp.Owner as IsoBranch;
				// Skips over ATTA components, so the tag is centred over the whole straight run up
				// to the next real fitting rather than over one tube piece between supports.
				IsoPipeComponentWithTube nextComp = branch.Next(attachComp);
				while(nextComp.Type == "ATTA")
				{
					nextComp = branch.Next(nextComp);
				}

				MaterialItem materialItem = GetMaterialItem(tube);
				if (materialItem != null && CanShowTag(PdmsTypeManager.TUBE))
				{
					// For example, a tube arriving at (0,0,0) with the next non-ATTA component
					// arriving at (20,0,0) gets its tag at (10,0,0), pointing along the tube's own
					// arrive-to-leave direction.
					GmEntity gm = m_PartNumberFactory.CreateTubePartNumber(
						(nextComp.GetVirtualArrivePoint().Axis.Location + dimPointList[1].ToVector()) / 2,
						new GeDirection3d(dimPointList[2] - dimPointList[1]), materialItem,
						m_BranchFirstTube);
					if (m_BranchFirstTube)
					{
						m_BranchFirstTube = false;
					}
					TagEntitys.Add(gm);
    			}
			}
		}

		private GmPolyline CreateTubePolyline(params GePoint3d[] points)
		{
			GmPolyline polyline = CreatePolyline(points);
			// Line weights are stored in hundredths. Casting before the division keeps the
			// fraction, so a weight of 35 gives a diameter of 0.35.
			polyline.Diameter = (double)m_Spec.IsoContent.TubeLineWeight / 100;
			return polyline;
		}

		private GmPolyline CreateSymbolPolyline(params GePoint3d[] points)
		{
			GmPolyline polyline = CreatePolyline(points);
			polyline.Diameter = (double)m_Spec.IsoContent.SymbolLineWeight / 100;
			return polyline;
		}

		/// <summary>
		/// Copies the points in the order given, so the polyline runs from the first argument to
		/// the last.
		/// </summary>
		private GmPolyline CreatePolyline(params GePoint3d[] points)
		{
			GmPolyline polyline = new GmPolyline();
			foreach (GePoint3d p in points)
			{
				polyline.PointList.Add(p);
			}

			return polyline;
		}

		/// <summary>
		/// Draws an elbow or bend as one joint polyline, arrive to centre to leave, and puts a weld
		/// symbol at each end. Its real point list uses the standard layout: centre, arrive, leave.
		/// </summary>
		private void CreateElbowAndBend(IsoPipeComponentWithTube tubeComponent)
		{
			GmSet tempEntitys = new GmSet();

			GmPPoint point = tubeComponent.GetVirtualPoint(0);
			GmPPoint arrivePoint = tubeComponent.GetVirtualArrivePoint();
			GmPPoint leavePoint = tubeComponent.GetVirtualLeavePoint();

			GmPolyline polyline = CreateTubePolyline(arrivePoint.Axis.Location,
													 point.Axis.Location,
													 leavePoint.Axis.Location);
			polyline.PolylineType = PolylineType.Joint;
			tempEntitys.Add(polyline);

			this.WeldEntitys.Add(GetWeldSymbol(tubeComponent.Type, 
				tubeComponent.Shop, arrivePoint));
			this.WeldEntitys.Add(GetWeldSymbol(tubeComponent.Type,
				tubeComponent.Shop, leavePoint));

			this.PipeEntitys.Add(tempEntitys);

			IList<GmPPoint> realPointList = new List<GmPPoint>();
			GmPPoint pnt = tubeComponent.GetPoint(0);
			GmPPoint arrivePnt = tubeComponent.GetArrivePoint();
			GmPPoint leavePnt = tubeComponent.GetLeavePoint();
			realPointList.Add(pnt);
			realPointList.Add(arrivePnt);
			realPointList.Add(leavePnt);
	
			IList<GePoint3d> dimPointList = new List<GePoint3d>();
			dimPointList.Add(point.Axis.Location);
			dimPointList.Add(arrivePoint.Axis.Location);
			dimPointList.Add(leavePoint.Axis.Location);

			IsoDimensionSpec spec = m_Spec.DimsionSpec;
			if (spec.CanShowSkewAngle)
			{
				// The angle dimension sits at the virtual centre but takes its two directions from
				// the real arrive and leave ports. It is created by the middle dimension factory.
				this.m_AngleDims.Add(m_MiddleDimensionFactory.CreateAngleDim(
					point.Axis.Location,
					arrivePnt.Axis.Direction,
					leavePnt.Axis.Direction));
			}
			Perform(tubeComponent, realPointList, dimPointList);

			MaterialItem materialItem = GetMaterialItem(tubeComponent);
			if (materialItem != null && CanShowTag(tubeComponent.Type))
			{
				GmEntity gm = m_PartNumberFactory.CreateElbowPartNumber(dimPointList, realPointList, materialItem);
				TagEntitys.Add(gm);
			}
		}

		/// <summary>
		/// Ports are numbered 1 to 3. Arrive and leave fill their slots in points, and the first
		/// slot still empty is taken as the branch. For example, arrive 1 and leave 3 leave slot
		/// index 1 free, so the branch is virtual point 2.
		/// </summary>
		private void CreateTee(IsoPipeComponentWithTube tubeComponent)
		{
			GmSet tempEntitys = new GmSet();
			GmPPoint point = tubeComponent.GetVirtualPoint(0);
			GmPPoint arrivePoint = tubeComponent.GetVirtualArrivePoint();
			GmPPoint leavePoint = tubeComponent.GetVirtualLeavePoint();
			GmPPoint branchPoint = null;

			GmPPoint[] points = new GmPPoint[3];
			points[arrivePoint.Number - 1] = arrivePoint;
			points[leavePoint.Number - 1] = leavePoint;
			int i;
			for (i = 0; i < 3; i++)
			{
				if (points[i] == null)
				{
					branchPoint = tubeComponent.GetVirtualPoint(i + 1);
					points[i] = branchPoint;
					break;
				}
			}
			// With no branch point, the tee is reported and skipped entirely, so it draws nothing,
			// collects no dimensions and gets no tag.
			if (branchPoint == null)
			{
				ErrorManager.Error("三通" + tubeComponent.IdName + "缺少分支连接点");
				return;
			}

			tempEntitys.Add(CreateTubePolyline(arrivePoint.Axis.Location,
											  point.Axis.Location));
			tempEntitys.Add(CreateTubePolyline(leavePoint.Axis.Location,
											  point.Axis.Location));
			tempEntitys.Add(CreateTubePolyline(branchPoint.Axis.Location,
											  point.Axis.Location));

			this.WeldEntitys.Add(GetWeldSymbol(tubeComponent.Type, 
				tubeComponent.Shop, arrivePoint));
			this.WeldEntitys.Add(GetWeldSymbol(tubeComponent.Type, 
				tubeComponent.Shop, leavePoint));
			this.WeldEntitys.Add(GetWeldSymbol(tubeComponent.Type, 
				tubeComponent.Shop, branchPoint));

			this.PipeEntitys.Add(tempEntitys);
			IList<GmPPoint> realPointList = new List<GmPPoint>();
			// Real points are fetched by the same port numbers as the virtual ones, so both lists
			// line up as centre, arrive, leave, branch.
			realPointList.Add(tubeComponent.GetPoint(point.Number));
			realPointList.Add(tubeComponent.GetPoint(arrivePoint.Number));
			realPointList.Add(tubeComponent.GetPoint(leavePoint.Number));
			realPointList.Add(tubeComponent.GetPoint(branchPoint.Number));

			IList<GePoint3d> dimPointList = new List<GePoint3d>();
			dimPointList.Add(point.Axis.Location);
			dimPointList.Add(arrivePoint.Axis.Location);
			dimPointList.Add(leavePoint.Axis.Location);
			dimPointList.Add(branchPoint.Axis.Location);

			Perform(tubeComponent, realPointList, dimPointList);

			MaterialItem materialItem = GetMaterialItem(tubeComponent);
			if (materialItem != null && CanShowTag(tubeComponent.Type))
			{
				// The tag is given ports 1 and 3 by port number, whichever of them is the arrive
				// or leave port.
				GmEntity gm = m_PartNumberFactory.CreateTeePartNumber(dimPointList[0], points[0], points[2], materialItem);
				TagEntitys.Add(gm);
			}
		}

		/// <summary>
		/// Like CreateTee, but ports run 1 to 4, and the first two empty slots become the two
		/// branches in port order. For example, arrive 1 and leave 2 give branches at ports 3 and
		/// 4. Unlike the tee, its lines go to FittingEntitys.
		/// </summary>
		private void CreateCross(IsoPipeComponentWithTube tubeComponent)
		{
			GmSet tempEntitys = new GmSet();
			GmPPoint point = tubeComponent.GetVirtualPoint(0);
			GmPPoint arrivePoint = tubeComponent.GetVirtualArrivePoint();
			GmPPoint leavePoint = tubeComponent.GetVirtualLeavePoint();
			GmPPoint branchPoint = null;
			GmPPoint branchPoint1 = null;

			GmPPoint[] points = new GmPPoint[4];
			points[arrivePoint.Number - 1] = arrivePoint;
			points[leavePoint.Number - 1] = leavePoint;
			int i;
			for (i = 0; i < 4; i++)
			{
				if (points[i] == null)
				{
					if (branchPoint == null)
					{
						branchPoint = tubeComponent.GetVirtualPoint(i + 1);
						points[i] = branchPoint;
					}
					else
					{
						branchPoint1 = tubeComponent.GetVirtualPoint(i + 1);
						points[i] = branchPoint1;
						break;
					}
				}
			}
			// Both branches are required; if either is missing, the cross is reported and nothing
			// is drawn for it.
			if (branchPoint == null || branchPoint1 == null)
			{
				ErrorManager.Error("四通" + tubeComponent.IdName + "缺少分支连接点");
				return;
			}

			tempEntitys.Add(CreateTubePolyline(arrivePoint.Axis.Location,
											  point.Axis.Location));
			tempEntitys.Add(CreateTubePolyline(leavePoint.Axis.Location,
											  point.Axis.Location));
			tempEntitys.Add(CreateTubePolyline(branchPoint.Axis.Location,
											  point.Axis.Location));
			tempEntitys.Add(CreateTubePolyline(branchPoint1.Axis.Location,
											  point.Axis.Location));
			this.WeldEntitys.Add(GetWeldSymbol(tubeComponent.Type, 
				tubeComponent.Shop, arrivePoint));
			this.WeldEntitys.Add(GetWeldSymbol(tubeComponent.Type, 
				tubeComponent.Shop, leavePoint));
			this.WeldEntitys.Add(GetWeldSymbol(tubeComponent.Type, 
				tubeComponent.Shop, branchPoint));
			this.WeldEntitys.Add(GetWeldSymbol(tubeComponent.Type, 
				tubeComponent.Shop, branchPoint1));
			this.FittingEntitys.Add(tempEntitys);

			IList<GmPPoint> realPointList = new List<GmPPoint>();
			realPointList.Add(tubeComponent.GetPoint(point.Number));
			realPointList.Add(tubeComponent.GetPoint(arrivePoint.Number));
			realPointList.Add(tubeComponent.GetPoint(leavePoint.Number));
			realPointList.Add(tubeComponent.GetPoint(branchPoint.Number));
			realPointList.Add(tubeComponent.GetPoint(branchPoint1.Number));

			IList<GePoint3d> dimPointList = new List<GePoint3d>();
			dimPointList.Add(point.Axis.Location);
			dimPointList.Add(arrivePoint.Axis.Location);
			dimPointList.Add(leavePoint.Axis.Location);
			dimPointList.Add(branchPoint.Axis.Location);
			dimPointList.Add(branchPoint1.Axis.Location);
			Perform( tubeComponent, realPointList, dimPointList);

			MaterialItem materialItem = GetMaterialItem(tubeComponent);
			if (materialItem != null && CanShowTag(tubeComponent.Type))
			{
				GmEntity gm = m_PartNumberFactory.CreateCrossPartNumber(dimPointList[0], points[0], points[2], materialItem);
				TagEntitys.Add(gm);
			}
		}

		/// <summary>
		/// A gasket draws no geometry. It only feeds the dimension strategies and, when material
		/// and tag rules allow, adds a part-number tag built from both point lists and the
		/// component itself.
		/// </summary>
		private void CreateGasket(IsoPipeComponentWithTube tubeComponent)
		{
			GmEntity tempEntity = null;
			GmPPoint point = tubeComponent.GetVirtualPoint(0);
			GmPPoint arrivePoint = tubeComponent.GetVirtualArrivePoint();
			GmPPoint leavePoint = tubeComponent.GetVirtualLeavePoint();

			IList<GmPPoint> realPointList = new List<GmPPoint>();
			realPointList.Add(tubeComponent.GetPoint(point.Number));
			realPointList.Add(tubeComponent.GetPoint(arrivePoint.Number));
			realPointList.Add(tubeComponent.GetPoint(leavePoint.Number));

			IList<GePoint3d> dimPointList = new List<GePoint3d>();
			dimPointList.Add(point.Axis.Location);
			dimPointList.Add(arrivePoint.Axis.Location);
			dimPointList.Add(leavePoint.Axis.Location);

			IsoPipeComponentWithTube typedTubeComponent = tubeComponent;
			Perform(tubeComponent, realPointList, dimPointList);

			MaterialItem materialItem = GetMaterialItem(tubeComponent);
			if (materialItem != null && CanShowTag(tubeComponent.Type))
			{
				tempEntity = m_PartNumberFactory.CreateGaketPartNumber(
					realPointList,
					dimPointList,
					typedTubeComponent,
					materialItem
					);
				TagEntitys.Add(tempEntity);
			} 
		}

		/// <summary>
		/// Draws a support symbol at the virtual arrive point, oriented along that point's
		/// direction. No material lookup is done, and the symbol does not go through the weld
		/// position history, so repeats at one point are all drawn.
		/// </summary>
		private void CreateAttach(IsoPipeComponentWithTube tubeComponent)
		{
			GmPPoint point = tubeComponent.GetVirtualPoint(0);
			GmPPoint arrivePoint = tubeComponent.GetVirtualArrivePoint();
			GmPPoint leavePoint = tubeComponent.GetVirtualLeavePoint();

			IList<GmPPoint> realPointList = new List<GmPPoint>();
			realPointList.Add(tubeComponent.GetPoint(point.Number));
			realPointList.Add(tubeComponent.GetPoint(arrivePoint.Number));
			realPointList.Add(tubeComponent.GetPoint(leavePoint.Number));

			IList<GePoint3d> dimPointList = new List<GePoint3d>();
			dimPointList.Add(point.Axis.Location);
			dimPointList.Add(arrivePoint.Axis.Location);
			dimPointList.Add(leavePoint.Axis.Location);

			Perform(tubeComponent, realPointList, dimPointList);

			string strSymbolKey = tubeComponent.SymbolKey;
			if(strSymbolKey != null)
			{
				strSymbolKey = strSymbolKey.Trim();
			}

			Symbol.Symbol symbol = m_SymbolManager.FindSymbol(strSymbolKey, false);

			String attachType = tubeComponent.AttachType;
			// A null, empty or HANG attach type gets a fixed-text tag when tags are allowed. Only
			// in that case does a null symbol key fall back to the default hanger symbol; other
			// types with no key end in the missing-symbol error.
			if(attachType == null || attachType == "" || attachType == "HANG")
			{
				if (CanShowTag(tubeComponent.Type))
				{
					GmEntity gm = m_PartNumberFactory.CreateAttachPartNumber(realPointList, dimPointList, "支吊架");
					TagEntitys.Add(gm);

					if(strSymbolKey == null)
					{
						symbol = m_SymbolManager.DefaultHgSymbol;
					}
				}
			} 

			// The error is reported after any tag has already been added, so a tag can exist
			// without a symbol.
			if(symbol == null)
			{
				ErrorManager.Error(tubeComponent.IdName + tubeComponent.Type + "没有符号");
				return;
			}		
			this.FittingEntitys.Add(
				GetHangSymbol(symbol, arrivePoint.Axis.Location, arrivePoint.Axis.Direction));
		}

		/// <summary>
		/// A WELD component gets a default part-number tag and a symbol from its own key at the
		/// virtual leave point. The symbol goes into FittingEntitys but is checked against the
		/// shared weld position history.
		/// </summary>
		private void CreateWeld(IsoPipeComponentWithTube tubeComponent)
		{
			GmPPoint point = tubeComponent.GetVirtualPoint(0);
			GmPPoint arrivePoint = tubeComponent.GetVirtualArrivePoint();
			GmPPoint leavePoint = tubeComponent.GetVirtualLeavePoint();

			IList<GmPPoint> realPointList = new List<GmPPoint>();
			realPointList.Add(tubeComponent.GetPoint(point.Number));
			realPointList.Add(tubeComponent.GetPoint(arrivePoint.Number));
			realPointList.Add(tubeComponent.GetPoint(leavePoint.Number));

			IList<GePoint3d> dimPointList = new List<GePoint3d>();
			dimPointList.Add(point.Axis.Location);
			dimPointList.Add(arrivePoint.Axis.Location);
			dimPointList.Add(leavePoint.Axis.Location);

			Perform(tubeComponent, realPointList, dimPointList);

			MaterialItem materialItem = GetMaterialItem(tubeComponent);
			if (materialItem != null && CanShowTag(tubeComponent.Type))
			{
				GmEntity gm = m_PartNumberFactory.CreateDefaultPartNumber(realPointList, dimPointList, materialItem);
				TagEntitys.Add(gm);
			}

			Symbol.Symbol symbol = GetMainSymbol(tubeComponent);
			if(symbol == null)
			{
				ErrorManager.Error(tubeComponent.IdName + tubeComponent.Type + "没有符号");
				return;
			}
			this.FittingEntitys.Add(
				GetWeldSymbol(symbol, leavePoint.Axis.Location, leavePoint.Axis.Direction));
		}

		/// <summary>
		/// Branch head and tail have no body, so their single virtual arrive point fills the
		/// centre, arrive and leave slots. The strategies still see the standard three-entry
		/// layout; no graphics are drawn.
		/// </summary>
		private void CreateBranchEnd(IsoPipeComponent branchEnd)
		{
			IList<GmPPoint> realPointList = new List<GmPPoint>();
			GmPPoint realArrivePoint = branchEnd.GetArrivePoint();
			realPointList.Add(realArrivePoint);
			realPointList.Add(realArrivePoint);
			realPointList.Add(realArrivePoint);

			IList<GePoint3d> dimPointList = new List<GePoint3d>();
			GmPPoint arrivePoint = branchEnd.GetVirtualArrivePoint();
			GePoint3d start = arrivePoint.Axis.Location;
			dimPointList.Add(start);
			dimPointList.Add(start);
			dimPointList.Add(start);
			Perform(branchEnd, realPointList, dimPointList);
		}

		private GmEntity GetHangSymbol(Symbol.Symbol symbol, GePoint3d point, GeDirection3d vFlow)
		{
			return GetAttachedSymbol(symbol, point, vFlow);
		}

		/// <summary>
		/// Returns null when the point equals any of the last eight recorded positions. For
		/// example, with 10 positions recorded, indices 9 down to 2 are checked. A point is
		/// recorded only when a symbol is actually created, so older positions can be marked again.
		/// </summary>
		private GmEntity GetWeldSymbol(Symbol.Symbol symbol, GePoint3d point, GeDirection3d vFlow)
		{
			int count = m_WeldPositionList.Count;
			int start = count - 8;
			if (start < 0)
			{
				start = 0;
			}
			for (int i = count - 1; i >= start; i--)
			{
				GePoint3d tempPoint = m_WeldPositionList[i];
				if (point == tempPoint)
				{
					return null;
				}
			}

			m_WeldPositionList.Add(point);
			return GetAttachedSymbol(symbol, point, vFlow);
		}

		/// <summary>
		/// Maps the symbol's own frame onto the pipe. The source origin is the midpoint of the
		/// symbol's Start and End, with up along Y and flow along X. The target origin is the given
		/// point, with up along Z and flow along vFlow.
		/// </summary>
		private GmEntity GetAttachedSymbol(Symbol.Symbol symbol, GePoint3d point, GeDirection3d vFlow)
		{
			//	得到符号
			double weight = (double)m_Spec.IsoContent.SymbolLineWeight / 100;
			GmEntity ent = symbol.CreateEntity(weight);

			//	构造连接坐标系转换矩阵
			GePoint3d symbolMetric = (symbol.End + symbol.Start.ToVector()) / 2;
			GeDirection3d symbolUpDirection = GeDirection3d.DY;
			GeDirection3d symbolFlowDirection = GeDirection3d.DX;
			GeDirection3d upDirection = GeDirection3d.DZ;
			// A flow along Z would make the up and flow axes parallel, so X is used as up instead.
			if (vFlow.IsParallelTo(upDirection))
			{
				upDirection = GeDirection3d.DX;
			}
			GeTransformation3d t = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(
				 new GeAxis3d(symbolMetric, symbolUpDirection), symbolFlowDirection),
				 new GeGeneralCoordinateSystem3d(new GeAxis3d(point, upDirection), vFlow));
			//	放大根据大小
			t.PreMultiply(GeTransformation3d.Scaling(point, m_Spec.DimsionSpec.KeyScale / (m_Info.Scale * symbol.ScaleFactor)));
			ent.TransformBy(t);
			return ent;
		}

		/// <summary>
		/// Builds the weld key from the first two characters of the connection type plus "1" for
		/// shop or "0" otherwise; for example, "BW" with shop set gives "BW1". Types shorter than
		/// two characters, or keys the manager does not find, give null.
		/// </summary>
		private GmEntity GetWeldSymbol(bool bShop, string strConnectType, GePoint3d point, GeDirection3d vFlow)
		{
			Symbol.Symbol weld = null;
			if (strConnectType == null || strConnectType.Length < 2)
			{
				return null;
			}
			string strWeldSignal = strConnectType.Substring(0, 2);
			weld = m_SymbolManager.FindWeld(strWeldSignal + (bShop ? "1" : "0"));
			if (weld == null)
			{
				return null;
			}
			return GetWeldSymbol(weld, point, vFlow);
		}

		/// <summary>
		/// Connection types starting with F are looked up under "FL". FLAN, VALV and INST types get
		/// no weld symbol on such ports.
		/// </summary>
		private GmEntity GetWeldSymbol(string strType, bool bShop, GmPPoint point)
		{
			if(point.ConnectionType.StartsWith("F"))
			{
				if(strType == PdmsTypeManager.FLAN || strType == PdmsTypeManager.VALV 
					|| strType == PdmsTypeManager.INST)
				{
					return null;
				}
				return GetWeldSymbol(bShop, "FL", point.Axis.Location, point.Axis.Direction);
			}
			else
			{
				return GetWeldSymbol(bShop, point.ConnectionType, point.Axis.Location, point.Axis.Direction);
			}
		}

		/// <summary>
		/// A null or blank key gives null, and callers report the missing symbol. A non-blank key
		/// is looked up without trimming.
		/// </summary>
		private Symbol.Symbol GetMainSymbol(IsoPipeComponentWithTube tubeComponent)
		{
			String strKey = tubeComponent.SymbolKey;
			if(strKey == null || strKey.Trim() == string.Empty)
			{
				return null;
			}
			return m_SymbolManager.FindSymbol(strKey);
		}

		/// <summary>
		/// The fallback builder for all other types. It draws the component's symbol between its
		/// virtual ports 1 and 2, puts weld symbols on arrive and leave, and chooses a tag style by
		/// type.
		/// </summary>
		private void CreateDefaultComponent(IsoPipeComponentWithTube tubeComponent)
		{
			GmPPoint point = tubeComponent.GetVirtualPoint(0);
			GmPPoint arrivePoint = tubeComponent.GetVirtualArrivePoint();
			GmPPoint leavePoint = tubeComponent.GetVirtualLeavePoint();

			IList<GmPPoint> realPointList = new List<GmPPoint>();
			realPointList.Add(tubeComponent.GetPoint(0));
			realPointList.Add(tubeComponent.GetArrivePoint());
			realPointList.Add(tubeComponent.GetLeavePoint());

			IList<GePoint3d> dimPointList = new List<GePoint3d>();
			dimPointList.Add(point.Axis.Location);
			dimPointList.Add(arrivePoint.Axis.Location);
			dimPointList.Add(leavePoint.Axis.Location);
			Perform(tubeComponent, realPointList, dimPointList);

			Symbol.Symbol symbol = GetMainSymbol(tubeComponent);
			if (symbol == null)
			{
				ErrorManager.Error(tubeComponent.IdName + tubeComponent.Type + "没有符号");
				return;
			}

			// Start equal to End would give the symbol zero length, and the scale in
			// DefaultTransformationBetweenSymbolAndComponent divides by that length. WELD types
			// are exempt from this check.
			if(symbol.Start == symbol.End && tubeComponent.Type != PdmsTypeManager.WELD)
			{
				ErrorManager.Error(tubeComponent.IdName + tubeComponent.Type + "关键点重合");
				return;
			}
			double weight = (double)m_Spec.IsoContent.SymbolLineWeight / 100;
			try
			{
				// When ports 1 and 2 are not parallel, the symbol is split. Its entity is placed
				// on the leg toward port 1 and its body on the leg toward port 2, both grouped as
				// one fitting.
				if (IsChangeDirValve(tubeComponent))
				{
					GeTransformation3d firstTrans, secondTrans;
					TransformationsBetweenSymbolAndComponentForAngleValve(symbol, tubeComponent, out firstTrans, out secondTrans);
					GmSet set = new GmSet();
					GmEntity entity = symbol.CreateEntity(weight);
					entity.TransformBy(firstTrans);
					set.Add(entity);
					entity = symbol.CreateBody(weight);
					entity.TransformBy(secondTrans);
					set.Add(entity);
					FittingEntitys.Add(set);
				} 
				else
				{
					GeTransformation3d trans = DefaultTransformationBetweenSymbolAndComponent(symbol, tubeComponent);
					GmEntity entity = symbol.CreateEntity(weight);
					entity.TransformBy(trans);
					FittingEntitys.Add(entity);
				}

			}
			catch (Exception ex)	//	有可能side和connect的方向平行
			{
				ErrorManager.Error(ex);
			}
			// Welds and tags are still added when placing the symbol threw, because the catch
			// above only reports the error.
			this.WeldEntitys.Add(GetWeldSymbol(tubeComponent.Type, tubeComponent.Shop, arrivePoint));
			this.WeldEntitys.Add(GetWeldSymbol(tubeComponent.Type, tubeComponent.Shop, leavePoint));

			MaterialItem materialItem = GetMaterialItem(tubeComponent);
			if (materialItem != null && CanShowTag(tubeComponent.Type))
			{
                GmEntity gm = null;
                if (tubeComponent.Type == "FLAN")
                {
                    gm = m_PartNumberFactory.CreateFlangePartNumber(realPointList, dimPointList, tubeComponent,
												materialItem,m_MaterialList);
                }
                else if (tubeComponent.Type == "REDU")
                {
                    gm = m_PartNumberFactory.CreateReducePartNumber(realPointList, dimPointList, materialItem);
                }
                else if (tubeComponent.Type == "FTUB")
                {
                    // FTUB is tagged like a tube, at the midpoint of its virtual ports, but with
                    // the first-tube flag always false, so it never takes the branch's first-tube
                    // flag.
                    gm = m_PartNumberFactory.CreateTubePartNumber((leavePoint.Axis.Location + arrivePoint.Axis.Location.ToVector()) / 2,
                        arrivePoint.Axis.Direction, materialItem, false);
                }
                else
                {
                    gm = m_PartNumberFactory.CreateDefaultPartNumber(realPointList, dimPointList, materialItem);
                }
                TagEntitys.Add(gm);
            }
		}

		/// <summary>
		/// Compares the directions of virtual ports 1 and 2 within a tolerance of 0.01. Any
		/// non-parallel pair counts, whatever the component type.
		/// </summary>
		bool IsChangeDirValve(IsoPipeComponentWithTube tubeComp)
		{
			GmPPoint arrivP = tubeComp.GetVirtualPoint(1);
			GmPPoint leaveP = tubeComp.GetVirtualPoint(2);
			double Delata = 0.01;
			if (arrivP.Axis.Direction.IsParallelTo(leaveP.Axis.Direction,Delata))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// True only when the branch is known and both the next and the previous components are
		/// GASK.
		/// </summary>
		bool HasGasketForValveSide(IsoPipeComponentWithTube tubeComp)
		{
			IsoBranch branch = tubeComp.Owner as IsoBranch;
			if (branch == null)
			{
				return false;
			}

			if (branch.Next(tubeComp).Type != "GASK" || 
				branch.Prev(tubeComp).Type != "GASK")
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// When the flow is parallel to the third-port direction, that direction gives no
		/// orientation. Then X is used if the flow is near vertical, within 0.1, and the flow
		/// itself otherwise. Otherwise the result is CrossCrossed of the flow and the third-port
		/// direction.
		/// </summary>
		GeDirection3d GetValveDir(GeDirection3d vFlow, GeDirection3d vThrDir)
		{
			if (vFlow.IsParallelTo(vThrDir, 0.01))
			{
				if (vFlow.IsParallelTo(GeDirection3d.DZ, 0.1))
				{
					return GeDirection3d.DX;
				}
				return vFlow;
			}
			return vFlow.CrossCrossed(vThrDir, vFlow); 
		}

		/// <summary>
		/// Chooses the up axis that orients a symbol across the flow. Valve-like types use their
		/// own port 3. A FLAN borrows port 3 from an adjacent VALV on the side its arrive port
		/// faces. A REDU uses its offset. All other cases fall back to Z, or to X when the flow is
		/// near Z.
		/// </summary>
		GeVector3d GetAxis(IsoPipeComponentWithTube tubeComponent, GeVector3d vFlow)
		{
			switch (tubeComponent.Type)
			{
				case "FLAN":
					if (tubeComponent.Arrive == 2)
					{
						IsoPipeComponentWithTube valve;
						if (NextIsValve(tubeComponent,out valve) && valve.HasPoint(3))
						{
							return (GeVector3d)GetValveDir((GeDirection3d)vFlow, valve.GetPoint(3).Axis.Direction);
						}
					}
					else if (tubeComponent.Arrive == 1)
					{
						IsoPipeComponentWithTube valve;
						if (PreIsValve(tubeComponent,out valve) && valve.HasPoint(3))
						{
							return (GeVector3d)GetValveDir((GeDirection3d)vFlow, valve.GetPoint(3).Axis.Direction);
						}
					}
					break;
				case "VALV":
				case "INST":
				case "TRAP":
				case "VENT":
				case "VTWAY":
				case "VFWAY":
					IsoPipeComponentWithTube valveComp = tubeComponent;
					if (valveComp.HasPoint(3))
					{
						return (GeVector3d)GetValveDir((GeDirection3d)vFlow, valveComp.GetPoint(3).Axis.Direction);
					}
					break;
				case "REDU":
					GmPPoint arrivePoint = tubeComponent.GetVirtualPoint(1);
					GmPPoint leavePoint = tubeComponent.GetVirtualPoint(2);
					GeVector3d vec = leavePoint.Axis.Location - arrivePoint.Axis.Location;
					// Removes the component of the port-to-port vector along the leave direction,
					// leaving the sideways offset. For example, arrive (0,0,0), leave (100,5,0)
					// and leave direction +X give v1 = (0,5,0). Its magnitude of 5 is above 1, so
					// the result is (0,-5,0).
					GeVector3d v1 = vec - (GeVector3d)leavePoint.Axis.Direction * vec.Dot((GeVector3d)leavePoint.Axis.Direction);
					if (v1.Magnitude > 1)
					{
						return -v1;
					}
					break;
			}
			GeVector3d v = GeVector3d.ZAxis;
			if (vFlow.IsParallelTo(v, 0.1))
			{
				v = GeVector3d.XAxis;
			}
			return v;

		}

		/// <summary>
		/// Looks past at most one GASK. Only the type VALV counts, so an INST or other valve-like
		/// type beyond the flange gives false.
		/// </summary>
		bool NextIsValve(IsoPipeComponentWithTube tubeComponent, out IsoPipeComponentWithTube valve)
		{
			valve = null;
			IsoBranch branch = tubeComponent.Owner as IsoBranch;
			if (branch == null)
			{
				return false;
			}
			IsoPipeComponentWithTube comp = branch.Next(tubeComponent);
			if (comp.Type == "GASK")
			{
				comp = branch.Next(comp);
			}

			if (comp.Type == "VALV")
			{
				valve = comp;
				return true;
			}

			return false;
		}

		bool PreIsValve(IsoPipeComponentWithTube tubeComponent, out IsoPipeComponentWithTube valve)
		{
			valve = null;
			IsoBranch branch = tubeComponent.Owner as IsoBranch;
			if (branch == null)
			{
				return false;
			}

			IsoPipeComponentWithTube comp = branch.Prev(tubeComponent);
			if (comp.Type == "GASK")
			{
				comp = branch.Prev(comp);
			}

			if (comp.Type == "VALV")
			{
				valve = comp;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Aligns the symbol with the component. The symbol's End goes to the component's virtual
		/// port 2, the symbol's Start-to-End direction goes to the reverse of port 1's direction,
		/// and the symbol's Y goes to the axis from GetAxis.
		/// </summary>
		private GeTransformation3d DefaultTransformationBetweenSymbolAndComponent(Symbol.Symbol symbol,
			IsoPipeComponentWithTube tubeComponent)
		{
			GePoint3d symbolOrigin = symbol.End;
			GeDirection3d symbolVectorOrigin = GeDirection3d.DY;
			GeVector3d symbolVector = symbol.End - symbol.Start;

			GmPPoint headPoint = tubeComponent.GetVirtualPoint(1);
			GmPPoint tailPoint = tubeComponent.GetVirtualPoint(2);
			GePoint3d componentOrigin = tailPoint.Axis.Location;
			GeDirection3d componentVector = -headPoint.Axis.Direction;
			GeDirection3d componentVectorOrigin = (GeDirection3d)GetAxis(tubeComponent, (GeVector3d)componentVector);
			GeVector3d v = tailPoint.Axis.Location - headPoint.Axis.Location;
			// Stretches the symbol to the port distance. For example, ports 200 apart and a symbol
			// 50 long give a scale of 4, applied about port 2.
			double scale = v.Magnitude / (symbol.End - symbol.Start).Magnitude;
			// Set new size
			GeTransformation3d fromSystem = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(new GeAxis3d(symbolOrigin, symbolVectorOrigin), (GeDirection3d)symbolVector),
				new GeGeneralCoordinateSystem3d(new GeAxis3d(componentOrigin, componentVectorOrigin), componentVector));
			fromSystem.PreMultiply(GeTransformation3d.Scaling(componentOrigin, scale));
			return fromSystem;
		}

		private void TransformationsBetweenSymbolAndComponentForAngleValve(Symbol.Symbol symbol,
			IsoPipeComponentWithTube tubeComponent,
			out GeTransformation3d firstTrans,
			out GeTransformation3d secondTrans)
		{
			GmPPoint pointTiePoint = tubeComponent.GetVirtualPoint(0);
			GmPPoint pointMainSideTail = tubeComponent.GetVirtualPoint(1);
			GmPPoint pointMainSideHead = tubeComponent.GetVirtualPoint(2);
			// Crossing the two port directions and then crossing the result with port 1's
			// direction gives a normal at right angles to port 1's direction. The plane through
			// port 1 with that normal cuts port 2's axis at the corner of the angle.
			GeDirection3d tempDir = pointMainSideTail.Axis.Direction.Crossed(pointMainSideHead.Axis.Direction);
			tempDir = tempDir.Crossed(pointMainSideTail.Axis.Direction);
			GePlane plane = new GePlane(pointMainSideTail.Axis.Location, (GeVector3d)tempDir);
			GeLine3d line = new GeLine3d(pointMainSideHead.Axis);
			GePoint3d[] points = plane.IntersectWith(line);
			GePoint3d ptIntersect = pointTiePoint.Axis.Location;
			// When the plane meets the line at other than exactly one point, the virtual centre
			// point is used as the corner.
			if (points.Length == 1)
			{
				ptIntersect = points[0];
			}

			// Set Firtst value matrix
			GePoint3d symbolOrigin = symbol.End;
			GeVector3d symbolPossibleVectorOrigin = GeVector3d.YAxis;
			GeVector3d symbolVector = symbol.End - symbol.Start;

			GePoint3d componentOrigin = ptIntersect;
			GeVector3d componentPossibleVector = (GeVector3d)(-pointMainSideTail.Axis.Direction);
			GeVector3d componentVectorOrigin = GetAxis(tubeComponent, componentPossibleVector);


			// Each leg is scaled by its own length from the corner. For example, legs of 30 and 40
			// with a symbol 10 long give scales 3 and 4.
			double scale = (pointMainSideTail.Axis.Location - ptIntersect).Magnitude / symbolVector.Magnitude;

			GeGeneralCoordinateSystem3d fromSystem1 = new GeGeneralCoordinateSystem3d(symbolOrigin, symbolPossibleVectorOrigin.Direction, symbolVector.Direction);
			GeGeneralCoordinateSystem3d toSystem1 = new GeGeneralCoordinateSystem3d(componentOrigin, componentVectorOrigin.Direction, componentPossibleVector.Direction);
			firstTrans = GeTransformation3d.Displacement(fromSystem1,
														 toSystem1);
			firstTrans.PreMultiply(GeTransformation3d.Scaling(componentOrigin, scale));

			// The second transform reuses the symbol frame and the corner, changing only the
			// target direction and the scale for the port 2 leg.
			componentPossibleVector = (GeVector3d)(-pointMainSideHead.Axis.Direction);
			componentVectorOrigin = GetAxis(tubeComponent, componentPossibleVector);
			scale = (pointMainSideHead.Axis.Location - ptIntersect).Magnitude / symbolVector.Magnitude;
			GeGeneralCoordinateSystem3d toSystem2 = new GeGeneralCoordinateSystem3d(componentOrigin, componentVectorOrigin.Direction, componentPossibleVector.Direction);
			secondTrans = GeTransformation3d.Displacement(fromSystem1,
														  toSystem2);
			secondTrans.PreMultiply(GeTransformation3d.Scaling(componentOrigin, scale));
		}
		#endregion
	}
}
