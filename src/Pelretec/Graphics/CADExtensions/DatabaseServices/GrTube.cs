using System;
using System.Security.Permissions;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
	/// <summary>
	/// CAD/Facade Tube Extension Entity
	/// </summary>
	public class GrTube : GrCylinder
	{

        #region "   Constructors "

        /// <summary>
        /// Constructor
        /// </summary>
        public GrTube() : this(new GmTube())
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="geomDef">Tube geometric definition</param>
        public GrTube(GmTube geomDef) : this(geomDef, new CfCylinder())
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="geomDef">Geometric definition</param>
        public GrTube(GmTube geomDef, CfCylinder shape) : base(geomDef, shape)
        {
        }

        #endregion

        #region "   ICloneable Overrides "
        /// <summary>
        /// Creates a deep copy of this object. If all objects are not instantiated
        /// and assigned in the constructor, this function has to be overridden.
        /// </summary>
        /// <returns>A new GrTube containing the clone objects</returns>
        public override object Clone()
        {
            // Both the geometry and the shape are cloned before they reach the constructor, so the
            // copy shares neither with the original.
            return new GrTube((GmTube)GeomTube.Clone(), (CfCylinder)TubeShape.Clone());
        }
        #endregion

        #region "   GiDbProxyObject Overrides "

        public override void UpdateRepresentationOnDataChanged()
        {
            TubeShape.Radius = Radius;
            // Length may be negative, and the shape gets only its magnitude: lengths -4 and 4 both
            // draw a height of 4.
            TubeShape.Height = Math.Abs(Height);
            // The shape's radius and height are set before the base update runs.
            base.UpdateRepresentationOnDataChanged();
        }


		#endregion

        #region "   Local Properties "

        /// <summary>
        /// The shift is half the height along DZ. A height of 10 moves the origin by 5, so the
        /// position marks the base. A negative height moves it the other way.
        /// </summary>
        protected override GeTransformation3d TransformationWrtPosition
        {
            get
            {
                // Make the origin at the base instead of the middle
                return GeTransformation3d.Translation(Height / 2 * GeDirection3d.DZ);
            }
        }

        #endregion

        #region "   Local Properties And Methods "
        /// <summary>
        /// Gets or sets the radius of this tube
        /// </summary>
        public override double Radius
        {
            // Only the diameter is stored. A diameter of 6 reads as radius 3, and setting radius 3
            // stores a diameter of 6.
            get { return GeomTube.Diameter / 2; }
            set { GeomTube.Diameter = value * 2; }
        }
        /// <summary>
        /// Gets or sets the height of this tube
        /// </summary>
        public override double Height
        {
            get { return GeomTube.Length; }
            set { GeomTube.Length = value; }
        }

        /// <summary>
        /// Gets or sets the tube axis.
        /// </summary>
        public override GeAxis3d Axis
        {
            get { return GeomTube.Axis; }
            set { GeomTube.Axis = value; }
        }

        private GmTube GeomTube
        {
            // This is null if the definition is not a GmTube; every constructor here passes a
            // GmTube.
            get { return GeomDefinition as GmTube; }
        }
        private IDBCylinder TubeShape
        {
            get { return WrappedEntity as IDBCylinder; }
        }
        #endregion
	}
}
