using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// A straight extrusion is an object created by extruding its base uniformly along a linear path.
    /// Its extrusion direction is the normal vector of its plane.
    /// </summary>
    public class GrStraightExtrusion : GrSweptSolid
    {
        /// <summary>
        /// Constructor of straight extrusion.
        /// </summary>
        public GrStraightExtrusion() :
            this(new GmExtrusion())
        { }

        /// <summary>
        /// Constructor of straight extrusion.
        /// </summary>
        /// <param name="geomDef">Geometric definition of the extrusion</param>
        public GrStraightExtrusion( GmExtrusion geomDef):
            base(geomDef, new CfStraightExtrusion())
        { }

        /// <summary>
        /// Used by Clone so the cloned shape is kept. The public constructors would create a fresh
        /// CfStraightExtrusion instead.
        /// </summary>
        private GrStraightExtrusion(GmExtrusion geomDef, CfStraightExtrusion shape) :
            base(geomDef, shape)
        { }

        /// <summary>
        /// Constructs a new object from the wrapped extrusion.
        /// </summary>
        public override object Clone()
        {
            // Both the definition and the shape are cloned, so the copy gets its own objects
            // rather than these instances.
            return new GrStraightExtrusion((GmExtrusion)this.GeomExtrusion.Clone(), 
                                             (CfStraightExtrusion)this.ExtrusionShape.Clone());
        }

        /// <summary>
        /// Update the wrapped object when the properties of it have changed.
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
            //
            // Calculate the section and modify the wrapped extrusion shape if required.
            // In wrapped extrusion shape, the original point of the section must be the original point of the extrusion.
            //
            this.Section = new GrLoop(this.GeomExtrusion.Region);

            // The loop's polyline is assigned as the profile first, and only then is the loop
            // updated to compute its vertices. Keep this order.
            this.ExtrusionShape.SectionProfile = this.Section.LoopShape;

            // This throws if the region has fewer than three vertices or if its vertices do not
            // span a plane.
            this.Section.UpdateRepresentationOnDataChanged();

            //
            // Modify the wrapped extrusion shape if required.
            //
            this.ExtrusionShape.Height = this.Height;

            // The base update runs while Section still exists. The section is deleted only
            // afterwards.
            base.UpdateRepresentationOnDataChanged();

            // The section is rebuilt on every update, so outside this method Section is null.
            this.Section.Delete();
            this.Section = null;
        }

        /// <summary>
        /// Transformation originated with the wrapped extrusion shape.
        /// </summary>
        protected override GeTransformation3d TransformationWrtPosition
        {
            get
            {
                // A pure translation by the location, for example location (1, 2, 3) moves the
                // shape by (1, 2, 3).
                return GeTransformation3d.Translation(this.GeomExtrusion.Location.ToVector());
            }
        }

        /// <summary>
        /// Height of extrusion.
        /// </summary>
        public double Height
        {
            get { return this.GeomExtrusion.Height; }
            set 
            { 
                // Writes both the definition and the shape, so a height change needs no full
                // update to stay in sync.
                this.GeomExtrusion.Height = value;
                this.ExtrusionShape.Height = value;
            }
        }

        /// <summary>
        /// Geometric definition of extrusion.
        /// </summary>
        private GmExtrusion GeomExtrusion
        {
            get { return this.GeomDefinition as GmExtrusion; }
        }

        /// <summary>
        /// Cad shape of straight extrusion.
        /// </summary>
        private IDBStraightExtrusion ExtrusionShape
        {
            get { return this.WrappedEntity as IDBStraightExtrusion; }
        }
    }
}
