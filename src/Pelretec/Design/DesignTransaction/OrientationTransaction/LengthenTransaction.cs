/*
 * Lengthens one picked object along the axis of a picked key point, and keeps doing so while the
 * user enters transforms. Start reads the key point and the object, highlights the object, builds
 * transform options whose coordinate system is the key point's axis, and hands them to doIt. doIt
 * loops on GetTransformByModel, applies each transform to a deep clone, and replaces the original
 * with that clone through DeepModifyNodeBy. The picked object and key point are held in fields so
 * doIt can keep working on them across passes, and the highlight is reset to the node's own colour
 * once doIt returns.
 */
using System;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.CommonTransaction;

namespace Pelretec.Design.DesignTransaction.OrientationTransaction
{
    /// <summary>
    /// 拉长操作
    /// </summary>
    public class LengthenTransaction
    {
        /// <summary>
        /// 拉升对象
        /// </summary>
        private object m_PickedObject = null;

        /// <summary>
        /// 关键点
        /// </summary>
        private GmPPoint m_KeyPoint = null;


        /// <summary>
        /// 拉长
        /// </summary>
        public void Start()
        {
            IEditor editor = GetEditor();

            editor.SetFocusToCad();
            // 选择对象
            PromptKeyPointResult resultKeyPointRes = editor.GetKeyPointAndPickedObject("\n请选择拉伸对象的关键点:");
            if (resultKeyPointRes.Status == Pelretec.Graphics.EditorInput.PromptStatus.Cancel || resultKeyPointRes.PickedObject == null)
                return;

            if (!(resultKeyPointRes.PickedObject is IStretchable))
            {
                editor.WriteMessage("\n选择的对象不能拉伸,请重新选择");
            }

            //设置拉伸对象
            m_PickedObject = resultKeyPointRes.PickedObject;

            m_KeyPoint = resultKeyPointRes.KeyPoint;

            // 进行高亮
            (m_PickedObject as IDraw).Highlight(editor.Document.GraphicSpace, Pelretec.FrameWork.Config.GlobalConfig.Instance.ColorConfig.HighlightColor);

            // Keyword O lets the user move the base point of the transform coordinate system
            // before entering the distance.
            PromptTransformOptions transformOptions = new PromptTransformOptions("\n请输入拉伸的距离[或重新设置基点(O)]:" );
            transformOptions.Keywords.Add("O");
            transformOptions.EditorMethod = EditorMethod.ByModel;

            // Only an OK pick goes on to lengthening; the highlight is still reset below in either
            // case.
            if (resultKeyPointRes.Status == PromptStatus.OK)
            {
                transformOptions.CoordinateSystem = new GeCoordinateSystem3d(m_KeyPoint.Axis);

                doIt(transformOptions);
            }

            // 取消高亮显示
            (m_PickedObject as IDraw).Highlight(editor.Document.GraphicSpace, (m_PickedObject as DesignNodeObject).GetColor());
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="transOptions"></param>
        private void doIt(PromptTransformOptions transOptions)
        {
            // The loop ends on any status other than OK or Keyword, or on a keyword other than O.
            while (true)
            {
                PromptTransformResult transResult = GetEditor().GetTransformByModel(transOptions);

                //如果选择重新设置基点
                if (transResult.Status == PromptStatus.Keyword)
                {
                    if (transResult.StringResult.ToUpper() != "O")
                        break;

                    //重新设置基点
                    PromptPointResult pointRes = GetEditor().GetPoint("\n指定基点:");
                    if (pointRes.Status == PromptStatus.Cancel)
                        continue;

                    if (pointRes.Status == PromptStatus.OK)
                    {
                        // Only the location changes and the axes of the coordinate system are
                        // kept, so later distances are still measured along the key point's axis.
                        GeCoordinateSystem3d coordinate = transOptions.CoordinateSystem;
                        coordinate.Location = pointRes.Value;
                        transOptions.CoordinateSystem = coordinate;

                        continue;
                    }
                }
                else if (transResult.Status != PromptStatus.OK)
                    break;


                if (m_PickedObject is IStretchable)
                {
                    IStretchable stretch = (m_PickedObject as NodeObject).DeepClone() as IStretchable;

                    // The key point field is changed in place, so each pass starts from the axis
                    // left by the previous pass.
                    m_KeyPoint.Axis = m_KeyPoint.Axis.Transformed(transResult.Transform);
                    stretch.Lengthen(m_KeyPoint);

                    CommonTransaction.CommonTransInterface.DeepModifyNodeBy((NodeObject)m_PickedObject, (NodeObject)stretch, true);

                    //转换转换对象坐标
                    transOptions.CoordinateSystem = transOptions.CoordinateSystem.Transformed(transResult.Transform);

                    // The coordinate system was moved with the object, so the next input is
                    // relative to where this pass left it.
                    continue;
                }
                else
                {
                    GetEditor().WriteMessage("\n该对象是不可拉长对象,请重新选择!");
                }
            }
        }


        /// <summary>
        /// 得到当前编辑器
        /// </summary>
        /// <returns></returns>
        private IEditor GetEditor()
        {
            return Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
        }
    }
}
