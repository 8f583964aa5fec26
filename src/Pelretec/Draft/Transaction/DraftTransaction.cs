/*
 * Builds paper layout panels for drawings. The isometric CreatePaper stacks one horizontal row per
 * DraftModel inside a vertical panel. For each model it first writes the model's pipes and
 * branches into the DraftNodes of every model view through InitModelView. It then asks
 * DrawingFactory for a drawing from a view factory chosen by how many branches the first pipe has.
 * The view models are shared and overwritten on every InitModelView call, so each drawing must be
 * created right after its own InitModelView. The plan/section CreatePaper builds a single drawing
 * from a PlanViewFactory. Both overloads measure and arrange the panel at its desired size before
 * returning it.
 */
using System;
using System.Collections.Generic;
using Pelretec.Design.Pipe;
using Pelretec.Draft.DraftCommon;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Layout;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft.Transaction.Plan;

namespace Pelretec.Draft.Transaction
{
    public static class DraftTransaction
    {
        #region -- 创建各类图 ⇒

        /// <summary>
        /// 创建轴测图纸
        /// </summary>
        /// <param name="models">图绘制数据</param>
        /// <param name="spec">图绘制描述</param>
        /// <returns>轴测图纸布局面板</returns>
        public static Panel CreatePaper(List<DraftModel> models, DraftSpec spec)
        {
            StackPanel paper = new StackPanel();
            paper.Orientation = Orientation.Vertical;
            paper.VerticalOffset = 60;

            PropertyForPaper pfpo = spec.PlotAndLayoutSpec.PaperProperty;

            foreach (DraftModel model in models)
            {
                StackPanel stack = new StackPanel();
                stack.Orientation = Orientation.Horizontal;
                stack.HorizontalOffset = 20;

                // The row is added before any drawing is attempted, so a model whose drawing fails
                // still leaves a row in the paper.
                paper.Children.Add(stack);

                try
                {
                    //* 更新视图中的模型数据

                    InitModelView(spec.PlotAndLayoutSpec.ListModelViews, model);

                    //*  创建轴测图

                    if (model.Pipes.Count <= 0 || model.Pipes[0].SubObjects.Count <= spec.IsoContent.IsoModelMinBranchTag)
                    {
                        // This branch runs when the model has no pipes or its first pipe has at
                        // most IsoModelMinBranchTag branches. With the tag at 3, a pipe with 3
                        // branches gets one normal view, and one with 4 gets a pipe view plus four
                        // branch views. This canvas goes into paper rather than the row, so it
                        // appears as its own vertical entry below the row.
                        Panel canvas = DrawingFactory.CreateDrawing(spec, new IsoNormalViewFactory());
                        canvas.Width = pfpo.PaperMMSize.Width;
                        canvas.Height = pfpo.PaperMMSize.Height;
                        paper.Children.Add(canvas);
                    }
                    else
                    {
                        // The pipe overview drawing comes first in the row, followed by one
                        // drawing per branch of the first pipe only.
                        Panel canvas = DrawingFactory.CreateDrawing(spec, new IsoPipeViewFactory());
                        canvas.Width = pfpo.PaperMMSize.Width;
                        canvas.Height = pfpo.PaperMMSize.Height;
                        stack.Children.Add(canvas);

                        Pipe pipe = model.Pipes[0];
                        foreach (Branch branch in pipe.SubObjects)
                        {
                            // Each branch gets its own single-branch model. InitModelView
                            // overwrites the shared view nodes with that branch before its drawing
                            // is made, so afterwards the views hold the last branch.
                            DraftModel subModel = new DraftModel();
                            subModel.Branchs.Add(branch);

                            InitModelView(spec.PlotAndLayoutSpec.ListModelViews, subModel);

                            Panel sub = DrawingFactory.CreateDrawing(spec, new IsoBranchViewFactory());
                            sub.Width = pfpo.PaperMMSize.Width;
                            sub.Height = pfpo.PaperMMSize.Height;
                            stack.Children.Add(sub);
                        }
                    }
                }
                catch (Exception err)
                {
                    // The failure is logged under the model's ToString name along with the
                    // exception. Drawings already added for this model stay in place, and the loop
                    // moves on to the next model.
                    ErrorManager.Error(model + " 生成轴测图失败");
                    ErrorManager.Error(err);
                    continue;
                }
            }
            // Measuring with unbounded space lets the panel take its natural size, which Arrange
            // then applies from the origin.
            paper.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            paper.Arrange(new Rect(new Pelretec.Draft.DraftCommon.Point(0, 0), paper.DesiredSize));
            return paper;
        }

        /// <summary>
        /// 根据图绘制的基础数据初始化模型视图数据
        /// </summary>
        /// <param name="modelViews">模型视图数据集</param>
        /// <param name="model">图绘制数据</param>
        static void InitModelView(
            List<PropertyForViewOfModel> modelViews,
            DraftModel model)
        {
            // Every view model receives the same node sequence: its list is cleared, then the
            // pipes are added, followed by the branches.
            foreach (PropertyForViewOfModel viewModel in modelViews)
            {
                viewModel.DraftNodes.Clear();
                foreach (Pipe pipe in model.Pipes)
                {
                    viewModel.DraftNodes.Add(pipe);
                }
                foreach (Branch branch in model.Branchs)
                {
                    viewModel.DraftNodes.Add(branch);
                }
            }
        }

        /// <summary>
        /// 创建平断面图
        /// </summary>
        /// <param name="listViewProxy">图视口代理集合</param>
        /// <param name="iGraphicSpec">图形空间</param>
        /// <param name="spec">图纸描述</param>
        /// <returns>图纸布局面板</returns>
        public static Panel CreatePaper(
            List<ViewProxy> listViewProxy,
            Pelretec.Graphics.GeometricModel.IGraphicSpace iGraphicSpec,
            DraftSpec spec)
        {
            // Incomplete input is rejected up front, before any panel or factory is created.
            if (listViewProxy == null || iGraphicSpec == null
                || spec == null || spec.PlanContent == null)
            {
                throw new Exception("ERROR: 平断面图出图基本参数不完整，无法生成图纸！");
            }

            StackPanel paper = new StackPanel();
            paper.Orientation = Orientation.Horizontal;
            paper.HorizontalOffset = 20;

            // The plan type in PlanContent selects which factory variant draws the viewports.
            PlanViewFactory factory = PlanViewFactory.CreateInstance(
                spec.PlanContent.PlanType, listViewProxy, iGraphicSpec);

            Panel canvas = DrawingFactory.CreateDrawing(spec, factory);

            PropertyForPaper pfpo = spec.PlotAndLayoutSpec.PaperProperty;
            canvas.Width = pfpo.PaperMMSize.Width;
            canvas.Height = pfpo.PaperMMSize.Height;
            paper.Children.Add(canvas);

            paper.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            paper.Arrange(new Rect(new Pelretec.Draft.DraftCommon.Point(0, 0), paper.DesiredSize));
            return paper;
        }
        #endregion
    }
}
