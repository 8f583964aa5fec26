/*
 * Holds the shared axis and radius of solids generated about an axis, and exposes that axis as the
 * local frame used to place the solid. Position builds a new coordinate system from Axis on each
 * read, and its setter stores only the axis. Axis is therefore the single stored value behind
 * both.
 */
using AutodeskAcad = Autodesk.AutoCAD;
using DBMod = Pelretec.Graphics.Interface.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    using GeometricModel = Pelretec.Graphics.GeometricProcessor;
    public class ArxRotationBasedPrimitiveSolid : ArxPrimitiveSolid
    {
        #region Construction/destruction

        protected ArxRotationBasedPrimitiveSolid()
            : 
            base()
        {
        }


        protected ArxRotationBasedPrimitiveSolid(AutodeskAcad.DatabaseServices.Solid3d acadSolid3d)
            :
            base(acadSolid3d)
        {
        }

        /// <summary>
        /// Uses the parameterless base constructor, so nothing is wrapped yet and only the shape
        /// parameters are stored.
        /// </summary>
        protected ArxRotationBasedPrimitiveSolid(GeometricModel.GeAxis3d theRotationAxis, double theRotationRadius)
        {
            Axis = theRotationAxis;
            Radius = theRotationRadius;
        }

        #endregion

        #region Management of location of local coordinate system r.t. WCS

        public override GeometricModel.GeGeneralCoordinateSystem3d Position
        {
            get
            {
                return new GeometricModel.GeGeneralCoordinateSystem3d(Axis);
            }

            set
            {
                // Only the axis of the given frame is kept, and any other part of it is not
                // stored.
                Axis = value.Axis;
            }
        }

        /// <summary>
        /// Defaults to the OZ axis, so a solid created without an axis is placed along Z.
        /// </summary>
        private GeometricModel.GeAxis3d m_Axis = GeometricModel.GeAxis3d.OZ;
        public GeometricModel.GeAxis3d Axis
        {
            get { return m_Axis; }
            set { m_Axis = value; }
        }
        #endregion

        #region Shape definition parameters.

        private double m_Radius;
        public double Radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }
        #endregion
    }
}
