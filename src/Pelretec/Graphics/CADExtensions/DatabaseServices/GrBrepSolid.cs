/*
 * Wraps a GmBrepSolid geometric definition in a CfGeneralSolid3d facade entity and exposes the
 * body's placement as a coordinate system. When data changes, the facade's boundary representation
 * is rebuilt from the definition's brep data. Two private properties cast the base class's stored
 * definition and wrapped entity back to these concrete types.
 */
using System.Security.Permissions;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
	/// CAD/Facade Brep Solid Extension Entity
	/// </summary>
    public sealed class GrBrepSolid : GrPrimitiveSolid3d
    {
        #region constructors
        public GrBrepSolid(GmBrepSolid geomDef)
            : base(geomDef, new CfGeneralSolid3d())
        {
        }
        #endregion

        #region "   GiDbProxyObject Overrides "

        public override void UpdateRepresentationOnDataChanged()
        {
            // The wrapped solid is rebuilt from the current brep data before the base update runs.
            WrappedSolid.CreateBrep(GeomBody.BrepData);
            base.UpdateRepresentationOnDataChanged();
        }

        #endregion

        #region implementation of GrPrimitiveSolid3d
        public override GeGeneralCoordinateSystem3d Position
        {
            get
            {
                // The third axis is computed as DirY crossed with DirZ. The setter stores only
                // Location, Direction and YDirection, so this axis is always derived rather than
                // stored.
                return new GeGeneralCoordinateSystem3d(
                    GeomBody.Pos,
                    GeomBody.DirZ,
                    GeomBody.DirY.Crossed(GeomBody.DirZ));
            }
            set
            {
                GeomBody.Pos = value.Location;
                GeomBody.DirZ = value.Direction;
                GeomBody.DirY = value.YDirection;
            }
        }
        #endregion

        private GmBrepSolid GeomBody
        {
            get
            {
                // Uses an as-cast, so this returns null instead of throwing if the base holds
                // another type; the same holds for WrappedSolid.
                return GeomDefinition as GmBrepSolid;
            }
        }

        private CfGeneralSolid3d WrappedSolid
        {
            get
            {
                return WrappedEntity as CfGeneralSolid3d;
            }
        }
   }
}
