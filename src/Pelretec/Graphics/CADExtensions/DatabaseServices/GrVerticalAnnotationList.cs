using System.Collections.Generic;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// The texts of a GmTextSet drawn one under the other in a host block. The set's actual
    /// position (GmTextSet.ActualPos) is the top-left corner of the list; each text hangs from its
    /// top-left corner, GmTextSet.OffsetDistance below the one before it. A text whose
    /// EnclosureShape is Rectangle or Circle is drawn inside a box or a circle, with the text's
    /// Clearance; the other shapes draw no enclosure.
    /// </summary>
    public class GrVerticalAnnotationList : GrAnnotation
    {
        #region Private Data

        private IObjectId m_HostBlock;
        private IList<GrAnnotation> m_Texts = new List<GrAnnotation>();

        #endregion

        #region Constructors

        /// <summary>
        /// A list of the one text, placed where the text is placed.
        /// </summary>
        public static GrVerticalAnnotationList Create(GmText text, IObjectId hostBlock)
        {
            GmTextSet textSet = new GmTextSet();
            textSet.Location = text.Location;
            textSet.Normal = text.Normal;
            textSet.Direction = text.Direction;
            textSet.AttachmentType = text.AttachmentType;
            textSet.Add(text);
            return new GrVerticalAnnotationList(textSet, hostBlock);
        }

        public GrVerticalAnnotationList(GmTextSet textSet, IObjectId hostBlock)
            : base(textSet, null)
        {
            m_HostBlock = hostBlock;
            Create(hostBlock);
        }

        #endregion

        #region Creation

        protected override void Create(IObjectId hostBlock)
        {
            IList<GePoint3d> corners = TopLeftCorners();
            for (int i = 0; i < GeomTextSet.Texts.Count; i++)
            {
                GmText text = GeomTextSet.Texts[i];
                text.Normal = GeomTextSet.Normal;
                text.Direction = GeomTextSet.Direction;
                text.AttachmentType = AttachmentPoint.TopLeft;
                text.Location = corners[i];
                GrAnnotation annotation = new GrMText(text, hostBlock);
                if (text.EnclosureShape == EnclosureShape.Rectangle)
                {
                    annotation = new GrBoxEnclosedAnnotation(annotation, text.Clearance, text.Clearance, text.UseClearanceForEnclosure);
                }
                else if (text.EnclosureShape == EnclosureShape.Circle)
                {
                    annotation = new GrCircleEnclosedAnnotation(annotation, text.Clearance, text.UseClearanceForEnclosure);
                }
                m_Texts.Add(annotation);
            }
        }

        public override IObjectId HostBlock
        {
            get { return m_HostBlock; }
        }

        #endregion

        #region Entity actions

        /// <summary>
        /// The set's own placement is transformed here, since GmTextSet.TransformBy moves only its
        /// texts; each text moves with its drawn entity.
        /// </summary>
        public override void Transform(GeTransformation3d trsf)
        {
            GeomTextSet.Location = GeomTextSet.Location.Transformed(trsf);
            GeomTextSet.Normal = GeomTextSet.Normal.Transformed(trsf);
            GeomTextSet.Direction = GeomTextSet.Direction.Transformed(trsf);
            foreach (GrAnnotation text in m_Texts)
            {
                text.Transform(trsf);
            }
        }

        public override void Delete()
        {
            foreach (GrAnnotation text in m_Texts)
            {
                text.Delete();
            }
            m_Texts.Clear();
        }

        /// <summary>
        /// The list wraps no entity of its own: its texts are erased.
        /// </summary>
        public override bool IsErased
        {
            get { return m_Texts.Count > 0 && m_Texts[0].IsErased; }
            set
            {
                foreach (GrAnnotation text in m_Texts)
                {
                    text.IsErased = value;
                }
            }
        }

        public override Color Color
        {
            get { return GeomTextSet.Color; }
            set
            {
                GeomTextSet.Color = value;
                foreach (GrAnnotation text in m_Texts)
                {
                    text.Color = value;
                }
            }
        }

        #endregion

        #region Placement

        public override GePoint3d Location
        {
            get { return GeomTextSet.Location; }
            set { Transform(GeTransformation3d.Translation(value - GeomTextSet.Location)); }
        }

        public override GeDirection3d Normal
        {
            get { return GeomTextSet.Normal; }
            set
            {
                GeomTextSet.Normal = value;
                Arrange();
            }
        }

        public override GeDirection3d XDirection
        {
            get { return GeomTextSet.Direction; }
            set
            {
                GeomTextSet.Direction = value;
                Arrange();
            }
        }

        public override AttachmentPoint AttachmentMode
        {
            get { return GeomTextSet.AttachmentType; }
            set
            {
                GeomTextSet.AttachmentType = value;
                Arrange();
            }
        }

        #endregion

        #region Actual extents

        public override double ActualWidth
        {
            get { return GeomTextSet.ActualWidth; }
        }

        public override double ActualHeight
        {
            get { return GeomTextSet.ActualHeight; }
        }

        /// <summary>
        /// From Location to the top-left corner, then half the width along X and half the height
        /// down Y.
        /// </summary>
        public override GeVector3d LocationToActualMiddleCenterPoint
        {
            get
            {
                return (GeomTextSet.ActualPos - GeomTextSet.Location) + XDirection * (ActualWidth / 2.0) - YDirection * (ActualHeight / 2.0);
            }
        }

        #endregion

        #region Support

        /// <summary>
        /// Puts the drawn texts again at their corners after the set's placement changed; an
        /// enclosure is redrawn around its moved text.
        /// </summary>
        private void Arrange()
        {
            IList<GePoint3d> corners = TopLeftCorners();
            for (int i = 0; i < m_Texts.Count; i++)
            {
                m_Texts[i].Normal = GeomTextSet.Normal;
                m_Texts[i].XDirection = GeomTextSet.Direction;
                m_Texts[i].AttachmentMode = AttachmentPoint.TopLeft;
                m_Texts[i].Location = corners[i];
                if (m_Texts[i] is GrAnnotationDecorator)
                {
                    m_Texts[i].UpdateRepresentationOnDataChanged();
                }
            }
        }

        /// <summary>
        /// The top-left corner of each text: the first at the set's actual position, each next
        /// one lower by the height of the one above plus the offset distance.
        /// </summary>
        private IList<GePoint3d> TopLeftCorners()
        {
            IList<GePoint3d> corners = new List<GePoint3d>();
            GePoint3d corner = GeomTextSet.ActualPos;
            foreach (GmText text in GeomTextSet.Texts)
            {
                corners.Add(corner);
                corner = corner - YDirection * (text.ActualHeight + GmTextSet.OffsetDistance);
            }
            return corners;
        }

        private GmTextSet GeomTextSet
        {
            get { return GeomDefinition as GmTextSet; }
        }

        #endregion
    }
}
