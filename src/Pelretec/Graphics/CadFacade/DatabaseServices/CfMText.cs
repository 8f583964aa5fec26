/*
 * Wrapper implementation class for MText.
*/


using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Class CfMText.
    /// </summary>
    public class CfMText : CfEntity, IMText
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CfMText"/> class.
        /// </summary>
        public CfMText()
            :this(Application.Instance.DBObjectFactory.CreateMText())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CfMText"/> class.
        /// </summary>
        /// <param name="wrappee">The wrappee.</param>
        public CfMText(IMText wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CfMText"/> class.
        /// </summary>
        /// <param name="wrappee">The wrappee.</param>
        public CfMText(IObjectId wrappee)
            : base(wrappee)
        {
        }

        #region ICloneable Members

        /// <summary>
        /// Creates exact copy of current object.
        /// </summary>
        /// <returns>Copy of this object.</returns>
        public override object Clone()
        {
            // The wrapped database object is cloned, and the copy is wrapped in a new CfMText, so
            // the clone does not share its database object with this one.
            return new CfMText(this.CloneWrappedDBObject() as IMText);
        }
        #endregion

        #region IMText Members

        /// <summary>
        /// Gets or sets the actual top left point.
        /// </summary>
        /// <value>The actual top left point.</value>
        public GePoint3d ActualTopLeftPoint
        {
            // Location, the directions, the normal, the attachment and the size are each read
            // through a separate accessor. The result is only consistent if nothing writes to the
            // object between those reads.
            get
            {
                return this.Location + this.LocationToActualTopLeftPoint;
            }
            // Setting a corner moves the whole text by changing Location; the attachment and size
            // stay as they are. The offset is read before the move, so the text must already have
            // the size it will keep. Setting contents or height after this moves the corner again.
            set
            {
                this.Location = value - this.LocationToActualTopLeftPoint;
            }
        }

        /// <summary>
        /// Gets or sets the actual bottom left point.
        /// </summary>
        /// <value>The actual bottom left point.</value>
        public GePoint3d ActualBottomLeftPoint
        {
            get
            {
                return this.Location + this.LocationToActualBottomLeftPoint;
            }
            // This moves the text so that its current bottom-left corner lands on the value;
            // Attachment is not changed.
            set
            {
                this.Location = value - this.LocationToActualBottomLeftPoint;
            }
        }

        /// <summary>
        /// Gets or sets the actual middle center point.
        /// </summary>
        /// <value>The actual middle center point.</value>
        public GePoint3d ActualMiddleCenterPoint
        {
            get
            {
                return this.Location + this.LocationToActualMiddleCenterPoint;
            }
            // This moves the text so that its current centre lands on the value; Attachment is not
            // changed.
            set
            {
                this.Location = value - this.LocationToActualMiddleCenterPoint;
            }
        }

        /// <summary>
        /// Gets the location to actual top left point.
        /// </summary>
        /// <value>The location to actual top left point.</value>
        public GeVector3d LocationToActualTopLeftPoint
        {
            get
            {
                // The top-left corner lies one actual height along YDirection above the
                // bottom-left corner. For example, with TopLeft attachment the two offsets cancel,
                // giving a zero vector, so ActualTopLeftPoint equals Location.
                return this.LocationToActualBottomLeftPoint
                        + this.YDirection * this.ActualHeight;
            }
        }

        /// <summary>
        /// Gets the location to actual bottom left point.
        /// </summary>
        /// <value>The location to actual bottom left point.</value>
        public GeVector3d LocationToActualBottomLeftPoint
        {
            get
            {
                // The offset runs from Location (the attachment point) to the bottom-left corner
                // of the text box, in the text's own axes. It scales with the actual width and
                // height, so it changes when the contents, width or text height change. For
                // example, with MiddleCenter, an actual width of 10 and an actual height of 4, the
                // result is XDirection * -5 + YDirection * -2.
                switch (this.Attachment)
                {
                    case AttachmentPoint.TopLeft:
                        return this.YDirection * -this.ActualHeight;

                    case AttachmentPoint.MiddleLeft:
                        return this.YDirection * (-this.ActualHeight / 2.0);

                    case AttachmentPoint.BottomLeft:
                        return GeVector3d.OrignAxis;

                    case AttachmentPoint.TopCenter:
                        return this.XDirection * (-this.ActualWidth / 2.0)
                            + this.YDirection * -this.ActualHeight;

                    case AttachmentPoint.MiddleCenter:
                        return this.XDirection * (-this.ActualWidth / 2.0)
                            + this.YDirection * (-this.ActualHeight / 2.0);

                    case AttachmentPoint.BottomCenter:
                        return this.XDirection * (-this.ActualWidth / 2.0);

                    case AttachmentPoint.TopRight:
                        return this.XDirection * -this.ActualWidth
                            + this.YDirection * -this.ActualHeight;

                    case AttachmentPoint.MiddleRight:
                        return this.XDirection * -this.ActualWidth
                            + this.YDirection * (-this.ActualHeight / 2.0);

                    case AttachmentPoint.BottomRight:
                        return this.XDirection * -this.ActualWidth;

                    // Any attachment value not listed above has no corner offset, so every derived
                    // point and corner setter throws for it.
                    default:
                        throw new InvalidOperationException("Error attachment mode for IMText");
                }
            }
        }

        /// <summary>
        /// Gets the location to actual middle center point.
        /// </summary>
        /// <value>The location to actual middle center point.</value>
        public GeVector3d LocationToActualMiddleCenterPoint
        {
            get
            {
                // The centre lies half the width and half the height beyond the bottom-left
                // corner. For example, with a BottomLeft attachment, width 10 and height 4, the
                // offset is XDirection * 5 + YDirection * 2. With MiddleCenter attachment it comes
                // out as zero.
                return this.LocationToActualBottomLeftPoint
                    + this.XDirection * (this.ActualWidth / 2.0)
                    + this.YDirection * (this.ActualHeight / 2.0);
            }
        }

        /// <summary>
        /// Gets the height of the actual.
        /// </summary>
        /// <value>The height of the actual.</value>
        public double ActualHeight
        {
            get
            {
                // Every property opens its own accessor and releases it through the using block,
                // even when the value is returned from inside it. Read access is used here;
                // setters ask for AccessMode.Write.
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.ActualHeight;
                }
            }
        }

        /// <summary>
        /// Gets the width of the actual.
        /// </summary>
        /// <value>The width of the actual.</value>
        public double ActualWidth
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.ActualWidth;
                }
            }
        }

        /// <summary>
        /// Gets or sets the line spacing factor.
        /// </summary>
        /// <value>The line spacing factor.</value>
        public double LineSpacingFactor
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.LineSpacingFactor;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.LineSpacingFactor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the height of the text.
        /// </summary>
        /// <value>The height of the text.</value>
        public double TextHeight
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.TextHeight;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.TextHeight = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        public double Width
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.Width;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.Width = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        /// <value>The rotation.</value>
        public double Rotation
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.Rotation;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.Rotation = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the contents.
        /// </summary>
        /// <value>The contents.</value>
        public string Contents
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.Contents;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.Contents = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>The location.</value>
        public GePoint3d Location
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return (accessor.WrappedDBObject.Location);
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.Location = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the X direction.
        /// </summary>
        /// <value>The X direction.</value>
        public GeVector3d XDirection
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.XDirection;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.XDirection = value;
                }
            }
        }

        /// <summary>
        /// Gets the Y direction.
        /// </summary>
        /// <value>The Y direction.</value>
        public GeVector3d YDirection
        {
            // The Y direction is not stored; it is rebuilt from Normal x XDirection on every read.
            // It points "up" in the text plane only if the normal and X direction are
            // perpendicular and of unit length. Changing either of them changes this value, and so
            // every corner offset.
            get
            {
                return this.Normal.Crossed(this.XDirection);
            }
        }

        /// <summary>
        /// Gets or sets the normal.
        /// </summary>
        /// <value>The normal.</value>
        public GeVector3d Normal
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.Normal;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.Normal = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the flow direction.
        /// </summary>
        /// <value>The flow direction.</value>
        public FlowDirection FlowDirection
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.FlowDirection;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.FlowDirection = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the line spacing style.
        /// </summary>
        /// <value>The line spacing style.</value>
        public LineSpacingStyle LineSpacingStyle
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.LineSpacingStyle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.LineSpacingStyle = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the attachment.
        /// </summary>
        /// <value>The attachment.</value>
        public AttachmentPoint Attachment
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.Attachment;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.Attachment = value;
                }
            }
        }

        /// <summary>
        /// Sets the attachment moving location.
        /// </summary>
        /// <value>The attachment moving location.</value>
        public AttachmentPoint AttachmentMovingLocation
        {
            // This is write-only, and it is passed straight through to the wrapped object. Whether
            // the text is moved when the attachment changes is decided there, unlike the
            // Attachment setter above.
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.AttachmentMovingLocation = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the text style.
        /// </summary>
        /// <value>The text style.</value>
        public IObjectId TextStyle
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.TextStyle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.TextStyle = value;
                }
            }
        }


        /// <summary>
        /// Gets the bounding points.
        /// </summary>
        /// <value>The bounding points.</value>
        public IList<GePoint3d> BoundingPoints
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor
                            = new CfDBObjectAccessor<CfMText, IMText>(this))
                {
                    return accessor.WrappedDBObject.BoundingPoints;
                }
            }
        }

        #endregion

        #region wrapped object

        /// <summary>
        /// Gets the wrapped MText.
        /// </summary>
        /// <value>The wrapped MText.</value>
        protected internal IMText WrappedMText
        {
            // The "as" cast yields null when the wrapped object is not an IMText, rather than
            // throwing.
            get
            {
                return this.WrappedRXObject as IMText;
            }
        }

        #endregion


    }//end class
}//end namespace
