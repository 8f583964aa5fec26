/*
 * Draws a closed four-vertex rectangle around a wrapped annotation and keeps the two together
 * through moves, erasure and updates. The rectangle's size comes from the wrapped annotation's
 * extents, either padded by twice a clearance per axis or multiplied by it, chosen by a flag. Its
 * anchor offset follows the wrapped annotation's attachment point over these larger extents. The
 * constructor stores the clearances and then calls Create, which shifts the wrapped annotation so
 * the rectangle's location lands on the annotation's old location, then builds the rectangle in
 * the annotation's block. Later data changes reach UpdateDecoration, which reshapes it in place.
 */
using System;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public sealed class GrBoxEnclosedAnnotation : GrAnnotationDecorator
    {
        private IDBLightweightPolyline2d Enclosure
        {
            get
            {
                return WrappedEntity as IDBLightweightPolyline2d;
            }
            set
            {
                WrappedEntity = value;
            }
        }

        /// <summary>
        /// Size of the rectangle relate to the width of the decoratee
        /// </summary>
        public double XClearance;
        /// <summary>
        /// Size of the rectangle relate to the height of the decoratee
        /// </summary>
        public double YClearance;
        /// <summary>
        /// Default clearance 0.5 per axis in additive mode: a 10 by 4 annotation gets an 11 by 5
        /// box.
        /// </summary>
        public GrBoxEnclosedAnnotation(GrAnnotation aDecoratee)
            : this(aDecoratee, 0.5, 0.5)
        {
        }

        public GrBoxEnclosedAnnotation(GrAnnotation aDecoratee, double clearancex, double clearancey)
            : this(aDecoratee, clearancex, clearancey, true)
        {
        }

        /// <summary>
        /// Reuse the props so as to keep the UI unchanged
        /// </summary>
        public bool UseClearanceOrScaling = true;
        public GrBoxEnclosedAnnotation(GrAnnotation aDecoratee, double clearancex, double clearancey, bool useClearanceOrScaling)
            : base(aDecoratee)
        {
            // These must be set before Create, since CreateDecoration sizes the rectangle from
            // ActualWidth and ActualHeight, which read them.
            this.UseClearanceOrScaling = useClearanceOrScaling;
            XClearance = clearancex;
            YClearance = clearancey;
            // The rectangle goes into the block holding the wrapped annotation, not a
            // caller-chosen host.
            Create(Decoratee.BlockId);
        }

        public override void Delete()
        {
            // Base deletes the wrapped annotation and the rectangle and clears both, so nothing
            // is left to dispose here.
            base.Delete();
            if (Enclosure != null)
            {
                Enclosure.Dispose();
                Enclosure = null;
            }
        }

        public override void Transform(Pelretec.Graphics.GeometricProcessor.GeTransformation3d trsf)
        {
            // The base moves only the wrapped annotation; the rectangle gets the same
            // transformation so the pair stays aligned.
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
                // Mirrored onto the wrapped annotation so both report the same design data.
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
                // Erasing or unerasing applies to the rectangle and the wrapped annotation
                // together.
                base.IsErased = value;
                Decoratee.IsErased = value;
            }
        }
        
        protected override void CreateDecoration(IObjectId hostBlock)
        {
            // Vertices run from the lower-left corner counterclockwise in the
            // XDirection/YDirection frame, each half the actual width and height from the middle
            // center; Closed adds the edge back to the start.
            GePoint3d ctr = ActualMiddleCenterPoint;
            if (Enclosure == null)
            {
                Enclosure = new CfLightweightPolyline2d();
                Enclosure.AddVertexAt(0, ctr - XDirection * (ActualWidth / 2) - YDirection * (ActualHeight / 2));
                Enclosure.AddVertexAt(1, ctr + XDirection * (ActualWidth / 2) - YDirection * (ActualHeight / 2));
                Enclosure.AddVertexAt(2, ctr + XDirection * (ActualWidth / 2) + YDirection * (ActualHeight / 2));
                Enclosure.AddVertexAt(3, ctr - XDirection * (ActualWidth / 2) + YDirection * (ActualHeight / 2));
                Enclosure.Closed = true;
                Enclosure.Color = Decoratee.Color;
                Enclosure.AddToBlock(hostBlock);
            }
        }

        protected override void UpdateDecoration()
        {
            GePoint3d ctr = ActualMiddleCenterPoint;
            if (Enclosure != null)
            {
                // Existing vertices are moved rather than rebuilt, so the same polyline stays in
                // the block.
                Enclosure.SetPointAt(0, ctr - XDirection * (ActualWidth / 2) - YDirection * (ActualHeight / 2));
                Enclosure.SetPointAt(1, ctr + XDirection * (ActualWidth / 2) - YDirection * (ActualHeight / 2));
                Enclosure.SetPointAt(2, ctr + XDirection * (ActualWidth / 2) + YDirection * (ActualHeight / 2));
                Enclosure.SetPointAt(3, ctr - XDirection * (ActualWidth / 2) + YDirection * (ActualHeight / 2));
            }
            Enclosure.Color = Decoratee.Color;
        }
        
        /// <summary>
        /// This is the actual extents
        /// </summary>
        public override double ActualWidth
        {
            get
            {
                // Additive mode pads both sides: width 10 with clearance 0.5 gives 11. Scaling
                // mode multiplies: clearance 1.2 gives 12.
                if (UseClearanceOrScaling)
                {
                    return ActualDecorateeWidth + 2 * XClearance;
                }
                else
                {
                    return ActualDecorateeWidth * XClearance;
                }
            }
        }

        /// <summary>
        /// This is the actual extents
        /// </summary>
        public override double ActualHeight
        {
            get
            {
                // Same rule on the Y axis, using YClearance.
                if (UseClearanceOrScaling)
                {
                    return ActualDecorateeHeight + 2 * YClearance;
                }
                else
                {
                    return ActualDecorateeHeight * YClearance;
                }
            }
        }

        /// <summary>
        /// Relevant only to GCS position of annotations without actual geometry.
        /// </summary>
        public override GeVector3d LocationToActualMiddleCenterPoint
        {
            get
            {
                // The base Location adds the wrapped annotation's offset minus this one. For a
                // TopLeft annotation whose offset is 5 along XDirection and -2 along YDirection,
                // clearance 0.5 gives 5.5 and -2.5 here, so the box anchor sits -0.5 along
                // XDirection and +0.5 along YDirection from the annotation's anchor, and both
                // middle centers coincide.
                switch (DecorateeAttachmentMode)
                {
                    case AttachmentPoint.TopLeft:
                        return XDirection * (ActualWidth / 2) + YDirection * (-ActualHeight / 2);
                    case AttachmentPoint.MiddleLeft:
                        return XDirection * (ActualWidth / 2);
                    case AttachmentPoint.BottomLeft:
                        return XDirection * (ActualWidth / 2) + YDirection * (ActualHeight / 2);

                    case AttachmentPoint.TopCenter:
                        return YDirection * (-ActualHeight / 2);
                    case AttachmentPoint.MiddleCenter:
                        return GeVector3d.OrignAxis;
                    case AttachmentPoint.BottomCenter:
                        return YDirection * (ActualHeight / 2);

                    case AttachmentPoint.TopRight:
                        return XDirection * (-ActualWidth / 2) + YDirection * (-ActualHeight / 2);
                    case AttachmentPoint.MiddleRight:
                        return XDirection * (-ActualWidth / 2);
                    case AttachmentPoint.BottomRight:
                        return XDirection * (-ActualWidth / 2) + YDirection * (ActualHeight / 2);
                    // Unlisted attachment modes throw rather than falling back to a zero offset.
                    default:
                        throw new InvalidOperationException("Error attachment mode for MText");
                }
            }
        }
    }
}
