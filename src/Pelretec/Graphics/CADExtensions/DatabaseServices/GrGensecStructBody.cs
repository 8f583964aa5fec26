/*
 * Builds the solid of a general-section structural body by sweeping a 2D section outline along
 * each portion of a path and unioning every sweep into the wrapped solid. The outline is built
 * once from the body's region and placed by GetTransformSection, which combines a rotation about Z
 * at the body location with a shift by the negated Plinex/Pliney vector. For each line, arc or 3D
 * polyline portion, a copy of the outline is moved onto that portion's start axis by
 * GetSectionTransform and extruded. Temporary CAD entities are deleted after each sweep, and the
 * base update runs last.
 */
using System;
using System.Linq;
using System.Drawing;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    #region GrGensecStructBody

    public class GrGensecStructBody : GrPrimitiveSolid3d
    {
        #region .¹¹Ôìº¯Êý

        public GrGensecStructBody(GmGensecStructBody body)
            : base(body, new CfGeneralSolid3d())
        { }
        private GrGensecStructBody(GmGensecStructBody geomDef, CfGeneralSolid3d shape)
            : base(geomDef, shape) { }

        #endregion

        #region .Overrides

        /// <summary>
        /// Clone object.
        /// </summary>
        public override object Clone()
        {
            // Clones of both the definition and the wrapped solid go to the private constructor,
            // so no fresh CfGeneralSolid3d is created for the copy.
            return new GrGensecStructBody((GmGensecStructBody)GeomDefinedSolid.Clone(), 
                (CfGeneralSolid3d)Solid3d.Clone());
        }



        public override void UpdateRepresentationOnDataChanged()
        {
            //构造sweep轮廓
            IDBLightweightPolyline2d sweepRegion = new CfLightweightPolyline2d();
            GrLoop loop = new GrLoop();
            loop.ConvertLoopToPolyline(this.GeomDefinedSolid.StructalBody.Region, sweepRegion);
            sweepRegion.Closed = true;
            sweepRegion.Transform(GetTransformSection());
            GmSet set = GeomDefinedSolid.PathLoops;
            // Without path loops nothing is swept, and the method returns before the base update.
            if (set == null)
                return;
            IDBCurve curve;
            GeAxis3d axis;
            GmLine line;
            IDBLine line1;
            GmArc arc;
            IDBArc arc1;
            Gm3dPolyline pl;
            GrCurve gcurve;
            IDBLightweightPolyline2d polyline;
            IGeneralSolid3d generalSolid;

            foreach (GmEntity entity in set.Portions)
            {
                curve = null;
                // OZ is only a default, because every handled portion type overwrites the axis
                // before it is used.
                axis = GeAxis3d.OZ;

                if (entity is GmLine)
                {
                    line = entity as GmLine;
                    line1 = new CfLine();
                    line1.StartPoint = line.StartPoint;
                    line1.EndPoint = line.EndPoint;
                    curve = line1;
                    // The sweep frame sits at the line's start and points toward its end.
                    axis = new GeAxis3d(line.StartPoint, (line.EndPoint - line.StartPoint).Direction);
                }
                else if (entity is GmArc)
                {
                    arc = entity as GmArc;

                    arc1 = new CfArc();
                    // The arc is first built about the origin in the XY plane, then moved from the
                    // frame at the arc's centre and normal into world coordinates.
                    arc1.Center = GePoint3d.Origin;
                    arc1.Normal = GeDirection3d.DZ;
                    arc1.Radius = arc.Radius;
                    arc1.StartAngle = arc.StartAngle;
                    arc1.EndAngle = arc.EndAngle;
                    arc1.Transform(GeTransformation3d.Transformation(
                        new GeGeneralCoordinateSystem3d(arc.CenterPos, arc.Normal),
                        GeGeneralCoordinateSystem3d.WCS));
                    curve = arc1;
                    axis = arc.GetAxisAtFirstPoint();
                }
                else if (entity is Gm3dPolyline)
                {
                    pl = entity as Gm3dPolyline;
                    // A polyline with fewer than two points leaves curve null, so the check after
                    // the branches skips it.
                    if (pl.PointList.Count >= 2)
                    {
                        gcurve = GrCurve.ConvertFrom(entity);
                        curve = gcurve.WrappedEntity as IDBCurve;
                        // The sweep frame runs from the first point toward the second.
                        axis = new GeAxis3d(pl.PointList[0], pl.PointList[1]);
                    }
                }
                else
                {
                    continue;
                }
                if (curve == null)
                    continue;
                // Each portion sweeps its own clone, which leaves sweepRegion in its placed
                // position for the later portions.
                polyline = sweepRegion.Clone() as IDBLightweightPolyline2d;
                polyline.Transform(GetSectionTransform(axis));
                // The path curve is added to model space before the extrusion uses it and is
                // deleted after the union.
                curve.AddToModelSpace();
                generalSolid = new CfGeneralSolid3d();
                generalSolid.ExtrudeAlongPath(polyline, curve, 0);
                // Each sweep is unioned into the wrapped solid, so the result accumulates across
                // all portions.
                Solid3d.BooleanOperation(GeBooleanOperationType.Union, generalSolid);
                generalSolid.Delete();
                curve.Delete();
                polyline.Delete();
            }
            sweepRegion.Delete();
            loop.Delete();
            base.UpdateRepresentationOnDataChanged();
        }

        /// <summary>
        /// Maps the frame at the body location with a Z normal onto the frame of the given axis,
        /// carrying the XY-plane section to the start of the path portion.
        /// </summary>
        GeTransformation3d GetSectionTransform(GeAxis3d axis)
        {//sweep截面始终处于OXY面内，根据路径起始点的X轴方向生成变换
            return GeTransformation3d.Displacement(
                new GeGeneralCoordinateSystem3d(this.GeomDefinedSolid.StructalBody.Location, GeDirection3d.DZ),
                new GeGeneralCoordinateSystem3d(axis));
        }

        GeTransformation3d GetTransformSection()
        {
            GePoint3d location = GeomDefinedSolid.StructalBody.Location;
            GmStructalBody body = GeomDefinedSolid.StructalBody;
            GeVector3d vadj = new GeVector3d(GeomDefinedSolid.Plinex, GeomDefinedSolid.Pliney, 0);
            GeDirection3d newYaDir = body.GetYDirection();
            // This is the angle from world Y to the body's Y direction, measured about Z.
            // RotateAngle is in degrees, so 90 adds π/2 radians.
            double angle = GeDirection3d.DY.AngleWithRefTo(newYaDir, GeDirection3d.DZ);
            return GeTransformation3d.Rotation(new GeAxis3d(
                location, GeDirection3d.DZ), angle + GeomDefinedSolid.RotateAngle / 180 * Math.PI) *
                GeTransformation3d.Translation(-vadj);
        }

        #endregion

        #region .Properties

        /// <summary>
        /// Both properties are typed views of base members, and `as` yields null when the
        /// underlying object has another type.
        /// </summary>
        protected GmGensecStructBody GeomDefinedSolid
        {
            get{ return GeomDefinition as GmGensecStructBody;}
        }

        protected ISolid3d Solid3d
        {
            get { return WrappedEntity as ISolid3d; }
        }

        #endregion
    }

    #endregion

}
