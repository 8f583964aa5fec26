/*
 * Builds a planar move handle from five pieces sized by HandSize: a short corner line joining
 * points on the X and Y directions, a line along each of those directions, and a cone arrow
 * HandSize out along each. The constructor stores the size before building the pieces from the
 * inherited Position. UpdateRepresentationOnDataChanged resets the lines in place and replaces the
 * cones after Position or HandSize changes. Disposing, deleting, transforming, adding to a block
 * and drawing each forward to the five pieces in turn.
 */
using System.Collections.Generic;
using System.Collections;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    /// <summary>
    /// 標準平面把手
    /// </summary>
    public class PlanarMovementHandle : PlanarGraphicObject
    {
        /// <summary>
        /// Public and writable, but nothing is rebuilt when it changes; a new size shows only after
        /// UpdateRepresentationOnDataChanged, which reads it for every piece.
        /// </summary>
        public double HandSize;

        /// <summary>
        /// Joins Location + XDirection*CornerSize to Location + YDirection*CornerSize; with
        /// HandSize 9 both ends sit 3 units from Location.
        /// </summary>
        private CfLine Corner;
        private CfLine XAxis;
        private CfLine YAxis;

        private CfCone XArrow;
        private CfCone YArrow;

        #region 構造 
        /// <summary>
        /// 平面移動把手
        /// </summary>
        /// <param name="pos">把手定位</param>
        /// <param name="handSize">把手大小</param>
        public PlanarMovementHandle(GeGeneralCoordinateSystem3d pos, double handSize) : base(pos)
        {

			// Must be set before CreateRepresentation, because ArrowRadius, ArrowHeight and
			// CornerSize are all derived from it.
			HandSize = handSize;
			CreateRepresentation();
		}
		#endregion
    
		#region 外觀相關函數

		private void CreateRepresentation()
		{
			GeGeneralCoordinateSystem3d csys = Position;

			Corner = new CfLine(
				csys.Location + csys.XDirection * CornerSize,
				csys.Location + csys.YDirection * CornerSize);

			XAxis = new CfLine(
				csys.Location,
				csys.XDirection * HandSize);

			YAxis = new CfLine(
				 csys.Location,
				 csys.YDirection * HandSize);

			// Each cone's axis starts HandSize from Location along its direction and runs along
			// it; with HandSize 20 the cone has radius 1 and height 3.
			GeAxis3d ax = new GeAxis3d(csys.Location + csys.XDirection * HandSize, csys.XDirection);
			XArrow = new CfCone(ax, ArrowRadius, ArrowHeight);
			XArrow.UpdateRepresentationOnDataChanged();

			ax = new GeAxis3d(csys.Location + csys.YDirection * HandSize, csys.YDirection);
			YArrow = new CfCone(ax, ArrowRadius, ArrowHeight);
			YArrow.UpdateRepresentationOnDataChanged();
		}

		#endregion
		#region IGraphicObject 成員
	
		public override object Clone()
		{
			// The pieces are recreated from position and size rather than copied.
			return new PlanarMovementHandle(this.Position, this.HandSize);
		}

		public override IList<IGrEntity> Items
		{
			// A new list is built on each read, in the same order AddToBlock uses.
			get { return new List<IGrEntity>{Corner, XAxis, XArrow, YAxis, YArrow}; }
		}

		#endregion
		#region IGrEntity 成員

		public override void Dispose()
		{
			Corner.Dispose();
			XAxis.Dispose();
			YAxis.Dispose();
			XArrow.Dispose();
			YArrow.Dispose();
		}

		public override void Delete()
		{
			Corner.Delete();
			XAxis.Delete();
			YAxis.Delete();
			XArrow.Delete();
			YArrow.Delete();
		}

		/// <summary>
		/// The same transformation goes to the inherited state and to each of the five pieces.
		/// </summary>
		public override void Transform(GeTransformation3d trsf)
		{
			base.Transform(trsf);
			Corner.Transform(trsf);
			XAxis.Transform(trsf);
			YAxis.Transform(trsf);
			XArrow.Transform(trsf);
			YArrow.Transform(trsf);
		}

		public override IObjectId AddToBlock(IObjectId blk)
		{
			Corner.AddToBlock(blk);
			XAxis.AddToBlock(blk);
			XArrow.AddToBlock(blk);
			YAxis.AddToBlock(blk);
			YArrow.AddToBlock(blk);
			// The pieces are added one by one and their results discarded, so callers get null.
			return null;
		}

		#endregion
		#region IDisplayEntity 成員

		public override void UpdateRepresentationOnDataChanged()
		{
			GeGeneralCoordinateSystem3d csys = Position;

			// The existing line objects are reset with Set.
			Corner.Set(csys.Location + csys.XDirection * CornerSize, csys.Location + csys.YDirection * CornerSize);

			XAxis.Set(csys.Location, csys.XDirection * HandSize);
			YAxis.Set(csys.Location, csys.YDirection * HandSize);

			GeAxis3d ax = new GeAxis3d(csys.Location + csys.XDirection * HandSize, csys.XDirection);
			// The cones are rebuilt rather than moved, and their display data is refreshed
			// here as it is in CreateRepresentation.
			XArrow.Dispose();
			XArrow = new CfCone(ax, ArrowRadius, ArrowHeight);
			XArrow.UpdateRepresentationOnDataChanged();

			ax = new GeAxis3d(csys.Location + csys.YDirection * HandSize, csys.YDirection);
			YArrow.Dispose();
			YArrow = new CfCone(ax, ArrowRadius, ArrowHeight);
			YArrow.UpdateRepresentationOnDataChanged();
		}

		public override void Draw(Pelretec.Graphics.Interface.GraphicsInterface.IGeometry drawer)
		{
			Corner.Draw(drawer);
			XAxis.Draw(drawer);
			YAxis.Draw(drawer);
			XArrow.Draw(drawer);
			YArrow.Draw(drawer);
		}

		#endregion
        private double ArrowRadius
        {
            get
            {
                return HandSize / 20;
            }
        }

        private double ArrowHeight
        {
            get
            {
                return ArrowRadius * 3;
            }
        }

        /// <summary>
        /// A third of HandSize, the distance from Location to each end of Corner.
        /// </summary>
        private double CornerSize
        {
            get
            {
                return HandSize / 3;
            }
        }
    }
}
