/*
 * Wraps cylinder, cone, dish and circular-torus database solids and forwards every geometric
 * property to the wrapped object, which either comes from Application.Instance.DBObjectFactory or
 * is passed in. Each property get or set opens a CfDBObjectAccessor on this wrapper in Read or
 * Write mode, touches the one matching member of the wrapped object, and disposes the accessor
 * when the using block ends, even if that member throws. The parameterized constructors go through
 * CfRotationBasedPrimitiveSolid, which assigns Axis and then Radius through the virtual overrides
 * here. Only after that does the derived constructor body set the remaining values, such as
 * Height, IsEllipse or SectionRadius. CfTorus adds abstract start and end angles, and
 * CfCircularTorus implements them in the same accessor pattern.
 */
using System;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// Summary description for CfCylinder.
	/// </summary>
	public class CfCylinder : CfRotationBasedPrimitiveSolid, IDBCylinder
	{
		/// <summary>
		/// Wraps an existing database cylinder without writing to it; Clone and the default
		/// constructor both end up here.
		/// </summary>
		public CfCylinder( IDBCylinder wrappee ) : base( wrappee ) {}

		/// <summary>
		/// Asks the application's object factory for a new database cylinder and wraps it, leaving
		/// its geometry as the factory made it.
		/// </summary>
		public CfCylinder() : this( Application.Instance.DBObjectFactory.CreateCylinder() ) {}

		/// <summary>
		/// Writes happen in the order Axis, Radius, then Height, for example (axis, 2.0, 10.0)
		/// gives three separate write accesses on the new cylinder. The first two are assigned in
		/// the base constructor through the overrides below.
		/// </summary>
		public CfCylinder( GeAxis3d theRotationAxis, double theRotationRadius, 
      double theHeight ) : base( 
					Application.Instance.DBObjectFactory.CreateCylinder(), theRotationAxis, theRotationRadius )
		{
			// Runs after the base constructor has already written Axis and Radius, so Height is
			// the last value the wrapped cylinder receives.
			Height = theHeight;
		}

    /// <summary>
    /// Wraps whatever CloneWrappedDBObject returns in a new CfCylinder, so the copy gets its own
    /// wrapper; the as cast yields null if that result is not an IDBCylinder.
    /// </summary>
    public override Object Clone()
    {
      return new CfCylinder( CloneWrappedDBObject() as IDBCylinder );
    }

    /// <summary>
    /// Overrides the abstract axis of CfRotationBasedPrimitiveSolid, whose Position getter and
    /// setter both go through this property, so Position reads and writes also open these
    /// accessors.
    /// </summary>
    public override GeAxis3d Axis
    {
      get
      {
        using( CfDBObjectAccessor<CfCylinder,IDBCylinder> accessor = new
                                              CfDBObjectAccessor<CfCylinder,
                                              IDBCylinder>( this, AccessMode.Read ) )
        {
                  // Returning from inside the using block still disposes the accessor before the
                  // value reaches the caller.
                  return accessor.WrappedDBObject.Axis;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfCylinder,IDBCylinder> accessor = new
                                              CfDBObjectAccessor<CfCylinder,
                                              IDBCylinder>( this, AccessMode.Write ) )
        {
                  // The value goes straight to the wrapped cylinder; this wrapper keeps no copy,
                  // so a later get reads it back from the wrapped object.
                  accessor.WrappedDBObject.Axis = value;
        }
      }
    }

		/// <summary>
		/// Also called from the base constructor before CfCylinder's constructor body runs. This
		/// works only because it depends on nothing but the wrapped object already handed to the
		/// base.
		/// </summary>
		public override double Radius
		{
      get
      {
        using( CfDBObjectAccessor<CfCylinder,IDBCylinder> accessor = new
                                              CfDBObjectAccessor<CfCylinder,
                                              IDBCylinder>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.Radius;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfCylinder,IDBCylinder> accessor = new
                                              CfDBObjectAccessor<CfCylinder,
                                              IDBCylinder>( this, AccessMode.Write ) )
        {
                  accessor.WrappedDBObject.Radius = value;
        }
      }
		}

		/// <summary>
		/// Not an override, so it is reachable only through a CfCylinder or IDBCylinder reference,
		/// not through CfRotationBasedPrimitiveSolid.
		/// </summary>
		public double Height
		{
      get
      {
        using( CfDBObjectAccessor<CfCylinder,IDBCylinder> accessor = new
                                              CfDBObjectAccessor<CfCylinder,
                                              IDBCylinder>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.Height;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfCylinder,IDBCylinder> accessor = new
                                              CfDBObjectAccessor<CfCylinder,
                                              IDBCylinder>( this, AccessMode.Write ) )
        {
                  accessor.WrappedDBObject.Height = value;
        }
      }
		}
  }

	/// <summary>
	/// Summary description for CfCone.
	/// </summary>
	public class CfCone : CfRotationBasedPrimitiveSolid, IDBCone
	{
		public CfCone( IDBCone wrappee ) : base( wrappee ) {}

		/// <summary>
		/// Same pattern as CfCylinder: a factory-made cone wrapped with whatever geometry the
		/// factory gave it.
		/// </summary>
		public CfCone() : this( Application.Instance.DBObjectFactory.CreateCone() ) {}

		/// <summary>
		/// pos becomes Axis and radius becomes Radius through the base constructor, and height is
		/// written afterwards, so the wrapped cone sees Axis, Radius and Height in that order.
		/// </summary>
		public CfCone( GeAxis3d pos, double radius, double height ) : base( 
					Application.Instance.DBObjectFactory.CreateCone(), pos, radius )
		{
			Height = height;
		}

    public override Object Clone()
    {
      // Same cloning scheme as CfCylinder; the as cast gives null if the cloned object is not an
      // IDBCone.
      return new CfCone( CloneWrappedDBObject() as IDBCone );
    }

    public override GeAxis3d Axis
    {
      get
      {
        using( CfDBObjectAccessor<CfCone,IDBCone> accessor = new
                                              CfDBObjectAccessor<CfCone,
                                              IDBCone>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.Axis;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfCone,IDBCone> accessor = new
                                              CfDBObjectAccessor<CfCone,
                                              IDBCone>( this, AccessMode.Write ) )
        {
                  accessor.WrappedDBObject.Axis = value;
        }
      }
    }

 		/// <summary>
 		/// Each get or set opens its own accessor, so reading Radius and then Height takes two
 		/// separate read accesses.
 		/// </summary>
 		public override double Radius
    {
      get
      {
        using( CfDBObjectAccessor<CfCone,IDBCone> accessor = new
                                              CfDBObjectAccessor<CfCone,
                                              IDBCone>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.Radius;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfCone,IDBCone> accessor = new
                                              CfDBObjectAccessor<CfCone,
                                              IDBCone>( this, AccessMode.Write ) )
        {
                  accessor.WrappedDBObject.Radius = value;
        }
      }
		}

		public double Height
    {
      get
      {
        using( CfDBObjectAccessor<CfCone,IDBCone> accessor = new
                                              CfDBObjectAccessor<CfCone,
                                              IDBCone>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.Height;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfCone,IDBCone> accessor = new
                                              CfDBObjectAccessor<CfCone,
                                              IDBCone>( this, AccessMode.Write ) )
        {
                  accessor.WrappedDBObject.Height = value;
        }
      }
		}
  }

	/// <summary>
	/// Summary description for CfDish.
	/// </summary>
	public class CfDish : CfRotationBasedPrimitiveSolid, IDBDish
	{
		public CfDish( IDBDish wrappee ) : base( wrappee ) {}

		public CfDish() : this( Application.Instance.DBObjectFactory.CreateDish() ) {}

		/// <summary>
		/// Writes Axis, Radius, Height and IsEllipse in that order, which is four separate write
		/// accesses on the newly created dish.
		/// </summary>
		public CfDish( GeAxis3d theRotationAxis, double theRotationRadius, 
      double theHeight, bool isEllipse ) : base( 
					Application.Instance.DBObjectFactory.CreateDish(), theRotationAxis, theRotationRadius )
		{
			Height = theHeight;
      // Set last; a dish built through the default constructor keeps whatever IsEllipse value the
      // factory gave it.
      IsEllipse = isEllipse;
		}

    public override Object Clone()
    {
      return new CfDish( CloneWrappedDBObject() as IDBDish );
    }

    public override GeAxis3d Axis
    {
      get
      {
        using( CfDBObjectAccessor<CfDish,IDBDish> accessor = new
                                              CfDBObjectAccessor<CfDish,
                                              IDBDish>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.Axis;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfDish,IDBDish> accessor = new
                                              CfDBObjectAccessor<CfDish,
                                              IDBDish>( this, AccessMode.Write ) )
        {
                  accessor.WrappedDBObject.Axis = value;
        }
      }
    }

		public override double Radius
    {
      get
      {
        using( CfDBObjectAccessor<CfDish,IDBDish> accessor = new
                                              CfDBObjectAccessor<CfDish,
                                              IDBDish>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.Radius;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfDish,IDBDish> accessor = new
                                              CfDBObjectAccessor<CfDish,
                                              IDBDish>( this, AccessMode.Write ) )
        {
                  accessor.WrappedDBObject.Radius = value;
        }
      }
		}

		public double Height
    {
      get
      {
        using( CfDBObjectAccessor<CfDish,IDBDish> accessor = new
                                              CfDBObjectAccessor<CfDish,
                                              IDBDish>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.Height;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfDish,IDBDish> accessor = new
                                              CfDBObjectAccessor<CfDish,
                                              IDBDish>( this, AccessMode.Write ) )
        {
          accessor.WrappedDBObject.Height = value;
        }
      }
		}

		/// <summary>
		/// Stored only in the wrapped dish, like the other properties, so each read opens a new
		/// Read accessor.
		/// </summary>
		public bool IsEllipse
		{
      get
      {
        using( CfDBObjectAccessor<CfDish,IDBDish> accessor = new
                                              CfDBObjectAccessor<CfDish,
                                              IDBDish>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.IsEllipse;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfDish,IDBDish> accessor = new
                                              CfDBObjectAccessor<CfDish,
                                              IDBDish>( this, AccessMode.Write ) )
        {
                  accessor.WrappedDBObject.IsEllipse = value;
        }
      }
		}
  }

	/// <summary>
	/// Summary description for CfTorus.
	/// </summary>
  public abstract class CfTorus : CfRotationBasedPrimitiveSolid
	{
		/// <summary>
		/// Accepts any ISolid3d, so the concrete subclass decides which wrapped type is passed in.
		/// </summary>
		protected CfTorus( ISolid3d wrappee ) : base( wrappee ) {}

		/// <summary>
		/// Defaults the sweep to a full turn, with start 0 and end 2π (about 6.2832).
		/// </summary>
		protected CfTorus( ISolid3d wrappee, GeAxis3d theRotationAxis, double theRotationRadius ) 
      : this( wrappee, theRotationAxis, theRotationRadius, 0, Math.PI * 2 ) {}

		/// <summary>
		/// The base constructor sets Axis and Radius first. This body then sets StartAngle and
		/// EndAngle through the subclass overrides, before any subclass constructor body runs.
		/// </summary>
		protected CfTorus( ISolid3d wrappee, GeAxis3d theRotationAxis, double theRotationRadius, 
			double theStartAngle, double theEndAngle ) : base( wrappee, theRotationAxis, theRotationRadius )
		{
			StartAngle = theStartAngle;
			EndAngle = theEndAngle;
		}


		/// <summary>
		/// Abstract so that the assignments in the constructor above reach the subclass's wrapped
		/// object.
		/// </summary>
		public abstract double StartAngle{ get; set; }
		public abstract double EndAngle{ get; set; }
	}

	/// <summary>
	/// Summary description for CfCircularTorus.
	/// </summary>
	public class CfCircularTorus : CfTorus, IDBCircularTorus
	{
		public CfCircularTorus( IDBCircularTorus wrappee ) : base( wrappee ) {}

		public CfCircularTorus() : this( Application.Instance.DBObjectFactory.CreateCircularTorus() ) {}

    /// <summary>
    /// Example: (axis, 5, 1) becomes (axis, 5, 0, 2π, 1). The wrapped torus then receives Axis,
    /// Radius 5, StartAngle 0, EndAngle 2π and finally SectionRadius 1.
    /// </summary>
    public CfCircularTorus( GeAxis3d theRotationAxis,
      double theRotationRadius, double theSectionRadius ) : this(
					theRotationAxis, theRotationRadius, 0, Math.PI * 2, theSectionRadius ) {}

		public CfCircularTorus( GeAxis3d theRotationAxis,
      double theRotationRadius, double theStartAngle, double theEndAngle,
      double theSectionRadius ) : base(
					Application.Instance.DBObjectFactory.CreateCircularTorus(),
          theRotationAxis, theRotationRadius, theStartAngle, theEndAngle )
		{
			// SectionRadius is the one value CfTorus does not handle, so it is written here after
			// the other four.
			SectionRadius = theSectionRadius;
		}

    public override Object Clone()
    {
      // The as cast yields null if the cloned object is not an IDBCircularTorus.
      return new CfCircularTorus( CloneWrappedDBObject() as IDBCircularTorus );
    }

    public override GeAxis3d Axis
    {
      get
      {
        using( CfDBObjectAccessor<CfCircularTorus,IDBCircularTorus> accessor = new
                                              CfDBObjectAccessor<CfCircularTorus,
                                              IDBCircularTorus>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.Axis;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfCircularTorus,IDBCircularTorus> accessor = new
                                              CfDBObjectAccessor<CfCircularTorus,
                                              IDBCircularTorus>( this, AccessMode.Write ) )
        {
                  accessor.WrappedDBObject.Axis = value;
        }
      }
    }

 		public override double Radius
    {
      get
      {
        using( CfDBObjectAccessor<CfCircularTorus,IDBCircularTorus> accessor = new
                                              CfDBObjectAccessor<CfCircularTorus,
                                              IDBCircularTorus>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.Radius;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfCircularTorus,IDBCircularTorus> accessor = new
                                              CfDBObjectAccessor<CfCircularTorus,
                                              IDBCircularTorus>( this, AccessMode.Write ) )
        {
                  accessor.WrappedDBObject.Radius = value;
        }
      }
		}

 		/// <summary>
 		/// Overrides CfTorus.StartAngle, so its setter runs during CfTorus construction with the
 		/// value passed in, or 0 from the shorter constructors.
 		/// </summary>
 		public override double StartAngle
    {
      get
      {
        using( CfDBObjectAccessor<CfCircularTorus,IDBCircularTorus> accessor = new
                                              CfDBObjectAccessor<CfCircularTorus,
                                              IDBCircularTorus>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.StartAngle;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfCircularTorus,IDBCircularTorus> accessor = new
                                              CfDBObjectAccessor<CfCircularTorus,
                                              IDBCircularTorus>( this, AccessMode.Write ) )
        {
                  accessor.WrappedDBObject.StartAngle = value;
        }
      }
		}

 		/// <summary>
 		/// Receives 2π from the constructors that take no angles.
 		/// </summary>
 		public override double EndAngle
    {
      get
      {
        using( CfDBObjectAccessor<CfCircularTorus,IDBCircularTorus> accessor = new
                                              CfDBObjectAccessor<CfCircularTorus,
                                              IDBCircularTorus>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.EndAngle;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfCircularTorus,IDBCircularTorus> accessor = new
                                              CfDBObjectAccessor<CfCircularTorus,
                                              IDBCircularTorus>( this, AccessMode.Write ) )
        {
                  accessor.WrappedDBObject.EndAngle = value;
        }
      }
		}

		/// <summary>
		/// Declared only here, not on CfTorus, so it is reachable only through a CfCircularTorus or
		/// IDBCircularTorus reference.
		/// </summary>
		public double SectionRadius
    {
      get
      {
        using( CfDBObjectAccessor<CfCircularTorus,IDBCircularTorus> accessor = new
                                              CfDBObjectAccessor<CfCircularTorus,
                                              IDBCircularTorus>( this, AccessMode.Read ) )
        {
                  return accessor.WrappedDBObject.SectionRadius;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfCircularTorus,IDBCircularTorus> accessor = new
                                              CfDBObjectAccessor<CfCircularTorus,
                                              IDBCircularTorus>( this, AccessMode.Write ) )
        {
                  accessor.WrappedDBObject.SectionRadius = value;
        }
      }
		}
	}
}
