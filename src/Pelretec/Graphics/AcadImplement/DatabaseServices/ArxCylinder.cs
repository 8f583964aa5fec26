/*
 * Models a cylinder as a rotation-based primitive solid with a height kept in this class. The
 * wrapped Solid3d is rebuilt from height, radius and axis in UpdateRepresentationOnDataChanged,
 * which creates a frustum and then places it with the base class's TransformWrtEcs.
 */
using AutodeskAcad = Autodesk.AutoCAD;
using GeometricModel = Pelretec.Graphics.GeometricProcessor;
using gelibMod = Pelretec.Graphics.Interface;
using GCV3d = Pelretec.Graphics.GeometricProcessor.GeVector3d;
using DBMod = Pelretec.Graphics.Interface.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    public class ArxCylinder : ArxRotationBasedPrimitiveSolid, DBMod.IDBCylinder
    {
        #region Constructors

        /// <summary>
        /// No constructor sets Height, so it starts at 0 until the setter is used. The axis starts
        /// at OZ and the radius at 0.
        /// </summary>
        public ArxCylinder()
            :
            base ()
        {
        }

        public ArxCylinder(Autodesk.AutoCAD.DatabaseServices.Solid3d wrappee)
            :
            base(wrappee)
        { 
        }
        #endregion

        #region Overridden base members

        public override object Clone()
        {
            // Axis, radius and height are managed fields, not part of the native solid, so they
            // are copied onto the clone explicitly.
            ArxCylinder clone = new ArxCylinder(CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.Solid3d);
            clone.Axis = Axis;
            clone.Radius = Radius;
            clone.m_Height = m_Height;
            return clone;
        }

        public override void UpdateRepresentationOnDataChanged()
        {
            // Unlike the cone, no half-height shift is applied before the solid is moved into the
            // axis frame.
            CreateFrustum(Height, Radius, Radius, Radius);
            TransformWrtEcs();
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
    }
}
