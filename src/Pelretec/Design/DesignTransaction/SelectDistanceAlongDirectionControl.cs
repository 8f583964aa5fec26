/*
 * A WinForms user control holds a distance and a direction. Its button runs an interactive pick in
 * the current CAD document's editor and writes the length of the picked translation into the
 * distance box. Value reads and writes that box directly. MoveDirection defaults to DZ and is read
 * when the pick starts, so it must be set before the click. SelectStart and SelectEnd bracket each
 * pick.
 */
using System;
using System.ComponentModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.EditorInput;
using Pelretec.Design.DesignTransaction.OrientationTransaction;
using Pelretec.FrameWork;
using System.Windows.Forms;
namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// 沿指定方向移动和拷贝距离控件。
    /// </summary>
    public partial class SelectDistanceAlongDirectionControl : Pelretec.CommandUI.SelectFromCadControl
    {
        public SelectDistanceAlongDirectionControl()
        {
            InitializeComponent();
        }

        private GeDirection3d m_MoveDirection = GeDirection3d.DZ;

        /// <summary>
        /// 移动的距离数值
        /// </summary>
        public double Value
        {
            get { return this.doubleTextBox_Distance.Value; }
            set { this.doubleTextBox_Distance.Value = value; }
        }

        /// <summary>
        /// 移动的方向
        /// </summary>
        public GeDirection3d MoveDirection
        {
            get { return m_MoveDirection; }
            set { m_MoveDirection = value; }
        }



        /// <summary>
        /// 屏幕拾取按钮的单击事件
        /// </summary>
        private void button_selectDirection_Click(object sender, EventArgs e)
        {
            try
            {
                SelectStart();

                SelectPointManager selectPoint = new SelectPointManager();

                //捕捉单击一运动方向的点
                PromptPointResult pointResult = selectPoint.GetBasePoint();
                // Cancelling either pick returns early and leaves Value unchanged.
                if (pointResult.Status != PromptStatus.OK)
                    return;

                GePoint3d srcPoint = pointResult.Value;
                PromptTransformOptions transFormOptions = new PromptTransformOptions("\n指定下一个点:");
                transFormOptions.EditorMethod = EditorMethod.Translate;
                transFormOptions.UseProjectDirection = true;
                // The same MoveDirection drives both the projection and the temporary coordinate
                // system built at the base point.
                transFormOptions.ProjectionDirection = this.MoveDirection;
                //基于选择的基点与用户修改的属性制定临时的坐标系统
                transFormOptions.CoordinateSystem = new GeCoordinateSystem3d(srcPoint, this.MoveDirection);

                PromptTransformResult transFormResult = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.GetTransformByModel(transFormOptions);
                // On success Value becomes the modulus of the translation, so it is never
                // negative. For example, a translation of (3,4,0) gives 5, even though the box
                // accepts negatives.
                if (transFormResult.Status != PromptStatus.OK)
                    return;

                //计算距离
                this.Value = transFormResult.Transform.TranslationPart.Modulus;
            }
            catch (Exception ex)
            {
                // Exceptions are reported through ErrorManager instead of escaping the click
                // handler.
                Pelretec.ErrorManager.Error(ex);
            }
            finally
            {
                // Runs on every exit path, including the early returns.
                SelectEnd();
            }
        }
    }
}
