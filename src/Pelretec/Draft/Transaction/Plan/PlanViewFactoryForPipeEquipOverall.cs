/*
 * Factory for pipe location, overall and equipment location plans. It shows the draft nodes before
 * building the API profile and runs the full post-processing chain on the result.
 */
using Pelretec.Draft.Specification;
using Pelretec.FrameWork;
using Pelretec.Design;

namespace Pelretec.Draft.Transaction.Plan
{
    internal sealed class PlanViewFactoryForPipeEquipOverall : PlanViewFactory
    {
        protected override void CreateProfile(ViewProxy viewProxy)
        {
            //避免绘制管线系统，当导入模型时，绘制管道图元。
            PlanManager.PLANAPI.PlanStatus = false;
            foreach (var obj in viewProxy.ModelPropery.DraftNodes)
            {
                var node = obj as Pelretec.Graphics.GeometricModel.IDraw;
                if (node != null)
                {
                    node.Show(m_iGraphicSpec);
                }
            }
            // The status is restored before the base profile creation runs.
            PlanManager.PLANAPI.PlanStatus = true;

            base.CreateProfile(viewProxy);
        }
        /// <summary>
        /// A null entity is skipped. The steps run in order: center lines, symbols, tube
        /// dimensions, then the view service.
        /// </summary>
        protected override void PretreatmentPlanEntity(PlanEntity planEntity)
        {
            if (planEntity != null)
            {
                //对每个流控件，创建标志线和其关联流控件dimdata
                SPretreate_TubeSignLine(planEntity);

                //对每个机械类、油库，
                SPretreate_PcomAsSymbol(planEntity);

                PlanTubeDimensionService service = new PlanTubeDimensionService(planEntity, this.m_Spec);
                service.Create();

                PlanViewService viewService = new PlanViewService(this.m_Spec);
                viewService.CreateView(planEntity);
            }
        }

    }
}
