/*
 * Exposes a multiline-text entity by forwarding each property to a wrapped IMText, where every get
 * or set opens its own CfDBObjectAccessor in read or write mode and disposes it when the call
 * returns. On top of these pass-through members it derives corner and centre points from Location
 * plus an offset vector. That offset depends on Attachment, ActualWidth, ActualHeight, XDirection
 * and YDirection, and YDirection is computed from Normal and XDirection rather than read. Setting
 * a derived point moves only Location, subtracting the same offset so that the computed point
 * lands on the given value. A single derived read or write therefore opens several separate
 * accessors in sequence.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Wrapper that adds computed placement helpers to the plain forwarded IMText properties; the
    /// base CfEntity holds the wrapped object.
    /// </summary>
    public class CfMText : CfEntity, IMText
    {
        /// <summary>
        /// Creates a fresh IMText through the application's DBObjectFactory and wraps it, so this
        /// constructor needs Application.Instance to be available.
        /// </summary>
        public CfMText()
            : this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateMText())
        {
        }

        public CfMText(IMText wrappee)
            : base(wrappee)
        {
        }

        public CfMText(IObjectId wrappee)
            : base(wrappee)
        {
        }

        public override object Clone()
        {
            // Wraps a clone of the underlying object; the as cast yields null when the clone is
            // not an IMText, and that null is passed on to the base constructor.
            return new CfMText(CloneWrappedDBObject() as IMText);
        }

        #region Methods

        /// <summary>
        /// Get and set are inverses: the setter subtracts exactly the offset that the getter adds.
        /// </summary>
        public Pelretec.Graphics.GeometricProcessor.GePoint3d ActualTopLeftPoint
        {
            // Example: Location (10,5,0), MiddleCenter attachment, width 4, height 2, XDirection
            // (1,0,0), Normal (0,0,1); YDirection is (0,1,0), the bottom-left offset is (-2,-1,0),
            // the top-left offset is (-2,1,0), so this returns (8,6,0).
            get { return Location + LocationToActualTopLeftPoint; }
            // The offset is evaluated from the current attachment and extents before Location is
            // written; this relies on the extents not changing when the text moves.
            set { Location = value - LocationToActualTopLeftPoint; }
        }

        public Pelretec.Graphics.GeometricProcessor.GePoint3d ActualBottomLeftPoint
        {
            get { return Location + LocationToActualBottomLeftPoint; }
            set { Location = value - LocationToActualBottomLeftPoint; }
        }

        public Pelretec.Graphics.GeometricProcessor.GePoint3d ActualMiddleCenterPoint
        {
            get { return Location + LocationToActualMiddleCenterPoint; }
            set { Location = value - LocationToActualMiddleCenterPoint; }
        }

        public Pelretec.Graphics.GeometricProcessor.GeVector3d LocationToActualTopLeftPoint
        {
            get
            {
                // Top-left lies one full ActualHeight along YDirection above the bottom-left
                // corner.
                return LocationToActualBottomLeftPoint + YDirection * ActualHeight;
            }
        }

        public Pelretec.Graphics.GeometricProcessor.GeVector3d LocationToActualBottomLeftPoint
        {
            get
            {
                // Maps the insertion point to the bottom-left corner: left, centre and right
                // attachments shift by 0, -w/2 and -w along XDirection; bottom, middle and top
                // attachments shift by 0, -h/2 and -h along YDirection.
                switch (Attachment)
                {
                    case AttachmentPoint.TopLeft:
                        return YDirection * (-ActualHeight);
                    case AttachmentPoint.MiddleLeft:
                        return YDirection * (-ActualHeight / 2.0);
                    case AttachmentPoint.BottomLeft:
                        // The insertion point already is the bottom-left corner, so the offset is
                        // GeVector3d.OrignAxis.
                        return Pelretec.Graphics.GeometricProcessor.GeVector3d.OrignAxis;
                    case AttachmentPoint.TopCenter:
                        return XDirection * (-ActualWidth / 2.0) + YDirection * (-ActualHeight);
                    case AttachmentPoint.MiddleCenter:
                        return XDirection * (-ActualWidth / 2.0) + YDirection * (-ActualHeight / 2.0);
                    case AttachmentPoint.BottomCenter:
                        return XDirection * (-ActualWidth / 2.0);
                    case AttachmentPoint.TopRight:
                        return XDirection * (-ActualWidth) + YDirection * (-ActualHeight);
                    case AttachmentPoint.MiddleRight:
                        return XDirection * (-ActualWidth) + YDirection * (-ActualHeight / 2.0);
                    case AttachmentPoint.BottomRight:
                        return XDirection * (-ActualWidth);
                    default:
                        // Any other attachment value throws here, and so does every derived point
                        // and offset built on this property.
                        throw new System.InvalidOperationException("Error attachment mode for IMText");
                }
            }
        }

        public Pelretec.Graphics.GeometricProcessor.GeVector3d LocationToActualMiddleCenterPoint
        {
            // Adds half the width and half the height back from the bottom-left corner; with a
            // MiddleCenter attachment, (-2,-1,0)+(2,0,0)+(0,1,0) gives the zero offset, as
            // expected.
            get { return LocationToActualBottomLeftPoint + XDirection * (ActualWidth / 2.0) + YDirection * (ActualHeight / 2.0); }
        }

        #endregion

        #region Wrapped properties

        /// <summary>
        /// Read-only; this is the measured extent that the corner offsets use, not TextHeight.
        /// </summary>
        public double ActualHeight
        {
            get
            {
                // The using block confines read access to this one call; the accessor is disposed
                // before the caller sees the value.
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.ActualHeight;
                }
            }
        }

        public double ActualWidth
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.ActualWidth;
                }
            }
        }

        public double LineSpacingFactor
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.LineSpacingFactor;
                }
            }
            set
            {
                // Setters open the accessor ForWrite, so each assignment is its own separate write
                // access.
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForWrite, true, true))
                {
                    accessor.WrappedDBObject.LineSpacingFactor = value;
                }
            }
        }

        public double TextHeight
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.TextHeight;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForWrite, true, true))
                {
                    accessor.WrappedDBObject.TextHeight = value;
                }
            }
        }

        public double Width
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.Width;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForWrite, true, true))
                {
                    accessor.WrappedDBObject.Width = value;
                }
            }
        }

        public double Rotation
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.Rotation;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForWrite, true, true))
                {
                    accessor.WrappedDBObject.Rotation = value;
                }
            }
        }

        public string Contents
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.Contents;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForWrite, true, true))
                {
                    accessor.WrappedDBObject.Contents = value;
                }
            }
        }

        /// <summary>
        /// Every Actual…Point setter writes through this property, so it is the only stored
        /// position that those helpers change.
        /// </summary>
        public GeometricProcessor.GePoint3d Location
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.Location;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForWrite, true, true))
                {
                    accessor.WrappedDBObject.Location = value;
                }
            }
        }

        public GeometricProcessor.GeVector3d XDirection
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.XDirection;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForWrite, true, true))
                {
                    accessor.WrappedDBObject.XDirection = value;
                }
            }
        }

        public Pelretec.Graphics.GeometricProcessor.GeVector3d YDirection
        {
            // Not stored: it is recomputed on each read as Normal crossed with XDirection, which
            // takes two accessor opens. With Normal (0,0,1) and XDirection (1,0,0) it gives
            // (0,1,0). The result is not normalized here.
            get { return Normal.Crossed(XDirection); }
        }

        public GeometricProcessor.GeVector3d Normal
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.Normal;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForWrite, true, true))
                {
                    accessor.WrappedDBObject.Normal = value;
                }
            }
        }

        public FlowDirection FlowDirection
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.FlowDirection;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForWrite, true, true))
                {
                    accessor.WrappedDBObject.FlowDirection = value;
                }
            }
        }

        public LineSpacingStyle LineSpacingStyle
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.LineSpacingStyle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForWrite, true, true))
                {
                    accessor.WrappedDBObject.LineSpacingStyle = value;
                }
            }
        }

        /// <summary>
        /// The offset switch reads this value, so derived points reflect whatever attachment the
        /// wrapped object reports after a change.
        /// </summary>
        public AttachmentPoint Attachment
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.Attachment;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForWrite, true, true))
                {
                    accessor.WrappedDBObject.Attachment = value;
                }
            }
        }

        /// <summary>
        /// Write-only; the value goes straight to the wrapped object, and this wrapper exposes no
        /// getter for it.
        /// </summary>
        public AttachmentPoint AttachmentMovingLocation
        {
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForWrite, true, true))
                {
                    accessor.WrappedDBObject.AttachmentMovingLocation = value;
                }
            }
        }

        public IObjectId TextStyle
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.TextStyle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForWrite, true, true))
                {
                    accessor.WrappedDBObject.TextStyle = value;
                }
            }
        }

        /// <summary>
        /// Returns the wrapped object's list as-is after the accessor has been disposed; this
        /// wrapper makes no copy of it.
        /// </summary>
        public System.Collections.Generic.IList<Pelretec.Graphics.GeometricProcessor.GePoint3d> BoundingPoints
        {
            get
            {
                using (CfDBObjectAccessor<CfMText, IMText> accessor = new CfDBObjectAccessor<CfMText, IMText>(this, AccessMode.ForRead, true, true))
                {
                    return accessor.WrappedDBObject.BoundingPoints;
                }
            }
        }

        #endregion

        #region Wrapper Internals

        protected internal IMText WrappedMText
        {
            // Casts the base class's wrapped object with as, giving null when it is not an IMText.
            get { return WrappedRXObject as IMText; }
        }

        #endregion
    }
}
