/*
 * Draws a circle around a wrapped annotation and keeps it matched through moves, erasure and data
 * updates. The diameter is the larger of the wrapped annotation's width and height, padded by
 * twice a clearance or multiplied by it depending on a flag. That diameter serves as both actual
 * width and height. The anchor offset is one radius per affected axis, and the base decorator
 * turns it into the circle's location. The constructor stores the clearance before calling Create,
 * which shifts the wrapped annotation and then builds the circle in the annotation's own block.
 */
using System;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public sealed class GrCircleEnclosedAnnotation : GrAnnotationDecorator
    {
        private IDBCircle Enclosure
        {
            get
            {
                return WrappedEntity as IDBCircle;
            }
            set
            {
                WrappedEntity = value;
            }
        }
        /// <summary>
        /// Size of the circle relate to the diag of the decoratee
        /// </summary>
        public double Clearance;
        /// <summary>
        /// Default clearance 0.5 in additive mode: a 10 by 4 annotation gets a circle of diameter
        /// 11.
        /// </summary>
        public GrCircleEnclosedAnnotation(GrAnnotation aDecoratee)
            : this(aDecoratee, 0.5)
        {
        }

        public GrCircleEnclosedAnnotation(GrAnnotation aDecoratee, double aClearance)
            : this(aDecoratee, aClearance, true)
        {
        }

        /// <summary>
        /// Reuse the props so as to keep the UI unchanged
        /// </summary>
        public bool UseClearanceOrScaling = true;
        public GrCircleEnclosedAnnotation(GrAnnotation aDecoratee, double aClearance, bool useClearanceOrScaling)
            : base(aDecoratee)
        {
            // Set before Create, because CreateDecoration reads ActualRadius, which depends on
            // both values.
            this.UseClearanceOrScaling = useClearanceOrScaling;
            Clearance = aClearance;
            // The circle is added to the block holding the wrapped annotation.
            Create(Decoratee.BlockId);
        }

        public override void Delete()
        {
            // Base deletes the wrapped annotation and the circle and clears both.
            base.Delete();
            if (Enclosure != null)
            {
                Enclosure.Dispose();
                Enclosure = null;
            }
        }

        public override void Transform(Pelretec.Graphics.GeometricProcessor.GeTransformation3d trsf)
        {
            // The base transforms only the wrapped annotation; the circle follows with the same
            // transformation.
            base.Transform(trsf);
            if (Enclosure != null)
            {
                Enclosure.Transform(trsf);
            }
        }


        public override Pelretec.Graphics.Interface.IDesignComponentData DesignData
        {
            get
            {
                return base.DesignData;
            }
            set
            {
                // Mirrored onto the wrapped annotation so both carry the same design data.
                base.DesignData = value;
                Decoratee.DesignData = value;
            }
        }

        public override bool IsErased
        {
            get
            {
                return base.IsErased;
            }
            set
            {
                // Erase state is applied to the circle and the wrapped annotation together.
                base.IsErased = value;
                Decoratee.IsErased = value;
            }
        }

        protected override void CreateDecoration(IObjectId hostBlock)
        {
            if (Enclosure == null)
            {
                // Center, normal and radius come from this decorator's derived properties; Normal
                // reads the wrapped annotation, so the circle lies in its plane.
                Enclosure = new CfCircle();
                Enclosure.Center = ActualMiddleCenterPoint;
                Enclosure.Normal = Normal;
                Enclosure.Radius = ActualRadius;
                Enclosure.Color = Decoratee.Color;
                Enclosure.AddToBlock(hostBlock);
            }
        }

        protected override void UpdateDecoration()
        {
            if (Enclosure != null)
            {
                // Recomputed from the wrapped annotation's current extents and orientation on each
                // data change, while keeping the same circle object.
                Enclosure.Center = ActualMiddleCenterPoint;
                Enclosure.Normal = Normal;
                Enclosure.Radius = ActualRadius;
                Enclosure.Color = Decoratee.Color;
            }
        }

        /// <summary>
        /// This is the actual extents
        /// </summary>
        public override double ActualWidth
        {
            get
            {
                return ActualDiameter;
            }
        }

        /// <summary>
        /// This is the actual extents
        /// </summary>
        public override double ActualHeight
        {
            get
            {
                return ActualDiameter;
            }
        }

        /// <summary>
        /// Relevant only to GCS position of annotations without actual geometry.
        /// </summary>
        public override GeVector3d LocationToActualMiddleCenterPoint
        {
            get
            {
                // Edge-middle anchors shift by one radius along one axis, corners along both;
                // the centre falls to the default zero offset.
                switch (AttachmentMode)
                {
                    // With radius 5.5, TopLeft gives 5.5 along XDirection and -5.5 along
                    // YDirection, so the center lies one radius inward from the anchor on both
                    // axes.
                    case AttachmentPoint.TopLeft:
                        return XDirection * ActualRadius + YDirection * (-ActualRadius);
                    case AttachmentPoint.TopRight:
                        return XDirection * (-ActualRadius) + YDirection * (-ActualRadius);
                    case AttachmentPoint.BottomLeft:
                        return XDirection * ActualRadius + YDirection * ActualRadius;
                    case AttachmentPoint.BottomRight:
                        return XDirection * (-ActualRadius) + YDirection * ActualRadius;
                    case AttachmentPoint.MiddleLeft:
                        return XDirection * ActualRadius;
                    case AttachmentPoint.MiddleRight:
                        return XDirection * (-ActualRadius);

                    case AttachmentPoint.TopCenter:
                        return YDirection * (-ActualRadius);
                    case AttachmentPoint.BottomCenter:
                        return YDirection * ActualRadius;

                    default:
                        // Other modes land here, unlike the box, which throws on unknown
                        // modes.
                        return GeVector3d.OrignAxis;
                }
            }
        }

        /// <summary>
        /// This is the actual diameter
        /// </summary>
        public double ActualDiameter
        {
            get
            {
                // Additive: width 10, height 4 and clearance 0.5 give max 10 plus 1, so 11.
                // Scaling: clearance 1.2 gives 12. Only the larger side counts, so the smaller
                // side never changes the result.
                if (UseClearanceOrScaling)
                {
                    return Math.Max(ActualDecorateeWidth, ActualDecorateeHeight) + 2 * Clearance;
                }
                else
                {
                    return Math.Max(ActualDecorateeWidth, ActualDecorateeHeight) * Clearance;
                }
            }
        }

        /// <summary>
        /// This is the actual radius
        /// </summary>
        private double ActualRadius
        {
            get
            {
                // Half the diameter: 11 gives 5.5, used for both the circle's radius and the
                // anchor offsets.
                return ActualDiameter / 2;
            }
        }
    }
}
