/*
 * Turns a model view definition into a scaled plan or section drawing view. CreateInstance picks a
 * concrete factory by plan type and gives it the shared list of view proxies and the graphic
 * space. CreateView then runs a fixed chain: it finds the proxy whose model name matches, shows
 * the proxy's draft nodes in the graphic space, projects them along the view direction through any
 * slice planes, fits the projected extents into the sheet size, and packs the result into a
 * PlanView. A second chain runs the same steps through PlanManager.PLANAPI. The remaining helpers
 * post-process a PlanEntity with pipe center lines, symbols, layers and dimension styles.
 */
using System;
using System.Collections.Generic;
using Pelretec.Draft.Specification;
using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Draft.DraftCommon;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using Pelretec.Draft.Layout;


namespace Pelretec.Draft.Transaction.Plan
{
    internal abstract class PlanViewFactory : ViewFactory
    {
        /// <summary>
        /// Pipe location, overall and equipment location plans share one subclass, and pipe overall
        /// plans have their own; any other plan type throws. The proxy list and the graphic space
        /// are assigned only here, after the subclass is constructed.
        /// </summary>
        public static PlanViewFactory CreateInstance(PlanType eType,
            List<ViewProxy> listViewProxy,
            IGraphicSpace iGraphicSpec)
        {
            PlanViewFactory viewFactory = null;
            switch (eType)
            {
                case PlanType.ePipeLocation:
                case PlanType.eOverall:
                case PlanType.eEquipLocation:
                    viewFactory = new PlanViewFactoryForPipeEquipOverall();
                    break;
                case PlanType.ePipeOverall:
                    viewFactory = new PlanViewFactoryForPipeOverall();
                    break;
                default:
                    throw new Exception("不能识别的平断面图出图类型：" + eType + "，须为其提供实现方法！");
            }
            viewFactory.m_listViewProxy = listViewProxy;
            viewFactory.m_iGraphicSpec = iGraphicSpec;
            return viewFactory;
        }
        /// <summary>
        /// Graphic space that draft nodes are shown in; subclasses and the dimension style code
        /// also draw into it.
        /// </summary>
        protected IGraphicSpace m_iGraphicSpec;
        /// <summary>
        /// Proxies searched by model name in GetViewProxy.
        /// </summary>
        private List<ViewProxy> m_listViewProxy;
        protected List<int> m_listExcludedEntities = new List<int>();
        /// <summary>
        /// m_Spec is stored first because the later steps and the post-processing helpers read plan
        /// content and dimension settings from it. Returns null when projection yields no objects
        /// or the extents cannot be read.
        /// </summary>
        public override Pelretec.Draft.Layout.View CreateView(DraftSpec spec, PropertyForViewOfModel model)
        {
            m_Spec=spec;
            ViewProxy viewProxy = this.GetViewProxy(model);

            this.ShowModel(viewProxy); 
            Dictionary<Object, PlanObject> mapToObjects = this.CreateNewProfile(viewProxy);
            PlanEntity planEntity = this.CreatePlanEntity(viewProxy, mapToObjects);
            return this.CreateView(planEntity);
        }
        /// <summary>
        /// Linear search by model name. The first match wins, and null is returned when no proxy
        /// matches.
        /// </summary>
        private ViewProxy GetViewProxy(PropertyForViewOfModel model)
        {
            foreach (var viewProxy in m_listViewProxy)
            {
                if (viewProxy.ModelPropery.Name == model.Name)
                {
                    return viewProxy;
                }
            }
            return null;
        }


