/*
 * Models a cone as a rotation-based primitive solid whose axis and radius live in the base class
 * and whose height lives here. These shape parameters are held in managed fields. The wrapped
 * Solid3d is only rebuilt from them when UpdateRepresentationOnDataChanged runs, which creates a
 * frustum and then moves it onto the cone axis.
 */
using AutodeskAcad = Autodesk.AutoCAD;
using gelibMod = Pelretec.Graphics.Interface;
using GCV3d = Pelretec.Graphics.GeometricProcessor.GeVector3d;
using DBMod = Pelretec.Graphics.Interface.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    using GeometricModel = Pelretec.Graphics.GeometricProcessor;
    public class ArxCone : ArxRotationBasedPrimitiveSolid, DBMod.IDBCone
    {
        #region Constructors

        public ArxCone(Autodesk.AutoCAD.DatabaseServices.Solid3d newlyCreatedEntity)
            :
            base(newlyCreatedEntity)
        {
        }

        public ArxCone() 
            : 
            base()
        {
        }

        public ArxCone(GeometricModel.GeAxis3d pos, double radius, double height) 
            : 
            base (pos, radius)
        {
            // The base constructor has already stored the axis and radius. The solid itself is not
            // built until UpdateRepresentationOnDataChanged is called.
            m_Height = height;
        }

        #endregion

        #region Overridden base members
        
        public override object Clone()
        {
            // The shape parameters are not part of the native solid, so they are copied by hand.
            // Without this the clone would rebuild with the default OZ axis and with zero radius
            // and height.
            ArxCone clone = new ArxCone(CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.Solid3d);
            clone.Axis = Axis;
            clone.Radius = Radius;
            clone.m_Height = m_Height;
            return clone;
        }

        #endregion

        #region Shape definition parameters.

        private double m_Height;
        public double Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }
        #endregion

        #region High level interface.

        public override void UpdateRepresentationOnDataChanged()
        {
            // Unlike the cylinder, which passes Radius as the last argument, the cone passes 0
            // here.
            CreateFrustum(m_Height, Radius, Radius, 0);
            // For a height of 10, the frustum is lifted by 5 along Z before the axis transform is
            // combined in, and both moves are applied in the single Transform call below.
            GeometricModel.GeTransformation3d move = GeometricModel.GeTransformation3d.Translation(m_Height/ 2 * GeometricModel.GeDirection3d.DZ); // push the surface upward (we assume the cone axis is concurrent with z axis)
            move.PreMultiply(GeometricModel.GeTransformation3d.Transformation(new GeometricModel.GeGeneralCoordinateSystem3d(Axis), GeometricModel.GeGeneralCoordinateSystem3d.WCS)); //rotate the surface so it follows the cone axis
            Transform(move);		//prune cone along the wcs z axis so its bottom lies at the location defined by base axis
        }

        #endregion
    }
}
