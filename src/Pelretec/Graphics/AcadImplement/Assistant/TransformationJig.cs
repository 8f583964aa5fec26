/*
 * Drives an interactive AutoCAD drag whose result is a transformation derived from an origin and a
 * current point. Drag hooks Editor_PointFilter, which classifies each computed point as a key
 * point (snapped, tracked or typed) or an ordinary cursor point. Sampler then routes the point
 * through InterpretKeyPoint or through ProjectPointOnUcsPlane and InterpretRawAcquiredPoint.
 * Assigning CurrentLocation asks the derived class for an increment, which is applied to
 * JiggedEntity while Transformation accumulates the total. Derived classes supply the actual
 * motion by overriding the virtual hooks in the marked region.
 */
using System;
using Autodesk.AutoCAD;
using System.Windows.Forms;
using AcAp = Autodesk.AutoCAD.ApplicationServices;
using AcCo = Autodesk.AutoCAD.Colors;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcEd = Autodesk.AutoCAD.EditorInput;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using AcGe = Autodesk.AutoCAD.Geometry;
using AcGs = Autodesk.AutoCAD.GraphicsSystem;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;

using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.AcadImplement.GraphicsInterface;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.GraphicsInterface;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricTranslator;

using Pelretec.Common.TechSupport;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    /// <summary>
    /// 提供坐标系变换的的拖动辅助类型。具体的变换类型需要由派生类来确定。
    /// </summary>
    public class TransformationJig : DrawJig, IDisposable
    {
        /// <summary>
        /// The three flags are reset by BeforeDrag and rewritten by Editor_PointFilter for each
        /// computed point.
        /// </summary>
        bool m_IsKeyPointAcquired;//true，点由光标键确定；否则是普通的坐标输入
        private bool IsCoordinatePending; //是否坐标输入挂起
        /// <summary>
        /// Once set during a pending coordinate entry, this flag stays true until the next
        /// BeforeDrag.
        /// </summary>
        private bool IsCoordinatePendingAndKeyPointAcquired; //是坐标输入挂起并且光标键确定
        /// <summary>
        /// 拖动原点坐标
        /// </summary>
        protected GePoint3d m_OriginLocation;
        /// <summary>
        /// 当前拖动位置
        /// </summary>
        private GePoint3d m_CurrentLocation;
        /// <summary>
        /// 先前拖动位置
        /// </summary>
        protected GePoint3d m_PreviousLocation;
        /// <summary>
        /// May be null; drawing and transforming are then skipped.
        /// </summary>
        public Pelretec.Graphics.Interface.DatabaseServices.IEntity JiggedEntity;
        protected TransformationJig() : this(GeGeneralCoordinateSystem3d.WCS) { }

        private GeGeneralCoordinateSystem3d m_Position = GeGeneralCoordinateSystem3d.WCS;
        /// <summary>
        /// 变换矩阵
        /// </summary>
        protected GeTransformation3d Transformation = GeTransformation3d.Identity;
        /// <summary>
        /// 增量变化值
        /// </summary>
        protected GeTransformation3d m_IncrementTransformation = GeTransformation3d.Identity;

        /// <summary>
        /// Shared between the point filter, which writes AcquiredPoint, Sampler, which writes
        /// PromptResult and Value, and PointAcquired handlers, which may set BreakSampling and
        /// SamplerStatus.
        /// </summary>
        public PointAcquiredEventArgs SamplingAcquisition = new PointAcquiredEventArgs();
        protected DynamicDimensionDataCollection DimensionDatas = new DynamicDimensionDataCollection();

        private AcEd.JigPromptPointOptions m_PromptOptions = new AcEd.JigPromptPointOptions();
        private EventHandlerSet EventSet = EventHandlerSet.CreateSynchronizedInstance();

        /// <summary>
        /// The prompt options must be initialized before Position is set, because the setter writes
        /// PromptOptions.BasePoint.
        /// </summary>
        protected TransformationJig(GeGeneralCoordinateSystem3d pos)
        {
            InitializePromptOptions();
            Position = pos;
        }

        public virtual AcEd.PromptResult Drag()
        {
            BeforeDrag();
            // BeforeDrag and AfterDrag bracket Editor.Drag so that the point filter is attached
            // only while sampling.
            AcEd.PromptResult RetVal = AcAp.Application.DocumentManager.MdiActiveDocument.Editor.Drag(this);
            AfterDrag();
            return RetVal;
        }

        /// <summary>
        /// 返回一个值指明采集的状态。
        /// 真：由键盘控制；假：由普通的输入确定
        /// warning，没有考虑其他由键盘确定的情况
        /// </summary>
        protected bool IsKeyPointPicked
        {
            get
            {
                GePoint3d pt = TranslatorForAcad.ToPoint3d(SamplingAcquisition.PromptResult.Value);
                double elevation = (double)AcAp.Application.GetSystemVariable("Elevation");
                // Builds the current UCS XY plane raised by the ELEVATION system variable. A
                // result point lying off that plane is reported as a key point.
                GeGeneralCoordinateSystem3d ucs = (GeGeneralCoordinateSystem3d)TranslatorForAcad.ToCoordinateSystem3d(AcAp.Application.DocumentManager.MdiActiveDocument.Editor.CurrentUserCoordinateSystem); GePlane plane = new GePlane(ucs.Location + ucs.Direction * elevation, ucs.Direction);
                return !plane.Contains(pt);
            }
        }

        protected void BeforeDrag()
        {
            IsCoordinatePending = false;
            IsCoordinatePendingAndKeyPointAcquired = false;

            m_IsKeyPointAcquired = false;
            // Resets the classification flags so that nothing carries over from an earlier drag of
            // the same jig.
            AcAp.Application.DocumentManager.MdiActiveDocument.Editor.PointFilter += new AcEd.PointFilterEventHandler(Editor_PointFilter);
        }

        private void Editor_PointFilter(object sender, AcEd.PointFilterEventArgs e)
        {
            // Points not yet computed carry no usable history, so they are ignored.
            if (!e.Context.PointComputed) return;
            #region if (IsCoordinatePending)
            // Any pending X, Y or Z means a coordinate filter is partly entered.
            if ((e.Context.History & AcEd.PointHistoryBits.XPending) == AcEd.PointHistoryBits.XPending
                || (e.Context.History & AcEd.PointHistoryBits.YPending) == AcEd.PointHistoryBits.YPending
                || (e.Context.History & AcEd.PointHistoryBits.ZPending) == AcEd.PointHistoryBits.ZPending)
            {
                this.IsCoordinatePending = true;
            }
            else
            {
                this.IsCoordinatePending = false;
            }
            #endregion if (IsCoordinatePending)

            #region if (IsKeyPointAcquired)
            // Object snaps, tracking alignment, polar or grid snap, ortho and non-interactive
            // input all count as key points. They are later interpreted with InterpretKeyPoint
            // instead of being projected along the view.
            if ((e.Context.History & AcEd.PointHistoryBits.Osnapped) == AcEd.PointHistoryBits.Osnapped
                || (e.Context.History & AcEd.PointHistoryBits.Aligned) == AcEd.PointHistoryBits.Aligned
                || (e.Context.History & AcEd.PointHistoryBits.PolarAngle) == AcEd.PointHistoryBits.PolarAngle
                || (e.Context.History & AcEd.PointHistoryBits.CartSnapped) == AcEd.PointHistoryBits.CartSnapped
                || (e.Context.History & AcEd.PointHistoryBits.OrthoOn) != 0
                || (e.Context.History & AcEd.PointHistoryBits.NotInteractive) != 0
            )
            {
                m_IsKeyPointAcquired = true;
            }
            else if ((e.Context.History & AcEd.PointHistoryBits.FromKeyboard) == AcEd.PointHistoryBits.FromKeyboard)
            {
                if (IsCoordinatePending)
                {
                    m_IsKeyPointAcquired = false;
                }
                else
                {
                    // For keyboard input outside a pending filter, a DYNMODE value below 2 counts
                    // as a key point and 2 or more does not.
                    object DynMode = AcAp.Application.GetSystemVariable("DYNMODE");
                    if ((short)DynMode < 2)
                    {
                        m_IsKeyPointAcquired = true;
                    }
                    else
                    {
                        m_IsKeyPointAcquired = false;
                    }
                }
            }
            else if ((e.Context.History & AcEd.PointHistoryBits.NotDigitizer) == AcEd.PointHistoryBits.NotDigitizer)
            {
                m_IsKeyPointAcquired = false;
            }
            else
            {
                m_IsKeyPointAcquired = false;
            }
            #endregion if (IsKeyPointAcquired)

            // Sticky: once a key point is seen during a pending entry, later points cannot clear
            // it.
            if (!this.IsCoordinatePendingAndKeyPointAcquired)
            {
                this.IsCoordinatePendingAndKeyPointAcquired = m_IsKeyPointAcquired && this.IsCoordinatePending;
            }

            // The raw computed point is recorded on every call; Sampler and AfterDrag read it
            // afterwards.
            SamplingAcquisition.AcquiredPoint = TranslatorForAcad.ToPoint3d(e.Context.ComputedPoint);
        }

        protected bool IsReallyKeyPointAcquired
        {
            get
            {
                // During a pending coordinate entry, the sticky combined flag decides instead of
                // the latest point's flag.
                if (IsCoordinatePending)
                {
                    return IsCoordinatePendingAndKeyPointAcquired;
                }
                else
                {
                    return IsKeyPointAcquired;
                }
            }
        }

        protected bool IsKeyPointAcquired
        {
            get
            {
                return m_IsKeyPointAcquired;
            }
        }

        protected void AfterDrag()
        {
            // Removing a new delegate instance works because delegate equality compares target and
            // method.
            AcAp.Application.DocumentManager.MdiActiveDocument.Editor.PointFilter -= new AcEd.PointFilterEventHandler(Editor_PointFilter);
            if (IsReallyKeyPointAcquired)
            {
                // After the drag ends, a final key point is re-interpreted so that CurrentLocation
                // matches it exactly.
                CurrentLocation = InterpretKeyPoint(SamplingAcquisition.AcquiredPoint);
            }
        }

        /// <summary>
        /// 将原始的拾取点解析为正确的拾取点。光标键是整体坐标系下的拾取位置。
        /// 比如：普通点需要投影到平面上；
        /// 拉伸的拾取点需要投影到直线上。
        /// </summary>
        /// <param name="theKeyPoint"></param>
        /// <returns></returns>
        protected virtual GePoint3d InterpretKeyPoint(GePoint3d theKeyPoint)
        {
            // Default key-point mapping moves the point into the Position frame, zeroes Z and
            // moves it back. The result is the perpendicular projection onto the frame's XY plane;
            // for example, local (4,1,7) becomes local (4,1,0).
            GePoint3d RetVal = theKeyPoint;
            GeTransformation3d wcs2ucs = GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, Position);
            RetVal.Transform(wcs2ucs);
            RetVal.Z = 0;
            RetVal.Transform(wcs2ucs.Inverted());
            return RetVal;
        }

        protected sealed override AcEd.SamplerStatus Sampler(AcEd.JigPrompts prompts)
        {
            AcEd.SamplerStatus RetVal = new AcEd.SamplerStatus();
            try
            {
                // Saved before acquiring, so PreviousLocation holds the location from the prior
                // sample.
                m_PreviousLocation = CurrentLocation;
                SamplingAcquisition.PromptResult = prompts.AcquirePoint(PromptOptions);

                // Reads the flags the point filter set while the point was acquired.
                if (IsReallyKeyPointAcquired)
                {
                    SamplingAcquisition.Value = InterpretKeyPoint(SamplingAcquisition.AcquiredPoint);
                }
                else
                {
                    //如果点是投影到观察方向的
                    SamplingAcquisition.Value = InterpretRawAcquiredPoint(ProjectPointOnUcsPlane(SamplingAcquisition.AcquiredPoint));
                }

                // Enter (None) and keywords are first offered to PointAcquired handlers. If those
                // set BreakSampling, their SamplerStatus ends the sample; otherwise the input is
                // handled like a moved cursor.
                switch (SamplingAcquisition.PromptResult.Status)
                {
                    case AcEd.PromptStatus.Keyword:
                    case AcEd.PromptStatus.None:
                        OnPointAcquired(SamplingAcquisition);
                        if (SamplingAcquisition.BreakSampling)
                        {
                            RetVal = SamplingAcquisition.SamplerStatus; break;
                        }
                        goto default;
                    case AcEd.PromptStatus.Other:
                        // Other status only refreshes the dimensions and reports OK without
                        // moving.
                        UpdateDimensions();
                        RetVal = AcEd.SamplerStatus.OK;
                        break;
                    case AcEd.PromptStatus.Cancel:
                    case AcEd.PromptStatus.Error:
                    case AcEd.PromptStatus.Modeless:
                        // Cancel, Error and Modeless all end the drag as cancelled.
                        RetVal = AcEd.SamplerStatus.Cancel;
                        break;
                    default:
                        // InterpretCursorMovement assigns CurrentLocation, which triggers the
                        // increment transform before the dimensions are refreshed. An unchanged
                        // point returns NoChange, so AutoCAD skips redrawing.
                        if (CursorHasMoved)
                        {
                            InterpretCursorMovement();

                            UpdateDimensions();

                            RetVal = AcEd.SamplerStatus.OK;
                        }
                        else
                        {
                            RetVal = AcEd.SamplerStatus.NoChange;
                        }
                        break;
                }
            }
            catch
            {
                // Any exception while sampling ends the drag as cancelled instead of propagating
                // out of AutoCAD's jig loop.
                return AcEd.SamplerStatus.Cancel;
            }
            return RetVal;
        }

        protected sealed override AcDb.DynamicDimensionDataCollection GetDynamicDimensionData(double dimScale)
        {
            // The same collection is returned whatever dimScale is passed.
            return DimensionDatas;
        }

        protected override void OnDimensionValueChanged(DynamicDimensionChangedEventArgs e)
        {
            // A typed dimension value only refreshes dimension geometry here; derived classes move
            // the point first.
            UpdateDimensions();
        }

        protected override bool WorldDraw(AcGi.WorldDraw drawer)
        {
            if (JiggedEntity != null)
            {
                JiggedEntity.Draw((ArxGeometry)drawer.Geometry);
            }
            return true;
        }

        protected override void ViewportDraw(AcGi.ViewportDraw drawer)
        {
            if (JiggedEntity != null)
            {
                JiggedEntity.Draw((ArxGeometry)drawer.Geometry);
            }
            base.ViewportDraw(drawer);
        }

        public virtual void Dispose()
        {
            // Each dimension entity is disposed along with its wrapper data, then the collection
            // itself.
            if (DimensionDatas != null)
            {
                foreach (AcDb.DynamicDimensionData dimensionData in DimensionDatas)
                {
                    dimensionData.Dimension.Dispose();
                    dimensionData.Dispose();
                }
                DimensionDatas.Dispose();
            }
        }

