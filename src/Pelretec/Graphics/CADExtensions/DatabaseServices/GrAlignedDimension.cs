/*
 * Wraps a CfAlignedDimension so an aligned dimension can be created empty or from a
 * GmAlignedDimension model and used through IAlignedDimension, and every member forwards to the
 * wrapped entity. From a model, GrDimension copies text, normal, text position and color before
 * this constructor writes the points and the oblique value.
 */
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using System;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrAlignedDimension : GrDimension, IAlignedDimension
    {
        public GrAlignedDimension() : base(new CfAlignedDimension()) { }

        public GrAlignedDimension(GmAlignedDimension geo) : base(geo, new CfAlignedDimension())
        {
            XLine1Point = geo.Start;
            XLine2Point = geo.End;
            DimLinePoint = geo.DimLine;

            // start runs from Start to DimLine and end from DimLine to End. An angle under 0.0001
            // means DimLine lies on the segment between them. For example, (0,0,0), (5,0,0),
            // (10,0,0) gives angle 0, and the points are then passed again to the Set overload
            // that takes the normal instead of a dimension-line point.
            var start = new GeDirection3d(geo.DimLine - geo.Start);
            var end = new GeDirection3d(geo.End - geo.DimLine);

            if (Math.Abs(start.AngleTo(end)) < 0.0001)
                Set(geo.Start, geo.End, geo.Normal);

            // Assigned after the optional Set, so the model's oblique value is written in both
            // branches.
            Oblique = geo.DimOblique;
        }

        private IAlignedDimension WrappedAlignedDimension => WrappedEntity as IAlignedDimension;

        public void Set(GePoint3d xline1Pnt, GePoint3d xline2Pnt, GePoint3d dimLinePnt) =>
            WrappedAlignedDimension.Set(xline1Pnt, xline2Pnt, dimLinePnt);

        public void Set(GePoint3d xline1Pnt, GePoint3d xline2Pnt, GeVector3d norm) =>
            WrappedAlignedDimension.Set(xline1Pnt, xline2Pnt, norm);

        public GePoint3d DimLinePoint
        {
            get => WrappedAlignedDimension.DimLinePoint;
            set => WrappedAlignedDimension.DimLinePoint = value;
        }

        public double Oblique
        {
            get => WrappedAlignedDimension.Oblique;
            set => WrappedAlignedDimension.Oblique = value;
        }

        public GePoint3d XLine1Point
        {
            get => WrappedAlignedDimension.XLine1Point;
            set => WrappedAlignedDimension.XLine1Point = value;
        }

        public GePoint3d XLine2Point
        {
            get => WrappedAlignedDimension.XLine2Point;
            set => WrappedAlignedDimension.XLine2Point = value;
        }
    }
}
