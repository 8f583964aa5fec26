using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Utilities;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// Wraps an existing annotation and adds one drawn entity around it; Location, Normal,
    /// XDirection and AttachmentMode read and write through to the wrapped annotation, so the
    /// decoration never keeps its own copy of them.
    /// </summary>
    public class GrAnnotationDecorator : GrAnnotation
    {
        /// <summary>
        /// Set to null by Delete; most members below read it without a null check, so after
        /// deletion they throw instead of returning defaults.
        /// </summary>
        protected GrAnnotation Decoratee;

        public GrAnnotationDecorator(GrAnnotation aDecoratee)
        {
            this.Decoratee = aDecoratee;
        }

        # region Basic Entity Actions
        /// <summary>
        /// Forbidden for a composite annotation
        /// </summary>
        /// <param name="blk"></param>
        /// <returns></returns>
        public sealed override IObjectId AddToBlock(IObjectId blk)
        {
            // Sealed and returns null because Create already placed both parts, so a decorator is
            // never added to a block a second time.
            return null;
        }

        /// <summary>
        /// Same as deletion
        /// </summary>
        public sealed override void Dispose()
        {
            // Disposing deletes both parts from the drawing, not just releasing this object.
            Delete();
        }

        /// <summary>
        /// Deletion, including decoratee and this decoration
        /// </summary>
        public override void Delete()
        {
            if (Decoratee != null)
            {
                Decoratee.Delete();
                // Cleared so a second Delete or Transform does nothing to the already deleted
                // annotation.
                Decoratee = null;
            }
            base.Delete();
        }

        public override void Transform(Pelretec.Graphics.GeometricProcessor.GeTransformation3d trsf)
        {
            if (Decoratee != null)
            {
                Decoratee.Transform(trsf);
            }
        }

        /// <summary>
        /// Update decoration
        /// </summary>
        public sealed override void UpdateRepresentationOnDataChanged()
        {
            // Sealed so every data change redraws the decoration from the current size and
            // position of the wrapped annotation.
            UpdateDecoration();
        }

        /// <summary>
        /// Query the hostblock
        /// </summary>
        public override IObjectId HostBlock
        {
            get
            {
                if (Decoratee != null)
                {
                    return Decoratee.HostBlock;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Creation, including the decoratee and the decoration
        /// </summary>
        /// <param name="hostBlock"></param>
        protected sealed override void Create(IObjectId hostBlock)
        {
            // Order matters: the wrapped annotation is moved first, so CreateDecoration reads its
            // final position when it builds the shape.
            JustifyDecoratee(hostBlock);
            CreateDecoration(hostBlock);
        }
        #endregion

        #region Relationship with decoratee
        /// <summary>
        /// Move the decoratee to origin relative to the decoration
        /// </summary>
        /// <param name="hostBlock"></param>
        protected virtual void JustifyDecoratee(Pelretec.Graphics.Interface.DatabaseServices.IObjectId hostBlock)
        {
            if (Decoratee != null)
            {
                // Decorate Location, middlecenterpoint relationship, moving the decoratee not the decoration
                Decoratee.Transform(GeTransformation3d.Translation(-DecorateeLocationToLocation));
            }
        }

        protected virtual void CreateDecoration(IObjectId hostBlock)
        {
        }

        protected virtual void UpdateDecoration()
        {
        }
        #endregion

        #region Basic Props
        /// <summary>
        /// Mapping between decoratee and decoration
        /// </summary>
        public sealed override GePoint3d Location
        {
            get
            {
                // Location = decoratee location + offset; e.g. decoratee at (10,0,0) with offset
                // (2,1,0) gives (12,1,0); the setter inverts this so a get after a set returns the
                // same point.
                return DecorateeLocation + DecorateeLocationToLocation;
            }
            set
            {
                DecorateeLocation = value - DecorateeLocationToLocation;
            }
        }

        /// <summary>
        /// Mapping between decoratee and decoration
        /// </summary>
        public sealed override GeDirection3d Normal
        {
            get
            {
                // No null check: throws once Delete has cleared Decoratee.
                return Decoratee.Normal;
            }
            set
            {
                Decoratee.Normal = value;
            }
        }

        /// <summary>
        /// Mapping between decoratee and decoration
        /// </summary>
        public sealed override GeDirection3d XDirection
        {
            get
            {
                return Decoratee.XDirection;
            }
            set
            {
                Decoratee.XDirection = value;
            }
        }

        /// <summary>
        /// Mapping between decoratee and decoration
        /// </summary>
        public sealed override AttachmentPoint AttachmentMode
        {
            get
            {
                return DecorateeAttachmentMode;
            }
            set
            {
                DecorateeAttachmentMode = value;
            }
        }

        /// <summary>
        /// This is the actual extents
        /// </summary>
        public override double ActualWidth
        {
            get
            {
                return ActualDecorateeWidth;
            }
        }

        /// <summary>
        /// This is the actual extents
        /// </summary>
        public override double ActualHeight
        {
            get
            {
                return ActualDecorateeHeight;
            }
        }

        /// <summary>
        /// Relevant only to GCS position of annotations without actual geometry.
        /// Reduced from base class to avoid ambiguity between location and center via XDirection and YDirection
        /// </summary>
        public override GeVector3d LocationToActualMiddleCenterPoint
        {
            get
            {
                // Base version uses the wrapped annotation's offset; subclasses replace it with
                // their own extents, which DecorateeLocationToLocation relies on.
                return DecorateeLocationToActualMiddleCenterPoint;
            }
        }

        /// <summary>
        /// Color of the decoration, always set the decoratee's color
        /// </summary>
        public override Color Color
        {
            get
            {
                return base.Color;
            }
            set
            {
                // Both colours are set, so the wrapped annotation always draws in the decoration's
                // colour.
                base.Color = value;
                if (Decoratee != null)
                {
                    Decoratee.Color = value;
                }
            }
        }

        /// <summary>
        /// Stationary point of the decoratee
        /// </summary>
        protected GePoint3d DecorateeLocation
        {
            get
            {
                return Decoratee.Location;
            }
            set
            {
                Decoratee.Location = value;
            }
        }

        /// <summary>
        /// Relationship between the decoratee's stationary point and the decoration's.
        /// </summary>
        protected GeVector3d DecorateeLocationToLocation
        {
            get
            {
                // Difference of the two Location-to-centre offsets, which makes both middle centre
                // points coincide; e.g. decoratee offset (3,0,0) minus own offset (5,0,0) gives
                // (-2,0,0).
                return DecorateeLocationToActualMiddleCenterPoint - LocationToActualMiddleCenterPoint;
            }
        }

        /// <summary>
        /// Use/stores decoratee's attachment mode
        /// </summary>
        protected AttachmentPoint DecorateeAttachmentMode
        {
            get
            {
                return Decoratee.AttachmentMode;
            }
            set
            {
                Decoratee.AttachmentMode = value;
            }
        }

        /// <summary>
        /// Relationship between the decoratee's and decoration's middle/center points
        /// </summary>
        protected GeVector3d DecorateeLocationToActualMiddleCenterPoint
        {
            get
            {
                return Decoratee.LocationToActualMiddleCenterPoint;
            }
        }

        /// <summary>
        /// Uses its own definition of actual props to match DecorateeLocation and DecorateeMiddleCenter props
        /// </summary>
        protected GePoint3d ActualDecorateeMiddleCenterPoint
        {
            get
            {
                return DecorateeLocation + DecorateeLocationToActualMiddleCenterPoint;
            }
        }

        /// <summary>
        /// Allow direct access of transformation
        /// </summary>
        protected GeGeneralCoordinateSystem3d DecorateeEcs
        {
            get
            {
                return Decoratee.Position;
            }
        }

        /// <summary>
        /// This is the actual extents
        /// </summary>
        protected double ActualDecorateeWidth
        {
            get
            {
                return Decoratee.ActualWidth;
            }
        }

        /// <summary>
        /// This is the actual extents
        /// </summary>
        protected double ActualDecorateeHeight
        {
            get
            {
                return Decoratee.ActualHeight;
            }
        }
        #endregion
    }
}
