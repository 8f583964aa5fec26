/*
 * Builds an isometric drawing view from a draft spec and a view model. CreateView runs Initialize,
 * then InitMaterialTable, then the view build, and that order matters: the later steps read the
 * model, the isometric node list and the projection that Initialize stores in fields. With
 * auto-scale on, the scale is worked out twice: once from the raw model's extents, and again from
 * the key points of the isometric nodes that were generated at the first scale. The view's size
 * comes from the node bounds under the final projection. IsoViewService produces the graphics, and
 * SetEntity copies them onto the view, with each subclass choosing which extra groups and name
 * tags to add.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft.DraftCommon;
using Pelretec.Draft.Isometric;
using Pelretec.Draft.Layout;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Report.Tables;

using AttachmentType = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint;
namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// ISO 图的构建工厂，用于生成视图对象。
    /// </summary>
    class IsoViewFactory : ViewFactory
    {
        protected ProjectionInfo   m_ProjectInfo;
        protected DraftModel       m_Model;
        protected PropertyForViewOfModel m_viewModel;
        private List<IsoNodeObject> m_IsoList;

        protected MaterialList     m_MaterialList;

        //根据绘图和模型信息生成图面
        public override View CreateView(DraftSpec spec,PropertyForViewOfModel model)
        {
            // A null spec or model returns null before any field is touched.
            if (model == null || spec == null)
            {
                return null;
            }
            Initialize(spec, model);
            InitMaterialTable();
            return CreateView();
        }

        //初始化
        private void Initialize(DraftSpec spec,PropertyForViewOfModel model)
        {
            m_Spec  = spec;
            // The model is rebuilt from the view model, while the view model itself is kept so
            // that name tags can later read its frame location and size.
            m_Model = DraftModel.CreateFrom(model);
            m_viewModel = model;

            double dScale = model.Scale;
            GeDirection3d dir = Pelretec.Draft.DraftCommon.ProjectionConvert.FromString(model.Direction);
            // First fit pass uses a projection at unit scale. Each axis ratio is frame size over
            // drawing extent, and the smaller one wins so that both axes fit. For example, a
            // 200x100 frame over a 400x100 extent gives 0.5 and 1.0, so 0.5 is used before
            // GraphicScale and TrimScale are applied.
            if (model.AutoScale)
            {
                ProjectionInfo info = new ProjectionInfo();
                info.SetProject(dir, 1.0);
                info.CalculateTransform();
                GePoint3d ptMin, ptMax;
                GeTransformation3d trans = info.Transform;
                m_Model.ObtainArea(ref trans,out ptMin, out ptMax);
                double dx   = ptMax.X - ptMin.X;
                double dy   = ptMax.Y - ptMin.Y;
                double dx1  = Math.Abs(model.Size.Width / dx);
                double dy1  = Math.Abs(model.Size.Height / dy);
                double dObj = dx1 < dy1 ? dx1 : dy1;
                dScale      = TrimScale(dObj * model.GraphicScale);//留边
                // The scale is written back to the view model because ReCaculateScale reads
                // model.Scale as its starting value.
                model.Scale = dScale;
            }

            IsoModelService service = 
                new IsoModelService(spec, dScale);
            // The isometric nodes are created at the first-pass scale, and the second pass
            // measures these nodes rather than the raw model.
            m_IsoList = service.Create(model.DraftNodes);

            ReCaculateScale(dir, model);
        }

        //重新计算比例
        private void ReCaculateScale(GeDirection3d dir,PropertyForViewOfModel model)
        {
            double dScale = model.Scale;
            // Second fit pass uses the same ratio rule, applied to the generated nodes' key
            // points.
            if (model.AutoScale)
            {
                ProjectionInfo info = new ProjectionInfo();
                info.SetProject(dir, 1.0);
                info.CalculateTransform();
                GePoint3d ptMin, ptMax;
                GeTransformation3d trans = info.Transform;
                ObtainArea(m_IsoList, ref trans, out ptMin, out ptMax);
                double dx = ptMax.X - ptMin.X;
                double dy = ptMax.Y - ptMin.Y;
                double dx1 = Math.Abs(model.Size.Width / dx);
                double dy1 = Math.Abs(model.Size.Height / dy);
                double dObj = dx1 < dy1 ? dx1 : dy1;
                dScale = TrimScale(dObj * model.GraphicScale);//留边
                model.Scale = dScale;
            }

            // This projection carries the final scale, and CreateView measures and draws with it.
            m_ProjectInfo = new ProjectionInfo();
            m_ProjectInfo.SetProject(dir, dScale);
            m_ProjectInfo.CalculateTransform();
        }

        //获取图形的大小
        private void ObtainArea(List<IsoNodeObject> nodeList, ref GeTransformation3d trans, out GePoint3d leftBottom, out GePoint3d rightTop)
        {
            // These sentinels mean that if no key point is found, the box stays inverted, with
            // left at MaxValue and right at MinValue, which gives a negative width and height.
            double dLeft = Double.MaxValue;
            double dRight = Double.MinValue;
            double dTop = Double.MinValue;
            double dBottom = Double.MaxValue;

            List<IsoBranch> branchList = new List<IsoBranch>();
            // The node list is flattened into branches: a pipe contributes each of its sub-objects
            // as a branch, a bare branch is added directly, and any other node type is ignored.
            foreach (IsoNodeObject isoBranch in nodeList)
            {
                if (isoBranch is IsoPipe)
                {
                    foreach (IsoBranch branch in isoBranch.SubObjects)
                    {
                        branchList.Add(branch);
                    }
                    continue;
                }
                if (isoBranch is IsoBranch)
                {
                    branchList.Add(isoBranch as IsoBranch);
                }
            }
            foreach (IsoBranch branch in branchList)
            {
                // Each sub-object of a branch is treated as a pipe component, and its virtual key
                // points define the drawing's extent.
                foreach (IsoPipeComponent comi in branch.SubObjects)
                {
                    IList<GmPPoint> pts = comi.VirtualKeyPoints;
                    foreach (GmPPoint pt in pts)
                    {
                        // Null key points are skipped so they do not affect the bounds.
                        if (pt == null)
                            continue;
                        // Each point is projected first, and only its X and Y widen the box, so
                        // depth after projection is ignored.
                        ObtainArea(pt.Axis.Location.Transformed(trans),ref dLeft,ref dRight, ref dTop, ref dBottom);
                    }
                }
            }

            leftBottom = new GePoint3d(dLeft, dBottom, 0);
            rightTop = new GePoint3d(dRight, dTop, 0);
        }

        //获取图形的大小
        private void ObtainArea(GePoint3d point,ref double dLeft, ref double dRight, ref double dTop, ref double dBottom)
        {
            // Widens the running box in place; every edge is checked independently, so a single
            // point can set all four edges.
            System.Double dx = point.X;
            System.Double dy = point.Y;
            if (dx < dLeft)
            {
                dLeft = dx;
            }
            if (dx > dRight)
            {
                dRight = dx;
            }
            if (dy < dBottom)
            {
                dBottom = dy;
            }
            if (dy > dTop)
            {
                dTop = dy;
            }
        }

        //初始化材料表
        private void InitMaterialTable()
        {
            // The material list depends only on the model and the material spec, not on the scale.
            PipeMaterialListService service = new PipeMaterialListService(m_Spec.MaterialSpec);
            m_MaterialList = service.Create(m_Model);
        }

        //创建视图
        protected View CreateView()
        {
            View view = new View();

            GePoint3d ptMin,ptMax;
            GeTransformation3d trans = m_ProjectInfo.Transform;
            // Because the transform includes the final scale, the width, height and origin are in
            // drawing units.
            ObtainArea(m_IsoList, ref trans, out ptMin, out ptMax);

            view.Width  = ptMax.X - ptMin.X;
            view.Height = ptMax.Y - ptMin.Y;
            // The entity point is the lower-left corner of the projected bounds.
            view.EntityPoint = new Pelretec.Draft.DraftCommon.Point(ptMin.X,ptMin.Y);
 
            IsoViewService viewService = new IsoViewService(m_Spec, m_ProjectInfo, m_MaterialList,
                                        new Graphic2dAssigner(view.EntityPoint, view.Width, view.Height, 2, 2));
            viewService.Create(m_IsoList);

            SetEntity(view, viewService);
            return view;
        }
        protected virtual void SetEntity(View view,IsoViewService service)
        {
            // The base copies five entity groups; dimensions and tags are left to the subclasses.
            view.Entity = service.Entitys;
            view.FittingEntity = service.FittingEntitys;
            view.PipeEntity = service.PipeEntitys;
            view.BackEntity = service.BackEntitys;
            view.WeldsEntity = service.WeldsEntitys;
        }

        protected GmText CreateModelTag(PropertyForViewOfModel model, View view,string strText)
        {
            try
            {
                GmText txt = new GmText();
                txt.Context = strText;
                txt.Direction = GeDirection3d.DX;
                txt.AttachmentType = AttachmentType.MiddleCenter;
                txt.Height = 4.5;

                GePoint3d ptModel = new GePoint3d(model.Location.X,model.Location.Y, 0);
                GePoint3d ptView = new GePoint3d(view.EntityPoint.X, view.EntityPoint.Y, 0);
                // ptM is the midpoint of the frame's bottom edge, and ptModel becomes the frame
                // centre. For example, Location (0,0) with Size 200x100 gives ptM (100,0) and
                // ptModel (100,50), and ptM is then moved using the frame centre and the view
                // centre as reference points.
                GePoint3d ptM = new GePoint3d(ptModel.X + model.Size.Width / 2, ptModel.Y, 0);
                ptModel.X = ptModel.X + model.Size.Width / 2;
                ptModel.Y = ptModel.Y + model.Size.Height/2;
                ptView.X += view.Width/2;
                ptView.Y += view.Height/2;
                txt.Location = ptM.Translated(ptModel, ptView);

                return txt;
            }
            catch (System.Exception ex)
            {
                // Any failure while building the tag is reported through ErrorManager, and the
                // method then returns null.
                ErrorManager.Error(ex);
            }
            return null;
        }
    }

    /// <summary>
    /// Adds skew dimensions, tags and dimensions from the service on top of the base groups.
    /// </summary>
    class IsoNormalViewFactory : IsoViewFactory
    {
        protected override void SetEntity(View view, IsoViewService service)
        {
            base.SetEntity(view, service);
            view.SkewDimEntity = service.SkewDimEntitys;
            view.TagEntity = service.TagEntitys;
            view.DimEntity = service.DimEntitys;
        }
    }

    class IsoPipeViewFactory : IsoViewFactory
    {
        protected override void SetEntity(View view, IsoViewService service)
        {
            base.SetEntity(view, service);
            // TagEntity is not set by the base method, so whether it is already a GmSet depends on
            // what the View holds.
            IsoContent cntSpec = m_Spec.IsoContent;
            // The tag uses only the first pipe's name and is skipped when the model has no pipes.
            // A null tag from CreateModelTag is still added to the set.
            if (cntSpec.TagPipeNameInView && m_Model.Pipes.Count > 0)
            {
                GmSet set = new GmSet();
                set.Add(CreateModelTag(m_viewModel, view, m_Model.Pipes[0].GetNavigationName()));
                set.Add(service.BranchTagEntitys);
                if (view.TagEntity is GmSet)
                {
                    ((GmSet)view.TagEntity).Add(set);
                }
                else
                {
                    view.TagEntity = set;
                }
            }
        }
    }

    /// <summary>
    /// Same groups as the normal factory, plus an optional name tag for the first branch.
    /// </summary>
    class IsoBranchViewFactory : IsoViewFactory
    {
        protected override void SetEntity(View view, IsoViewService service)
        {
            base.SetEntity(view, service);
            view.SkewDimEntity = service.SkewDimEntitys;
            view.TagEntity = service.TagEntitys;
            view.DimEntity = service.DimEntitys;
            IsoContent cntSpec = m_Spec.IsoContent;

            if (cntSpec.TagPipeNameInView)
            {
                // The name tag is appended to the tag set that was just taken from the service.
                GmSet setT = view.TagEntity as GmSet;
                GmText txt = CreateModelTag(m_viewModel, view, m_Model.Branchs[0].GetNavigationName());
                setT.Add(txt);
            }
        }
    }
}