#region 以下的方法给特定的算法类来实现

        protected virtual GePoint3d InterpretRawAcquiredPoint(GePoint3d rawRequiredPoint)
        {
            return rawRequiredPoint;
        }

        protected virtual bool CursorHasMoved
        {
            get
            {
                // Exact inequality; the CurrentLocation setter still ignores changes within
                // tolerance.
                return SamplingAcquisition.Value != CurrentLocation;
            }
        }

        protected virtual void InterpretCursorMovement()
        {
            CurrentLocation = SamplingAcquisition.Value;
        }

        protected virtual GeTransformation3d UpdateTransformationOnCurrentLocationChanged()
        {
            // The identity default means the base jig never moves JiggedEntity.
            return GeTransformation3d.Identity;
        }

        protected virtual void TransformOnCurrentLocationChanged(GeTransformation3d transformationIncrement)
        {
            if (JiggedEntity != null)
                JiggedEntity.Transform(transformationIncrement);
        }

        protected virtual void UpdateDimensions()
        {
        }

#endregion 以下的方法给特定的算法类来实现

        private void InitializePromptOptions()
        {
            PromptOptions.Message = "\n请指定一个点:";
            PromptOptions.UseBasePoint = true;
            PromptOptions.UserInputControls |= AcEd.UserInputControls.Accept3dCoordinates;
            // Null responses are accepted, so pressing Enter returns PromptStatus.None, which
            // Sampler hands to PointAcquired.
            PromptOptions.UserInputControls |= AcEd.UserInputControls.NullResponseAccepted;
        }

        protected virtual void InitializeCurrentLocation()
        {
            // The origin goes through the same projection and interpretation as cursor points.
            // Fields are written directly, so no increment transform is triggered.
            m_OriginLocation = InterpretRawAcquiredPoint(ProjectPointOnUcsPlane(BasePoint));
            m_CurrentLocation = OriginLocation;
            m_PreviousLocation = CurrentLocation;
        }

        private void OnCurrentLocationChanged()
        {
            // The increment is stored before it is applied, so IncrementTransformation is already
            // current when TransformOnCurrentLocationChanged runs.
            m_IncrementTransformation = UpdateTransformationOnCurrentLocationChanged();
            TransformOnCurrentLocationChanged(m_IncrementTransformation);
        }

        /// <summary>
        /// 返回一点到用户坐标系平面的投影点。
        /// 当观察方向与用户坐标系统的Z轴平行时，就不能投影到XOY平面上，这时，
        ///  投影到用户坐标系统的XZ平面或者是YZ平面上，一定要避免这样的投影。
        /// </summary>
        /// <param name="ptInWcs"></param>
        /// <returns></returns>
        protected GePoint3d ProjectPointOnUcsPlane(GePoint3d ptInWcs)
        {
            GeVector3d vec = ViewDirectionOfCurrentViewport;
            // When the view looks edge-on at the UCS XY plane, projecting along the view cannot
            // reach that plane. The point is instead taken onto the UCS X axis, or onto the Y axis
            // when the view runs along X; for example, a side view along X maps points onto the Y
            // axis.
            if (vec.IsPerpendicularTo(Position.Direction))
            {
                GeLine3d l1 = new GeLine3d(ptInWcs, vec), l2 = null;
                if (vec.IsParallelTo(Position.XDirection))
                {
                    l2 = new GeLine3d(Position.Location, Position.YDirection);
                }
                else
                {
                    l2 = new GeLine3d(Position.Location, Position.XDirection);
                }
                GePoint3d p1 = GePoint3d.Origin, p2 = GePoint3d.Origin;
                l1.OrthogonalProjectedIntersectWith(l2, ref p1, ref p2);
                // p2 is the point OrthogonalProjectedIntersectWith reports on the UCS axis l2.
                return p2;
            }

            // Otherwise the point is projected along the view direction onto the Position plane,
            // and the first result is used.
            return new GePlane(Position).GetProjection(ptInWcs, vec)[0];
        }

        /// <summary>
        /// 通过JIG的用户坐标系统。可以在变换以前的情况下指定一个实体（会被复制）
        /// </summary>
        public virtual GeGeneralCoordinateSystem3d Position
        {
            get
            {
                return m_Position;
            }
            set
            {
                if (JiggedEntity != null)
                {
                    // Composes the transformation built from the old Position with the one built
                    // from the new value, so JiggedEntity is carried along before m_Position
                    // changes.
                    GeTransformation3d transformation = GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, Position);
                    transformation.PreMultiply(GeTransformation3d.Transformation(value, GeGeneralCoordinateSystem3d.WCS));
                    JiggedEntity.Transform(transformation);
                }
                m_Position = value;
                // Updates the rubber-band base point and restarts origin, current and previous
                // locations at the new frame.
                PromptOptions.BasePoint = TranslatorForAcad.ToPoint3d(BasePoint);
                InitializeCurrentLocation();
            }
        }

        public GeTransformation3d ResultTransformation
        {
            get
            {
                return Transformation;
            }
        }

        public GeTransformation3d IncrementTransformation
        {
            get
            {
                return m_IncrementTransformation;
            }
        }

        /// <summary>
        /// 在给定的用户坐标系统下的坐标值。
        /// </summary>
        public GePoint3d BasePoint
        {
            get
            {
                return Position.Location;
            }
        }

        /// <summary>
        /// 拖动原点坐标
        /// </summary>
        public GePoint3d OriginLocation
        {
            get
            {
                return m_OriginLocation;
            }
        }

        /// <summary>
        /// 当前拖动位置
        /// </summary>
        public GePoint3d CurrentLocation
        {
            get
            {
                return m_CurrentLocation;
            }
            set
            {
                // Changes within tolerance are ignored, avoiding a redundant transform step.
                if (m_CurrentLocation.IsEqualTo(value)) return;
                m_CurrentLocation = value;
                OnCurrentLocationChanged();
            }
        }

        /// <summary>
        /// 先前拖动位置
        /// </summary>
        public GePoint3d PreviousLocation
        {
            get
            {
                return m_PreviousLocation;
            }
        }

        protected GeTransformation3d Wcs2UcsTransformation
        {
            get
            {
                return GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, Position);
            }
        }

        private GeVector3d ViewDirectionOfCurrentViewport
        {
            get
            {
                // The current viewport's view direction is converted from UCS to WCS for the
                // projections above.
                return ArxEdUtil.Ucs2Wcs(ArxEdUtil.GetViewDirectionForCurrentViewport());
            }
        }

        public AcEd.JigPromptPointOptions PromptOptions
        {
            get
            {
                return m_PromptOptions;
            }
        }

        public event PointAcquiredEventHandler PointAcquired
        {
            add { EventSet.AddHandler(PointAcquiredEventKey, value); }
            remove { EventSet.RemoveHandler(PointAcquiredEventKey, value); }
        }
        /// <summary>
        /// A single static key identifies this event in EventSet.
        /// </summary>
        static readonly object PointAcquiredEventKey = new object();

        private void OnPointAcquired(PointAcquiredEventArgs e)
        {
            if (EventSet[PointAcquiredEventKey] != null)
            {
                this.EventSet.Fire(PointAcquiredEventKey, this, e);
            }
            else
            {
                // With no handler attached, Enter or a keyword ends sampling with whatever
                // SamplerStatus the arguments hold.
                e.BreakSampling = true;
            }
        }
    }
}
