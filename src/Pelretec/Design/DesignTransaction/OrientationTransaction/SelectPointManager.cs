/*
 * Provides the point and selection prompts that the move and rotate commands use. The base-point
 * methods loop on keyword input, treating an empty keyword as a default point and rejecting other
 * text. GetNextPoint sends the D, P and R keywords to a directional move, a profile projection or
 * a pair of reference points. A directional move drives a translation gizmo and returns each
 * intermediate point with the custom status OKReuse. It keeps its options in a field, so a caller
 * can resume the same gizmo. GetSelection fills a list from the module's current selection or,
 * when that is empty, from an interactive pick.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec.FrameWork.Config;
using Pelretec.FrameWork.BaseType;
using System.Windows.Forms;
using Application = Pelretec.FrameWork.Application;


namespace Pelretec.Design.DesignTransaction.OrientationTransaction
{
    /// <summary>
    /// 用于获取一个点,进行点的转换的管理器
    /// </summary>
    public class SelectPointManager
    {
        /// <summary>
        /// Set only by GetPointByDirectionalMove(GePoint3d); it stays null if no directional move
        /// has started on this instance.
        /// </summary>
        private PromptTransformOptions m_PromptTransformOptions;
        /// <summary>
        /// Static so that the static GetSelection can reach the editor as well.
        /// </summary>
        protected static IEditor GetEditor()
        {
            return Application.DocumentManager.CurrentDocument.Editor;
        }
        /// <summary>
        /// 获取默认的可选结果
        /// </summary>
        /// <returns></returns>
        private PromptPointResult GetDefaultResult()
        {
            // A new Cancel result is returned by every branch that fails or does not recognise its
            // input, so callers only need to handle Cancel.
            PromptPointResult defaultResult = new PromptPointResult();
            defaultResult.Status = PromptStatus.Cancel;
            return defaultResult;
        }

        /// <summary>
        /// 获取基点
        /// </summary>
        /// <returns></returns>
        public PromptPointResult GetBasePoint()
        {
            IEditor editor = GetEditor();
            PromptPointOptions options = new PromptPointOptions("\n指定基点<0.0,0.0,0.0>:");
            // Lets typed text come back as a keyword result, which the loop below checks.
            options.AllowArbitraryInput = true;
            PromptPointResult taskResult;
            // Prompts again while the result is a keyword. An empty string gives the origin, and
            // any other text prints a message and asks again.
            while ((taskResult = editor.GetPoint(options)).Status == PromptStatus.Keyword)
            {
                if (taskResult.StringResult.ToUpper() == "")
                {
                    taskResult.Value = GePoint3d.Origin;
                    taskResult.Status = PromptStatus.OK;
                    return taskResult;
                }
                editor.WriteMessage("\n输入的字符串无效");
            }

            // Any status other than Keyword, such as OK or Cancel, is returned unchanged.
            return taskResult;
        }

        /// <summary>
        /// 获取基点
        /// </summary>
        /// <returns></returns>
        public PromptPointResult GetBasePoint(PromptPointOptions options)
        {
            IEditor editor = GetEditor();
            PromptPointResult taskResult;
            while ((taskResult = editor.GetPoint(options)).Status == PromptStatus.Keyword)
            {
                if (taskResult.StringResult.ToUpper() == "")
                {
                    // An empty keyword gives the caller's options.BasePoint, so that base point
                    // should be set before this is called.
                    taskResult.Value = options.BasePoint;
                    taskResult.Status = PromptStatus.OK;
                    return taskResult;
                }
                editor.WriteMessage("\n输入的字符串无效");
            }

            return taskResult;
        }

        /// <summary>
        /// 获取指定的点或者投影点,包含快捷键[使用投影点](P)
        /// </summary>
        /// <returns></returns>
        public PromptPointResult GetBasePointIncludeProfilePoint()
        {
            IEditor editor = GetEditor();
            //如果没有选择任何元素，可以选择使用轮廓点
            PromptPointOptions options = new PromptPointOptions("\n指定基点或[使用轮廓点(P)]<0.0,0.0,0.0>:");
            options.AllowArbitraryInput = true;
            PromptPointResult taskResult;
            while ((taskResult = editor.GetPoint(options)).Status == PromptStatus.Keyword)
            {
                if (taskResult.StringResult.ToUpper() == "")
                {
                    taskResult.Value = GePoint3d.Origin;
                    taskResult.Status = PromptStatus.OK;
                    return taskResult;
                }
                // P hands over to a profile projection with the origin as the base of the
                // direction prompt, and its result is returned as is.
                if (taskResult.StringResult.ToUpper() == "P")
                {
                    return GetPointByProfile(GePoint3d.Origin);
                }
                editor.WriteMessage("\n输入的字符串无效");
            }

            return taskResult;
        }

        /// <summary>
        /// 获得下一个点
        /// </summary>
        /// <param name="firstPoint"></param>
        /// <returns></returns>
        public PromptPointResult GetNextPoint(string strMessage, GePoint3d firstPoint)
        {
            IEditor editor = GetEditor();
            // The keyword list is appended to the caller's message, so the message should not end
            // with its own prompt text.
            PromptPointOptions nextPointOptions = new PromptPointOptions(strMessage + "或[定向移动(D)/使用轮廓点(P)/使用参考的方式获得第二个点(R)]:");
            nextPointOptions.Keywords.Add("D");
            nextPointOptions.Keywords.Add("P");
            nextPointOptions.Keywords.Add("R");
            // The dashed rubber line from firstPoint shows the move being defined.
            nextPointOptions.BasePoint = firstPoint;
            nextPointOptions.UseBasePoint = true;
            nextPointOptions.UseDashedLine = true;
            PromptPointResult nextPointResult = editor.GetPoint(nextPointOptions);
            if (nextPointResult.Status == PromptStatus.Keyword)
            {
                // A keyword that is not recognised becomes a Cancel result in GetPointByKeyword.
                return GetPointByKeyword(firstPoint, nextPointResult.StringResult);
            }
            return nextPointResult;
        }

        /// <summary>
        /// Sends a keyword to its point method. Every path returns a point result, and an unknown
        /// key gives Cancel.
        /// </summary>
        private PromptPointResult GetPointByKeyword(GePoint3d firstPoint, string strKey)
        {
            if (strKey.ToUpper() == "D")
            {
                return GetPointByDirectionalMove(firstPoint);
            }
            if (strKey.ToUpper() == "R")
            {
                // After R, the user picks a reference point and then a second point relative to
                // it. The second point is returned, and that prompt offers the same keywords
                // again.
                PromptPointResult result = GetEditor().GetPoint("\n指定参考点:");
                if (result.Status == PromptStatus.OK)
                {
                    return GetNextPoint("\n请输入第二个参考点", result.Value);
                }
                return result;
            }
            if (strKey.ToUpper() == "P")
            {
                return GetPointByProfile(firstPoint);
            }
            return GetDefaultResult();
        }

        /// <summary>
        /// 通过移动的方向指定一个点
        /// </summary>
        /// <param name="oriPoint"></param>
        /// <returns></returns>
        public PromptPointResult GetPointByDirectionalMove(GePoint3d oriPoint)
        {
            // Asks for a move direction and then builds a translation gizmo at oriPoint aligned
            // with that direction. A cancelled direction gives Cancel.
            IEditor editor = GetEditor();
            PromptDirectionOptions directionOptions = new PromptDirectionOptions("\n指定移动的方向");
            directionOptions.BasePoint = oriPoint;
            PromptDirectionResult directionResult = editor.GetDirection(directionOptions);
            if (directionResult.Status != PromptStatus.OK)
            {
                return GetDefaultResult();
            }
            PromptTransformOptions transOptions = new PromptTransformOptions("\n指定下一个点或[改变移动的方向(T)/指定投影的方向(P)]:");
            // The options are stored before the gizmo runs, so a caller that gets OKReuse can
            // resume through the PromptTransformOptions property.
            this.m_PromptTransformOptions = transOptions;//将每一次操作的参数赋值给m_PromptTransformOptions
            transOptions.Keywords.Add("T");
            transOptions.Keywords.Add("P");
            transOptions.EditorMethod = EditorMethod.Trans;
            transOptions.UseProjectDirection = true;
            // The projection direction starts out the same as the move direction.
            transOptions.ProjectionDirection = directionResult.Value;
            transOptions.CoordinateSystem = new GeCoordinateSystem3d(oriPoint, directionResult.Value);
            //调用指定点的方法
            return GetPointByDirectionalMove(transOptions);
        }

        /// <summary>
        /// Drives the gizmo until one drag is done or the user leaves. The P and T keywords change
        /// the options and prompt again.
        /// </summary>
        public PromptPointResult GetPointByDirectionalMove(PromptTransformOptions transOptions)
        {
            IEditor editor = GetEditor();
            PromptTransformResult transResult;
            do
            {
                transResult = editor.GetTransformByModel(transOptions);
                if (transResult.Status == PromptStatus.OK)
                {
                    PromptPointResult promptRt = new PromptPointResult();
                    // OKReuse tells the caller that this is one step and the gizmo can be resumed,
                    // unlike a plain OK.
                    promptRt.Status = CustomPromptStatus.OKReuse;
                    // The options are updated in place, so resuming with the same object starts at
                    // the new location; that location is also the returned Value.
                    transOptions.CoordinateSystem = transOptions.CoordinateSystem.Transformed(transResult.Transform);
                    promptRt.Value = transOptions.CoordinateSystem.Location;
                    return promptRt;
                }
                if (transResult.Status == PromptStatus.Keyword)
                {
                    
                    if (transResult.StringResult.ToUpper() == "P")
                    {
                        PromptDirectionOptions directionOptions = new PromptDirectionOptions("\n请输入投影平面的方向");
                        directionOptions.BasePoint = transOptions.CoordinateSystem.Location;
                        PromptDirectionResult result = editor.GetDirection(directionOptions);
                        if (result.Status == PromptStatus.OK)
                        {
                            // Only the projection direction changes here, and the gizmo keeps its
                            // position and move direction.
                            transOptions.ProjectionDirection = result.Value;
                        }
                    }
                    else if (transResult.StringResult.ToUpper() == "T") //指定移动的方向
                    {
                        PromptDirectionOptions directionOptions = new PromptDirectionOptions("\n指定移动的方向");
                        directionOptions.BasePoint = transOptions.CoordinateSystem.Location;
                        PromptDirectionResult directionResult = editor.GetDirection(directionOptions);
                        if (directionResult.Status != PromptStatus.OK)
                        {
                            // Cancelling the new direction ends the whole directional move with
                            // Cancel.
                            return GetDefaultResult();
                        }
                        // The gizmo is rebuilt at its current location along the new direction.
                        GeCoordinateSystem3d coordinateSys = new GeCoordinateSystem3d(transOptions.CoordinateSystem.Location, directionResult.Value);
                        transOptions.ProjectionDirection = directionResult.Value;//移动方向改变的时候,投影方向也要改变
                        transOptions.CoordinateSystem = coordinateSys;
                    }
                    else
                    {
                        // Any other keyword, and below any status that is neither OK nor Keyword,
                        // leaves the loop and returns Cancel.
                        break;
                    }
                    continue;

                }
                break;
            }
            while (true);
            return GetDefaultResult();
        }
        public PromptTransformOptions PromptTransformOptions
        {
            get { return m_PromptTransformOptions; }
        }
        /// <summary>
        /// 通过轮廓获得当前点
        /// </summary>
        /// <param name="basePoint"></param>
        /// <returns></returns>
        public PromptPointResult GetPointByProfile(GePoint3d basePoint)
        {
            // Asks for a projection direction and then for a point on a profile seen along that
            // direction.
            IEditor editor = GetEditor();
            PromptDirectionOptions dirOptions = new PromptDirectionOptions("\n指定轮廓投影的方向");
            dirOptions.BasePoint = basePoint;
            PromptDirectionResult directionResult = editor.GetDirection(dirOptions);
            if (directionResult.Status == PromptStatus.OK)
            {
                PromptProfileOptions proOptions = new PromptProfileOptions("\n指定轮廓投影点:");
                proOptions.Direction = directionResult.Value;
                // The profile prompt's result is returned directly, whatever its status.
                return editor.GetProfilePoint(proOptions);

            }
            PromptPointResult pointResult = new PromptPointResult();
            // A failed direction prompt passes its own status on, for example Cancel, with no
            // point value set.
            pointResult.Status = directionResult.Status;
            return pointResult;

        }

        #region  获取已经选择或者需要选择的元素

        /// <summary>
        /// 获得系统已经选择的元素
        /// </summary>
        /// <param name="list">单位为毫米</param>
        /// <returns>如果没有选择元素Status将为PromptStatus.Cancel</returns>
        public static PromptStatus GetSelection(ref IList<NodeObject> list)
        {
            // Items are appended to list, which is never cleared here, so callers pass a new list.
            FrameWork.Module mod = Application.Instance().ActiveProject.ActiveModule;
            if (mod == null)
            {
                // Without an active module a message box is shown and Cancel is returned, leaving
                // the list unchanged.
                MessageBox.Show("目前没有活动的工程和模块,请打开相应的Pdmax工程和模块!");
                return PromptStatus.Cancel;
            }

            SelectSet selectNodes = mod.SelectNodes;
            // When nothing is selected in the module, the user is asked to pick objects in the
            // editor instead.
            if (selectNodes.Count == 0)
            {
                IEditor editor = GetEditor();
                PromptSelectionResult result = editor.GetSelection();
                // Only Cancel is passed on; any other pick status goes on to read the picked
                // objects.
                if (result.Status == PromptStatus.Cancel)
                {
                    return PromptStatus.Cancel;
                }
                IList<Object> objList = (List<Object>)result.Value.GetObjects();
                foreach (Object obj in objList)
                {
                    // Picked objects that are not NodeObject are dropped.
                    if (obj is NodeObject)
                    {
                        list.Add(obj as NodeObject);
                    }
                }
                // OK is returned even when no picked object was a NodeObject, so the list can be
                // empty.
                return PromptStatus.OK;
            }
            else
            {
                // The module's existing selection is used as it stands, and no prompt is shown.
                foreach (NodeObject obj in selectNodes)
                {
                    list.Add(obj);
                }
            }
            return PromptStatus.OK;
        }
        #endregion
    }
}
