/*
 * Wraps a CfArcDimension so an arc dimension built from a GmArcDimension can be read and changed
 * through IArcDimension. The center, both extension-line points, the arc position and the text go
 * to the CfArcDimension constructor. GrDimension then copies text, normal, text position and
 * color. After that, every property forwards to the wrapped entity, with no state kept here.
 */
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrArcDimension : GrDimension, IArcDimension
    {
        /// <summary>
        /// There is no parameterless constructor, so an arc dimension can only be made from a
        /// model, and the last CfArcDimension argument is always null.
        /// </summary>
        public GrArcDimension(GmArcDimension geo)
            : base(
                geo,
                new CfArcDimension(geo.Center, geo.XLine1, geo.XLine2, geo.ArcPos, geo.DimText, null))
        {
            // Both leader points start at the model's center, so neither differs from
            // CenterPoint's source value until a caller sets it.
            Leader1Point = geo.Center;
            Leader2Point = geo.Center;
        }

        /// <summary>
        /// Recast on every access with as. If the wrapped entity does not implement IArcDimension,
        /// the result is null and any property here throws NullReferenceException.
        /// </summary>
        private IArcDimension WrappedArcDimension => WrappedEntity as IArcDimension;

        public int ArcSymbolType
        {
            get => WrappedArcDimension.ArcSymbolType;
            set => WrappedArcDimension.ArcSymbolType = value;
        }

        public bool HasLeader
        {
            get => WrappedArcDimension.HasLeader;
            set => WrappedArcDimension.HasLeader = value;
        }

        public bool IsPartial
        {
            get => WrappedArcDimension.IsPartial;
            set => WrappedArcDimension.IsPartial = value;
        }

        public double ArcEndParam
        {
            get => WrappedArcDimension.ArcEndParam;
            set => WrappedArcDimension.ArcEndParam = value;
        }

        public double ArcStartParam
        {
            get => WrappedArcDimension.ArcStartParam;
            set => WrappedArcDimension.ArcStartParam = value;
        }

        public GePoint3d CenterPoint
        {
            get => WrappedArcDimension.CenterPoint;
            set => WrappedArcDimension.CenterPoint = value;
        }

        public GePoint3d ArcPoint
        {
            get => WrappedArcDimension.ArcPoint;
            set => WrappedArcDimension.ArcPoint = value;
        }

        public GePoint3d Leader1Point
        {
            get => WrappedArcDimension.Leader1Point;
            set => WrappedArcDimension.Leader1Point = value;
        }

        public GePoint3d Leader2Point
        {
            get => WrappedArcDimension.Leader2Point;
            set => WrappedArcDimension.Leader2Point = value;
        }

        public GePoint3d XLine1Point
        {
            get => WrappedArcDimension.XLine1Point;
            set => WrappedArcDimension.XLine1Point = value;
        }

        public GePoint3d XLine2Point
        {
            get => WrappedArcDimension.XLine2Point;
            set => WrappedArcDimension.XLine2Point = value;
        }
    }
}
