/*
 * Base for solid wrappers that carry a placement coordinate system. Position defaults to the world
 * coordinate system and its setter throws, so subclasses that support placement override it.
 * TransformWrtEcs transforms the solid by the transformation built from Position and the world
 * coordinate system.
 */
using System;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfPrimitiveSolid : CfSolid3d
	{
		protected CfPrimitiveSolid(ISolid3d acadSolid3d) : base(acadSolid3d) {}

		protected CfPrimitiveSolid(IObjectId id) : base(id) {}

		protected void TransformWrtEcs()
		{
			Transform(GeTransformation3d.Transformation(Position, GeGeneralCoordinateSystem3d.WCS));
		}
		
		public virtual GeGeneralCoordinateSystem3d Position
		{
			get { return GeGeneralCoordinateSystem3d.WCS; }
			// Setting is rejected unless a subclass overrides Position.
			set { throw new NotSupportedException(); }
		}
	}
}
