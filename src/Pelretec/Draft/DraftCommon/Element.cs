/*
 * Abstract base for drafting layout elements, which are sized and placed in two passes. Measure
 * removes Margin from the offered size, lets the subclass size its content through
 * MeasureOverride, and stores that result plus Margin as DesiredSize. Arrange first places Point
 * inside the given rectangle by margin and alignment. It then asks ArrangeOverride for the content
 * size and stores it plus Margin as RenderSize, which shares its storage with ActualWidth and
 * ActualHeight. Subclasses supply drawing through Show and movement through Translation; Elements
 * is a plain list of these objects.
 */
using System.Collections.Generic;

using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Draft.DraftCommon
{
    /// <summary>
    /// 注明：所有的计算单位都是毫米，如有不同，请注明。
    /// </summary>
    public abstract class Element
    {
        /// <summary>
        /// Defaults to Font_Orientation, the combination of both flags (value 3).
        /// </summary>
        protected DependProperty m_DependProperty = DependProperty.Font_Orientation;

        protected double m_dLeft = 0;
        /// <summary>
        /// 左上角点坐标的X坐标。
        /// </summary>
        public double Left
        {
            get { return m_dLeft; }
            set { m_dLeft = value; }
        }

        protected double m_dRight;
        /// <summary>
        /// 左上角点坐标的y坐标。
        /// </summary>
        public double Right
        {
            get { return m_dRight; }
            set { m_dRight = value; }
        }

        protected double m_dTop;
        /// <summary>
        /// 右下角点坐标的X坐标。
        /// </summary>
        public double Top
        {
            get { return m_dTop; }
            set { m_dTop = value; }
        }

        protected double m_dBottom;
        /// <summary>
        /// 右下角点坐标的Y坐标。
        /// 
        /// 注意：在数学上，下方为坐标的扩大方向，在图纸上，坐标原点在左上角，坐标扩展方向为y轴负方向。
        /// 因此，计算得到Top的值通常大于Bottom的值。
        /// </summary>
        public double Bottom
        {
            get { return m_dBottom; }
            set { m_dBottom = value; }
        }

        /// <summary>
        /// 对象内容依赖的属性类别。
        /// </summary>
        public DependProperty DependProperty
        {
            get { return m_DependProperty; }
            set { m_DependProperty = value; }
        }

        /// <summary>
        /// 对象的左下角点坐标。
        /// </summary>
        protected Point m_Point;
        /// <summary>
        /// The lower-left corner; Arrange writes it through ArrangePoint, and subclass Translation
        /// implementations move it.
        /// </summary>
        public Point Point
        {
            get { return m_Point; }
            set
            {
                m_Point = value;
            }
        }

        /// <summary>
        /// 对象的原始（预期）大小。
        /// </summary>
        protected Size m_Measure;
        /// <summary>
        /// Measure writes this value, and it includes Margin on each side, so it is the outer size
        /// the element asks its parent for.
        /// </summary>
        public Size DesiredSize
        {
            get
            {
                return m_Measure;
            }
            set
            {
                m_Measure = value;
            }
        }

        /// <summary>
        /// 对象的实际大小。
        /// </summary>
        public Size RenderSize
        {
            // Built from ActualWidth and ActualHeight on each read; the setter writes those same
            // two fields, so the two views cannot disagree.
            get
            {
                return new Size(m_dActualWidth, m_dActualHeight);
            }
            set
            {
                m_dActualHeight = value.Height;
                m_dActualWidth = value.Width;
            }
        }

        protected HorizontalAligment m_HorizontalAligment;

        /// <summary>
        /// 当对象的原始大小小于实际分配的空间时，对象在父容器中的水平对齐方式。
        /// </summary>
        public HorizontalAligment HorizontalAligment
        {
            get
            {
                return m_HorizontalAligment;
            }
            set
            {
                m_HorizontalAligment = value;
            }
        }

        /// <summary>
        /// 当对象的原始大小小于实际分配的空间时，对象在父容器中的垂直对齐方式。
        /// </summary>
        protected VerticalAligment m_VerticalAligment = VerticalAligment.Bottom;
        /// <summary>
        /// Defaults to Bottom, which in ArrangePoint leaves the element at the lower margin edge.
        /// </summary>
        public VerticalAligment VerticalAligment
        {
            get
            {
                return m_VerticalAligment;
            }
            set
            {
                m_VerticalAligment = value;
            }
        }

        protected double m_dActualWidth;
        /// <summary>
        /// 组件的实际大小（最终大小），该结果是通过调用MeasureOverride方法后转换得来的。
        /// </summary>
        public double ActualWidth
        {
            get { return m_dActualWidth; }
            set { m_dActualWidth = value; }
        }

        protected double m_dActualHeight;
        /// <summary>
        /// 组件的实际大小（最终大小），该结果是通过调用MeasureOverride方法后转换得来的。
        /// </summary>
        public double ActualHeight
        {
            get { return m_dActualHeight; }
            set { m_dActualHeight = value; }
        }

        protected double m_dWidth;
        /// <summary>
        /// 组件的期望大小。这个大小值很可能会被组件的最小边界(MinWidth, MinHeight)和最大边界(MaxWidth, MaxHeight)属性所影响。如果无法得到精确期望大小，这个值为不确定(约定定义为NaN)
        /// </summary>
        public double Width
        {
            get { return m_dWidth; }
            set { m_dWidth = value; }
        }

        protected double m_dHeight;
        /// <summary>
        /// 组件的期望大小。这个大小值很可能会被组件的最小边界(MinWidth, MinHeight)和最大边界(MaxWidth, MaxHeight)属性所影响。如果无法得到精确期望大小，这个值为不确定(约定定义为NaN)
        /// </summary>
        public double Height
        {
            get { return m_dHeight; }
            set { m_dHeight = value; }
        }

        protected double m_dMaxWidth;
        /// <summary>
        /// 组件的最大宽度。
        /// </summary>
        public double MaxWidth
        {
            get { return m_dMaxWidth; }
            set { m_dMaxWidth = value; }
        }

        protected double m_dMinWidth;
        /// <summary>
        /// 组件的最小宽度。
        /// </summary>
        public double MinWidth
        {
            get { return m_dMinWidth; }
            set { m_dMinWidth = value; }
        }

        protected double m_dMaxHeight;
        /// <summary>
        /// 组件的最大高度。
        /// </summary>
        public double MaxHeight
        {
            get { return m_dMaxHeight; }
            set { m_dMaxHeight = value; }
        }

        protected double m_dMinHeight;
        /// <summary>
        /// 组件的最小高度。
        /// </summary>
        public double MinHeight
        {
            get { return m_dMinHeight; }
            set { m_dMinHeight = value; }
        }

        protected Thickness m_Margin;
        /// <summary>
        /// 组件外部边界，该边界在组件的外围，格式为：左边、上边、右边、下边。当组件本身的大小由于存在最大约束不能实现组件内部填充时，该边界的值将被忽略。
        /// </summary>
        public Thickness Margin
        {
            get { return m_Margin; }
            set { m_Margin = value; }
        }

        public abstract void Translation(Vector vec);

        /// <summary>
        /// Receives the constraint with Margin already removed and returns the content size without
        /// margin.
        /// </summary>
        protected abstract Size MeasureOverride(Size constraint);

        private Size GetConstraintSize(Size size)
        {
            // Shrinks a size by the horizontal and vertical margin totals; for example, 100 x 50
            // with margins of 5 on every side gives 90 x 40. Nothing clamps the result, so margins
            // larger than the size give a negative dimension.
            return new Size(size.Width - (Margin.Left + Margin.Right), size.Height - (Margin.Bottom + Margin.Top));
        }

        private Size GetReverseConstraintSize(Size size)
        {
            // Inverse of GetConstraintSize: adds the margin totals back so the stored size also
            // covers the margin band.
            return new Size(size.Width + (Margin.Left + Margin.Right), size.Height + (Margin.Bottom + Margin.Top));
        }

        /// <summary>
        /// For panels this must run before Arrange, since WrapPanel arranges its children from
        /// their DesiredSize.
        /// </summary>
        public void Measure(Size constraint)
        {
            Size size = MeasureOverride(GetConstraintSize(constraint));

            DesiredSize = GetReverseConstraintSize(size);
        }

        /// <summary>
        /// 根据预期大小和父对象的原始大小，计算自身的位置。
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        private void ArrangePoint(Rect rect)
        {
            // Alignment offsets use the Width and Height properties, not DesiredSize. Example:
            // rect at x 0 and width 100, margins left 5 and right 5, Width 40 gives a difference
            // of 50; Left keeps x at 5, Center moves it to 30 and Right to 55.
            double left, difference, top;

            Point point = rect.Point;
            left = point.X + this.m_Margin.Left;
            Size size = rect.Size;
            difference = size.Width - this.m_Margin.Left - this.m_Margin.Right - this.Width;
            switch (this.HorizontalAligment)
            {
                case HorizontalAligment.Center:
                    left += difference / 2;
                    break;
                case HorizontalAligment.Right:
                    left += difference;
                    break;
                case HorizontalAligment.Left:
                    break;
                default:
                    break;
            }
            // The vertical pass starts from the lower margin because Point is the lower-left
            // corner and y grows upward, so Top adds the whole free height and Middle adds half of
            // it.
            top = rect.Point.Y + this.m_Margin.Bottom;
            difference = rect.Size.Height - this.m_Margin.Bottom - this.m_Margin.Top - this.Height;
            switch (this.VerticalAligment)
            {
                case VerticalAligment.Middle:
                    top += difference / 2;
                    break;
                case VerticalAligment.Top:
                    top += difference;
                    break;
                case VerticalAligment.Bottom:
                default:
                    break;
            }
            this.Point = new Point(left, top);
        }

        protected abstract Size ArrangeOverride(Size arrangeSize);

        public void Arrange(Rect rect)
        {
            // Point is set before ArrangeOverride runs because WrapPanel reads its own Point there
            // to position its children.
            ArrangePoint(rect);

            // The override receives the margin-free size, and its answer gets the margin added
            // back before it becomes RenderSize.
            Size size = ArrangeOverride(GetConstraintSize(rect.Size));

            RenderSize = GetReverseConstraintSize(size);
        }

        /// <summary>
        /// 显示对象。
        /// </summary>
        /// <param name="space">对象显示的图形空间。</param>
        public abstract void Show(IGraphicSpace space);

    }

    /// <summary>
    /// 对象集合的抽象化。
    /// </summary>
    public class Elements : List<Element>
    {
        /// <summary>
        /// Starts empty; Panel walks it in list order for Show and Translation.
        /// </summary>
        public Elements()
            : base()
        {
        }
    }
}
