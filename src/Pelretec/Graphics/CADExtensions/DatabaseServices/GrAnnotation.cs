using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// An annotation drawn in a host block: placed by Location, Normal and XDirection, with the
    /// actual extents of what it draws. Subclasses create their entities in Create.
    /// </summary>
    public abstract class GrAnnotation : GrEntity
    {
        #region Constructors

        protected GrAnnotation()
        {
        }

        protected GrAnnotation(GmEntity geomDef, IEntity shape)
            : base(geomDef, shape)
        {
        }

        #endregion

        #region Creation

        /// <summary>
        /// Builds the annotation's entities and adds them to hostBlock.
        /// </summary>
        protected abstract void Create(IObjectId hostBlock);

        /// <summary>
        /// The block that holds the annotation's entities.
        /// </summary>
        public abstract IObjectId HostBlock { get; }

        #endregion

        #region Placement

        public abstract GePoint3d Location { get; set; }

        public abstract GeDirection3d Normal { get; set; }

        public abstract GeDirection3d XDirection { get; set; }

        /// <summary>
        /// Normal crossed with XDirection, so X, Y and Normal form a right-handed system.
        /// </summary>
        public GeDirection3d YDirection
        {
            get { return Normal.Crossed(XDirection); }
        }

        public abstract AttachmentPoint AttachmentMode { get; set; }

        #endregion

        #region Actual extents

        public abstract double ActualWidth { get; }

        public abstract double ActualHeight { get; }

        public abstract GeVector3d LocationToActualMiddleCenterPoint { get; }

        public GePoint3d ActualMiddleCenterPoint
        {
            get { return Location + LocationToActualMiddleCenterPoint; }
        }

        #endregion
    }
}
