/*
 * Turns one model view into a 2D drawing view: a factory picked by plan type uses the shared
 * PlanManager.PLANAPI to set the view direction and slice planes, build a profile, collect its
 * entities, then scale and offset them into drawing space. CreateView runs the steps in a fixed
 * order: profile, PlanEntity with scale and bounds, subclass preprocessing, a second fetch of
 * profile entities, layer grouping, dimension style, and finally a View holding the layers and
 * tag, dimension and pipe sets. Factories must come from CreateInstance, which sets the view proxy
 * list and graphic space that every later step uses. One factory serves many CreateView calls:
 * entity ids already drawn pile up in m_listExcludedEntities so later views skip them, and each
 * PlanEntity is kept for CreateHandworkInterface.
 */
using System;
using System.Collections.Generic;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Transaction.Plan;
using Pelretec.Draft.Layout;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface;
using Pelretec.Draft.DraftCommon;

namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 管（设备）总图出图工厂抽象类。
    /// </summary>
    internal abstract class PlanViewFactory : ViewFactory
    {
        /// <summary>
        /// 图形空间。
        /// </summary>
        protected IGraphicSpace m_iGraphicSpec;

        /// <summary>
        /// Set only by CreateInstance; GetViewProxy looks up a model's proxy in this list by name.
        /// </summary>
        private List<ViewProxy> m_listViewProxy;

        /// <summary>
        /// 预处理必要的对象为符号化对象,子类需要实现该功能。
        /// </summary>
        /// <param name="planEntity">当前视图。</param>
        protected abstract void PretreatmentPlanEntity(PlanEntity planEntity);

        /// <summary>
        /// 已处理的轮廓对象，后续视图中排除。
        /// </summary>
        protected List<long> m_listExcludedEntities = new List<long>();

        /// <summary>
        /// Holds every non-null PlanEntity made by CreateView on this factory;
        /// CreateHandworkInterface passes the whole list on, so it should be called after all views
        /// are built.
        /// </summary>
        private List<PlanEntity> m_listPlanEntitys = new List<PlanEntity>();

        /// <summary>
        /// 根据出图类型创建对应的出图工厂。
        /// </summary>
        /// <param name="eType">出图类型。</param>
        /// <param name="listViewProxy">视图代理集合。</param>
        /// <param name="iGraphicSpec">图形空间。</param>
        /// <returns>出图工厂。</returns>
        public static PlanViewFactory CreateInstance(PlanType eType, List<ViewProxy> listViewProxy, IGraphicSpace iGraphicSpec)
        {
            // Each switch branch either assigns a factory or throws, so factory is never null when
            // the fields are set below.
            PlanViewFactory factory = null;

            switch (eType)
            {
                // These three plan types share one implementation; only the branch logic in
                // CreateDimStyle, which reads the spec's PlanType, tells them apart later.
                case PlanType.eEquipLocation:
                case PlanType.ePipeLocation:
                case PlanType.eOverall:
                    factory = new PlanViewFactoryForPipeEquipOverall();
                    break;
                case PlanType.ePipeOverall:
                    factory = new PlanViewFactoryForPipeOverall();
                    break;
                default:
                    // Any other PlanType value stops the whole drawing with a plain Exception
                    // naming the type.
                    throw new Exception("不能识别的平断面图出图类型：" + eType + "，须为其提供实现方法！");
            }

            // The constructors take no arguments, so the fields are set here after construction;
            // private members of another instance can be written because the code runs inside the
            // same class.
            factory.m_listViewProxy = listViewProxy;
            factory.m_iGraphicSpec = iGraphicSpec;
            return factory;
        }

        /// <summary>
        /// 通过对象模型视图属性，创建出图平面视图。
        /// </summary>
        /// <param name="model">模型视图属性对象。</param>
        /// <returns>创建的平面视图。</returns>
        public override View CreateView(DraftSpec spec, PropertyForViewOfModel model)
        {
            // Stored first because CreateProfile, preprocessing, layer grouping, CreateDimStyle
            // and SetTextHeight all read m_Spec during this call.
            m_Spec = spec;
            // Matched by model name against the proxies given to CreateInstance; the first proxy
            // with that name is used.
            ViewProxy viewProxy = GetViewProxy(model);

            // The single-line weight is set on the shared PLANAPI before the profile is built, so
            // it applies to this view's output.
            PlanManager.PLANAPI.SingleLineWeight = m_Spec.PlanContent.PipeSingleLineWeight;
            // Sets the view direction and slice planes on PLANAPI, builds the profile, then clears
            // the graphic space.
            CreateProfile(viewProxy);
            // The List<long> overload is called here, not the dictionary overload, so entities
            // already used by earlier views are left out and the whole PLANAPI profile is scaled
            // and offset in place.
            PlanEntity planEntity = CreatePlanEntity(viewProxy, m_listExcludedEntities);

            if (planEntity != null)
            {
                // Preprocessing runs before the entities are fetched again below, so the map that
                // follows shows the PLANAPI state after center lines, symbols and dimensions were
                // added.
                PretreatmentPlanEntity(planEntity);
                //二维化过程中产生的对象集.
                System.Collections.Generic.Dictionary<object, PlanObject> pMapToObjects = null;
                // The same exclusion list is passed again, so this map still leaves out objects
                // owned by earlier views.
                PlanManager.PLANAPI.GetProfileEntitys(m_listExcludedEntities, out pMapToObjects);
                planEntity.MapNodeToPlanObjects = pMapToObjects;
                planEntity.GmPanEntity.SetFrom(pMapToObjects);
                // The ids of this view's profile entities are added, so the next CreateView call
                // excludes them; the list only grows while the factory lives.
                m_listExcludedEntities.AddRange(planEntity.GmPanEntity.ListProfileEntitys);
                GroupDraftEntits(planEntity);
                // Must run after CreatePlanEntity, which wrote the trimmed scale into
                // ModelPropery.Scale; CreateDimStyle reads that value to compute Dimlfac.
                CreateDimStyle(viewProxy.ModelPropery);
                m_listPlanEntitys.Add(planEntity);
            }

            // A null planEntity (no profile area found) gives a null View.
            return CreateView(planEntity);
        }

        /// <summary>
        /// 通过对象模型视图属性查找视图代理对象。
        /// </summary>
        /// <param name="model">对象模型视图属性。</param>
        /// <returns>视图代理。</returns>
        private ViewProxy GetViewProxy(PropertyForViewOfModel model)
        {
            // A plain linear search: when names repeat, the first proxy wins, and null is returned
            // when none matches.
            foreach (ViewProxy viewProxy in m_listViewProxy)
            {
                if (viewProxy.ModelPropery.Name == model.Name)
                {
                    return viewProxy;
                }
            }

            return null;
        }

        /// <summary>
        /// 设置文本高度。
        /// </summary>
        /// <param name="set">文字集合。</param>
        /// <param name="dTextHeight">文字高度。</param>
        private void SetTextHeight(GmSet set, double dTextHeight)
        {
            // Walks the set tree depth-first; GmText takes dTextHeight, leaders have their own
            // text sets, and nested GmSets are entered recursively.
            foreach (GmEntity entity in set.Portions)
            {
                if (entity is GmText)
                {
                    GmText text = entity as GmText;
                    text.Height = dTextHeight;
                }
                else if (entity is GmLeader)
                {
                    GmLeader leader = entity as GmLeader;

                    foreach (GmText itemText in leader.TextSet.Texts)
                    {
                        // Leader texts take the height straight from
                        // m_Spec.DimsionSpec.TextHeight, not from dTextHeight; both callers in
                        // this class pass that same value, so the two branches agree.
                        itemText.Height = m_Spec.DimsionSpec.TextHeight;
                    }
                }
                else if (entity is GmSet)
                {
                    SetTextHeight(entity as GmSet, dTextHeight);
                }
            }
        }

        /// <summary>
        /// 通过平面视图属性数据，创建出图平面视图。
        /// </summary>
        /// <param name="planEntity">平面视图。</param>
        /// <returns>出图平面视图。</returns>
        private View CreateView(PlanEntity planEntity)
        {
            // Passes on the null that CreatePlanEntity returns when no profile area exists.
            if (planEntity == null)
            {
                return null;
            }

            // The structure section and equipment position dimensions become named layers, keyed
            // by the CadLayer enum names.
            View view = new View();
            view.Add(CadLayer.Struct.ToString(), planEntity.GmStructSection);
            view.Add(CadLayer.EquipPosDim.ToString(), planEntity.EquipPosDim);

            //--设置文字大小

            SetTextHeight(planEntity.EquipPosDim, m_Spec.DimsionSpec.TextHeight);
            // Text heights are set after the sets are added to the view, so the view holds the
            // resized objects.
            SetTextHeight(planEntity.GmLeaderSet, m_Spec.DimsionSpec.TextHeight);

            // Tags, dimensions and the pipe entity are attached as view properties rather than as
            // named layers.
            view.TagEntity = planEntity.GmLeaderSet;
            view.DimEntity = planEntity.GmDimensionSet;
            view.PipeEntity = planEntity.GmPanEntity;
            view.Width = planEntity.Width;
            view.Height = planEntity.Hight;
            view.EntityPoint = planEntity.EntityPoint;
            // The back-reference lets later users of the PlanEntity reach the view built from it.
            planEntity.View = view;

            return view;
        }

        /// <summary>
        /// 显示模型对象。
        /// </summary>
        /// <param name="viewProxy">平面视图属性。</param>
        protected virtual void ShowModel(ViewProxy viewProxy)
        {
            // Only draft nodes that implement IDraw are shown; other nodes are skipped.
            foreach (NodeObject node in viewProxy.ModelPropery.DraftNodes)
            {
                IDraw iDraw = node as IDraw;

                if (iDraw != null)
                {
                    iDraw.Show(m_iGraphicSpec);
                }
            }
        }

        /// <summary>
        /// 创建新的轮廓图。
        /// </summary>
        /// <param name="viewProxy">平面视图属性。</param>
        /// <returns>新的轮廓视图。</returns>
        private System.Collections.Generic.Dictionary<object, PlanObject> CreateNewProfile(ViewProxy viewProxy)
        {
            // Slice planes are turned into axes from each plane's location and normal; when
            // slicing is off the axis list stays empty and the profile is built from the view
            // direction alone.
            IDraftProfileFactory iDraftFac = PlanManager.CreateDraftProfileFactory();
            List<GeAxis3d> axisSets = new List<GeAxis3d>();

            if (viewProxy.SliceEnabled)
            {
                foreach (GePlaneItem planeItem in viewProxy.SlicePlans)
                {
                    axisSets.Add(new GeAxis3d(planeItem.Location, planeItem.Normal));
                }
            }

            return iDraftFac.CreateProfile(viewProxy.GetViewDirection(), axisSets);
        }

        /// <summary>
        /// 通过平面视图属性和平面视图集合数据，创建出设备的单角度侧面视图。
        /// </summary>
        /// <param name="viewProxy">平面视图属性</param>
        /// <param name="mapToObjects">平面对象映射集合.</param>
        /// <returns>PlanEntity</returns>
        protected virtual PlanEntity CreatePlanEntity(ViewProxy viewProxy, Dictionary<object, PlanObject> mapToObjects)
        {
            // The bounds start at the opposite extremes so that the first entity's extents replace
            // them.
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double minZ = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double maxZ = double.MinValue;

            // An empty map gives null before any bounds or scale are computed.
            if (mapToObjects.Count == 0)
            {
                return null;
            }

            try
            {
                foreach (KeyValuePair<object, PlanObject> kvp in mapToObjects)
                {
                    PlanObject encap = kvp.Value;

                    foreach (IGrEntity entity in encap.Entities)
                    {
                        // Only CfEntity instances add to the bounding box; other entity types are
                        // ignored when sizing the view.
                        if (entity is CfEntity)
                        {
                            GeExtents3d extents = (entity as CfEntity).GeomExtents;
                            GePoint3d minPoint = extents.MinPoint;
                            GePoint3d maxPoint = extents.MaxPoint;

                            if (minPoint.X < minX)
                            {
                                minX = minPoint.X;
                            }

                            if (minPoint.Y < minY)
                            {
                                minY = minPoint.Y;
                            }

                            if (minPoint.Z < minZ)
                            {
                                minZ = minPoint.Z;
                            }

                            if (maxPoint.X > maxX)
                            {
                                maxX = maxPoint.X;
                            }

                            if (maxPoint.Y > maxY)
                            {
                                maxY = maxPoint.Y;
                            }

                            if (maxPoint.Z > maxZ)
                            {
                                maxZ = maxPoint.Z;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception while reading extents is reported through ErrorManager and the
                // view is dropped by returning null.
                ErrorManager.Error(exception);

                return null;
            }

            // Only X and Y give the drawing size; Z is used only to decide the depth offset below.
            double dWidth = Math.Abs(maxX - minX);
            double dHight = Math.Abs(maxY - minY);

            // The fixed model scale is used unless AutoScale is on.
            double dTrimedScale = viewProxy.ModelPropery.Scale;

            if (viewProxy.ModelPropery.AutoScale)
            {
                // Flat extents under 0.001 are replaced by 1 so the divisions below never divide
                // by zero or blow up.
                if (dWidth < 0.001)
                {
                    dWidth = 1;
                }

                if (dHight < 0.001)
                {
                    dHight = 1;
                }

                //---自动计算比例...

                double dReqScaleX = viewProxy.ModelPropery.Size.Width / dWidth;
                double dReqScaleY = viewProxy.ModelPropery.Size.Height / dHight;
                // The smaller ratio is taken so both directions fit the target size; e.g. Size
                // 200×150 and extents 4000×1000 give 0.05 and 0.15, so 0.05, and a GraphicScale of
                // 0.8 makes it 0.04.
                double dScale = dReqScaleX < dReqScaleY ? dReqScaleX : dReqScaleY;

                dScale = dScale * viewProxy.ModelPropery.GraphicScale;

                // 实际图形比例.            
                dTrimedScale = dScale;
            }

            // Every later value (size, origin, projection, dimension factor) uses the trimmed
            // scale, not the raw one.
            dTrimedScale = TrimScale(dTrimedScale);
            GeTransformation3d geTrans = GeTransformation3d.Scaling(GePoint3d.Origin, dTrimedScale);

            // When the Z extents are not close to zero, a displacement moving a system at
            // ±VIEW_DISTANCE on Z to the origin is combined with the scaling; the sign follows
            // whether minZ is positive.
            if (Math.Abs(minZ) > 0.01 || Math.Abs(maxZ) > 0.01)
            {
                GeGeneralCoordinateSystem3d src = new GeGeneralCoordinateSystem3d(new GePoint3d(0, 0, minZ > 0 ? PlanManager.VIEW_DISTANCE : -PlanManager.VIEW_DISTANCE), GeDirection3d.DZ);
                GeGeneralCoordinateSystem3d dest = new GeGeneralCoordinateSystem3d(GePoint3d.Origin, GeDirection3d.DZ);
                GeTransformation3d trans = GeTransformation3d.Displacement(src, dest);

                geTrans *= trans;
            }

            // Every PlanObject in the map is transformed in place, so the caller's dictionary
            // comes out scaled.
            foreach (KeyValuePair<object, PlanObject> kvp in mapToObjects)
            {
                kvp.Value.TransformBy(geTrans);
            }

            PlanEntity planEntity = new PlanEntity();
            planEntity.ViewProxy = viewProxy;
            // The trimmed scale is written back to the shared model property; CreateDimStyle and
            // TubeDataFactory read it later.
            planEntity.ViewProxy.ModelPropery.Scale = dTrimedScale;
            planEntity.GmPanEntity = new PlanGmEntity();
            planEntity.Width = dTrimedScale * dWidth;
            planEntity.Hight = dTrimedScale * dHight;
            // The origin is the lower-left corner of the unscaled bounds times the scale; e.g.
            // minX 1000 at scale 0.04 gives 40.
            planEntity.EntityPoint = new Pelretec.Draft.DraftCommon.Point(minX * dTrimedScale, minY * dTrimedScale);
            planEntity.MapNodeToPlanObjects = mapToObjects;
            planEntity.ProjectInfo = new ProjectionInfo();
            // The projection carries the same scale, so ModelToDraft maps model points straight to
            // scaled drawing coordinates.
            planEntity.ProjectInfo.SetProject(viewProxy.GetViewDirection(), dTrimedScale);
            planEntity.ProjectInfo.CalculateTransform();
            return planEntity;
        }

        /// <summary>
        /// 通过平面视图属性和各参数，创建出图平面视图。
        /// </summary>
        /// <param name="planEntity">平面视图属性。</param>
        /// <returns>出图平面视图。</returns>
        private View CreatePlanView(PlanEntity planEntity)
        {
            // Builds the same layers and sets as CreateView but as a PlanView that also lists all
            // PlanObjects; text heights are not adjusted here.
            if (planEntity == null)
            {
                return null;
            }

            PlanView view = new PlanView();
            view.Add(CadLayer.Struct.ToString(), planEntity.GmStructSection);
            view.Add(CadLayer.EquipPosDim.ToString(), planEntity.EquipPosDim);
            view.TagEntity = planEntity.GmLeaderSet;
            view.DimEntity = planEntity.GmDimensionSet;
            view.PipeEntity = planEntity.GmPanEntity;
            view.Width = planEntity.Width;
            view.Height = planEntity.Hight;
            view.EntityPoint = planEntity.EntityPoint;
            // Copies every PlanObject in the map into the view's list.
            view.PlanObjectList.AddRange(planEntity.MapNodeToPlanObjects.Values);
            planEntity.View = view;

            return view;
        }

        /// <summary>
        /// 通过平面视图属性数据创建“图形轮廓线”。
        /// </summary>
        /// <param name="viewProxy">平面视图属性。</param>
        protected virtual void CreateProfile(ViewProxy viewProxy)
        {
            // The direction must be set before slice planes are added and the profile is built,
            // since all of them act on the shared PLANAPI state.
            PlanManager.PLANAPI.apiSetViewDirection(viewProxy.GetViewDirection(), PlanManager.VIEW_DISTANCE);

            if (viewProxy.SliceEnabled)
            {
                foreach (GePlaneItem planeItem in viewProxy.SlicePlans)
                {
                    // Each enabled slice plane is passed as normal then location.
                    PlanManager.PLANAPI.apiAddSplicePlan(
                        planeItem.Normal, planeItem.Location);
                }
            }

            // The spec's CreateHideLine flag decides whether hidden lines go into the profile.
            PlanManager.PLANAPI.apiCreateProfile(m_Spec.PlanContent.CreateHideLine);

            //清除图板.
            m_iGraphicSpec.ClearAll(false);
        }

        /// <summary>
        /// 通过平面视图属性数据创建“图元实体对象”。
        /// </summary>
        /// <param name="viewProxy">平面视图属性。</param>
        protected virtual PlanEntity CreatePlanEntity(ViewProxy viewProxy, List<long> listExclude)
        {
            System.Collections.Generic.Dictionary<object, PlanObject> pMapToObjects = null;
            // The exclusion list keeps objects already drawn in earlier views out of this map.
            PlanManager.PLANAPI.GetProfileEntitys(listExclude, out pMapToObjects);            

            //--转换视图到目标视图平面.
            GeDirection3d projectVector = viewProxy.GetViewDirection();
            // A projection at scale 1.0 rotates the profile into the target plane first, so
            // apiObtainArea measures extents in drawing orientation.
            ProjectionInfo m_projectInfo = new ProjectionInfo();
            m_projectInfo.SetProject(projectVector, 1.0);
            m_projectInfo.CalculateTransform();
            PlanManager.PLANAPI.apiTransformBy(m_projectInfo.ToTargetPlane);

            double minX = 0.0;
            double minY = 0.0;
            double minZ = 0.0;
            double maxX = 0.0;
            double maxY = 0.0;
            double maxZ = 0.0;

            // A false result means no usable area, and no PlanEntity is made.
            bool initProfileSuccess = PlanManager.PLANAPI.apiObtainArea(ref minX, ref minY, ref minZ, ref maxX, ref maxY, ref maxZ);

            if (!initProfileSuccess)
            {
                return null;
            }
            
            double dWidth = Math.Abs(maxX - minX);
            double dHight = Math.Abs(maxY - minY);

            //--计算必须比例.
            double dTrimedScale = viewProxy.ModelPropery.Scale;

            // The same auto-scale rule as the dictionary overload: target size over extents, the
            // smaller ratio, times GraphicScale.
            if (viewProxy.ModelPropery.AutoScale)
            {
                if (dWidth < 0.001)
                {
                    dWidth = 1;
                }

                if (dHight < 0.001)
                {
                    dHight = 1;
                }

                //---自动计算比例...

                double dReqScaleX = viewProxy.ModelPropery.Size.Width / dWidth;
                double dReqScaleY = viewProxy.ModelPropery.Size.Height / dHight;
                double dScale = dReqScaleX < dReqScaleY ? dReqScaleX : dReqScaleY;

                dScale = dScale * viewProxy.ModelPropery.GraphicScale;

                // 实际图形比例.            
                dTrimedScale = dScale;
            }

            dTrimedScale = TrimScale(dTrimedScale);
            GeTransformation3d geTrans = GeTransformation3d.Scaling(GePoint3d.Origin, dTrimedScale);

            // Here the combined transform is applied to the whole PLANAPI profile, and plain
            // scaling is used when Z is near zero.
            if (Math.Abs(minZ) > 0.01 || Math.Abs(maxZ) > 0.01)
            {
                GeGeneralCoordinateSystem3d src = new GeGeneralCoordinateSystem3d(new GePoint3d(0, 0, minZ > 0 ? PlanManager.VIEW_DISTANCE : -PlanManager.VIEW_DISTANCE), GeDirection3d.DZ);
                GeGeneralCoordinateSystem3d dest = new GeGeneralCoordinateSystem3d(GePoint3d.Origin, GeDirection3d.DZ);
                GeTransformation3d trans = GeTransformation3d.Displacement(src, dest);

                trans.PreMultiply(geTrans);
                PlanManager.PLANAPI.apiTransformBy(trans);
            }
            else
            {
                PlanManager.PLANAPI.apiTransformBy(geTrans);
            }

            PlanEntity planEntity = new PlanEntity();
            planEntity.ViewProxy = viewProxy;
            planEntity.ViewProxy.ModelPropery.Scale = dTrimedScale;
            planEntity.GmPanEntity = new PlanGmEntity();
            planEntity.Width = dTrimedScale * dWidth;
            planEntity.Hight = dTrimedScale * dHight;
            planEntity.EntityPoint = new Pelretec.Draft.DraftCommon.Point(minX * dTrimedScale, minY * dTrimedScale);
            // The map was fetched before the transforms, and CreateView fetches it again after
            // preprocessing.
            planEntity.MapNodeToPlanObjects = pMapToObjects;
            planEntity.ProjectInfo = new ProjectionInfo();
            planEntity.ProjectInfo.SetProject(projectVector, dTrimedScale);
            planEntity.ProjectInfo.CalculateTransform();
            return planEntity;
        }

        /// <summary>
        /// 预处理管道中心线。
        /// </summary>
        /// <param name="planEntity">平面对象</param>
        protected void SPretreate_TubeSignLine(PlanEntity planEntity)
        {
            // A view without a node map gets no center lines.
            if (planEntity.MapNodeToPlanObjects == null)
            {
                return;
            }

            foreach (PlanObject planObject in planEntity.MapNodeToPlanObjects.Values)
            {
                ITubeComponent iTube = null;
                // A tube component is used directly; for a Branch its head component stands in.
                if (planObject.PelretecNode is ITubeComponent)
                {
                    iTube = planObject.PelretecNode as ITubeComponent;
                }
                else if (planObject.PelretecNode is Branch)
                {
                    iTube = (planObject.PelretecNode as Branch).GetBranchHead();
                }

                // Only components that IsPipingPipe accepts get a center line.
                if (iTube != null && PlanEntity.IsPipingPipe(iTube))
                {
                    TubeData tubeData = TubeDataFactory.Create(iTube, planEntity, m_Spec);

                    // TubeDataFactory returns null for pipes parallel to the view or when building
                    // the data fails; those are skipped.
                    if (tubeData != null)
                    {
                        PlanManager.PLANAPI.CreateTubeCenterLine(planObject, tubeData);
                    }
                }
            }
        }        

        /// <summary>
        /// 符号化指定的管件为符号，如指部件为阀门等。
        /// </summary>
        /// <param name="entity">总平面图对象。</param>
        protected void SPretreate_PcomAsSymbol(PlanEntity entity)
        {
            // Symbol creation for this view is handed to PlanSymbolService with the current spec.
            PlanSymbolService pctService = new PlanSymbolService(entity, m_Spec);
            pctService.Create();
        }

        /// <summary>
        /// 按分账要求，组织分层，同一输出到一张图面上.
        /// </summary>
        private void GroupDraftEntits(PlanEntity planEntity)
        {
            // Layer grouping happens only when the spec's MakeLayer option is on.
            if (!m_Spec.PlanContent.MakeLayer)
            {
                return;
            }

            if (planEntity.MapNodeToPlanObjects == null || planEntity.MapNodeToPlanObjects.Count == 0)
            {
                return;
            }

            // Keys that are not NodeObject are left on their current layer.
            foreach (object obj in planEntity.MapNodeToPlanObjects.Keys)
            {
                NodeObject node = obj as NodeObject;

                if (node != null)
                {
                    // By-type checks run in order: tube components first (Pipes or OtherPipes),
                    // then nodes under an EQUI or STRU owner, then branches, so a tube component
                    // inside equipment still goes to a pipe layer.
                    if (m_Spec.PlanContent.MakeLayerByType)
                    {
                        if (node is ITubeComponent)
                        {
                            if (PlanEntity.IsPipingPipe(node as ITubeComponent))
                            {
                                SetToLayer(obj, CadLayer.Pipes.ToString(), true);
                            }
                            else
                            {
                                SetToLayer(obj, "OtherPipes", true);
                            }
                        }
                        else if (IsType(node, "EQUI"))
                        {
                            SetToLayer(obj, CadLayer.Equipment.ToString(), true);
                        }
                        else if (IsType(node, "STRU"))
                        {
                            SetToLayer(obj, CadLayer.Struct.ToString(), true);
                        }
                        else if (node is Branch)
                        {
                            // node is the same reference as obj here, so passing it makes no
                            // difference.
                            SetToLayer(node, CadLayer.pos.ToString(), true);
                        }
                    }
                    else
                    {
                        // The list of layer roots is rebuilt for each key and has the same content
                        // every time.
                        List<NodeObject> nodes = new List<NodeObject>();

                        // A single selected SITE, ZONE or PIPE node is expanded to its direct
                        // children so each child gets its own layer; otherwise the selected nodes
                        // are the roots.
                        if (planEntity.ViewProxy.Nodes.Count == 1)
                        {
                            NodeObject vnode = planEntity.ViewProxy.Nodes[0];

                            if (vnode.Type == "SITE" || vnode.Type == "ZONE" || vnode.Type == "PIPE")
                            {
                                foreach (NodeObject vnode2 in vnode.SubObjects)
                                {
                                    nodes.Add(vnode2);
                                }
                            }
                            else
                            {
                                nodes.Add(vnode);
                            }
                        }
                        else
                        {
                            foreach (NodeObject vnode in planEntity.ViewProxy.Nodes)
                            {
                                nodes.Add(vnode);
                            }
                        }

                        // An empty name (no root found among the node's owners) makes SetToLayer
                        // do nothing.
                        string layerName = GetLayerNameByNavigationName(nodes, node);
                        SetToLayer(obj, layerName, false);
                    }
                }
            }
        }

        /// <summary>
        /// 查找对象node属于哪一个layer
        /// </summary>
        /// <param name="listLayers">listLayers</param>
        /// <param name="node">node</param>
        /// <returns>string</returns>
        private string GetLayerNameByNavigationName(List<NodeObject> listLayers, NodeObject node)
        {
            // The search starts at the node itself, so a node that is a root names its own layer.
            NodeObject parent = node;

            while (parent != null)
            {
                if (listLayers.Contains(parent))
                {
                    // The first matching root gives the name with '/' replaced by '_', e.g. "/A/B"
                    // becomes "_A_B".
                    return parent.GetNavigationName().Replace('/', '_');
                }
                else
                {
                    parent = parent.Owner;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 设置到graphic上
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="strLayerName">要移动到的层名字</param>
        /// <param name="bByType">类型」</param>
        private void SetToLayer(object obj, string strLayerName, bool bByType)
        {
            // Null or empty names are ignored, so nodes without a matching layer stay where they
            // are.
            if (strLayerName == null || strLayerName == string.Empty)
            {
                return;
            }

            PlanManager.PLANAPI.SetToLayer(obj, strLayerName, bByType);
        }

        /// <summary>
        /// 查看项目父节点中是否有指定的type,比如STRU...
        /// </summary>
        /// <param name="node">目标对象</param>
        /// <param name="strDimType">类型</param>
        /// <returns>bool</returns>
        private bool IsType(NodeObject node, string strDimType)
        {
            // Starts at the owner, so the node's own Type is never tested; only its ancestors are.
            NodeObject parent = node.Owner;

            while (parent != null)
            {
                if (parent.Type == strDimType)
                {
                    return true;
                }
                else
                {
                    parent = parent.Owner;
                }
            }

            return false;
        }

        /// <summary>
        /// 根据module里面的方向，拿到这个模型的dimstyle中的dimlfac值.
        /// </summary>
        /// <param name="model">模型属性.</param>
        private void CreateDimStyle(PropertyForViewOfModel model)
        {
            string name = model.Name;
            double dScale = model.Scale;

            // One dimension style per model name is opened, and its settings are overwritten on
            // every call.
            DimStyle curDimStyle = m_iGraphicSpec.OpenDimStyle(name, true);
            IsoDimensionSpec dimsionSpec = m_Spec.DimsionSpec;

            // Text style, height and decimal precision are copied only when the spec has dimension
            // settings.
            if (dimsionSpec != null)
            {
                curDimStyle.DimTextStyle = dimsionSpec.DimTextStyle;
                curDimStyle.DimTextHeight = dimsionSpec.TextHeight;
                curDimStyle.DimDec = dimsionSpec.LengthAccuracy;  //DIMDEC.
            }

            // The inverse of the drawing scale makes measured drawing lengths show model lengths;
            // e.g. scale 0.04 gives 25, so 40 drawing units read as 1000.
            curDimStyle.Dimlfac = 1.0 / dScale;

            //---修正轴测尺寸截图问题.
            //---仅处理PCF的轴向正负三种情况，其它需要杂交处理。
            GeDirection3d dimDir = ProjectionConvert.FromString(model.Direction);

            // For view directions parallel to one of the four listed body diagonals, axis-aligned
            // lengths look shorter by sqrt(6)/3 ≈ 0.8165, the isometric shortening factor, so the
            // factor is divided by it; 25 becomes about 30.62.
            if (
                dimDir.IsParallelTo(new GeDirection3d(1, 1, 1)) ||
                dimDir.IsParallelTo(new GeDirection3d(1, -1, 1)) ||
                dimDir.IsParallelTo(new GeDirection3d(1, -1, -1)) ||
                dimDir.IsParallelTo(new GeDirection3d(1, 1, -1)))
            {
                curDimStyle.Dimlfac = curDimStyle.Dimlfac / (Math.Sqrt(6) / 3);
            }

            // Dimension line color is set only for equipment-location and pipe-location plans;
            // other plan types keep the color of the opened style.
            if (m_Spec.PlanContent.PlanType == PlanType.eEquipLocation)
            {
                curDimStyle.Dimclrd = Pelretec.Graphics.GeometricModel.Color.FromRGB(m_Spec.PlanContent.ColorDimenEquip);
            }
            else if (m_Spec.PlanContent.PlanType == PlanType.ePipeLocation)  //--管道的所有方向的尺寸颜色是管道的颜色!
            {
                curDimStyle.Dimclrd = Pelretec.Graphics.GeometricModel.Color.FromRGB(m_Spec.PlanContent.ColorDimenPipe);
            }

            // Text color always follows the dimension line color.
            curDimStyle.Dimclrt = curDimStyle.Dimclrd;
            curDimStyle.DimTextAgint = dimsionSpec.DimTextAgint;
            // The new style is made current so dimensions created afterwards use it.
            m_iGraphicSpec.CurrentDimStyle = name;
        }

        public HandiworkInterface CreateHandworkInterface()
        {
            // Passes every PlanEntity gathered by earlier CreateView calls on this factory.
            return HandiworkInterface.Create(m_iGraphicSpec, m_listPlanEntitys);
        }

        /// <summary>
        /// 管道出图数据工厂。
        /// </summary>
        private class TubeDataFactory
        {
            /// <summary>
            /// 根据管道部件创建管道出图数据。
            /// </summary>
            /// <param name="iTube">管道部件。</param>
            /// <param name="planEntity">平面对象。</param>
            /// <param name="spec">出图规范。</param>
            /// <returns>管道出图数据，不需要出图时返回null。</returns>
            public static TubeData Create(ITubeComponent iTube, PlanEntity planEntity, DraftSpec spec)
            {
                // Null is returned for a missing component or tube, so the caller draws no center
                // line.
                if (iTube == null)
                {
                    return null;
                }

                Tube tube = iTube.Tube;

                if (tube == null)
                {
                    return null;
                }

                GmPPoint arrivePoint = tube.GetArrivePoint();

                //--与视图方向平行的管道不出中心线.
                if (arrivePoint.Axis.Direction.IsParallelTo(planEntity.ViewProxy.GetViewDirection()))
                {
                    return null;
                }

                GmPPoint leavePoint = tube.GetLeavePoint();
                // This is the trimmed scale that CreatePlanEntity wrote back, so lengths and radii
                // match the drawing.
                double dScale = planEntity.ViewProxy.ModelPropery.Scale;

                try
                {
                    TubeData tubeData = new TubeData();
                    tubeData.DraftLength = tube.GetLength() * dScale;
                    tubeData.DraftPipeRadii = arrivePoint.Bore * dScale;
                    // The pipe is drawn single-line when the spec's division value for this scale
                    // is at least the bore.
                    tubeData.IsSingle = spec.PlanContent.GetSingleDoubleLineDivision(dScale) >= arrivePoint.Bore;
                    tubeData.PipeCenterLine = spec.PlanContent.DrawingPipe.PipeCenterLine;
                    tubeData.PipeSingle = spec.PlanContent.PipeSingle;
                    tubeData.PipeDraftDirection = planEntity.ModelToDraft(arrivePoint.Axis.Direction);
                    tubeData.PointDraftEnd = planEntity.ModelToDraft(leavePoint.Axis.Location);
                    tubeData.PointDraftStart = planEntity.ModelToDraft(arrivePoint.Axis.Location);
                    tubeData.ViewDirection = planEntity.ViewProxy.GetViewDirection();

                    DesignNodeObject designNode = null;

                    // A PipeComponent takes its own color; any other tube component takes its
                    // owner's color.
                    if (iTube is PipeComponent)
                    {
                        designNode = iTube as DesignNodeObject;
                    }
                    else
                    {
                        designNode = iTube.Owner as DesignNodeObject;
                    }

                    tubeData.Color = designNode.GetColor();
                    tubeData.XData = iTube.Tube.GetFullName();
                    return tubeData;
                }
                catch (Exception exception)
                {
                    // Any failure while building the data is reported and gives null, so that pipe
                    // gets no center line.
                    ErrorManager.Error(exception);
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// 管（设备）总图出图工厂。
    /// </summary>
    internal sealed class PlanViewFactoryForPipeEquipOverall : PlanViewFactory
    {
        /// <summary>
        /// 通过平面视图属性数据创建“图形轮廓线”。
        /// </summary>
        /// <param name="viewProxy">平面视图属性。</param>
        protected override void CreateProfile(ViewProxy viewProxy)
        {
            // PlanStatus is held false while the draft nodes are shown and set back to true before
            // the base method builds the profile and clears the board.
            PlanManager.PLANAPI.PlanStatus = false;
            foreach (NodeObject node in viewProxy.ModelPropery.DraftNodes)
            {
                IDraw iDraw = node as IDraw;

                if (iDraw != null)
                {
                    iDraw.Show(m_iGraphicSpec);
                }
            }
            PlanManager.PLANAPI.PlanStatus = true;
            //--创建轮廓图...
            base.CreateProfile(viewProxy);
        }

        /// <summary>
        /// 预处理必要的对象为符号化对象,重载该函数,管设备总图预处理抽象成单个函数。
        /// </summary>
        /// <param name="planEntity">当前视图。</param>
        protected override void PretreatmentPlanEntity(PlanEntity planEntity)
        {
            // The four preprocessing steps run in this fixed order on the same planEntity, each
            // with the current spec.
            if (planEntity != null)
            {
                //---管中心线预处理
                SPretreate_TubeSignLine(planEntity);

                //---PCOM符号化预处理
                SPretreate_PcomAsSymbol(planEntity);

                //---管线的尺寸预处理
                PlanTubeDimensionService dimensionService = new PlanTubeDimensionService(planEntity, m_Spec);
                // Pipe dimensions are built after center lines and symbols exist on the view.
                dimensionService.Create();

                //--处理视图尺寸和设备信息尺寸标注等
                PlanViewService planViewService = new PlanViewService(m_Spec);
                // View dimensions and equipment information run last, after the pipe dimensions.
                planViewService.CreateView(planEntity);
            }
        }
    }
}
