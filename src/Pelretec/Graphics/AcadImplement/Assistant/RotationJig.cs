/*
 * Drives an interactive rotation about Position.Axis. The angle runs from Position.XDirection to
 * the direction toward CurrentLocation, and Transformation is replaced by that rotation each time
 * the point changes. Each update returns the increment from the old rotation to the new one.
 * RotationHandleDragger applies that increment to its database handle, so the handle turns with
 * the jig. One angular dimension, drawn on a ray of length Radius, shows the angle and accepts a
 * typed value.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Pelretec.Graphics.AcadImplement.GraphicsInterface;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
	/// <summary>
	/// 3D运动模拟器（平面操作）.
	/// </summary>
	public class RotationJig : TransformationJig
	{
		/// <summary>
		/// 箭头长度.
		/// </summary>
		protected double Radius;
		/// <summary>
		/// 使用4D用户坐标系和箭头长度构造运动模拟器.
		/// </summary>
		/// <param name="hucs">4D坐标系.</param>
		/// <param name="radius">半径.</param>
		/// <remarks>
		/// <paramref name="hucs"/>的缩放量大于0，小于1表示缩小，大于1表示扩大，所有变换矩阵均可定义缩放。
		/// </remarks>
		public RotationJig(GeGeneralCoordinateSystem3d hucs, double radius)
			: base(hucs)
		{
			this.Radius = radius;
			Point3AngularDimension dimAngle = new Point3AngularDimension();
			dimAngle.SetDatabaseDefaults();
			base.DimensionDatas.Add(new DynamicDimensionData(dimAngle, true) { Focal = true });
		}
		/// <summary>
		/// 标注数据值发生变化时的响应函数.
		/// </summary>
		/// <param name="e">标注数据变换事件消息.</param>
		protected override void OnDimensionValueChanged(DynamicDimensionChangedEventArgs e)
		{
			// A typed angle keeps the point's distance from the UCS origin and swings it to that
			// angle from the UCS X axis about the UCS Z axis. For example, a point 5 units out
			// with a value of π/2 lands at (0,5,0) in the UCS before being mapped back to WCS.
			GeTransformation3d trans = base.Wcs2UcsTransformation;
			GePoint3d pcs = this.CurrentLocation.Transformed(trans);
			GeVector3d urel = pcs.ToVector();
			GeVector3d uz = GeVector3d.XAxis;
			if (e.Index == 0)
			{
				GeVector3d urelNew = uz.Rotated(GeAxis3d.OZ, e.Value).Direction * urel.Magnitude;
				this.CurrentLocation = urelNew.ToPoint().Transformed(trans.Inverted());
			}
			base.OnDimensionValueChanged(e);
		}
		/// <summary>
		/// 当光标位置或操作点位置发生变化时，更新变换矩阵.
		/// </summary>
		/// <returns>当前变换单元和上一次变换单元的乘积.</returns>
		protected override GeTransformation3d UpdateTransformationOnCurrentLocationChanged()
		{
			// oldT is taken before Transformation is replaced, so the product returned is the
			// increment. For example, a 30° rotation before and 75° now give a 45° turn.
			GeTransformation3d oldT = this.Transformation.Inverted();
			GeVector3d direction = this.CurrentLocation - this.Position.Location;
			// When CurrentLocation coincides with BasePoint, no angle is computed and the rotation
			// resets to identity.
			if (this.CurrentLocation.IsEqualTo(this.BasePoint))
			{
				this.Transformation = GeTransformation3d.Identity;
			}
			else
			{
				this.Transformation = GeTransformation3d.Rotation(this.Position.Axis, this.Position.XDirection.AngleWithRefTo(direction.Direction, this.Position.Direction));
			}
			return this.Transformation * oldT;
		}
		/// <summary>
		/// The dimension is centred at BasePoint. Its first ray passes through the point Radius
		/// along XDirection from Position.Location, and its second through that point turned by
		/// Transformation. The arc is placed on the first ray's point.
		/// </summary>
		protected override void UpdateDimensions()
		{
			Point3AngularDimension dimAD = (Point3AngularDimension)this.DimensionDatas[0].Dimension;
			dimAD.Normal = TranslatorForAcad.ToVector3d(this.Position.Direction);
			dimAD.Elevation = -new GePlane(this.Position).SignedDistanceTo(GePoint3d.Origin);
			dimAD.CenterPoint = TranslatorForAcad.ToPoint3d(this.BasePoint);
			GePoint3d d = this.Position.Location + this.Position.XDirection * this.Radius;
			dimAD.XLine1Point = TranslatorForAcad.ToPoint3d(d);
			dimAD.XLine2Point = TranslatorForAcad.ToPoint3d(d.Transformed(this.Transformation));
			dimAD.ArcPoint = dimAD.XLine1Point;
		}
	}
	/// <summary>
	/// 3D运动模拟器（平面操作）.
	/// </summary>
	public class RotationHandleDragger : RotationJig
	{
		/// <summary>
		/// 在拖动过程中占位的句柄.
		/// </summary>
		private RotationHandle DraggingHandle;
		/// <summary>
		/// 使用4D用户坐标系和箭头长度构造运动模拟器.
		/// </summary>
		/// <param name="hucs">4D坐标系.</param>
		/// <param name="handSize">箭头长度.</param>
		/// <remarks>
		/// <paramref name="hucs"/>的缩放量大于0，小于1表示缩小，大于1表示扩大，所有变换矩阵均可定义缩放。
		/// </remarks>
		public RotationHandleDragger(GeGeneralCoordinateSystem3d hucs, double handSize)
			: base(hucs, handSize)
		{
			// 当前坐标系在这之前并没有被设置，为了保证一致性，需要设置一遍.
			this.DraggingHandle = new RotationHandle(hucs, handSize);
			this.DraggingHandle.AddToBlock(CfDatabase.CurrentDatabase.CurrentSpaceId);
		}
		/// <summary>
		/// 执行拖动.
		/// </summary>
		/// <returns>拖动结果返回值.</returns>
		public override PromptResult Drag()
		{
			this.BeforeDrag();
			// Only one Drag call is made, so a PromptStatus.Other result goes straight back to the
			// caller, unlike the looping planar dragger.
			PromptResult dret = Application.DocumentManager.MdiActiveDocument.Editor.Drag(this);
			this.AfterDrag();
			return dret;
		}
		#region DynamicDragging
		/// <summary>
		/// 响应变换单元变化时对数据模型所作的同步操作.
		/// </summary>
		/// <param name="transformationIncrement">相对上次被更新时的变换单元增量.</param>
		/// <seealso cref="TransformationJig.NotifyListeners(GeTransformation3d)"/>
		protected override void TransformOnCurrentLocationChanged(GeTransformation3d transformationIncrement)
		{
			// Every increment also goes to the handle, so its applied increments add up to the
			// jig's current rotation.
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
			// The handle is deleted from the database and the field is nulled, so a repeated
			// Dispose skips it.
			if (this.DraggingHandle != null)
			{
				this.DraggingHandle.Delete();
				this.DraggingHandle = null;
			}
			base.Dispose();
		}
		#endregion
		/// <summary>
		/// 同时设置当前模拟器和手柄的位置.
		/// </summary>
		public override GeGeneralCoordinateSystem3d Position
		{
			// The handle's Position is updated only once it has been assigned.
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
