/*
 * Builds a planar rotation handle from seven pieces sized by the hand size: a line along the
 * frame's normal ending in a sphere, lines along X and Y, an arc of that radius, and a cone at
 * each end of the arc. The constructor stores the size and then builds every piece from the
 * inherited Position. Listing, disposing, deleting, transforming, adding to a block and drawing
 * act on the seven pieces in the same order.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    /// <summary>
    /// 標準旋轉把手
    /// </summary>
    public class RotationHandle : PlanarGraphicObject
    {
        /// <summary>
        /// Set only in the constructor; HandSize exposes it read-only.
        /// </summary>
        private double m_HandSize;

        public double HandSize
        {
            get
            {
                return m_HandSize;
            }
        }
       
		private CfLine Axis;
        private CfLine XHand;
        private CfLine YHand;
        private CfArc TurnArc;

        private CfSphere AxisPin;
        private CfCone AnticlockwiseArrow;
        private CfCone ClockwiseArrow;

        /// <summary>
        /// Fifteen degrees in radians; the arc reaches this far beyond both the X hand and the Y
        /// hand.
        /// </summary>
        private double JagAngle = GeMathHelper.ToRadian(15);

        #region 構造
        /// <summary>
        /// 平面旋轉把手
        /// </summary>
        /// <param name="pos">把手定位</param>
        /// <param name="handSize">把手大小</param>
        public RotationHandle(GeGeneralCoordinateSystem3d pos, double handSize)
            : base(pos)
        {
            m_HandSize = handSize;
            CreateRepresentation();
        }
		#endregion

        #region 外觀相關函數

        private void CreateRepresentation()
        {
            // A quarter turn plus JagAngle: 90° + 15° = 105°.
            double arcEndAngle = GeMathHelper.HalfPI + JagAngle;
            GeGeneralCoordinateSystem3d wcs = Position;

			Axis = new CfLine(
				wcs.Location,
				wcs.Direction * m_HandSize);

			XHand = new CfLine(
				wcs.Location,
				wcs.XDirection * m_HandSize);

			YHand = new CfLine(
				wcs.Location,
				wcs.YDirection * m_HandSize);

            // With bounds -JagAngle and arcEndAngle the arc covers 120°, from -15° to 105°, at
            // radius m_HandSize.
            TurnArc = new CfArc(wcs, m_HandSize, -JagAngle, arcEndAngle);
            
			// The sphere sits at the far end of Axis, m_HandSize along Direction, and is sized by
			// PinSize.
			AxisPin = new CfSphere(
				wcs.Location + wcs.Direction * m_HandSize,
				PinSize
				);

            // The cone starts at the tip of the X hand pointing along YDirection, tangent to the
            // arc there; rotating it 105° about the frame's axis carries it to the arc's 105° end,
            // still tangent, so it points anticlockwise.
            GeAxis3d arrowAxis = new GeAxis3d(wcs.Location + wcs.XDirection * m_HandSize, wcs.YDirection);
            arrowAxis.Rotate(wcs.Axis, arcEndAngle);
            AnticlockwiseArrow = new CfCone(arrowAxis, ArrowRadius, ArrowHeight);
            AnticlockwiseArrow.UpdateRepresentationOnDataChanged();

            // From the Y hand tip at 90°, pointing along XDirection, then rotated by -105° to the
            // arc's -15° end, still tangent and pointing clockwise.
            arrowAxis = new GeAxis3d(wcs.Location + wcs.YDirection * m_HandSize, wcs.XDirection);
            arrowAxis.Rotate(wcs.Axis, -arcEndAngle);
            ClockwiseArrow = new CfCone(arrowAxis, ArrowRadius, ArrowHeight);
            ClockwiseArrow.UpdateRepresentationOnDataChanged();
        }

        #endregion
        #region IGraphicObject 成員
		
		public override object Clone()
        {
            // The pieces are rebuilt from position and size rather than copied.
            return new RotationHandle(this.Position, this.HandSize);
        }

        public override IList<IGrEntity> Items
        {
            // A new list is built on each read.
            get { return new List<IGrEntity> { Axis, XHand, YHand, TurnArc, AxisPin, AnticlockwiseArrow, ClockwiseArrow }; }
        }

        #endregion
        #region IGrEntity 成員

        public override void Dispose()
        {
            Axis.Dispose();
            XHand.Dispose();
            YHand.Dispose();
            TurnArc.Dispose();
            AxisPin.Dispose();
            AnticlockwiseArrow.Dispose();
            ClockwiseArrow.Dispose();
        }

        public override void Delete()
        {
            Axis.Delete();
            XHand.Delete();
            YHand.Delete();
            TurnArc.Delete();
            AxisPin.Delete();
            AnticlockwiseArrow.Delete();
            ClockwiseArrow.Delete();
        }

        public override void Transform(GeTransformation3d trsf)
        {
            // The same transformation goes to the inherited state and to each of the seven pieces.
            base.Transform(trsf);
            Axis.Transform(trsf);
            XHand.Transform(trsf);
            YHand.Transform(trsf);
            TurnArc.Transform(trsf);
            AxisPin.Transform(trsf);
            AnticlockwiseArrow.Transform(trsf);
            ClockwiseArrow.Transform(trsf);
        }

        public override IObjectId AddToBlock(IObjectId blk)
        {
            Axis.AddToBlock(blk);
            XHand.AddToBlock(blk);
            YHand.AddToBlock(blk);
            TurnArc.AddToBlock(blk);
            AxisPin.AddToBlock(blk);
            AnticlockwiseArrow.AddToBlock(blk);
            ClockwiseArrow.AddToBlock(blk);
            // The pieces are added one by one and their results discarded, so callers get null.
            return null;
        }

		#endregion
		#region IDisplayEntity 成員

		public override void UpdateRepresentationOnDataChanged()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void Draw(Pelretec.Graphics.Interface.GraphicsInterface.IGeometry drawer)
		{
			Axis.Draw(drawer);
			XHand.Draw(drawer);
			YHand.Draw(drawer);
			TurnArc.Draw(drawer);
			AxisPin.Draw(drawer);
			AnticlockwiseArrow.Draw(drawer);
			ClockwiseArrow.Draw(drawer);
		}

		#endregion
		/// <summary>
		/// PinSize and ArrowRadius are both a twentieth of the hand size and ArrowHeight is three
		/// times that; with size 40 the pin and arrow radius are 2 and the arrows are 6 tall.
		/// </summary>
		private double PinSize 
        {
            get
            {
                return m_HandSize / 20;
            }
        }

        private double ArrowRadius 
        {
            get
            {
                return m_HandSize / 20;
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
