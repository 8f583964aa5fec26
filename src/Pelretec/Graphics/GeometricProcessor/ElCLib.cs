/*
 * Evaluates a line stored as an axis at parameter U: the point Location + U·Direction and, in
 * LineD1, that point with the constant derivative Direction. GeLine3d's D0 to D3 use both.
 */
namespace Pelretec.Graphics.GeometricProcessor
{
    internal static class ElCLib
    {
        public static GePoint3d LineValue(double U, GeAxis3d Pos)
        {
            GeXYZ P = Pos.Direction.XYZ, O = Pos.Location.XYZ;
            return new GePoint3d(U * P.X + O.X, U * P.Y + O.Y, U * P.Z + O.Z);
        }

        public static void LineD1(double U, GeAxis3d Pos, out GePoint3d P, out GeVector3d V1)
        {
            GeXYZ coord = Pos.Direction.XYZ;
            V1 = (GeVector3d)Pos.Direction;
            coord.SetLinearForm(U, coord, Pos.Location.XYZ);
            P = new GePoint3d(coord);
        }
    }
}