        /// <summary>
        /// List handed to the hand-drawing interface together with the graphic space.
        /// </summary>
        private List<PlanEntity> m_listPlanEntitys=new List<PlanEntity>();
        /// <summary>
        /// Draws each draft node that implements IDraw into the graphic space so that the profile
        /// factory has geometry to project. Nodes without IDraw are skipped.
        /// </summary>
        protected virtual void ShowModel(ViewProxy viewProxy)
        {
           
            foreach(var obj in viewProxy.ModelPropery.DraftNodes)
            {
                var node=obj as Pelretec.Graphics.GeometricModel.IDraw;
                if (node != null)
                {
                    node.Show(m_iGraphicSpec);
                }
            }
        }
        /// <summary>
        /// Slice planes are passed only when the proxy has slicing enabled, and each one becomes an
        /// axis built from its location and normal. The factory returns a map from each model node
        /// to the plan object projected from it.
        /// </summary>
        private Dictionary<Object, PlanObject> CreateNewProfile(ViewProxy viewProxy)
        {
            IDraftProfileFactory profileFactory
                = PlanManager.CreateDraftProfileFactory();

            List<GeAxis3d> listSlicePlane = new List<GeAxis3d>();
            if (viewProxy.SliceEnabled)
            {
                //添加剖切面
                foreach (var item in viewProxy.SlicePlans)
                {
                    listSlicePlane.Add(new GeAxis3d(item.Location, item.Normal));

                }
            }

            return profileFactory.CreateProfile(viewProxy.GetViewDirection(),
                listSlicePlane);

        }
        /// <summary>
        /// Works on the map built by CreateNewProfile. It measures the projected extents, picks the
        /// scale, transforms every plan object in place, and records the sheet size and origin. An
        /// empty map gives null. Any exception while reading extents is logged and also gives null.
        /// </summary>
        protected virtual PlanEntity CreatePlanEntity(ViewProxy viewProxy, Dictionary<Object, PlanObject> mapToObjects)
        {
            // The extents start inverted so that the first CfEntity sets both ends of each range;
            // only CfEntity items widen them.
            double minPtX = double.MaxValue;
            double minPtY = double.MaxValue;
            double minPtZ = double.MaxValue;
            double maxPtX = double.MinValue;
            double maxPtY = double.MinValue;
            double maxPtZ = double.MinValue;

            if (mapToObjects.Count == 0)
            {
                return null;
            }
           
            try
            {
                foreach (var item in mapToObjects)
                {                 
                    PlanObject planObj = item.Value;
                    foreach (var entity in planObj.Entities)
                    {
                        if (entity is CfEntity)//若为2d实体，其投影后的值为double.MaxValue
                        {
                            GeExtents3d extents = (entity as CfEntity).GeomExtents;
                            GePoint3d minPt = extents.MinPoint;
                            GePoint3d maxPt = extents.MaxPoint;

                            if (minPt.X < minPtX)
                            {   minPtX = minPt.X;   }
                            if (minPt.Y < minPtY)
                            {   minPtY = minPt.Y;   }
                            if (minPt.Z < minPtZ)
                            { minPtZ = minPt.Z; }

                            if (maxPt.X > maxPtX)
                            {   maxPtX = maxPt.X;   }
                            if (maxPt.Y > maxPtY)
                            {   maxPtY = maxPt.Y;   }
                            if (maxPt.Z > maxPtZ)
                            {   maxPtZ = maxPt.Z;   }
                        }
                    }

                }
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return null;
            }

            // Width and height come from X and Y only. Z is used just to decide on the plane shift
            // below.
            double entityW = Math.Abs(maxPtX - minPtX);
            double entityH = Math.Abs(maxPtY - minPtY);

            // Without auto scale, the scale already stored on the model is used as it is.
            double scale = viewProxy.ModelPropery.Scale;
            
            if (viewProxy.ModelPropery.AutoScale)
            {
                // A flat extent below 0.001 is treated as 1.0 so that the fit ratios below never
                // divide by zero or near zero.
                if(entityW < 0.001)
                {
                    entityW = 1.0;
                }
                if(entityH < 0.001)
                {
                    entityH = 1.0;
                }
                // The smaller ratio is taken so that both sides fit the sheet, and then
                // GraphicScale is applied. Example: a 400 by 300 sheet with extents of 2000 by
                // 1000 gives ratios of 0.2 and 0.3, so the scale is 0.2 times GraphicScale.
                double wi = viewProxy.ModelPropery.Size.Width / entityW;
                double hi = viewProxy.ModelPropery.Size.Height / entityH;
                scale = (wi < hi ? wi : hi)*viewProxy.ModelPropery.GraphicScale;
            }

            // TrimScale runs before any transform is built, so the transform, the sheet size and
            // the stored model scale all use the trimmed value.
            scale = TrimScale(scale);
            
            GeTransformation3d t = 
                GeTransformation3d.Scaling(GePoint3d.Origin, scale);//缩放

            // When the extents lie more than 0.01 off z = 0, a displacement between a frame at z =
            // ±VIEW_DISTANCE and a frame at the origin is combined with the scaling. The sign
            // follows minPtZ, so minPtZ = 5 uses +VIEW_DISTANCE.
            if (Math.Abs(minPtZ) > 0.01 || Math.Abs(maxPtZ) > 0.01)
            {
                GeGeneralCoordinateSystem3d gcs1 = new GeGeneralCoordinateSystem3d(new GePoint3d(0, 0, minPtZ > 0 ? PlanManager.VIEW_DISTANCE : -PlanManager.VIEW_DISTANCE), GeDirection3d.DZ);
                GeGeneralCoordinateSystem3d gcs2 = new GeGeneralCoordinateSystem3d(GePoint3d.Origin, GeDirection3d.DZ);
                GeTransformation3d td = GeTransformation3d.Displacement(gcs1, gcs2);    //1.3.抬高z坐标到同一平面
                t *= td;
            }

            // Plan objects are transformed in place, so the map stored in the PlanEntity already
            // holds sheet coordinates.
            foreach (var item in mapToObjects)
            {
                item.Value.TransformBy(t);
            }

            PlanEntity planEntity = new PlanEntity();
            planEntity.ViewProxy = viewProxy;
            // The final scale is written back to the shared model property, and TubeDataFactory
            // later reads it from there to size pipe lengths and bores.
            planEntity.ViewProxy.ModelPropery.Scale = scale;
            planEntity.GmPanEntity = new PlanGmEntity();
            planEntity.Width = scale * entityW;
            planEntity.Hight = scale * entityH;
            // The sheet origin is the lower-left corner of the extents, multiplied by the scale.
            planEntity.EntityPoint = new Point(minPtX * scale,minPtY*scale);
            planEntity.MapNodeToPlanObjects = mapToObjects;

            // A projection built with the final scale lets ModelToDraft map model points and
            // directions onto the sheet during post-processing.
            planEntity.ProjectInfo = new ProjectionInfo();
            planEntity.ProjectInfo.SetProject(viewProxy.GetViewDirection(),
                scale);
            planEntity.ProjectInfo.CalculateTransform();

            return planEntity;
        }
        #region 图纸结果处理

