/*
 * Base for primitive solids that place their native Solid3d relative to a local coordinate system.
 * Derived classes build the solid and call TransformWrtEcs, which moves it from the coordinate
 * system returned by Position into WCS.
 */
using System;
using AutodeskAcad = Autodesk.AutoCAD;
using GTranslator = Pelretec.Graphics.GeometricTranslator;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    using GeometricModel = Pelretec.Graphics.GeometricProcessor;
	public class ArxPrimitiveSolid : ArxSolid3d
	{
        #region Construction/destruction

        protected ArxPrimitiveSolid()
			: 
			base()
		{
		}

        protected ArxPrimitiveSolid(Autodesk.AutoCAD.DatabaseServices.Solid3d acadSolid3d)
            :
            base (acadSolid3d)
        {
        }

        protected void TransformWrtEcs()
        {
            // With the base Position this transforms from WCS to WCS. Derived classes override
            // Position to supply their own frame.
            Transform(GeometricModel.GeTransformation3d.Transformation(Position, GeometricModel.GeGeneralCoordinateSystem3d.WCS));
        }

        #endregion

        #region Management of location of local coordinate system r.t. WCS

        /// <summary>
        /// Read-only in this class: the base frame is WCS and setting it throws
        /// NotSupportedException. Derived classes that accept a frame must override both accessors.
        /// </summary>
        virtual public GeometricModel.GeGeneralCoordinateSystem3d Position
        {
            get
            {
                return GeometricModel.GeGeneralCoordinateSystem3d.WCS;
            }

            set
            {
                throw new NotSupportedException();
            }
        }
		#endregion
    }
}
