/*
 * Wraps a CfDBPoint so that a point entity can be built from a GmPoint and read or edited through
 * IDBPoint. The GmPoint constructor copies only the location. Every property reads and writes the
 * wrapped point through WrappedDBPoint.
 */
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrPoint : GrEntity, IDBPoint
    {
        #region Constructors
        public GrPoint() : base(new CfDBPoint())
        {
        }

        /// <summary>
        /// EcsRotation, Normal and Thickness keep whatever the wrapped point starts with.
        /// </summary>
        public GrPoint(GmPoint geo) : base(geo, new CfDBPoint())
        {
            // Set the properties based on geometric entity
            Position = geo.Location;
        }
        #endregion

        public double EcsRotation
        {
            get { return WrappedDBPoint.EcsRotation; }
            set { WrappedDBPoint.EcsRotation = value; }
        }

        public GeVector3d Normal
        {
            get { return WrappedDBPoint.Normal; }
            set { WrappedDBPoint.Normal = value; }
        }

        public GePoint3d Position
        {
            get { return WrappedDBPoint.Position; }
            set { WrappedDBPoint.Position = value; }
        }

        public double Thickness
        {
            get { return WrappedDBPoint.Thickness; }
            set { WrappedDBPoint.Thickness = value; }
        }

        /// <summary>
        /// This is the cast that every property above relies on; the as-cast yields null when the
        /// wrapped entity is not an IDBPoint.
        /// </summary>
        private IDBPoint WrappedDBPoint
        {
            get { return WrappedEntity as IDBPoint; }
        }
    }
}
