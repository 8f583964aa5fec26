/*
 * Implements a 3D move-and-rotate handle drawn as three axes, three arcs and three corner pieces,
 * and runs drags with it. Picking one of those pieces stores an operation type and axis in the
 * shared status object, then Run starts a matching drag jig on a coordinate frame reordered for
 * that operation. When the drag ends with OK, None or Other, the jig's transformation and sampled
 * point are kept and the handle graphic is moved by the same transformation. When no operation is
 * set, Run instead loops, asking the user to pick handle pieces, and each pick runs a full drag.
 * DraggingTarget and PromptOptions should be set before a drag, because Run hands both to the jig.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    public class VALocatorHandle : PlanarVisualAssistant
    {
        public const string ApplicationName = "LocatorHandle";
        //
        // 默认尺寸
        //
        private const double DefaultSize = 100.0;
        //
        // 采集点的参数
        //
        private PointAcquiredEventArgs m_SamplingAcquisition;
        //
        // 设置拖拽的对象
        //
        public GrCompositeGraphicObject DraggingTarget;
        //
        // 拖拽结果的变换矩阵
        //
        public Pelretec.Graphics.GeometricProcessor.GeTransformation3d ResultTransformation;
        //
        // 拖拽结果控制参数
        //
        private JigPromptPointOptions m_PromptOptions = new JigPromptPointOptions();
        //
        // 当前的操作状态
        //
        private LocatorHandleStatus m_Status = new LocatorHandleStatus();
        /// <summary>
        /// 默认的操作手柄
        /// </summary>
        public VALocatorHandle()
        {
            // Gives the same result as this(WCS, DefaultSize). The handle graphic lives in the
            // base GrPlanarObject, and GrLocatorHandle reads it back by cast.
            GrPlanarObject = new LocatorHandle(GeGeneralCoordinateSystem3d.WCS, DefaultSize);
        }
        /// <summary>
        /// 创建一个操作手柄
        /// </summary>
        /// <param name="pos"></param>
        public VALocatorHandle(GeGeneralCoordinateSystem3d pos)
            : this(pos, DefaultSize)
        {
        }
        /// <summary>
        /// 创建一个操作手柄
        /// </summary>
        /// <param name="size"></param>
        public VALocatorHandle(double size)
            : this(GeGeneralCoordinateSystem3d.WCS, size)
        {
        }
        /// <summary>
        /// 创建一个操作手柄
        /// </summary>
        /// <param name="pos"></param>
        public VALocatorHandle(GeGeneralCoordinateSystem3d pos, double size)
        {
            // Every constructor stores a LocatorHandle here, so GrLocatorHandle is non-null unless
            // GrPlanarObject is replaced later.
            GrPlanarObject = new LocatorHandle(pos, size);
        }
        /// <summary>
        /// 销毁自己,释放内存
        /// </summary>
        public override void Dispose()
        {
            // 释放图形
            GrLocatorHandle.Dispose();
        }

        /// <summary>
        /// 判断当前的目标对象是否属于该编辑器中的对象
        /// </summary>
        /// <param name="id">目标图形对象</param>
        public override bool HasMember(ObjectId id)
        {
            // Checks all nine pieces the handle draws: the three axes here, then the arcs, then
            // the corners. Any match means the id belongs to this handle.
            if (GrLocatorHandle.XAxis.Id.Equals(id) || GrLocatorHandle.YAxis.Id.Equals(id) || GrLocatorHandle.ZAxis.Id.Equals(id))
                return true;
            if (GrLocatorHandle.XArc.Id.Equals(id) || GrLocatorHandle.YArc.Id.Equals(id) || GrLocatorHandle.ZArc.Id.Equals(id))
                return true;
            if (GrLocatorHandle.XOYCorner.Id.Equals(id) || GrLocatorHandle.YOZCorner.Id.Equals(id) || GrLocatorHandle.ZOXCorner.Id.Equals(id))
                return true;
            return false;
        }
        /// <summary>
        /// 当鼠标靠近对象的处理
        /// </summary>
        public override void OnHitMember(ObjectId aid, InputPointContext hitPoint)
        {
        }
        /// <summary>
        /// 当鼠标选中某个对象后的处理
        /// </summary>
        public override void OnPickMember(ObjectId aid)
        {
            // Axes map to linear movement along that axis, and arcs map to rotation about it.
            // Corners map to planar movement, with the axis set to the normal of the plane: XOY
            // gives Z, YOZ gives X, and ZOX gives Y. An unmatched id returns without touching the
            // status or starting a drag. A matched id sets a non-None type, so the Run call below
            // takes the drag branch even when it is reached from Run's own pick loop.
            if (GrLocatorHandle.XAxis.Id.Equals(aid)) // 沿X轴平移
                SetOperationStatus(LocatorHandleOperationType.LinearMovement, LocatorHandleOperationAxis.X);

            else if (GrLocatorHandle.YAxis.Id.Equals(aid)) // 沿Y轴平移
                SetOperationStatus(LocatorHandleOperationType.LinearMovement, LocatorHandleOperationAxis.Y);

            else if (GrLocatorHandle.ZAxis.Id.Equals(aid)) // 沿Z轴平移
                SetOperationStatus(LocatorHandleOperationType.LinearMovement, LocatorHandleOperationAxis.Z);

            else if (GrLocatorHandle.XOYCorner.Id.Equals(aid)) // 沿XOY平面平移
                SetOperationStatus(LocatorHandleOperationType.PlanarMovement, LocatorHandleOperationAxis.Z);

            else if (GrLocatorHandle.YOZCorner.Id.Equals(aid)) // 沿YOZ平面平移
                SetOperationStatus(LocatorHandleOperationType.PlanarMovement, LocatorHandleOperationAxis.X);

            else if (GrLocatorHandle.ZOXCorner.Id.Equals(aid)) // 沿ZOX平面平移
                SetOperationStatus(LocatorHandleOperationType.PlanarMovement, LocatorHandleOperationAxis.Y);

            else if (GrLocatorHandle.XArc.Id.Equals(aid)) // 绕X轴旋转
                SetOperationStatus(LocatorHandleOperationType.Rotation, LocatorHandleOperationAxis.X);

            else if (GrLocatorHandle.YArc.Id.Equals(aid)) // 绕Y轴旋转
                SetOperationStatus(LocatorHandleOperationType.Rotation, LocatorHandleOperationAxis.Y);

            else if (GrLocatorHandle.ZArc.Id.Equals(aid)) // 绕Z轴旋转
                SetOperationStatus(LocatorHandleOperationType.Rotation, LocatorHandleOperationAxis.Z);
            else return;
            // 开始进行的拖拽操作
            Run();
        }
        /// <summary>
        /// 当鼠标拖拽动作进行中的处理
        /// </summary>
        public override void OnDragMember(ObjectId aid)
        {
        }
        /// <summary>
        /// 添加到块中
        /// </summary>
        /// <param name="blk"></param>
        public override void AddToBlock(IObjectId blk)
        {
            // Forwards to the handle graphic, which adds its pieces to the block.
            GrLocatorHandle.AddToBlock(blk);
        }
        /// <summary>
        /// 变换
        /// </summary>
        /// <param name="trsf"></param>
        public void Transform(GeTransformation3d trsf)
        {
            // Only the handle graphic is moved. Position, DraggingTarget and ResultTransformation
            // are left unchanged.
            if (GrLocatorHandle != null)
                GrLocatorHandle.Transform(trsf);
        }
        /// <summary>
        /// 取操作手柄根据给定的位置和和当前的操作方式，和操作方向形成使用受限制的坐标架
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="opType"></param>
        /// <param name="opAxis"></param>
        /// <returns></returns>
        private GeGeneralCoordinateSystem3d GetHandleUCS(GeGeneralCoordinateSystem3d pos, LocatorHandleOperationType opType, LocatorHandleOperationAxis opAxis)
        {
            // Takes the directions in the cyclic order Direction, XDirection, YDirection. For
            // linear movement the chosen axis goes in the third argument slot and its cyclic
            // predecessor in the second. For example, Y gives (Location, XDirection, YDirection).
            if (opType == LocatorHandleOperationType.LinearMovement)
            {
                if (opAxis == LocatorHandleOperationAxis.X)
                    return new GeGeneralCoordinateSystem3d(pos.Location, pos.Direction, pos.XDirection);
                else if (opAxis == LocatorHandleOperationAxis.Y)
                    return new GeGeneralCoordinateSystem3d(pos.Location, pos.XDirection, pos.YDirection);
                else return new GeGeneralCoordinateSystem3d(pos.Location, pos.YDirection, pos.Direction);
            }
            else if (opType == LocatorHandleOperationType.PlanarMovement || opType == LocatorHandleOperationType.Rotation)
            {
                // For planar movement and rotation, the chosen axis goes in the second slot,
                // followed by its cyclic successor. So a rotation about an axis and a move in the
                // plane normal to that axis get the same frame. For example, the ZOX corner (axis
                // Y) gives (Location, YDirection, Direction). Location is kept in every case, and
                // type None returns pos unchanged.
                if (opAxis == LocatorHandleOperationAxis.X)
                    return new GeGeneralCoordinateSystem3d(pos.Location, pos.XDirection, pos.YDirection);
                else if (opAxis == LocatorHandleOperationAxis.Y)
                    return new GeGeneralCoordinateSystem3d(pos.Location, pos.YDirection, pos.Direction);
                else return new GeGeneralCoordinateSystem3d(pos.Location, pos.Direction, pos.XDirection);
            }
            else return pos;
        }
        /// <summary>
        /// 设置操作手柄内部操作状态参数
        /// </summary>
        /// <param name="opType"></param>
        /// <param name="opAxis"></param>
        public void SetOperationStatus(LocatorHandleOperationType opType, LocatorHandleOperationAxis opAxis)
        {
            // Only records the choice. The drag starts when Run is called.
            OperationType = opType;
            OperationAxis = opAxis;
        }
        /// <summary>
        /// 启动该辅助体
        /// </summary>
        public override void Run()
        {
            // With no operation chosen, Run acts as a picking loop rather than a drag.
            if (OperationType == LocatorHandleOperationType.None)
            {
                PromptNestedEntityResult per = null;
                // AllowNone is false, so an empty response does not count as OK. The loop stops on
                // the first status other than OK, such as a cancel.
                PromptNestedEntityOptions opt = new PromptNestedEntityOptions("\n请选择模型编辑器的操作手柄");
                opt.AllowNone = false;
                // Prompts on the active document's editor. GetNestedEntity lets the pick reach the
                // handle's pieces even when they are nested inside a block.
                while ((per = Application.DocumentManager.MdiActiveDocument.Editor.GetNestedEntity(opt)).Status == PromptStatus.OK)
                {
                    // Each pick runs its whole drag before the prompt appears again. The operation
                    // type stays set after the drag, but the loop keeps prompting until it ends.
                    OnPickMember(per.ObjectId);
                }
            }
            else
            {
                // Declared outside the try so the finally block can dispose whatever jig was
                // created.
                TransformationJig jig = null;
                try
                {
                    // HandleUCS is recomputed here from the current Position and the status just
                    // set. AxisSize gives the dragger the same scale as the drawn axes. Any
                    // non-None type other than linear or planar movement gets the rotation
                    // dragger.
                    if (OperationType == LocatorHandleOperationType.LinearMovement)
                        jig = new LinearMovementHandleDragger(HandleUCS, AxisSize);
                    else if (OperationType == LocatorHandleOperationType.PlanarMovement)
                        jig = new PlanarMovementHandleDragger(HandleUCS, AxisSize);
                    else jig = new RotationHandleDragger(HandleUCS, AxisSize);
                    jig.JiggedEntity = DraggingTarget;
                    // Copies the caller-configured message, cursor, keywords and base-point flag
                    // into the jig's own options.
                    CopyPromptOptions(PromptOptions, jig.PromptOptions);
                    // The result is stored in the status object so callers can inspect it after
                    // Run returns.
                    LastPromptResult = jig.Drag();
                    // None and Other are accepted like OK, so their transformation is applied too.
                    // Any other status leaves ResultTransformation, SamplingAcquisition and the
                    // handle where they were.
                    if (LastPromptResult.Status == PromptStatus.OK || LastPromptResult.Status == PromptStatus.None || LastPromptResult.Status == PromptStatus.Other)
                    {
                        //// 应用到内部对象
                        ResultTransformation = jig.ResultTransformation;
                        SamplingAcquisition = jig.SamplingAcquisition;
                        // Moves the handle graphic by the same transformation the jig computed, so
                        // the handle ends where the drag finished.
                        GrLocatorHandle.Transform(ResultTransformation);
                    }
                }
                catch (System.Exception e)
                {
                    // Exceptions are reported and not rethrown. If Drag throws, LastPromptResult
                    // keeps its earlier value.
                    ErrorManager.Error(e);
                }
                finally
                {
                    // jig is null only when a dragger constructor threw.
                    if (jig != null)
                        jig.Dispose();
                }
            }
        }
        public override GeGeneralCoordinateSystem3d Position
        {
            get
            {
                return base.Position;
            }
            set
            {
                base.Position = value;
            }
        }
        /// <summary>
        /// OperationType, OperationAxis and LastPromptResult are all stored in the one m_Status
        /// object.
        /// </summary>
        public LocatorHandleOperationType OperationType
        {
            get
            {
                return m_Status.OperationType;
            }
            set
            {
                m_Status.OperationType = value;
            }
        }
        public LocatorHandleOperationAxis OperationAxis
        {
            get
            {
                return m_Status.OperationAxis;
            }
            set
            {
                m_Status.OperationAxis = value;
            }
        }
        /// <summary>
        /// 手柄的局部坐标架
        /// </summary>
        public GeGeneralCoordinateSystem3d HandleUCS
        {
            get
            {
                // Recomputed on every read, so a change to Position, type or axis takes effect at
                // the next drag.
                return GetHandleUCS(this.Position, this.OperationType, this.OperationAxis);
            }
        }
        public PromptResult LastPromptResult
        {
            get
            {
                return m_Status.LastPromptResult;
            }
            set
            {
                m_Status.LastPromptResult = value;
            }
        }
        internal PointAcquiredEventArgs SamplingAcquisition
        {
            get
            {
                return this.m_SamplingAcquisition;
            }
            set
            {
                this.m_SamplingAcquisition = value;
            }

        }
        //
        // 内部操作手柄架构
        //
        internal LocatorHandle GrLocatorHandle
        {
            get
            {
                // The as cast yields null if GrPlanarObject holds anything other than a
                // LocatorHandle.
                return this.GrPlanarObject as LocatorHandle;
            }
        }
        /// <summary>
        /// 操作手柄的轴的长度
        /// </summary>
        public double AxisSize
        {
            // Reads and writes the drawn axis length. Run also passes this value to each dragger.
            get { return GrLocatorHandle.AxisSize; }
            set { GrLocatorHandle.AxisSize = value; }
        }
        /// <summary>
        /// 复制Prompt关键词
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        public static void CopyPromptOptions(JigPromptPointOptions from, JigPromptPointOptions to)
        {
            // On any exception the copy stops partway, leaving the target partly updated, and
            // nothing is reported.
            try
            {
                to.Cursor = from.Cursor;
                // Clearing first stops keywords from a previous drag piling up in a reused target.
                to.Keywords.Clear();
                foreach (Keyword key in from.Keywords)
                {
                    to.Keywords.Add(key.GlobalName, key.LocalName, key.DisplayName, key.Visible, key.Enabled);
                }
                // The default keyword is copied only when the source has one, so the target's
                // cleared state stands otherwise.
                if (from.Keywords.Default != null)
                {
                    to.Keywords.Default = from.Keywords.Default;
                }
                to.Message = from.Message;
                to.UseBasePoint = from.UseBasePoint;
            }
            catch (System.Exception)
            {
                /// 默默忽视
            }

        }
        /// <summary>
        /// There is no setter, so callers configure this instance in place. Run copies it into each
        /// new jig.
        /// </summary>
        public JigPromptPointOptions PromptOptions
        {
            get
            {
                return this.m_PromptOptions;
            }
        }
    }
}
