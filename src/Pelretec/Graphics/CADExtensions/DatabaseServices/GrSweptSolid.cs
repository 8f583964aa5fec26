using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// The base class of swept solid.
    /// </summary>
    public abstract class GrSweptSolid : GrPrimitiveSolid3d
    {
        /// <summary>
        /// Holds a loop only while a subclass update runs. The shown subclasses create it at the
        /// start of UpdateRepresentationOnDataChanged, then delete it and set it back to null at
        /// the end.
        /// </summary>
        protected GrLoop Section;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geomDef">Geometric definition of sweeped solid.</param>
        /// <param name="arxRep">CAD wrapper of sweeped solid.</param>
        protected GrSweptSolid(GmSweptSolid geomDef, ISolid3d arxRep)
            : base(geomDef, arxRep)
        { }

        /// <summary>
        /// Positional coordinate system.
        /// </summary>
        public override GeGeneralCoordinateSystem3d Position
        {
            get
            {
                // The origin is always the world origin here. The section location is applied
                // separately, through the subclasses' TransformationWrtPosition translation.
                return new GeGeneralCoordinateSystem3d(GePoint3d.Origin, this.XDirection, this.YDirection, this.ZDirection);
            }
            set
            {
                // Only the X and Y directions are stored. The origin and Z direction of value are
                // ignored, because ZDirection is read from the section normal and has no setter.
                this.XDirection = value.XDirection;
                this.YDirection = value.YDirection;
            }
        }

        /// <summary>
        /// The location of the section.
        /// </summary>
        public GePoint3d Location
        {
            get { return this.GeomSweptSolid.Location; }
            set { this.GeomSweptSolid.Location = value; }
        }

        /// <summary>
        /// The X direction of the section.
        /// </summary>
        public GeDirection3d XDirection
        {
            get { return this.GeomSweptSolid.ADirection; }
            set { this.GeomSweptSolid.ADirection = value; }
        }

        /// <summary>
        /// The Y direction of the section.
        /// </summary>
        public GeDirection3d YDirection
        {
            get { return this.GeomSweptSolid.BDirection; }
            set { this.GeomSweptSolid.BDirection = value; }
        }

        /// <summary>
        /// The Z direction of the section which is the normal vector of the section plane.
        /// </summary>
        public GeDirection3d ZDirection
        {
            get { return this.GeomSweptSolid.SectionNormal; }
        }

        /// <summary>
        /// Geometric definition of sweeped solid.
        /// </summary>
        protected GmSweptSolid GeomSweptSolid
        {
            // The as cast gives null if the definition is not a GmSweptSolid. Every member that
            // reads through it then throws.
            get { return this.GeomDefinition as GmSweptSolid; }
        }
    }
}
