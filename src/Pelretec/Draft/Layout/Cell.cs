/*
 * A leaf element drawn as a rectangular outline. On each axis set to a Fitting mode its measured
 * size comes from the constraint, and on the others from Width or Height. Arranging accepts
 * whatever size it is given, and Translation shifts its lower-left Point.
 */
using Pelretec.Graphics.GeometricModel;

using Pelretec.Draft.DraftCommon;

namespace Pelretec.Draft.Layout
{
    public class Cell : Element
    {
        public MeasureWidth m_MeasureWidth;
        /// <summary>
        /// 计量宽度的方式，两个可选项：FittingWidth | FittingContent
        /// </summary>
        public MeasureWidth MeasureWidth
        {
            get
            {
                return m_MeasureWidth;
            }
            set
            {
                m_MeasureWidth = value;
            }
        }

        public MeasureHeight m_MeasureHeight;
        /// <summary>
        /// 计量高度的方式，两个可选项：FittingHeight | FittingContent
        /// </summary>
        public MeasureHeight MeasureHeight
        {
            get
            {
                return m_MeasureHeight;
            }
            set
            {
                m_MeasureHeight = value;
            }
        }
        public override void Translation(Vector vec)
        {
            this.Point += vec;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            double width = Width, height = Height;
            // Example: a constraint of 90 x 40 with only FittingWidth selected and Height 20
            // measures as 90 x 20; Measure has already removed the margin from the constraint.
            if (MeasureWidth == MeasureWidth.FittingWidth)
            {
                width = constraint.Width;
            }
            if (MeasureHeight == MeasureHeight.FittingHeight)
            {
                height = constraint.Height;
            }

            return new Size(width, height);
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            return arrangeSize;
        }

        public override void Show(IGraphicSpace space)
        {
            // The outline uses Width and Height, not the measured or rendered size, so only values
            // set directly affect what is drawn.
            double width = this.Width, height = this.Height;

            Gm3dPolyline poLine = new Gm3dPolyline();
            poLine.PolylineType = default(PolylineType);
            // Five points trace the rectangle from the lower-left corner up, across, down and back
            // to the start, so the polyline closes.
            poLine.PointList.Add(new Pelretec.Graphics.GeometricProcessor.GePoint3d(this.Point.X, this.Point.Y, 0));
            poLine.PointList.Add(new Pelretec.Graphics.GeometricProcessor.GePoint3d(this.Point.X, this.Point.Y + height, 0));
            poLine.PointList.Add(new Pelretec.Graphics.GeometricProcessor.GePoint3d(this.Point.X + width, this.Point.Y + height, 0));
            poLine.PointList.Add(new Pelretec.Graphics.GeometricProcessor.GePoint3d(this.Point.X + width, this.Point.Y, 0));
            poLine.PointList.Add(new Pelretec.Graphics.GeometricProcessor.GePoint3d(this.Point.X, this.Point.Y, 0));

            space.Show(poLine, null);
        }
    }
}
