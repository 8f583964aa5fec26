/*
 * Drives an interactive move within a plane. PlanarMovementJig turns cursor samples, or values
 * typed into four dynamic dimensions, into a new CurrentLocation.
 * UpdateTransformationOnCurrentLocationChanged then rebuilds a pure translation from
 * OriginLocation to that point. Both input paths pass an offset to DimInputStrategy and read back
 * its ResultOffset, so that strategy is the state they share. LastDimInput, set on each typed
 * value, decides which dimension gets focus when UpdateDimensions refreshes them.
 * PlanarMovementHandleDragger adds a database handle that receives each transformation increment,
 * is drawn with the jig, and is deleted on Dispose.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.AcadImplement.GraphicsInterface;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
	/// <summary>
	/// 3D运动模拟器（平面操作）.
	/// </summary>
	public class PlanarMovementJig : TransformationJig
	{
		/// <summary>
		/// 标注输入处理策略.
		/// </summary>
		private DimensionInputStrategyForPlanarMovement DimInputStrategy = null;
		/// <summary>
		/// 上一个激活的标注编号.
		/// </summary>
		private LastDimensionInputStatus LastDimInput = LastDimensionInputStatus.None;
		/// <summary>
		/// 箭头大小.
		/// </summary>
		protected double HandSize;
		/// <summary>
		/// 使用4D用户坐标系和箭头长度构造运动模拟器.
		/// </summary>
		/// <param name="hucs">当前用户坐标系.</param>
		/// <param name="handSize">箭头长度.</param>
		/// <remarks>
		/// <paramref name="hucs"/>的缩放量大于0，小于1表示缩小，大于1表示扩大，所有变换矩阵均可定义缩放。
		/// </remarks>
		public PlanarMovementJig(GeGeneralCoordinateSystem3d hucs, double handSize): base(hucs)
		{
			this.HandSize = handSize;
			this.DimInputStrategy = new DefaultDimensionInputStrategyForPlanarMovement();
			// The order of these four additions fixes their indices: 0 X, 1 Y, 2 radius, 3 angle.
			// Both the switch in OnDimensionValueChanged and the casts in UpdateDimensions depend
			// on that order.
			AlignedDimension dimX = new AlignedDimension();
			dimX.SetDatabaseDefaults();
			// HideIfValueIsZero = false keeps each dimension visible even at zero offset. Focus
			// set here is only the starting state, because UpdateDimensions reassigns it on every
			// refresh.
			base.DimensionDatas.Add(new DynamicDimensionData(dimX, true) { Focal = true, HideIfValueIsZero = false });
			AlignedDimension dimY = new AlignedDimension();
			dimY.SetDatabaseDefaults();
			base.DimensionDatas.Add(new DynamicDimensionData(dimY, true) { Focal = false, HideIfValueIsZero = false });
			AlignedDimension dimRadius = new AlignedDimension();
			dimRadius.SetDatabaseDefaults();
			base.DimensionDatas.Add(new DynamicDimensionData(dimRadius, true) { Focal = false, HideIfValueIsZero = false });
			Point3AngularDimension dimAngle = new Point3AngularDimension();
			dimAngle.SetDatabaseDefaults();
			base.DimensionDatas.Add(new DynamicDimensionData(dimAngle, true) { Focal = false, HideIfValueIsZero = false });
		}
		/// <summary>
		/// 标注数据值发生变化时的响应函数.
		/// </summary>
		/// <param name="e">标注数据变换事件消息.</param>
		protected override void OnDimensionValueChanged(DynamicDimensionChangedEventArgs e)
		{
			// The current and origin points are both taken into the frame given by this
			// transformation, and the result is mapped back out through its inverse. The strategy
			// therefore receives and returns offsets in the same frame.
			GeTransformation3d from2ToWorldMatrix = GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, this.Position);
			GePoint3d center = this.CurrentLocation.Transformed(from2ToWorldMatrix);
			GePoint3d locationVcs = this.OriginLocation.Transformed(from2ToWorldMatrix);
			GeVector3d q = center - locationVcs;
			// Each case passes the typed value together with the current offset q. An index
			// outside 0..3 leaves the strategy untouched, but its ResultOffset is still reapplied
			// below.
			switch (e.Index)
			{
				case 0:
					this.DimInputStrategy.OnUserInputX(e.Value, q);
					this.LastDimInput = LastDimensionInputStatus.X;
					break;
				case 1:
					this.DimInputStrategy.OnUserInputY(e.Value, q);
					this.LastDimInput = LastDimensionInputStatus.Y;
					break;
				case 2:
					this.DimInputStrategy.OnUserInputPolarRadius(e.Value, q);
					this.LastDimInput = LastDimensionInputStatus.PolarRadius;
					break;
				case 3:
					this.DimInputStrategy.OnUserInputPolarAngle(e.Value, q);
					this.LastDimInput = LastDimensionInputStatus.PolarAngle;
					break;
			}
			center = locationVcs + this.DimInputStrategy.ResultOffset;
			this.CurrentLocation = center.Transformed(from2ToWorldMatrix.Inverted());
			base.OnDimensionValueChanged(e);
		}
		/// <summary>
		/// 处理光标移动消息.
		/// </summary>
		/// <seealso cref="TransformationJig.UpdateTransformationOnCurrentLocationChanged()"/>
		protected override void InterpretCursorMovement()
		{
			GeTransformation3d trans = base.Wcs2UcsTransformation;
			GePoint3d acquired = this.SamplingAcquisition.Value.Transformed(trans);
			GePoint3d locationVcs = this.OriginLocation.Transformed(trans);
			this.DimInputStrategy.OnAcquireOffset(acquired - locationVcs);
			this.CurrentLocation = (locationVcs + this.DimInputStrategy.ResultOffset).Transformed(trans.Inverted());
		}
		/// <summary>
		/// 当前操作点发生改变时，更新变换矩阵.
		/// </summary>
		/// <returns>当前变换单元和上一次变换单元的乘积.</returns>
		protected override GeTransformation3d UpdateTransformationOnCurrentLocationChanged()
		{
			// T_n_inv must be read before Transformation is overwritten, so that the method
			// returns the increment. For example, a previous offset (2,0,0) and a new offset
			// (5,1,0) give Translation(5,1,0) * Translation(-2,0,0) = Translation(3,1,0).
			GeTransformation3d T_n_inv = this.Transformation.Inverted();
			GeVector3d offset = this.CurrentLocation - this.OriginLocation;
			this.Transformation = GeTransformation3d.Translation(offset);
			return this.Transformation * T_n_inv;
		}
		/// <summary>
		/// 更新维度标注.
		/// </summary>
		protected override void UpdateDimensions()
		{
			Vector3d normal = TranslatorForAcad.ToVector3d(this.Position.Direction);
			// Elevation is the sign-flipped signed distance from the world origin to the plane of
			// Position.
			double elevation = -new GePlane(this.Position).SignedDistanceTo(GePoint3d.Origin);
			Point3d originPt = TranslatorForAcad.ToPoint3d(this.BasePoint);
			GePoint3d currentPt = this.BasePoint.Transformed(this.Transformation);
			Point3d currentPt_ = TranslatorForAcad.ToPoint3d(currentPt);
			GeVector3d relatedCurrentPt = currentPt - this.BasePoint;
			// aLPt is BasePoint plus the component of the displacement along XDirection, which is
			// the corner joining the X leg and the Y leg. aRPt is a fixed point HandSize along
			// XDirection and serves as the angle's first ray.
			Point3d aLPt = TranslatorForAcad.ToPoint3d(this.BasePoint + relatedCurrentPt.Dot(this.Position.XDirection) * this.Position.XDirection);
			Point3d aRPt = TranslatorForAcad.ToPoint3d(this.BasePoint + (this.Position.XDirection) * this.HandSize);
			// The dimensions are laid out as follows: 0 spans BasePoint to aLPt (the X leg), 1
			// spans the current point to aLPt (the Y leg), 2 spans BasePoint to the current point
			// (the radius), and 3 is the angle at BasePoint from aRPt to the current point.
			AlignedDimension dimAlignedAD = (AlignedDimension)this.DimensionDatas[0].Dimension;
			dimAlignedAD.Normal = normal;
			dimAlignedAD.Elevation = elevation;
			dimAlignedAD.DimLinePoint = originPt;
			dimAlignedAD.XLine1Point = originPt;
			dimAlignedAD.XLine2Point = aLPt;
			AlignedDimension dimAlignedDA = (AlignedDimension)this.DimensionDatas[1].Dimension;
			dimAlignedDA.Normal = normal;
			dimAlignedDA.Elevation = elevation;
			dimAlignedDA.DimLinePoint = currentPt_;
			dimAlignedDA.XLine1Point = currentPt_;
			dimAlignedDA.XLine2Point = aLPt;
			AlignedDimension dimAlignedOA = (AlignedDimension)this.DimensionDatas[2].Dimension;
			dimAlignedOA.Normal = normal;
			dimAlignedOA.Elevation = elevation;
			dimAlignedOA.DimLinePoint = originPt;
			dimAlignedOA.XLine1Point = originPt;
			dimAlignedOA.XLine2Point = currentPt_;
			Point3AngularDimension dimAngularAOA = (Point3AngularDimension)this.DimensionDatas[3].Dimension;
			dimAngularAOA.Normal = normal;
			dimAngularAOA.Elevation = elevation;
			dimAngularAOA.CenterPoint = originPt;
			dimAngularAOA.XLine1Point = aRPt;
			dimAngularAOA.XLine2Point = currentPt_;
			dimAngularAOA.ArcPoint = dimAngularAOA.XLine2Point;
			DynamicDimensionData xdd = this.DimensionDatas[0];
			DynamicDimensionData ydd = this.DimensionDatas[1];
			DynamicDimensionData rdd = this.DimensionDatas[2];
			DynamicDimensionData add = this.DimensionDatas[3];
			// All four are cleared and then exactly one is focused. After a typed X the Y
			// dimension takes focus, and after a typed Y the X one does. A typed radius or angle
			// keeps its own focus, and with no typed input X is focused.
			xdd.Focal = false;
			ydd.Focal = false;
			rdd.Focal = false;
			add.Focal = false;
			if (this.LastDimInput == LastDimensionInputStatus.X)
			{
				ydd.Focal = true;
				return;
			}
			if (this.LastDimInput == LastDimensionInputStatus.Y)
			{
				xdd.Focal = true;
				return;
			}
			if (this.LastDimInput == LastDimensionInputStatus.PolarRadius)
			{
				rdd.Focal = true;
				return;
			}
			if (this.LastDimInput == LastDimensionInputStatus.PolarAngle)
			{
				add.Focal = true;
				return;
			}
			xdd.Focal = true;
		}
		/// <summary>
		/// 最近输入的标注维度类型枚举.
		/// </summary>
		public enum LastDimensionInputStatus
		{
			None,
			X,
			Y,
			PolarRadius,
			PolarAngle
		}
		/// <summary>
		/// Gives the offset of CurrentLocation from OriginLocation in UCS components, dropping Z.
		/// </summary>
		void GetCurrentCartesianOffsetInUcs(out double x, out double y)
		{
			GeVector3d offsetInUcs = this.CurrentLocation - this.OriginLocation;
			offsetInUcs.Transform(this.Wcs2UcsTransformation);
			x = offsetInUcs.X;
			y = offsetInUcs.Y;
		}

		/// <summary>
		/// r is the full length of the UCS offset. A length up to 1E-10 has no usable direction, so
		/// it returns r = 0 and theta = 0.
		/// </summary>
		void GetCurrentPolarOffsetInUcs(out double r, out double theta)
		{
			GeVector3d offsetInUcs = this.CurrentLocation - this.OriginLocation;
			offsetInUcs.Transform(this.Wcs2UcsTransformation);
			r = offsetInUcs.Magnitude;
			if (r <= 1E-10)
			{
				r = 0;
				theta = 0;
				return;
			}
			// Asin gives a value in [-π/2, π/2], and the branches move theta into [0, 2π). With
			// zero Z, x = -1 and y = -1 give asin = -π/4 and then π + π/4 = 5π/4. With x = 1 and y
			// = -1 the result is -π/4 + 2π = 7π/4.
			theta = Math.Asin(offsetInUcs.Y / r);
			if (offsetInUcs.X < 0)
			{
				theta = Math.PI - theta;
			}
			else if (offsetInUcs.Y < 0)
			{
				theta = theta + 2 * Math.PI;
			}
		}
	}
	/// <summary>
	/// 3D运动模拟器（平面操作）.
	/// </summary>
	public class PlanarMovementHandleDragger : PlanarMovementJig
	{
		/// <summary>
		/// 在拖动过程中占位的句柄.
		/// </summary>
		private PlanarMovementHandle DraggingHandle;
		/// <summary>
		/// 使用4D用户坐标系和箭头长度构造运动模拟器.
		/// </summary>
		/// <param name="hucs">当前用户坐标系.</param>
		/// <param name="handSize">箭头长度.</param>
		/// <remarks>
		/// <paramref name="hucs"/>的缩放量大于0，小于1表示缩小，大于1表示扩大，所有变换矩阵均可定义缩放。
		/// </remarks>
		public PlanarMovementHandleDragger(GeGeneralCoordinateSystem3d hucs, double handSize)
			: base(hucs, handSize)
		{
			// 当前坐标系在这之前并没有被设置，为了保证一致性，需要设置一遍.
			this.DraggingHandle = new PlanarMovementHandle(hucs, handSize);
			// The handle becomes an entity in the current space until Dispose deletes it.
			this.DraggingHandle.AddToBlock(CfDatabase.CurrentDatabase.CurrentSpaceId);
		}
		/// <summary>
		/// 执行拖动.
		/// </summary>
		/// <returns>拖动结果返回值.</returns>
		public override PromptResult Drag()
		{
			this.BeforeDrag();
			PromptResult dret = Application.DocumentManager.MdiActiveDocument.Editor.Drag(this);
			// Each drag that ends with PromptStatus.Other is restarted, so only another status
			// reaches AfterDrag and is returned.
			while (dret.Status == PromptStatus.Other)
			{
				dret = Application.DocumentManager.MdiActiveDocument.Editor.Drag(this);
			}
			this.AfterDrag();
			return dret;
		}
		/// <summary>
		/// 响应变换单元变化时对数据模型所作的同步操作.
		/// </summary>
		/// <param name="transformationIncrement">相对上次被更新时的变换单元增量.</param>
		/// <seealso cref="TransformationJig.NotifyListeners(GeTransformation3d)"/>
		protected override void TransformOnCurrentLocationChanged(GeTransformation3d transformationIncrement)
		{
			// The handle receives every increment, so the increments it has applied add up to the
			// jig's current Transformation.
			base.TransformOnCurrentLocationChanged(transformationIncrement);
			if (this.DraggingHandle != null)
			{
				this.DraggingHandle.Transform(transformationIncrement);
			}
		}
		/// <summary>
		/// 重绘当前用户坐标系和箭头.
		/// </summary>
		/// <param name="drawer">3D绘图实体.</param>
		/// <returns><c>true</c>表示继续递归刷新各级子实体，<c>false</c>表示不再继续刷新.</returns>
		protected override bool WorldDraw(WorldDraw drawer)
		{
			base.WorldDraw(drawer);
			if (this.DraggingHandle != null)
			{
				this.DraggingHandle.Draw((ArxGeometry)drawer.Geometry);
			}
			return true;
		}
		/// <summary>
		/// 释放资源.
		/// </summary>
		public override void Dispose()
		{
			// Deleting the handle and then nulling the field makes a second Dispose skip it. The
			// null checks in the other members also stop touching it.
			if (this.DraggingHandle != null)
			{
				this.DraggingHandle.Delete();
				this.DraggingHandle = null;
			}
			base.Dispose();
		}
		/// <summary>
		/// 同时设置当前模拟器和手柄的位置.
		/// </summary>
		public override GeGeneralCoordinateSystem3d Position
		{
			// While DraggingHandle is still null, only the jig's own Position changes.
			set
			{
				base.Position = value;
				if (this.DraggingHandle != null)
				{
					this.DraggingHandle.Position = value;
				}
			}
		}
	}
}