        /// <summary>
        /// A null plan entity gives a null view. Structure sections and equipment position
        /// dimensions go onto named CAD layers, while tags, dimensions and pipes each get their own
        /// slot. The plan entity keeps a reference back to the view it produced.
        /// </summary>
        private Pelretec.Draft.Layout.View CreateView(PlanEntity planEntity)
        {
            if (planEntity == null)
            {
                return null;
            }
            PlanView planView = new PlanView();
            planView.Add(CadLayer.Struct.ToString(), planEntity.GmStructSection);

            planView.Add(CadLayer.EquipPosDim.ToString(), planEntity.EquipPosDim);
            planView.TagEntity = planEntity.GmLeaderSet;
            planView.DimEntity = planEntity.GmDimensionSet;

            planView.PipeEntity = planEntity.GmPanEntity;
            planView.Width = planEntity.Width;
            planView.Height = planEntity.Hight;
            planView.EntityPoint = planEntity.EntityPoint;
            planView.PlanObjectList.AddRange(planEntity.MapNodeToPlanObjects.Values);
            planEntity.View = planView;
            
            return planView;
        }

        #endregion

        #region 平断面出图方法

        /// <summary>
        /// Drives the profile through PlanManager.PLANAPI: it sets the view direction at
        /// VIEW_DISTANCE, adds slice planes only when slicing is enabled, and then creates the
        /// profile with hidden lines when the spec asks for them.
        /// </summary>
        protected virtual void CreateProfile(ViewProxy viewProxy )
        {
            PlanManager.PLANAPI.apiSetViewDirection(viewProxy.GetViewDirection(), PlanManager.VIEW_DISTANCE);

            if (viewProxy.SliceEnabled)
            {
                //添加剖切面
                foreach (var item in viewProxy.SlicePlans)
                {
                    PlanManager.PLANAPI.apiAddSplicePlan(item.Normal, item.Location);
                }
            }

            PlanManager.PLANAPI.apiCreateProfile(m_Spec.PlanContent.CreateHideLine);

            //内部类中通过对象主键查询实体，需重设数据表单
            m_iGraphicSpec.ClearAll(false);
        }
        /// <summary>
        /// API-side counterpart of the map-based CreatePlanEntity. Entities listed in listExclude
        /// are left out, and the transforms go through the API instead of being applied to plan
        /// objects.
        /// </summary>
        protected virtual PlanEntity CreatePlanEntity(ViewProxy viewProxy, List<long> listExclude)
        {
            #region===================1.0 获取实体包围盒、判断是否需要z轴变换（由大地坐标系转为模型坐标系）
            Dictionary<Object, PlanObject> mapNodeToViewObjects = null;
            PlanManager.PLANAPI.GetProfileEntitys(listExclude, out mapNodeToViewObjects);

            GeDirection3d viewDir = viewProxy.GetViewDirection();

            // A unit-scale projection first moves the profile onto the target plane, so that
            // apiObtainArea reports extents in view coordinates.
            ProjectionInfo model = new ProjectionInfo();
            model.SetProject(viewDir, 1.0f);
            model.CalculateTransform();
            PlanManager.PLANAPI.apiTransformBy(model.ToTargetPlane);
            double minPtX, minPtY, minPtZ, maxPtX, maxPtY, maxPtZ;//包围盒
            minPtX = minPtY = minPtZ = maxPtX = maxPtY = maxPtZ = 0;
            bool bRes = PlanManager.PLANAPI.apiObtainArea(ref minPtX, ref minPtY, ref minPtZ,
                                                          ref maxPtX, ref maxPtY, ref maxPtZ);
            // A false result from apiObtainArea means there are no usable extents, so no entity is
            // built.
            if (!bRes)
            {
                return null;
            }
            
            double entityW = Math.Abs(maxPtX - minPtX);
            double entityH = Math.Abs(maxPtY - minPtY);
            #endregion

            #region 2.0 自动计算图幅方案(比例、坐标平移值）
            double scale = viewProxy.ModelPropery.Scale;
            if (viewProxy.ModelPropery.AutoScale)
            {
                if (entityW < 0.001)
                {
                    entityW=1.0f;
                }
                if (entityH < 0.001)
                {
                    entityH = 1.0f;
                }
                double wi = viewProxy.ModelPropery.Size.Width / entityW;
                double hi = viewProxy.ModelPropery.Size.Height / entityH;
                scale = (wi < hi ? wi : hi) * viewProxy.ModelPropery.GraphicScale;
            }

            scale = TrimScale(scale);
            
            GeTransformation3d t =
                    GeTransformation3d.Scaling(GePoint3d.Origin, scale);//缩放

            #endregion

            #region  3.0 将实体的z坐标拉伸到同一平面上

            // Same plane shift as in the map-based path. Here td.PreMultiply(t) merges it with the
            // scaling so that one apiTransformBy call applies both; with no Z offset, only the
            // scaling is applied.
            if (Math.Abs(minPtZ) > 0.01 || Math.Abs(maxPtZ) > 0.01)
            {
                //1.1 先进行z坐标的统一
                GeGeneralCoordinateSystem3d gcs1 = new GeGeneralCoordinateSystem3d(new GePoint3d(0, 0, minPtZ>0?PlanManager.VIEW_DISTANCE:-PlanManager.VIEW_DISTANCE), GeDirection3d.DZ);
                GeGeneralCoordinateSystem3d gcs2 = new GeGeneralCoordinateSystem3d(GePoint3d.Origin, GeDirection3d.DZ);
                GeTransformation3d td = GeTransformation3d.Displacement(gcs1, gcs2);    //1.3.抬高z坐标到同一平面
                td.PreMultiply(t);
                PlanManager.PLANAPI.apiTransformBy(td);
            }
            else
            {
                PlanManager.PLANAPI.apiTransformBy(t);
            }
            #endregion

            #region 5.0 输出平断面图纸

            PlanEntity planEntity = new PlanEntity();
            planEntity.ViewProxy = viewProxy;
            planEntity.ViewProxy.ModelPropery.Scale = scale;
            planEntity.GmPanEntity = new PlanGmEntity();
            planEntity.Width = scale * entityW;
            planEntity.Hight = scale * entityH;
            planEntity.EntityPoint = new Point(minPtX * scale, minPtY * scale);
            planEntity.MapNodeToPlanObjects = mapNodeToViewObjects;
            planEntity.ProjectInfo = new ProjectionInfo();
            planEntity.ProjectInfo.SetProject(viewDir,scale);
            planEntity.ProjectInfo.CalculateTransform();
            return planEntity;

            #endregion
        }
        #endregion
        #region 平断面图纸结果后处理
        /// <summary>
        /// Each subclass decides which post-processing steps run on a finished plan entity.
        /// </summary>
        protected abstract void PretreatmentPlanEntity(PlanEntity planEntity);
        /// <summary>
        /// 创建管道的中心线
        /// </summary>
        /// <param name="planEntity"></param>
        protected void SPretreate_TubeSignLine(PlanEntity planEntity)
        {
            if (planEntity.MapNodeToPlanObjects == null)
            {
                return;
            }
            
            // A branch is represented by its head component, and other node kinds are skipped.
            foreach (var item in planEntity.MapNodeToPlanObjects.Values)  
            {
                ITubeComponent iTube=null;
                if (item.PelretecNode is ITubeComponent)
                {
                    iTube = item.PelretecNode as ITubeComponent;
                }
                else if (item.PelretecNode is Branch)
                {
                    iTube = (item.PelretecNode as Branch).GetBranchHead();
                }
                else
                {    continue;}

                // Only piping pipes get a center line, and none is drawn when TubeDataFactory
                // returns null.
                if(iTube!=null&&PlanEntity.IsPipingPipe(iTube))
                {
                    TubeData tubeData = TubeDataFactory.Create(iTube, planEntity,m_Spec);
                    if(tubeData!=null)
                    {
                        PlanManager.PLANAPI.CreateTubeCenterLine(item, tubeData);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Symbol creation is delegated to PlanSymbolService, which works with the plan entity and
        /// the current spec.
        /// </summary>
        protected void SPretreate_PcomAsSymbol(PlanEntity entity)
        {
            PlanSymbolService supportSvr = new PlanSymbolService(entity, this.m_Spec);
            supportSvr.Create();

        }

        /// <summary>
        /// 给制图对象分层，这里的制图对象包括CfEntity对象及自定义制图对象
        /// </summary>
        /// <param name="planEntity"></param>
        private void GroupDraftEntits(PlanEntity planEntity)
        {
            // Layering runs only when the spec enables it and there is at least one mapped node.
            if (!m_Spec.PlanContent.MakeLayer)
            {
                return;
            }
            
            if (planEntity.MapNodeToPlanObjects == null || planEntity.MapNodeToPlanObjects.Count == 0)
            {
                return;
            }
            foreach (var item in planEntity.MapNodeToPlanObjects.Keys)
            {
                NodeObject node = item as NodeObject;

                if (node != null)
                {
                    // In by-type mode, tube components are checked first, so a pipe under
                    // equipment still goes to a pipe layer. Equipment and structure are detected
                    // through any ancestor of type EQUI or STRU.
                    if (m_Spec.PlanContent.MakeLayerByType)
                    {
                        if (node is Pelretec.Design.Pipe.ITubeComponent)
                        {
                            if (PlanEntity.IsPipingPipe(node as Pelretec.Design.Pipe.ITubeComponent))
                            {
                                SetToLayer(item, CadLayer.Pipes.ToString(), true);
                            }
                            else
                            {
                                SetToLayer(item, "OtherPipes", true);
                            }
                        }
                        else if (IsType(node , "EQUI"))
                        {
                            SetToLayer(item, CadLayer.Equipment.ToString(), true);
                        }
                        else if (IsType(node , "STRU"))
                        {
                            SetToLayer(item, CadLayer.Struct.ToString(), true);
                        }
                        else if (node is Pelretec.Design.Pipe.Branch)
                        {
                            SetToLayer(node, CadLayer.pos.ToString(), true);
                        }
                    }
                    else
                    {
                        // In navigation mode, a single selected SITE, ZONE or PIPE contributes its
                        // direct children as layer roots. Any other single node, or several
                        // selected nodes, are used as roots themselves.
                        NodeObject nodeSelectedTemp = null;//需要放置到外界的节点
                       
                        List<NodeObject> listLayers = new List<NodeObject>();
                       
                        if (planEntity.ViewProxy.Nodes.Count == 1)
                        {
                            nodeSelectedTemp = planEntity.ViewProxy.Nodes[0];
                            if (nodeSelectedTemp.Type == "SITE" || nodeSelectedTemp.Type == "ZONE" || nodeSelectedTemp.Type == "PIPE")
                            {
                                foreach (var itemNodeLayer in nodeSelectedTemp.SubObjects)
                                {
                                    listLayers.Add(itemNodeLayer);
                                }
                            }
                            else
                            {
                                listLayers.Add(nodeSelectedTemp);
                            }
                        }
                        else
                        {
                            foreach (var obj in planEntity.ViewProxy.Nodes)
                            {
                                listLayers.Add(obj);
                            }
                        }

                        // An empty name means no root owns the node, and SetToLayer then makes no
                        // call.
                        string strLayer = GetLayerNameByNavigationName(listLayers, node);
                         SetToLayer(item, strLayer,false);
                    }
                }
            }
        }

        /// <summary>
        /// Walks from the node itself up through its owners and uses the first one found in
        /// listLayers. Each '/' in its navigation name becomes '_', so A/B gives the layer A_B.
        /// </summary>
        private string GetLayerNameByNavigationName(List<NodeObject > listLayers, NodeObject node)
        {
            NodeObject temp = node;
            while (temp != null)
            {
                if(listLayers.Contains(temp))
                {
                    return temp.GetNavigationName().Replace('/', '_');
                }
                temp = temp.Owner;
            }
            return string.Empty;
        }
        /// <summary>
        /// A null or empty name is ignored, so no layer call is made for nodes without a root.
        /// </summary>
        private void SetToLayer(object obj, string strLayerName, bool bByType)
        {
            if (strLayerName == null || strLayerName == string.Empty)
            {
                return;
            }
            PlanManager.PLANAPI.SetToLayer(obj, strLayerName, bByType);
        }

        /// <summary>
        /// 是否为strDimType为类型的节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="strDimType"></param>
        /// <returns></returns>
        private bool IsType(NodeObject node, string strDimType)
        {
            // The check starts at the owner, so the node's own type is never matched. The result
            // is true when any ancestor has the given type.
            NodeObject iFind = node.Owner;

            while (iFind != null && iFind.Type != strDimType)
            {
                iFind = iFind.Owner;
            }

            return (iFind == null) ? false : true;
        }
        #endregion
        #region 创建标注样式

        /// <summary>
        /// Opens a dimension style named after the model, fills it from the spec and the model's
        /// scale and direction, and makes it current.
        /// </summary>
        private void CreateDimStyle(PropertyForViewOfModel model)
        {
            string strName = model.Name;
            double scale = model.Scale;


            DimStyle dimSyle = m_iGraphicSpec.OpenDimStyle(strName, true);

            #region 1.0 管线系统的标注默认格式
            IsoDimensionSpec dimSpec = m_Spec.DimsionSpec;
            if (dimSpec != null)
            {
                dimSyle.DimTextStyle = dimSpec.DimTextStyle;
                dimSyle.DimTextHeight = dimSpec.TextHeight;
                dimSyle.DimDec = dimSpec.LengthAccuracy;
            }
            #endregion
            // The length factor undoes the drawing scale so that dimensions show model lengths: a
            // scale of 0.01 gives a factor of 100.
            dimSyle.Dimlfac = 1.0 / scale;
            

            GeDirection3d viewDir = DraftCommon.ProjectionConvert.FromString(model.Direction);
            // In the four isometric view directions, lengths along a model axis project shortened
            // by sqrt(6)/3, about 0.8165, so the factor is divided by that value: 100 becomes
            // about 122.47.
            if (viewDir.IsParallelTo(new GeDirection3d(1, 1, 1))
            || viewDir.IsParallelTo(new GeDirection3d(1, -1, 1))
            || viewDir.IsParallelTo(new GeDirection3d(1, -1, -1))
            || viewDir.IsParallelTo(new GeDirection3d(1, 1, -1)))
            {
                dimSyle.Dimlfac = dimSyle.Dimlfac / (Math.Sqrt(6) / 3);
            }
            

            // The dimension line color depends on the plan type, and other plan types keep the
            // style's color. The text color always follows the line color.
            if (m_Spec.PlanContent.PlanType == PlanType.eEquipLocation)
            {
                dimSyle.Dimclrd = Pelretec.Graphics.GeometricModel.Color.FromRGB(m_Spec.PlanContent.ColorDimenEquip);
            }
            else if (m_Spec.PlanContent.PlanType == PlanType.ePipeLocation)
            {
                dimSyle.Dimclrd = Pelretec.Graphics.GeometricModel.Color.FromRGB(m_Spec.PlanContent.ColorDimenPipe);
            }

            dimSyle.Dimclrt = dimSyle.Dimclrd;
            dimSyle.DimTextAgint = dimSpec.DimTextAgint;
            m_iGraphicSpec.CurrentDimStyle = strName;

        }
        #endregion
        #region 手工绘制图素的接口
        /// <summary>
        /// Hands the graphic space and this factory's plan entity list to the hand-drawing
        /// interface.
        /// </summary>
        public HandiworkInterface CreateHandworkInterface()
        {
            return HandiworkInterface.Create(m_iGraphicSpec,m_listPlanEntitys);
        }
        #endregion
        #region
        /// <summary>
        /// Builds the drawing data for one tube's center line, or returns null when no line should
        /// be drawn.
        /// </summary>
        class TubeDataFactory
        {
            public static TubeData Create(ITubeComponent iTube,PlanEntity planEntity,DraftSpec spec)
            {
                if( iTube == null )
                {
                    return null;
                }
                Tube tube = iTube.Tube;
                if( tube == null )
                {
                    return null;
                }

                // A tube whose arrive axis is parallel to the view direction is seen end-on, so no
                // line is made for it.
                GmPPoint beginPoint = tube.GetArrivePoint();
                {    
                    GeAxis3d axis=beginPoint.Axis;
                    if(axis.Direction.IsParallelTo(planEntity.ViewProxy.GetViewDirection()) )
                    {
                        return null;
                    }
                }
                GmPPoint endPoint = tube.GetLeavePoint();

                // dScale is the scale that CreatePlanEntity stored on the model property.
                double dScale = planEntity.ViewProxy.ModelPropery.Scale;
                try
                {
                    TubeData data = new TubeData();
                    data.DraftLength = (tube.GetLength() *dScale);
                    data.DraftPipeRadii = beginPoint.Bore * dScale;

                    // A bore at or below the scale-dependent division value is drawn as a single
                    // line; larger bores are drawn as double lines.
                    double planScale = spec.PlanContent.GetSingleDoubleLineDivision(dScale);
                    data.IsSingle = planScale >= beginPoint.Bore;
                    
                    data.PipeCenterLine = spec.PlanContent.DrawingPipe.PipeCenterLine;
                    data.PipeSingle = spec.PlanContent.PipeSingle;

                    // Start point, end point and direction are mapped into sheet coordinates
                    // through the plan entity's projection.
                    data.PipeDraftDirection = planEntity.ModelToDraft(beginPoint.Axis.Direction);
                    data.PointDraftEnd = planEntity.ModelToDraft(endPoint.Axis.Location);
                    data.PointDraftStart = planEntity.ModelToDraft(beginPoint.Axis.Location);
                    data.ViewDirection = planEntity.ViewProxy.GetViewDirection();

                    // The color comes from the component itself when it is a PipeComponent, and
                    // otherwise from its owner.
                    DesignNodeObject designProperty = null;
                    if (iTube is PipeComponent)
                    {
                        designProperty = iTube as DesignNodeObject;
                    }
                    else
                    {
                        designProperty = iTube.Owner as DesignNodeObject;
                    }
                    data.Color = designProperty.GetColor();
                    data.XData = iTube.Tube.GetFullName();
                    return data;
                }
                catch (Exception ex)
                {
                    ErrorManager.Error(ex);
                    return null;
                }
            }
        }
        #endregion
    }
}
