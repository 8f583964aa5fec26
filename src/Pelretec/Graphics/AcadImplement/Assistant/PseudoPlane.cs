/*
 * Draws a plane marker made of a square frame centred on the coordinate system, with a circle of
 * one quarter of the square's side drawn on the same axis. A single Size value drives both parts:
 * changing it resizes the square's sides and the circle's radius, while Position is only handed to
 * the children at construction and changed through Transform. Drawing, transforms, deletion,
 * disposal and block insertion are passed on to the square and then the circle.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.GraphicsInterface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CadFacade;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
	/// <summary>
	/// 伪平面
	/// </summary>
	public class PseudoPlane : PlanarGraphicObject
	{
		private double	 m_Size;
		private Parallelogram	 m_OuterFrame;
		private CfCircle	 m_InnerFrame;

		public PseudoPlane()
			:base()
		{
			// Setting Inclination right angle makes the frame rectangular. Because m_Size is still
			// zero, the setter's rebuild places every corner at the frame's location.
			m_OuterFrame	= new CentroParallelogram();
			this.m_OuterFrame.Inclination	= 0.5 * Math.PI;
			m_InnerFrame	= new CfCircle();
		}

		public PseudoPlane(GeGeneralCoordinateSystem3d pos, double size)
			:base(pos)
		{
			this.m_Size = size;
			// For example, with size 8 the frame is an 8 × 8 square centred on pos and the circle
			// has radius 2.
			m_OuterFrame	= new CentroParallelogram(pos, this.OuterFrameULength, this.OuterFrameVLength, 0.5 * Math.PI);
			m_InnerFrame	= new CfCircle(pos.Axis, this.InnerFrameRadius);
		}

        #region ICloneable member
		public override object Clone()
		{
			return new PseudoPlane(this.Position, this.Size);
		}
        #endregion

        #region Implementation of IGrObject
		public override IList<IGrEntity> Items
		{
			get
			{
				IList<IGrEntity> items = this.m_OuterFrame.Items;
				// Adding to this list is safe because Parallelogram.Items returns a new list on
				// each call.
				items.Add(m_InnerFrame);
				return items;
			}
		}
        #endregion

        #region Override inherited method for polymorphism
		public override void Dispose()
		{
			this.m_OuterFrame.Dispose();
			this.m_InnerFrame.Dispose();
		}

		public override void Delete()
		{
			this.m_OuterFrame.Delete();
			this.m_InnerFrame.Delete();
		}

		public override void Transform(GeTransformation3d trsf)
		{
			base.Transform(trsf);
			this.m_OuterFrame.Transform(trsf);
			this.m_InnerFrame.Transform(trsf);
		}

		public override void Draw(IGeometry drawer)
		{
			this.m_OuterFrame.Draw(drawer);
			this.m_InnerFrame.Draw(drawer);
		}

		public override void UpdateRepresentationOnDataChanged()
		{
			// Each length setter rebuilds the frame on its own, so the frame is rebuilt twice
			// here. Its position and inclination are not touched.
			this.m_OuterFrame.ULength = this.OuterFrameULength;
			this.m_OuterFrame.VLength = this.OuterFrameVLength;
			this.m_InnerFrame.Radius = this.InnerFrameRadius;
		}

		public override IObjectId AddToBlock(IObjectId blkId)
		{
			// The frame adds its four edges itself, and then the circle is added to the same block
			// record.
			this.m_OuterFrame.AddToBlock(blkId);
			CfBlockTableRecord block = new CfBlockTableRecord(blkId);
			block.AddEntity(m_InnerFrame);

			return null;
		}
        #endregion
        
        #region private properties and methods
		private double OuterFrameULength
		{
			get { return this.m_Size; }
		}

		private double OuterFrameVLength
		{
			get { return this.m_Size; }
		}

		private double InnerFrameRadius
		{
			// The circle's radius is kept at a quarter of the square's side.
			get { return this.m_Size * 0.25; }
		}
        #endregion

        #region public properties
		public double Size
		{
			get { return this.m_Size; }
			set 
			{
				this.m_Size = value;
				this.UpdateRepresentationOnDataChanged();
			}
		}

		public GePlane OwnerPlane
		{
			// A new plane is built from Position on each read, so changing it has no effect on
			// this object.
			get { return new GePlane(this.Position); }
		}
        #endregion
    }   //	PseudoPlane
}
