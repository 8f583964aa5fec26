/*
 * Adds to the solid contract ways to build a body: from boundary data passed as an untyped object,
 * from primitive sizes, or by extruding or revolving a profile curve. Each builder returns a bool.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using Pelretec.Graphics.GeometricProcessor;

    public interface IGeneralSolid3d : ISolid3d
    {
        #region Methods

        bool CreateBrep(object brepData);
        bool CreateBox(double lengthAlongX, double lengthAlongY, double lengthAlongZ);
        bool CreateFrustum(double height, double radiusAlongX, double radiusAlongY, double topRadius);
        /// <summary>
        /// CreatePyramid takes a side count as well as a base radius and a top radius.
        /// </summary>
        bool CreatePyramid(double height, int sides, double radius, double topRadius);
        bool CreateSphere(double radius);
        bool CreateTorus(double majorRadius, double minorRadius);
        bool CreateWedge(double lengthAlongX, double lengthAlongY, double lengthAlongZ);
        bool Extrude(IDBCurve closedCurve, double height, double taperAngle);
        bool ExtrudeAlongPath(IDBCurve closedCurve, IDBCurve path, double taperAngle);
        bool Revolve(IDBCurve closedCurve, GeAxis3d axis, double angleOfRevolution);

        #endregion
    }
}
