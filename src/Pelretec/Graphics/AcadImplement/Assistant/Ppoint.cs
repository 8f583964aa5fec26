/*
 * Draws a marked point: the axis and arrow of a linear move handle, a small cross of two lines at
 * Position, and an optional text label, all gathered into one smart block reference. The base is
 * built on the world Z axis, and the filled block is then transformed into the frame of the given
 * axis, so every piece is laid out in world terms first. After construction, Items, Color and the
 * entity operations other than UpdateRepresentationOnDataChanged act on the block reference only.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
	public class Ppoint : LinearMovementHandle
	{
		private CfLine StarX;
		private CfLine StarY;
		private CfSmartBlockReference SBRef;
		private GeAxis3d BasePos;
		private string Number;

		/// <summary>
		/// The base gets the world Z axis; the requested axis is kept in BasePos and used only to
		/// place the block and to clone.
		/// </summary>
		public Ppoint(GeAxis3d pos, double handSize, string number) : base(GeAxis3d.OZ, handSize)
		{
			BasePos = pos;
			Number = number;
			SBRef = new CfSmartBlockReference(GeGeneralCoordinateSystem3d.WCS);
			// A null or empty number adds no label.
			if (number != null && number != String.Empty)
			{
				CfText t = new CfText();
				t.TextString = number;

				// The label is scaled about the origin to handSize, then offset 0.5*Size along Z
				// and a fixed 2 units back along X; with Size 10 its start is (-2, 0, 5).
				double dHeight = handSize;
				t.Transform(GeTransformation3d.Scaling(GePoint3d.Origin, dHeight));
				GePoint3d nStart = GePoint3d.Origin + (0.5 * Size * GeDirection3d.DZ) - (2 * GeDirection3d.DX);
				t.Transform(GeTransformation3d.Transformation(new GeGeneralCoordinateSystem3d(nStart, -GeDirection3d.DY, GeDirection3d.DZ), GeGeneralCoordinateSystem3d.WCS));
				SBRef.AddEntities(t);
			}
			// StarX and StarY come from the CreateRepresentation override; all pieces enter the
			// block in world placement and the next transform moves them together.
			SBRef.AddEntities(Axis, Arrow, StarX, StarY);
			SBRef.Transform(GeTransformation3d.Transformation(new GeGeneralCoordinateSystem3d(pos), GeGeneralCoordinateSystem3d.WCS));
		}

		protected override void CreateRepresentation()
		{
			base.CreateRepresentation();
			StarX = new CfLine(StartPointOfStarX, EndPointOfStarX);
			StarY = new CfLine(StartPointOfStarY, EndPointOfStarY);
		}

		public override object Clone()
		{
			// Clone starts again from BasePos, so transforms applied to this point since
			// construction are not carried over.
			return new Ppoint(BasePos, this.Size, Number);
		}

		public override IList<IGrEntity> Items
		{
			get 
			{
				IList<IGrEntity> l = new List<IGrEntity>();
				// Only the block is exposed; the pieces inside it are not listed separately.
				l.Add(SBRef);
				return l;
			}
		}

		#region IGrEntity 成員

		public override void Dispose()
		{
			SBRef.Dispose();
		}

		public override void Delete()
		{
			SBRef.Delete();
		}

		public override void Transform(GeTransformation3d trsf)
		{
			SBRef.Transform(trsf);
		}

		public override IObjectId AddToBlock(IObjectId blk)
		{
			SBRef.AddToBlock(blk);
			return null;
		}

		public override IObjectId AddToModelSpace()
		{
			// Unlike AddToBlock, the block's id is returned to the caller.
			return SBRef.AddToModelSpace();
		}

		#endregion

		public override void UpdateRepresentationOnDataChanged()
		{
			base.UpdateRepresentationOnDataChanged();
			StarX.StartPoint = StartPointOfStarX;
			StarX.EndPoint = EndPointOfStarX;
			StarY.StartPoint = StartPointOfStarY;
			StarY.EndPoint = EndPointOfStarY;
		}

		public override void Draw(Pelretec.Graphics.Interface.GraphicsInterface.IGeometry drawer)
		{
			SBRef.Draw(drawer);
		}

		public override Color Color
		{
			get
			{
				return SBRef.Color;
			}
			set
			{
				SBRef.Color = value;
			}
		}

		/// <summary>
		/// Each cross arm spans StarSize centred on Location; with StarSize 0.5 the X arm runs from
		/// Location - 0.25*XDirection to Location + 0.25*XDirection.
		/// </summary>
		private double StarSize
		{
			get
			{
				return ArrowRadius;
			}
		}

		private GePoint3d StartPointOfStarX
		{
			get
			{
				GeGeneralCoordinateSystem3d p = Position;
				return  p.Location - 0.5 * StarSize * Position.XDirection;
			}
		}

		private GePoint3d EndPointOfStarX
		{
			get
			{
				GeGeneralCoordinateSystem3d p = Position;
				return p.Location + 0.5 * StarSize * Position.XDirection;
			}
		}

		private GePoint3d StartPointOfStarY
		{
			get
			{
				GeGeneralCoordinateSystem3d p = Position;
				return p.Location - 0.5 * StarSize * Position.YDirection;
			}
		}

		private GePoint3d EndPointOfStarY
		{
			get
			{
				GeGeneralCoordinateSystem3d p = Position;
				return p.Location + 0.5 * StarSize * Position.YDirection;
			}
		}
	}
}
