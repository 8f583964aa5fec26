/*
 * Planar handle objects keep a local coordinate system that moves with every transformation
 * applied to them. LinearMovementHandle draws that system's axis as a line of length Size, capped
 * by a cone. Transform moves the stored system and both parts together.
 * UpdateRepresentationOnDataChanged rebuilds the line and cone from the current Position and Size.
 */
using System.Collections.Generic;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
	public abstract class GraphicObject : GrEntityCollection
	{
		protected GraphicObject()
		{
		}
	}

	public abstract class PlanarGraphicObject : GraphicObject
	{
		private GeGeneralCoordinateSystem3d m_Position;

		protected PlanarGraphicObject()
		{
			// With no position given, the object starts on the world coordinate system.
			m_Position = GeGeneralCoordinateSystem3d.WCS;
		}

		protected PlanarGraphicObject(GeGeneralCoordinateSystem3d pos)
		{
			m_Position = pos;
		}

		public override void Transform(GeTransformation3d trsf)
		{
			m_Position.Transform(trsf);
		}

		public GeGeneralCoordinateSystem3d Position
		{
			get
			{
				return m_Position;
			}
			set
			{
				// The new position is reached by composing two coordinate-system transformations,
				// one from the current Position and one from the new value. The result is applied
				// through the overridable Transform rather than by assigning m_Position, so
				// geometry held by a subclass moves with it.
				GeTransformation3d trsf = GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS,Position);
				trsf.PreMultiply(GeTransformation3d.Transformation(value, GeGeneralCoordinateSystem3d.WCS));
				Transform(trsf);
			}
		}
	}

	public class LinearMovementHandle : PlanarGraphicObject
	{
		public double Size;
		protected CfLine Axis;
		protected CfCone Arrow;

		public LinearMovementHandle(GeAxis3d pos, double handSize)
			: base(new GeGeneralCoordinateSystem3d(pos))
		{
			Size = handSize;
			// Size must be set before this call, because the line length and the cone dimensions
			// are derived from it.
			CreateRepresentation();
		}

		protected virtual void CreateRepresentation()
		{
			GeAxis3d posAxis = this.Position.Axis;
			Axis = new CfLine(posAxis.Location, posAxis.Direction * Size);
			GeAxis3d arrowAxis = new GeAxis3d(posAxis.Location + posAxis.Direction * Size, posAxis.Direction);
			Arrow = new CfCone(arrowAxis, ArrowRadius, ArrowHeight);
			Arrow.UpdateRepresentationOnDataChanged();
		}

		public override object Clone()
		{
			// The clone is rebuilt from the axis and Size, so it gets its own line and cone.
			return new LinearMovementHandle(this.Position.Axis, Size);
		}

		public override IList<IGrEntity> Items
		{
			get
			{
				// A new list is built on each read, so changing it does not change the handle.
				return new List<IGrEntity>() { Axis, Arrow };
			}
		}

		public override void Dispose()
		{
			Axis.Dispose();
			Arrow.Dispose();
		}

		public override void Delete()
		{
			Axis.Delete();
			Arrow.Delete();
		}

		public override void Transform(GeTransformation3d trsf)
		{
			base.Transform(trsf);
			Axis.Transform(trsf);
			Arrow.Transform(trsf);
		}

		public override IObjectId AddToBlock(IObjectId blk)
		{
			Axis.AddToBlock(blk);
			Arrow.AddToBlock(blk);
			// Each part is added to the block on its own, so there is no single id to return.
			return null;
		}

		public override void UpdateRepresentationOnDataChanged()
		{
			GeAxis3d posAxis = this.Position.Axis;

			Axis.StartPoint = posAxis.Location;
			Axis.EndPoint = posAxis.Location + posAxis.Direction * Size;

			GeAxis3d arrowAxis = new GeAxis3d(posAxis.Location + posAxis.Direction * Size, posAxis.Direction);
			Arrow.Axis = arrowAxis;
			Arrow.Radius = ArrowRadius;
			Arrow.Height = ArrowHeight;
			Arrow.UpdateRepresentationOnDataChanged();
		}

		public override void Draw(Graphics.Interface.GraphicsInterface.IGeometry drawer)
		{
			Axis.Draw(drawer);
			Arrow.Draw(drawer);
		}

		protected double ArrowRadius
		{
			get
			{
				// The arrow scales with Size. For Size 20 the cone radius is 1, and ArrowHeight
				// gives a height of 3.
				return Size / 20;
			}
		}

		private double ArrowHeight
		{
			get
			{
				return ArrowRadius * 3;
			}
		}
	}
}
