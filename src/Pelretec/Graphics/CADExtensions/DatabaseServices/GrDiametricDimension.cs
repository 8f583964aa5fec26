/*
 * Exposes a diametric dimension's chord point, far chord point and leader length by reading and
 * writing them on the base dimension's wrapped entity, with no local copies. Both constructors
 * pass a new CfDiametricDimension to GrDimension, and the second then copies the three values from
 * a geometric model object.
 */
namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    using Pelretec.Graphics.CadFacade.DatabaseServices;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.Interface.DatabaseServices;
    using Pelretec.Graphics.Interface.Runtime;

    public class GrDiametricDimension : GrDimension, IDiametricDimension
    {
        public GrDiametricDimension()
            : base(new CfDiametricDimension())
        {
        }

        public GrDiametricDimension(GmDiametricDimension geo)
            : base(geo, new CfDiametricDimension())
        {
            // These run after the base constructor, and each one goes through its property setter
            // into the wrapped entity.
            this.ChordPoint = geo.ChordPoint;
            this.FarChordPoint = geo.FarChordPoint;
            this.LeaderLength = geo.LeaderLength;
        }

        public GePoint3d ChordPoint
        {
            get
            {
                return this.WrappedDiametricDimension.ChordPoint;
            }
            set
            {
                this.WrappedDiametricDimension.ChordPoint = value;
            }
        }

        public GePoint3d FarChordPoint
        {
            get
            {
                return this.WrappedDiametricDimension.FarChordPoint;
            }
            set
            {
                this.WrappedDiametricDimension.FarChordPoint = value;
            }
        }

        public double LeaderLength
        {
            get
            {
                return this.WrappedDiametricDimension.LeaderLength;
            }
            set
            {
                this.WrappedDiametricDimension.LeaderLength = value;
            }
        }

        private IDiametricDimension WrappedDiametricDimension
        {
            get
            {
                // The as cast gives null rather than throwing when the wrapped entity does not
                // implement IDiametricDimension.
                return this.WrappedEntity as IDiametricDimension;
            }
        }
    }
}
