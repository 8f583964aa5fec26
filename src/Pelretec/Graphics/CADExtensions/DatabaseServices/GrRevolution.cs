using System;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// A revolution is an object created by revolving its base around its central axis.
    /// </summary>
    public class GrRevolution : GrSweptSolid
    {
        /// <summary>
        /// Constructor of revolution.
        /// </summary>
        public GrRevolution() :
            this(new GmRevolution())
        { }

        /// <summary>
        /// Constructor of revolution.
        /// </summary>
        /// <param name="geomDef">Geometric definition of the revolution</param>
        public GrRevolution(GmRevolution geomDef) :
            base(geomDef, new CfRevolution())
        { }

        /// <summary>
        /// Constructor of the revolution.
        /// </summary>
        /// <param name="geomDef">Geometric definition of the revolution</param>
        /// <param name="shape">Cad shape of the revolution</param>
        public GrRevolution(GmRevolution geomDef, CfRevolution shape) :
            base(geomDef, shape)
        { }

        /// <summary>
        /// Constructs a new object from the wrapped revolution.
        /// </summary>
        public override object Clone()
        {
            // Both the definition and the shape are cloned, so the copy gets its own objects
            // rather than these instances.
            return new GrRevolution((GmRevolution)this.GeomRevolution.Clone(),
                                             (CfRevolution)this.RevolutionShape.Clone());
            
        }

        /// <summary>
        /// Update the wrapped object when the properties of it have changed.
        /// </summary>
        public override void UpdateRepresentationOnDataChanged()
        {
            //
            // Calculate the section and modify the wrapped revolution shape if required.
            //
            this.Section = new GrLoop(this.GeomRevolution.Region);

            // The loop's polyline is assigned as the profile before the loop is updated to fill it
            // in. Keep this order.
            this.RevolutionShape.SectionProfile = this.Section.LoopShape;

            // This throws if the region has fewer than three vertices or if its vertices do not
            // span a plane.
            this.Section.UpdateRepresentationOnDataChanged();

            //
            // Modify the wrapped revolution shape if required.
            //
            this.RevolutionShape.Angle = this.Angle / 180d * Math.PI;

            // The base update runs while Section still exists. The section is deleted right after.
            base.UpdateRepresentationOnDataChanged();

            // Section is temporary and is null again once the update finishes.
            this.Section.Delete();
            this.Section = null;
        }

        /// <summary>
        /// Transformation originated with the wrapped revolution shape.
        /// </summary>
        protected override GeTransformation3d TransformationWrtPosition
        {
            get
            {
                // A pure translation by the location, for example location (0, 0, 5) moves the
                // shape 5 along Z.
                return GeTransformation3d.Translation(this.GeomRevolution.Location.ToVector());
            }
        }

        /// <summary>
        /// The angle of the revolution.
        /// </summary>
        public double Angle
        {
            // The definition keeps the angle in degrees. The shape receives radians, both here and
            // in UpdateRepresentationOnDataChanged.
            get { return this.GeomRevolution.Angle; }
            set 
            { 
                this.GeomRevolution.Angle = value;
                // Converts degrees to radians, for example 90 becomes π/2 ≈ 1.5708 and 360 becomes
                // 2π.
                this.RevolutionShape.Angle = value / 180d * Math.PI;
            }
        }

        /// <summary>
        /// Geometric definition of revolution.
        /// </summary>
        private GmRevolution GeomRevolution
        {
            get { return this.GeomDefinition as GmRevolution; }
        }

        /// <summary>
        /// Cad shape of revolution.
        /// </summary>
        private IDBRevolution RevolutionShape
        {
            get { return this.WrappedEntity as IDBRevolution; }
        }
    }
}
