using System;
using Pelretec.Graphics.CadFacade;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrSolid3d : GrEntity, ISolid3d
    {
        /// <summary>
        /// Starts with a new CfGeneralSolid3d and no geometric definition.
        /// </summary>
        internal GrSolid3d()
            : this(null, new CfGeneralSolid3d())
        {
        }

        protected GrSolid3d(GmEntity geomDef, ISolid3d arxRep)
            : base(geomDef, arxRep)
        {
        }

        public override object Clone()
        {
            // The copy wraps whatever the shape's own Clone returns, and has no geometric
            // definition.
            return new GrSolid3d(null, SolidShape.Clone() as ISolid3d);
        }

        protected internal ISolid3d SolidShape {
            // If the wrapped entity is not an ISolid3d this yields null, and every member that
            // goes through SolidShape then throws NullReferenceException.
            get { return WrappedEntity as ISolid3d; }
            set { WrappedEntity = value; }
        }

        public bool BooleanOperation(GeBooleanOperationType operation, GrSolid3d solid)
        {
            return SolidShape.BooleanOperation(operation, solid.SolidShape);
        }

        public bool CheckInterference(GrSolid3d otherSolid)
        {
            return SolidShape.CheckInterference(otherSolid.SolidShape);
        }

        public double Area { get { return SolidShape.Area; } }

        public bool IsNull { get { return SolidShape.IsNull; } }

        #region ISolid3d Members

        /// <summary>
        /// Applies a boolean Union, Intersect or Subtract operation on this Solid3d with another Solid3d.
        /// </summary>
        public bool BooleanOperation(GeBooleanOperationType operation, ISolid3d solid)
        {
            // Only a GrSolid3d argument works here: any other ISolid3d, or null, becomes null and
            // the overload throws when it reads SolidShape.
            return BooleanOperation(operation, solid as GrSolid3d);
        }

        /// <summary>
        /// Checks whether this Solid3d object has any intersect with the other one.
        /// </summary>
        public bool CheckInterference(ISolid3d otherSolid)
        {
            // Same rule as BooleanOperation: the argument must be a GrSolid3d.
            return CheckInterference(otherSolid as GrSolid3d);
        }

        /// <summary>
        /// Simplifies the topology of this Solid3d.
        /// </summary>
        public void CleanBody()
        {
            SolidShape.CleanBody();
        }

        /// <summary>
        /// Slices this Solid3d with a plane.
        /// </summary>
        public void Slice(GePlane plane)
        {
            SolidShape.Slice(plane);
        }

        /// <summary>
        /// Performs per-face offsetting of this Solid3d.
        /// Offseting duplicates each face of a solid (and, depending upon the offset distance, 
        /// inserts either cylindrical or toroidal faces between adjacent offset faces). 
        /// The resulting fattened or thinned solid is still planar-faced.
        /// </summary>
        public void OffsetBody(double offsetDistance)
        {
            SolidShape.OffsetBody(offsetDistance);
        }

        /// <summary>
        /// Separates this Solid3d into a collection of solids.
        /// </summary>
        public ISolid3d[] SeparateBody()
        {
            return SolidShape.SeparateBody();
        }
        #endregion
    }
}
