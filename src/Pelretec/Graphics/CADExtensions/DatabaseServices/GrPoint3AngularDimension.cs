/*
 * Wraps a CfPoint3AngularDimension so an angle defined by a center and two points can be created
 * empty or from a Gm3PointAngularDimension model and handled through IPoint3AngularDimension. From
 * a model, GrDimension copies text, normal, text position and color, then this constructor writes
 * the center, both extension-line points and the arc point. Later changes go through the
 * properties or Set, all forwarded to the wrapped entity.
 */
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrPoint3AngularDimension : GrDimension, IPoint3AngularDimension
    {
        public GrPoint3AngularDimension() : base(new CfPoint3AngularDimension()) { }

        public GrPoint3AngularDimension(Gm3PointAngularDimension geo) : base(geo, new CfPoint3AngularDimension())
        {
            CenterPoint = geo.Center;
            XLine1Point = geo.XLine1;
            XLine2Point = geo.XLine2;
            ArcPoint = geo.ArcPos;
        }

        /// <summary>
        /// Recast with as on every access; a wrapped entity of another type yields null, and every
        /// member then throws NullReferenceException.
        /// </summary>
        private IPoint3AngularDimension WrappedPoint3AngularDimension => WrappedEntity as IPoint3AngularDimension;

        /// <summary>
        /// Passes all four values unchanged in one call, so center, both points and the arc radius
        /// reach the wrapped entity together rather than through separate property writes.
        /// </summary>
        public void Set(GePoint3d center, GePoint3d xline1Pt, GePoint3d xline2Pt, double arcRadius) =>
            WrappedPoint3AngularDimension.Set(center, xline1Pt, xline2Pt, arcRadius);

        public GePoint3d ArcPoint
        {
            get => WrappedPoint3AngularDimension.ArcPoint;
            set => WrappedPoint3AngularDimension.ArcPoint = value;
        }

        public GePoint3d CenterPoint
        {
            get => WrappedPoint3AngularDimension.CenterPoint;
            set => WrappedPoint3AngularDimension.CenterPoint = value;
        }

        public GePoint3d XLine1Point
        {
            get => WrappedPoint3AngularDimension.XLine1Point;
            set => WrappedPoint3AngularDimension.XLine1Point = value;
        }

        public GePoint3d XLine2Point
        {
            get => WrappedPoint3AngularDimension.XLine2Point;
            set => WrappedPoint3AngularDimension.XLine2Point = value;
        }
    }
}
