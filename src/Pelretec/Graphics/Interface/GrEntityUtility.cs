/*
 * Finds two planes that bound an entity along a given normal. A clone is transformed into a
 * coordinate system whose axis is that normal, and its extents are read there. The max and min
 * corners are mapped back to world coordinates and become the front plane facing the normal and
 * the back plane facing the opposite way.
 */
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.GraphicsInterface;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.Interface
{
    public static class GrEntityUtility
    {
        public static void GetBoundClipPlanes(IEntity gr, GeVector3d normal, out GePlane front, out GePlane back)
        {
            GeGeneralCoordinateSystem3d ecs = new GeGeneralCoordinateSystem3d(GePoint3d.Origin, normal.Direction);
            GeTransformation3d trsf = GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, ecs);
            // A clone is transformed so the caller's entity is not moved, and it is disposed once
            // its extents are read.
            IEntity gn = gr.Clone() as IEntity;

            gn.Transform(trsf);
            GeExtents3d extents = gn.GeomExtents;
            gn.Dispose();
            // After inversion, the transform maps points from the normal-aligned system back to
            // world coordinates.
            trsf.Invert();
            // When a corner still holds the MinValue or MaxValue point, it is used as it is and
            // not transformed back.
            if (extents.MaxPoint == GePoint3d.MinValue)
                front = new GePlane(extents.MaxPoint, normal);
            else
                front = new GePlane(extents.MaxPoint.Transformed(trsf), normal);

            if (extents.MinPoint == GePoint3d.MaxValue)
                back = new GePlane(extents.MinPoint, -normal);
            else
                back = new GePlane(extents.MinPoint.Transformed(trsf), -normal);
        }
    }
}
