/*
 * Moves a selection along an ellipse defined by picked points. The user picks a centre, an end of
 * the first axis and a point giving the second axis, which must not be parallel to the first axis
 * or lie at the centre; the ratio of the two axis lengths sets the ellipse's shape. A reference
 * point then fixes which ellipse of that shape the selection follows. Each move entered afterwards
 * is cut down to its local Y part, clamped, and turned into a translation that keeps the reference
 * point on that ellipse. The loop runs until the move prompt is cancelled, and finally
 * unhighlights the selection.
 */
using System;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;

namespace Pelretec.Design.DesignTransaction.OrientationTransaction
{
    /// <summary>
    /// 椭圆处理任务
    /// </summary>
    /// 调用方法：
    /// TaperOrientationTransaction tranAction = new TaperOrientationTransaction();
    /// tranAction.Start();
    public class TaperOrientationTransaction : OrientationTransaction
    {
        /// <summary>
        /// 变换操作
        /// </summary>
        public override void Start()
        {

            IEditor docEditor = GetEditor();
            docEditor.SetFocusToCad();

            if (GetSelection() == PromptStatus.Cancel)
                return;

            Highlight();
            try
            {
                PromptPointOptions ppoPoint = new PromptPointOptions("\n请指定椭圆定位的中心点:");
                PromptPointResult pprPoint = docEditor.GetPoint(ppoPoint);

                if (pprPoint.Status != PromptStatus.OK)
                    return;

                GePoint3d ptCenter = pprPoint.Value;            //中心点

                ppoPoint.UseBasePoint = true;
                ppoPoint.BasePoint = ptCenter;
                ppoPoint.UseDashedLine = true;

                ppoPoint.Message = "\n请指定椭圆轴的端点:";
                pprPoint = docEditor.GetPoint(ppoPoint);
                if (pprPoint.Status != PromptStatus.OK)
                    return;

                GeVector3d vAxis1 = pprPoint.Value - ptCenter;
                // A first axis of near-zero length would make the ratio below undefined, so the
                // command ends.
                if (vAxis1.Magnitude < 1e-10)
                {
                    docEditor.WriteMessage("\n输入轴的长度不能为0");
                    return;
                }

                GeVector3d vAxis2 = GeVector3d.OrignAxis;
                while (true)
                {
                    ppoPoint.Message = "\n请指定另外一个椭圆轴的长度:";

                    pprPoint = docEditor.GetPoint(ppoPoint);
                    if (pprPoint.Status != PromptStatus.OK)
                        return;

                    vAxis2 = pprPoint.Value - ptCenter;

                    // A zero-length second axis, or one parallel to the first, is refused and
                    // asked for again.
                    if (vAxis2.IsParallelTo(vAxis1) || vAxis2.Magnitude < 1e-10)
                    {
                        docEditor.WriteMessage("\n椭圆的两个轴是平行的,请重新输入椭圆的后一个端点");
                        continue;
                    }

                    break;
                }

                //计算椭圆参数
                double dScale = vAxis2.Magnitude / vAxis1.Magnitude;
                // dScale is taken before the axes are normalized, because after that both lengths
                // are 1.
                vAxis2.Normalize();
                vAxis1.Normalize();

                ppoPoint.Message = "\n指定开始移动的参照点:";
                pprPoint = docEditor.GetPoint(ppoPoint);
                if (pprPoint.Status != PromptStatus.OK)
                    return;

                //椭圆及椭圆坐标
                GeCoordinateSystem3d workCoordinate = new GeCoordinateSystem3d(ptCenter,  vAxis1.Crossed(vAxis2).Direction, vAxis1.Direction);

                // 放置点在椭圆坐标的顶点,（x, y, 0)
                GePoint3d ptStart = pprPoint.Value;
                // trans takes points and vectors into the ellipse frame, where the reference point
                // becomes (x, y, 0); its inverse brings offsets back to world coordinates.
                GeTransformation3d trans = GeTransformation3d.Transformation(  GeCoordinateSystem3d.XOY, workCoordinate);
                GePoint3d ptStartBase = trans * ptStart;
                double x = ptStartBase.X;
                double y = ptStartBase.Y;
                // yMax and xMax are the semi-axes of the ellipse with ratio dScale that passes
                // through (x, y). Example: dScale 2, x 3 and y 0 give yMax 6 and xMax 3.
                double yMax = Math.Sqrt(dScale * x * dScale * x + y * y);
                double xMax = yMax / dScale;


                // x and y track the reference point in local coordinates, so each move continues
                // from where the last one left it.
                while (true)
                {
                    PromptTransformOptions transOptions = new PromptTransformOptions("\n请输入移动到的位置:");
                    transOptions.CoordinateSystem = workCoordinate;
                    transOptions.EditorMethod = EditorMethod.ByModelAndIllustrate;

                    PromptTransformResult transResult = docEditor.GetTransformByModel(transOptions);
                    if (transResult.Status == PromptStatus.OK)
                    {
                        GeTransformation3d transFormation = transResult.Transform;
                        //平行移动
                        GeVector3d tvTrans = new GeVector3d(transFormation.TranslationPart);

                        // Only the part of the move along the local Y axis is used; X is then worked out so
                        // the point stays on the ellipse.
                        double yOffSet = (trans * tvTrans).Y;

                        //约束范围
                        if (yOffSet > yMax - y)
                        {
                            // Clamping keeps yNew within [-yMax, yMax], the range in which the
                            // ellipse has a point; Math.Max below also keeps the square root's
                            // argument from going negative through rounding.
                            docEditor.WriteMessage("\n移动的距离不能超过最大值,自动移动到椭圆坐标的顶端");
                            yOffSet = yMax - y;
                        }
                        else if (yOffSet < -yMax - y)
                        {
                            docEditor.WriteMessage("\n移动的距离不能小于最小值,会自动移动到椭圆坐标的顶端");
                            yOffSet = -yMax - y;
                        }

                        //非均匀缩放系数
                        double yNew = y + yOffSet;
                        // Uses the root on the same X half of the ellipse as the current point.
                        double xNew = (x < 0 ? -xMax : xMax) * Math.Sqrt(Math.Max(0, 1 - yNew * yNew / (yMax * yMax)));

                        // Example, continuing with dScale 2 and a point at (3, 0): a Y move of 3
                        // gives yNew 3 and xNew 3 × √0.75 ≈ 2.598, so the offset is about (−0.402,
                        // 3, 0).
                        GeVector3d vOffSet = new GeVector3d(xNew - x, yOffSet, 0);
                        // The local offset is turned back into world coordinates before it is
                        // applied as a translation.
                        vOffSet = trans.Inverted() * vOffSet;

                        this.TransformSelection(GeTransformation3d.Translation(vOffSet));

                        x = xNew;
                        y = yNew;
                    }
                    else if (transResult.Status == PromptStatus.Cancel)
                    {
                        // Cancel is the only status that leaves the loop; any other status that is
                        // not OK prompts again.
                        return;
                    }

                    // 激活CAD插件主窗体
                    docEditor.SetFocusToCad();
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            finally
            {
                UnHighlight();
            }
        }

    }
}
