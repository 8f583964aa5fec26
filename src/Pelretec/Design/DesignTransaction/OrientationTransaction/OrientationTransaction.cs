/*
 * Runs the interactive commands that move, rotate, re-orient or connect selected design nodes. The
 * three subclasses of OrientationTransaction share one flow. GetSelection fills m_List and
 * Highlight marks it. A prompt loop turns user input into GeTransformation3d values,
 * TransformSelection applies each one, and UnHighlight runs in a finally block. After each applied
 * transform the gizmo's coordinate system is moved by the same transform, so the next drag starts
 * where the last one ended. ConnectTransaction works alone: it picks two key points, moves the
 * first component so its key point meets the second one, and records all changed nodes as one
 * modification.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec.FrameWork.Config;
using Pelretec.FrameWork.BaseType;
using Pelretec.Msg;
using Pelretec.CommonTransaction;
using System.Reflection;

namespace Pelretec.Design.DesignTransaction.OrientationTransaction
{
    /// <summary>
    /// 定位基类
    /// </summary>
    public abstract class OrientationTransaction
    {
        /// <summary>
        /// 当前选择的元素
        /// </summary>
        protected IList<NodeObject> m_List;

        /// <summary>
        /// 启动操作
        /// </summary>
        public abstract void Start();
        /// <summary>
        /// 获得编辑器
        /// </summary>
        /// <returns></returns>
        protected IEditor GetEditor()
        {
            // The editor is looked up again on each call, so it always belongs to the document
            // that is current at that moment.
            return Application.DocumentManager.CurrentDocument.Editor;
        }

        /// <summary>
        /// 获得选择的元素
        /// </summary>
        /// <returns></returns>
        protected PromptStatus GetSelection()
        {
            // A new list is made on every call, so an earlier selection is dropped;
            // SelectPointManager.GetSelection only appends to the list it is given.
            m_List = new List<NodeObject>();
            // Callers only test for Cancel. That is returned when there is no active module or the
            // user cancels the pick, and the list may then be empty.
            return SelectPointManager.GetSelection(ref m_List);
        }
        /// <summary>
        /// 转换选择的元素
        /// </summary>
        /// <param name="form"></param>
        protected virtual void TransformSelection(GeTransformation3d form)
        {
            // m_List stays null until GetSelection has run, so calling this earlier does nothing.
            if (m_List == null)
            {
                return;
            }
            // Every change goes into one MultiModifyOperate, so the whole selection is modified by
            // a single ModifyMultiNode call.
            MultiModifyOperate list = new MultiModifyOperate();
           
            //n 多个修改成一个修改
            foreach (object obj in m_List)
            {
                // Nodes without coordinates are skipped. A selection with none of them still
                // reaches ModifyMultiNode with an empty operation.
                if (obj is IHasCoordinate)
                {
                    IHasCoordinate oldNode = obj as IHasCoordinate;
                    // The original is kept and only its clone is transformed, so the old/new pair
                    // can be recorded for the modification.
                    IHasCoordinate newNode = (obj as NodeObject).Clone() as IHasCoordinate;
                    newNode.TransformBy(form);

                    list.Add(oldNode as NodeObject, newNode as NodeObject, true);//将修改进行列表
                }
            }
            // The nodes in the document are replaced here. m_List still refers to the old objects
            // that were passed in as the originals.
            CommonTransInterface.ModifyMultiNode(list);

        }

        /// <summary>
        /// 高亮选择的元素
        /// </summary>
        protected void Highlight()
        {
            Message msg = new Message(PelretecEnum.ActionProcessor, PelretecEnum.Hilight);
            // Sends the current list to the action processor, which highlights it; UnHighlight
            // below sends the same list with NoHighlight.
            msg.AddParam(m_List).Invoke();
        }

        /// <summary>
        /// 取消高亮选择的元素
        /// </summary>
        protected void UnHighlight()
        {
            Message msg = new Message(PelretecEnum.ActionProcessor, PelretecEnum.NoHighlight);
            msg.AddParam(m_List).Invoke();
        }
    }

    /// <summary>
    /// 模型编辑器
    /// </summary>
    public class ModelEditorTransaction : OrientationTransaction
    {
        /// <summary>
        /// 启动操作
        /// </summary>
        public override void Start()
        {
            IEditor editor = GetEditor();
            editor.SetFocusToCad();
            // Only Cancel ends the command here; any other status goes on with whatever was
            // collected.
            if (GetSelection() == PromptStatus.Cancel)
            {
                return;
            }
            // Highlight runs before the try block, and the finally block runs UnHighlight on every
            // way out of the try, including the early return when no base point is given.
            Highlight();
            try
            {
                //首先指定模型编辑器的基点
                PromptPointOptions ptOptions = new PromptPointOptions("\n请指定模型编辑器的基点[或者设为原点(O)] <原点>:");
                string KeyOrigin = "O";
                ptOptions.Keywords.Add(KeyOrigin);
                GePoint3d basePoint = GePoint3d.Origin;
                PromptPointResult result = editor.GetPoint(ptOptions);
                // The O keyword or a single-space keyword string puts the base at the origin, and
                // a picked point is used as given. Any other status, such as Cancel, leaves the
                // command.
                if (result.Status == PromptStatus.Keyword && (result.StringResult.ToUpper() == "O" || result.StringResult.ToUpper() == " "))
                {
                    basePoint = GePoint3d.Origin;
                }
                else if (result.Status == PromptStatus.OK)
                {
                    basePoint = result.Value;
                }
                else
                    return;

                PromptTransformOptions transOptions = new PromptTransformOptions("\n请选择模型编辑器的方式或[设置原点(0)/设置手柄的方向(X红色手柄/Y绿色手柄/Z蓝色手柄)]:");
                //不清楚为什么一定要设置EditorMethod不然Mouse除了点击确定按钮以外,无效
                transOptions.EditorMethod = EditorMethod.Mouse;
                transOptions.Keywords.Add("O");
                transOptions.Keywords.Add("X");
                transOptions.Keywords.Add("Y");
                transOptions.Keywords.Add("Z");
                //得到手柄的方向作为
                GeCoordinateSystem3d coordinateSys = editor.CurrentUserCoordinateSystem.ToCoordinateSystem();
                coordinateSys.Location = basePoint;
                transOptions.CoordinateSystem = coordinateSys;
                // doIt loops until the user ends the gizmo interaction; focus is then given back
                // to the CAD view.
                doIt(transOptions);
                editor.SetFocusToCad();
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

        /// <summary>
        /// Runs the gizmo loop. A keyword changes the gizmo's coordinate system, an OK result
        /// applies the returned transform to the selection and moves the gizmo along with it, and
        /// any other status ends the loop.
        /// </summary>
        private void doIt(PromptTransformOptions transOptions)
        {
            IEditor editor = GetEditor();
            PromptTransformResult transResult;
            do
            {
                transResult = editor.GetTransformByModel(transOptions);
                if (transResult.Status == PromptStatus.Keyword)
                {
                    // The coordinate system is read here, changed by one case, and written back to
                    // the options after the switch, so the next GetTransformByModel call uses the
                    // change.
                    GeCoordinateSystem3d coordSys = transOptions.CoordinateSystem;
                    string key = transResult.StringResult.ToUpper();
                    switch (key)
                    {
                        case "O"://设置原点
                            PromptPointOptions ptOptions = new PromptPointOptions("\n请输入模型编辑器的原点:");
                            ptOptions.UseBasePoint = true;
                            ptOptions.UseDashedLine = true;
                            ptOptions.BasePoint = transOptions.CoordinateSystem.Location;
                            // The new origin is picked with a dashed rubber line from the current
                            // origin; if this prompt is cancelled, the origin stays where it was.
                            PromptPointResult result = editor.GetPoint(ptOptions);
                            if (result.Status == PromptStatus.OK)
                            {
                                coordSys.Location = result.Value;
                            }
                            break;
                        case "X":
                            PromptDirectionOptions xOptions = new PromptDirectionOptions("\n请输入X红色手柄的方向");
                            xOptions.BasePoint = transOptions.CoordinateSystem.Location;
                            PromptDirectionResult xDirResult = editor.GetDirection(xOptions);
                            if (xDirResult.Status == PromptStatus.OK)
                            {
                                GeDirection3d direction = xDirResult.Value;
                                // The X handle may not be parallel to the blue Z handle
                                // (Direction). A parallel input only prints a message and leaves
                                // the system unchanged.
                                if (direction.IsParallelTo(coordSys.Direction))
                                {
                                    editor.WriteMessage("\n输入的方向不能和蓝色手柄的方向相同");
                                }
                                else
                                {
                                    coordSys.XDirection = xDirResult.Value;
                                }
                            }
                            break;
                        case "Y":
                            PromptDirectionOptions yOptions = new PromptDirectionOptions("\n请输入Y绿色手柄的方向");
                            yOptions.BasePoint = transOptions.CoordinateSystem.Location;
                            PromptDirectionResult yDirResult = editor.GetDirection(yOptions);
                            if (yDirResult.Status == PromptStatus.OK)
                            {
                                // The Y handle has the same rule as X: it is checked against the Z
                                // direction before it is accepted.
                                if (yDirResult.Value.IsParallelTo(coordSys.Direction))
                                {
                                    editor.WriteMessage("\n输入的方向不能和蓝色手柄的方向相同");
                                }
                                else
                                {
                                    coordSys.YDirection = yDirResult.Value;
                                }
                            }
                            break;
                        case "Z":
                            PromptDirectionOptions zOptions = new PromptDirectionOptions("\n请输入Z蓝色手柄的方向");
                            zOptions.BasePoint = transOptions.CoordinateSystem.Location;
                            PromptDirectionResult zDirResult = editor.GetDirection(zOptions);
                            if (zDirResult.Status == PromptStatus.OK)
                            {
                                // Z is taken without a parallel check.
                                coordSys.Direction = zDirResult.Value;
                            }
                            break;
                    }
                    transOptions.CoordinateSystem = coordSys;
                }
                else if (transResult.Status == PromptStatus.OK)
                {
                    TransformSelection(transResult.Transform);
                    // The gizmo is moved by the same transform as the selection, so it stays
                    // attached to it and the next drag is measured from its new place.
                    transOptions.CoordinateSystem = transOptions.CoordinateSystem.Transformed(transResult.Transform);
                }
                else
                {
                    // Cancel or any other status ends the loop; changes already applied are kept.
                    break;
                }
            } while (true);
        }
    }

    /// <summary>
    /// 定位-点
    /// </summary>
    public class MoveTransaction : OrientationTransaction
    {
        /// <summary>
        /// 启动操作
        /// </summary>
        public override void Start()
        {
            IEditor editor = GetEditor();
            editor.SetFocusToCad();
            if (GetSelection() == PromptStatus.Cancel)
            {
                return;
            }
            Highlight();
            try
            {
                SelectPointManager spm = new SelectPointManager();
                // The base point can be picked, typed, set to the origin by an empty keyword, or
                // taken from a profile projection through P.
                PromptPointResult result = spm.GetBasePointIncludeProfilePoint();
                if (result.Status != PromptStatus.OK)
                {
                    return;
                }
                GePoint3d firstPoint = result.Value;
                //获得第二个点
                PromptPointResult nextResult = spm.GetNextPoint("\n指定第二个点", firstPoint);
                //定向移动
                while (nextResult.Status == CustomPromptStatus.OKReuse)//移动的时候不断获得下一个点,直到OK为止
                {
                    // OKReuse marks one step of a directional move. The selection is moved by the
                    // difference from the last point, for example from (0,0,0) to (10,0,0) moves
                    // it by (10,0,0). firstPoint then advances, so the next step moves only by the
                    // new increment.
                    GeTransformation3d form = GeTransformation3d.Translation(nextResult.Value - firstPoint);
                    TransformSelection(form);
                    // The highlight message is sent again after every step of the move.
                    Highlight();
                    firstPoint = nextResult.Value;
                    // spm.PromptTransformOptions is the options object stored by the last
                    // directional move, and its coordinate system has already moved to the new
                    // point. The loop therefore resumes the same gizmo in the same direction.
                    nextResult = spm.GetPointByDirectionalMove(spm.PromptTransformOptions);
                }
                // A final plain OK point gives the last move. Cancel ends the command, and any
                // steps already applied stay in place.
                if (nextResult.Status == PromptStatus.OK)
                {
                    GeTransformation3d form = GeTransformation3d.Translation(nextResult.Value - firstPoint);
                    TransformSelection(form);
                }
                editor.SetFocusToCad();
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

    /// <summary>
    /// Rotates the selection about an axis through a picked base point, either by dragging a
    /// rotation gizmo or by typing an angle.
    /// </summary>
    public class RotateTransaction : OrientationTransaction
    {
        /// <summary>
        /// 启动操作
        /// </summary>
        public override void Start()
        {
            IEditor editor = GetEditor();
            editor.SetFocusToCad();
            if (GetSelection() == PromptStatus.Cancel)
            {
                return;
            }
            Highlight();
            try
            {
                SelectPointManager entry = new SelectPointManager();
                //获取一个点
                PromptPointResult basePointResult = entry.GetBasePoint();
                if (basePointResult.Status != PromptStatus.OK)
                    return;
                PromptDirectionOptions directionOptions = new PromptDirectionOptions("\n指定旋转轴");
                // The axis prompt is anchored at the base point, so the axis passes through it.
                directionOptions.BasePoint = basePointResult.Value;
                PromptDirectionResult dirResult = editor.GetDirection(directionOptions);
                if (dirResult.Status != PromptStatus.OK)
                {
                    return;
                }
                // The base point and direction set the gizmo's location and rotation axis in
                // Rotate.
                Rotate(basePointResult.Value, dirResult.Value);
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
        /// <summary>
        /// Repeats rotation prompts until the status is not Keyword, OK or Other. Each rotation
        /// also rotates the gizmo's coordinate system, so rotations add up from where the last one
        /// ended.
        /// </summary>
        private void Rotate(GePoint3d basePoint, GeDirection3d direction)
        {
            IEditor editor = GetEditor();

            PromptTransformOptions transOptions = new PromptTransformOptions("\n请输入要旋转到的位置(如果要直接输入角度,请打开DYN控制)或[指定旋转的起始轴方向(R)]:");
            transOptions.Keywords.Add("R");
            // AllowArbitraryInput lets typed text come back as a keyword result, and it is then
            // parsed as an angle below.
            transOptions.AllowArbitraryInput = true;//允许输入 角度
            transOptions.CoordinateSystem = new GeCoordinateSystem3d(basePoint, direction);

            transOptions.EditorMethod = EditorMethod.RotateByDirection;
            PromptTransformResult transResult;
            do
            {
                transResult = editor.GetTransformByModel(transOptions);
                if (transResult.Status == PromptStatus.Keyword)
                {
                    // R sets the start direction of the rotation without rotating anything.
                    if (transResult.StringResult.ToUpper() == "R")
                    {
                        PromptDirectionOptions rDirOptions = new PromptDirectionOptions("\n请输入起始轴方向");
                        rDirOptions.BasePoint = transOptions.CoordinateSystem.Location;
                        PromptDirectionResult dirResult = editor.GetDirection(rDirOptions);
                        if (dirResult.Status != PromptStatus.OK)
                        {
                            // continue goes straight back to the prompt and skips the Highlight at
                            // the end of the loop.
                            continue;
                        }
                        GeCoordinateSystem3d coordSys = transOptions.CoordinateSystem;
                        GeDirection3d axis = coordSys.Direction;
                        // A start direction parallel to the rotation axis cannot serve as a
                        // reference direction, so it is ignored.
                        if (axis.IsParallelTo(dirResult.Value))
                        {
                            continue;
                        }
                        GeDirection3d dir = axis.CrossCrossed(dirResult.Value, axis);
                        transOptions.CoordinateSystem = new GeCoordinateSystem3d(transOptions.CoordinateSystem.Axis, dir);
                        continue;
                    }
                    else
                    {
                        //如果是输入了字符串,则认为是输入角度
                        double angle = 0;
                        // Any keyword text other than R is parsed with double.TryParse using the
                        // current culture. The number is passed to Rotation unchanged.
                        if (double.TryParse(transResult.StringResult, out angle))
                        {
                            GeCoordinateSystem3d coordi = transOptions.CoordinateSystem;
                            // The rotation is about the gizmo's own axis, which has turned along
                            // with the earlier rotations.
                            GeTransformation3d form = GeTransformation3d.Rotation(coordi.Axis, angle);
                            TransformSelection(form);
                            transOptions.CoordinateSystem = transOptions.CoordinateSystem.Transformed(form);
                            editor.SetFocusToCad();//焦点转移到CAD视图当中
                        }
                        else
                        {
                            editor.WriteMessage("\n输入角度的格式不对");
                        }
                    }
                }
                else if (transResult.Status == PromptStatus.OK || transResult.Status == PromptStatus.Other)
                {
                    // Other is handled the same way as OK: the returned transform is applied and
                    // the gizmo follows it.
                    TransformSelection(transResult.Transform);
                    transOptions.CoordinateSystem = transOptions.CoordinateSystem.Transformed(transResult.Transform);
                    editor.SetFocusToCad();//焦点转移到CAD视图当中
                }
                else
                {
                    break;
                }
                // Reached after a drag or an angle attempt, including an angle that could not be
                // parsed; the R path skips it through continue.
                Highlight();//改变方向,进行高亮显示
            } while (true);
        }
    }

    /// <summary>
    /// 连接定位
    /// </summary>
    public class ConnectTransaction
    {
        /// <summary>
        /// Repeats connect operations until a key-point prompt returns a status other than OK. A
        /// pick that is not an IPPointComponent restarts the round from the first pick.
        /// </summary>
        public void Start()
        {
            IEditor editor = GetEditor();
            while (true)
            {
                editor.SetFocusToCad();//焦点转移到CAD视图当中
                //首先选择连接对象
                PromptKeyPointResult firstSelectResult = editor.GetKeyPointAndPickedObject("\n请选择连接对象的关键点:");
                if (firstSelectResult.Status != PromptStatus.OK)
                {
                    return;
                }
                // Only components with key points can be connected; any other picked object is
                // ignored.
                IPPointComponent firstPPoint = firstSelectResult.PickedObject as IPPointComponent;
                if (firstPPoint == null)
                {
                    continue;
                }
                (firstPPoint as IDraw).Highlight(editor.Document.GraphicSpace, GlobalConfig.Instance.ColorConfig.HighlightColor);
                // The key point carries an axis, and both its location and direction are used in
                // the displacement below.
                GmPPoint firstKeyPoint = firstSelectResult.KeyPoint;

                PromptPointOptions secondPtOptions = new PromptPointOptions("\n请选择被连接对象的关键点:");
                // The second pick shows a dashed line from the first key point's location.
                secondPtOptions.BasePoint = firstSelectResult.Value;
                secondPtOptions.UseBasePoint = true;
                secondPtOptions.UseDashedLine = true;
                //然后选择被连接的点
                firstSelectResult = editor.GetKeyPointAndPickedObject(secondPtOptions);
                (firstPPoint as IDraw).Highlight(editor.Document.GraphicSpace, (firstPPoint as DesignNodeObject).GetColor());
                // The first component has already been set back to its own colour just above, so
                // returning here after a cancelled second pick leaves no highlight behind.
                if (firstSelectResult.Status != PromptStatus.OK)
                {
                    return;
                }
                // firstSelectResult now holds the second pick, and this local holds the component
                // picked there.
                IPPointComponent secondSelectResult = firstSelectResult.PickedObject as IPPointComponent;
                if (secondSelectResult == null)
                {
                    continue;
                }
                GmPPoint secondKeyPoint = firstSelectResult.KeyPoint;

                // Displacement maps a frame at the first key point onto a frame at the second key
                // point with its direction reversed. The first axis therefore ends at the second
                // location, pointing against the second axis, so two outward-facing ports meet
                // face to face.
                GeTransformation3d form = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(firstKeyPoint.Axis.Location, firstKeyPoint.Axis.Direction),
                    new GeGeneralCoordinateSystem3d(secondKeyPoint.Axis.Location, -secondKeyPoint.Axis.Direction));

                // Both components are cloned. The originals stay untouched until ModifyMultiNode
                // replaces them with the changed clones.
                IPPointComponent firstNewPoint = firstPPoint.Clone() as IPPointComponent;
                firstNewPoint.TransformBy(form);
                NodeObject second = secondSelectResult.Clone() as NodeObject;
                //获得参考的ref对象 (如果指定了Ref对象的话)
                NodeObject firstRefObj = null;
                NodeObject firstCopyObject = null;
                // The Cref property is read by reflection because only some component types have
                // it; when present and set, the referenced object is cloned and ConnectTo changes
                // the clone so its prior state is recorded too.
                PropertyInfo cRefInfo = firstNewPoint.GetType().GetProperty("Cref");
                // Component types without a Cref property leave both reference locals null, and
                // ConnectTo then gets null as its last argument.
                if (cRefInfo != null)
                {
                    firstRefObj = cRefInfo.GetValue(firstNewPoint, null) as NodeObject;
                    if (firstRefObj != null)
                    {
                        firstCopyObject = firstRefObj.Clone() as NodeObject;
                    }
                }
                // ConnectTo may change second and firstCopyObject, so both are added to the
                // modification alongside the moved component.
                firstNewPoint.ConnectTo(second, firstCopyObject);

                // Each pair is recorded as original and changed clone, so the moved component, the
                // connected target and any referenced object change together in one step.
                MultiModifyOperate multiTrans = new MultiModifyOperate();
                multiTrans.Add(firstPPoint as NodeObject, firstNewPoint as NodeObject, true);
                multiTrans.Add(secondSelectResult as NodeObject, second, true);
                if (firstRefObj != null)
                {
                    multiTrans.Add(firstRefObj, firstCopyObject, true);
                }
                // After the modification the loop starts over, so several connections can be made
                // one after another.
                CommonTransInterface.ModifyMultiNode(multiTrans);//转换
            }
        }

        /// <summary>
        /// 获得编辑器
        /// </summary>
        /// <returns></returns>
        private IEditor GetEditor()
        {
            return Application.DocumentManager.CurrentDocument.Editor;
        }
    }
}
