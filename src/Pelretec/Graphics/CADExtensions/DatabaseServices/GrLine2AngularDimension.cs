/*
 * Wraps a CfLine2AngularDimension so an angle between two lines can be created empty or from a
 * Gm2LineAngularDimension model and handled through ILine2AngularDimension. From a model,
 * GrDimension first copies text, normal, text position and color. This constructor then writes the
 * start and end of each line and the arc point, and all properties forward to the wrapped entity.
 */
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrLine2AngularDimension : GrDimension, ILine2AngularDimension
    {
        public GrLine2AngularDimension() : base(new CfLine2AngularDimension()) { }

        public GrLine2AngularDimension(Gm2LineAngularDimension geo) : base(geo, new CfLine2AngularDimension())
        {
            XLine1Start = geo.XLine1Start;
            XLine1End = geo.XLine1End;
            XLine2Start = geo.XLine2Start;
            XLine2End = geo.XLine2End;
            // The model's ArcPos is stored as ArcPoint, written after all four line endpoints.
            ArcPoint = geo.ArcPos;
        }

        /// <summary>
        /// Recast with as on every access. A wrapped entity that is not an ILine2AngularDimension
        /// gives null, and every property here would then throw NullReferenceException.
        /// </summary>
        private ILine2AngularDimension WrappedLine2AngularDimension => WrappedEntity as ILine2AngularDimension;

        public GePoint3d ArcPoint
        {
            get => WrappedLine2AngularDimension.ArcPoint;
            set => WrappedLine2AngularDimension.ArcPoint = value;
        }

        public GePoint3d XLine1End
        {
            get => WrappedLine2AngularDimension.XLine1End;
            set => WrappedLine2AngularDimension.XLine1End = value;
        }

        public GePoint3d XLine1Start
        {
            get => WrappedLine2AngularDimension.XLine1Start;
            set => WrappedLine2AngularDimension.XLine1Start = value;
        }

        public GePoint3d XLine2End
        {
            get => WrappedLine2AngularDimension.XLine2End;
            set => WrappedLine2AngularDimension.XLine2End = value;
        }

        public GePoint3d XLine2Start
        {
            get => WrappedLine2AngularDimension.XLine2Start;
            set => WrappedLine2AngularDimension.XLine2Start = value;
        }
    }
}
