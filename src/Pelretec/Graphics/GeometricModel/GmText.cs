/*
 * Single-line text primitive that holds its content, attachment point, enclosure shape, flow
 * direction and a placement frame made of location, normal, direction and rotation. It also holds
 * a height and two scales. ActualWidth estimates the width from the character count times height
 * times Scale, plus a margin for some enclosure shapes. ActualHeight is just the height.
 * TransformBy moves only the placement frame, so height, width and scales stay the same under
 * scaling transforms.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    public class GmText : GmPrimitive
    {
        public GmText()
        {
            // The property getter's result is changed in place, which compiles only for a
            // reference type, so this edits the entity's own Color instance; the value is already
            // ByLayer from GmEntity's default.
            Color.ColorMethod = ColorMethod.ByLayer;
        }

        private object m_objTag;
        private string m_strContext;
        private Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint m_AttType = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint.TopLeft;
        private EnclosureShape m_EnclosureShape;
        private FlowDirection m_FlowDirection = FlowDirection.LefToRight;
        private GePoint3d m_Location;
        private GeDirection3d m_Normal = GeDirection3d.DZ;
        private GeDirection3d m_Direction = GeDirection3d.DX;
        private double m_dRotation;
        private double m_dWidth;
        /// <summary>
        /// The text height starts at 2.5 and the width scale used by ActualWidth (Scale) at 0.7.
        /// </summary>
        private double m_dHeight = 2.5;
        private double m_dXScale = 1;
        private double m_dScale = 0.7;

        public object Tag
        {
            get { return m_objTag; }
            set { m_objTag = value; }
        }

        public string Context
        {
            get { return m_strContext; }
            set { m_strContext = value; }
        }

        public Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint AttachmentType
        {
            get { return m_AttType; }
            set { m_AttType = value; }
        }

        public EnclosureShape EnclosureShape
        {
            get { return m_EnclosureShape; }
            set { m_EnclosureShape = value; }
        }

        public FlowDirection FlowDirection
        {
            get { return m_FlowDirection; }
            set { m_FlowDirection = value; }
        }

        public GePoint3d Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }

        public GeDirection3d Normal
        {
            get { return m_Normal; }
            set { m_Normal = value; }
        }

        public GeDirection3d Direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }

        public double Rotation
        {
            get { return m_dRotation; }
            set { m_dRotation = value; }
        }

        public double Width
        {
            get { return m_dWidth; }
            set { m_dWidth = value; }
        }

        public double Height
        {
            get { return m_dHeight; }
            set { m_dHeight = value; }
        }

        public double ActualHeight
        {
            // The height ignores Scale and XScale and always equals Height.
            get { return m_dHeight; }
        }

        public double ActualWidth
        {
            get
            {
                // Context must be set before this is read. For example, "ABCD" at height 2.5 and
                // Scale 0.7 gives 4 * 2.5 * 0.7 = 7.0, and a RoundEndedBox adds 3.5 for a total of
                // 10.5.
                double dWidth = m_strContext.Length* m_dHeight*Scale;
                return dWidth + GetExtraWidth();
            }
        }

        #region Private method

        private double GetExtraWidth()
        {
            int iWidthGap = 0;
            // Diamond-ended boxes, round-ended boxes and square brackets add two character widths;
            // every other shape adds nothing.
            switch (EnclosureShape)
            {
                case EnclosureShape.DiamondEndedBox:
                case EnclosureShape.RoundEndedBox:
                case EnclosureShape.SquareBrackets:
                    iWidthGap = 2;
                    break;
                default:
                    iWidthGap = 0;
                    break;
            }
            return iWidthGap * m_dHeight*Scale;            
        }
        #endregion

        #region IDrawable Members

        public bool UseClearanceForEnclosure = true;
        public double Clearance = 0.5;


        public override void TransformBy(GeTransformation3d form)
        {
            // Only the placement frame is transformed; Height and Width are not scaled.
            m_Location.Transform(form);
            m_Normal.Transform(form);
            m_Direction.Transform(form);
        }

        public double Scale
        {
            get { return m_dScale; }
            set { m_dScale = value; }
        }
        public double XScale
        {
            get { return m_dXScale; }
            set { m_dXScale = value; }
        }
        #endregion
    }
}
