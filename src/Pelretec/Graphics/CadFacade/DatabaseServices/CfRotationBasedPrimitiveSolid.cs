using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// Base class for all solids created by rotating a generating vetor about an axis
	/// </summary>
  public abstract class CfRotationBasedPrimitiveSolid : CfPrimitiveSolid
	{
		/// <summary>
		/// Wraps an existing database solid as it stands; no dimension is written.
		/// </summary>
		protected CfRotationBasedPrimitiveSolid( ISolid3d wrappee ) : base( wrappee ) {}

		/// <summary>
		/// Axis and Radius are written through the derived class's overrides while the base
		/// constructor is still running. Each write opens its own write scope on the wrapped
		/// object, and the derived class's constructor body has not run yet.
		/// </summary>
		protected CfRotationBasedPrimitiveSolid( ISolid3d wrappee, 
			GeAxis3d theRotationAxis, double theRotationRadius ) : this( wrappee )
		{
			// Axis is written before Radius. Derived constructors write their own dimensions only
			// after both, so the solid passes through partly set states.
			Axis = theRotationAxis;
			Radius = theRotationRadius;
		}

    // Some of the implementations may differ
    public override GeGeneralCoordinateSystem3d Position
    {
      // A new coordinate system is built from Axis on every read, so changing the returned object
      // does not change the solid.
      get{ return new GeGeneralCoordinateSystem3d( Axis ); }
      // Only value.Axis is stored, so any other part of the assigned coordinate system is dropped.
      // A null value throws before anything is written.
      set{ Axis = value.Axis; }
    }

		/// <summary>
		/// Derived classes map Axis and Radius onto their own database interface.
		/// </summary>
		public abstract GeAxis3d Axis{ get; set; }
		public abstract double Radius{ get; set; }
	}
}
