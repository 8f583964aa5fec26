/*
 * Defines the torus wrappers: an abstract CfTorus that adds start and end sweep angles on top of
 * CfRotationBasedPrimitiveSolid, and two concrete wrappers over IDBCircularTorus and
 * IDBRectangularTorus. A concrete torus either wraps a given database object or asks
 * Application.Instance.DBObjectFactory for a new one. When built from dimensions, axis and radius
 * go to the base chain, CfTorus sets the angles, and the subclass sets its section size last.
 * Every property getter and setter in the concrete classes opens a CfDBObjectAccessor, in Read or
 * Write mode, for that one access and forwards to the wrapped object, so nothing is cached in the
 * wrappers.
 */
using System;

using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	#region CfTorus

	/// <summary>
	/// Leaves StartAngle and EndAngle abstract so that each concrete torus routes them to its own
	/// typed wrapped object.
	/// </summary>
	public abstract class CfTorus : CfRotationBasedPrimitiveSolid
	{
		public abstract double StartAngle
		{
			get;
			set;
		}

		public abstract double EndAngle
		{
			get;
			set;
		}

		#region Constructors

		/// <summary>
		/// Only passes the wrappee on; this constructor sets no axis, radius or angles itself.
		/// </summary>
		protected CfTorus( ISolid3d wrappee ) : base( wrappee )
		{
		}

		/// <summary>
		/// Defaults to a full sweep from 0.0 to Math.PI * 2.0, about 6.2832, which is one complete
		/// turn in the radian scale of Math.PI.
		/// </summary>
		protected CfTorus( ISolid3d wrappee, GeAxis3d theRotationAxis, double theRotationRadius )
			: this( wrappee, theRotationAxis, theRotationRadius, 0.0, Math.PI * 2.0 )
		{
		}

		protected CfTorus( ISolid3d wrappee, GeAxis3d theRotationAxis, double theRotationRadius, 
			double theStartAngle, double theEndAngle ) : base( wrappee, theRotationAxis, theRotationRadius )
		{
			// These are virtual calls, so they run the derived overrides before the derived
			// constructor body has run. The overrides only write through the accessor, so they
			// must not rely on state that the subclass constructor sets later.
			StartAngle = theStartAngle;
			EndAngle = theEndAngle;
		}

		#endregion
	}
	#endregion

	#region CfCircularTorus

	/// <summary>
	/// Adds SectionRadius to the torus sweep and forwards every member to an IDBCircularTorus.
	/// </summary>
	public class CfCircularTorus : CfTorus, IDBCircularTorus
	{
		public CfCircularTorus( IDBCircularTorus wrappee ) : base( wrappee )
		{
		}

		/// <summary>
		/// Creates a fresh database object but, unlike the dimensioned constructors, sets no axis,
		/// radius, angles or section radius.
		/// </summary>
		public CfCircularTorus() : this( Application.Instance.DBObjectFactory.CreateCircularTorus() )
		{
		}

		/// <summary>
		/// Full-turn shortcut: the same as the next constructor with StartAngle 0.0 and EndAngle
		/// 2π.
		/// </summary>
		public CfCircularTorus( GeAxis3d theRotationAxis, double theRotationRadius, double theSectionRadius )
			: this( theRotationAxis, theRotationRadius, 0.0, Math.PI * 2.0, theSectionRadius )
		{
		}

		/// <summary>
		/// The factory object is created in the base-call argument list, so it exists before any
		/// base constructor runs. SectionRadius is set last, after the base chain has received axis
		/// and radius and CfTorus has set both angles.
		/// </summary>
		public CfCircularTorus( GeAxis3d theRotationAxis, double theRotationRadius, 
			double theStartAngle, double theEndAngle, double theSectionRadius )
			: base( Application.Instance.DBObjectFactory.CreateCircularTorus(), 
			theRotationAxis, theRotationRadius, theStartAngle, theEndAngle )
		{
			SectionRadius = theSectionRadius;
		}

        #region ICloneable implementation

        /// <summary>
        /// Copies the wrapped object with CloneWrappedDBObject and wraps the copy in a new
        /// CfCircularTorus; the as cast yields null if the copy is not an IDBCircularTorus.
        /// </summary>
        public override object Clone()
        {
            return new CfCircularTorus( CloneWrappedDBObject() as IDBCircularTorus );
        }

        #endregion

        #region IDBCircularTorus implementation

        /// <summary>
        /// Overrides the base axis so that it is read from and written to the IDBCircularTorus
        /// itself.
        /// </summary>
        public override GeAxis3d Axis
        {
            get
            {
                using( CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus> accessor =
                    new CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus>( this, AccessMode.Read ) )
                {
                    return accessor.WrappedDBObject.Axis;
                }
            }
            set
            {
                using( CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus> accessor =
                    new CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus>( this, AccessMode.Write ) )
                {
                    accessor.WrappedDBObject.Axis = value;
                }
            }
        }

        public override double Radius
        {
            get
            {
                using( CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus> accessor =
                    new CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus>( this, AccessMode.Read ) )
                {
                    return accessor.WrappedDBObject.Radius;
                }
            }
            set
            {
                using( CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus> accessor =
                    new CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus>( this, AccessMode.Write ) )
                {
                    accessor.WrappedDBObject.Radius = value;
                }
            }
        }

        /// <summary>
        /// Also reached from the CfTorus constructor, where the assignment goes straight through a
        /// Write accessor to the wrapped object.
        /// </summary>
        public override double StartAngle
        {
            get 
            { 
                 using( CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus> accessor =
					new CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.StartAngle;
				}
			}
            set
            {
                using( CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus> accessor =
                     new CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus>( this, AccessMode.Write ) )
                {
					accessor.WrappedDBObject.StartAngle = value;
				}
            }
        }

        public override double EndAngle
        {
            get
            {
                using( CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus> accessor =
                    new CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.EndAngle;
				}
			}
            set
            {
                using( CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus> accessor =
                     new CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus>( this, AccessMode.Write ) )
                {
					accessor.WrappedDBObject.EndAngle = value;
				}
			}
		}

		/// <summary>
		/// Not an override: the section radius is declared here and not on CfTorus, so it is only
		/// reachable on the circular type.
		/// </summary>
		public double SectionRadius
		{
			get
			{
                using( CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus> accessor =
					new CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.SectionRadius;
				}
			}
			set
			{
                using( CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus> accessor =
					 new CfDBObjectAccessor<CfCircularTorus, IDBCircularTorus>( this, AccessMode.Write ) )
				{
					accessor.WrappedDBObject.SectionRadius = value;
				}
			}
		}

        #endregion
	}

	#endregion

	#region CfRectangularTorus

	/// <summary>
	/// Rectangular counterpart of CfCircularTorus: its section is given by SectionWidth and
	/// SectionHeight instead of one radius, and every member forwards to an IDBRectangularTorus.
	/// </summary>
	public class CfRectangularTorus : CfTorus, IDBRectangularTorus
	{
		public CfRectangularTorus( IDBRectangularTorus wrappee ) : base( wrappee )
		{
		}

		/// <summary>
		/// Creates a fresh database object and sets none of axis, radius, angles, width or height.
		/// </summary>
		public CfRectangularTorus() : this( Application.Instance.DBObjectFactory.CreateRectangularTorus() )
		{
		}

		/// <summary>
		/// Full-turn shortcut that passes angles 0.0 and 2π to the next constructor.
		/// </summary>
		public CfRectangularTorus( GeAxis3d theRotationAxis, double theRotationRadius,
			double theSectionWidth, double theSectionHeight )
			: this( theRotationAxis, theRotationRadius, 0.0, Math.PI * 2.0, theSectionWidth, theSectionHeight )
		{
		}

		/// <summary>
		/// Width is set before height, and both are set after the base chain and the angle
		/// assignments in CfTorus have run.
		/// </summary>
		public CfRectangularTorus( GeAxis3d theRotationAxis, double theRotationRadius, 
			double theStartAngle, double theEndAngle, double theSectionWidth, double theSectionHeight )
			: base( Application.Instance.DBObjectFactory.CreateRectangularTorus(), theRotationAxis, theRotationRadius, theStartAngle, theEndAngle )
		{
			SectionWidth = theSectionWidth;
			SectionHeight = theSectionHeight;
		}

        #region ICloneable implementation

        /// <summary>
        /// Wraps a copy of the database object in a new CfRectangularTorus; a copy that is not an
        /// IDBRectangularTorus becomes null through the as cast.
        /// </summary>
        public override object Clone()
        {
            return new CfRectangularTorus( CloneWrappedDBObject() as IDBRectangularTorus );
        }

        #endregion

        #region IDBRectangularTorus implementation

        /// <summary>
        /// Overrides the base axis so that it is read from and written to the IDBRectangularTorus.
        /// </summary>
        public override GeAxis3d Axis
        {
            get
            {
				using( CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor =
					new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.Axis;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor =
					 new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>( this, AccessMode.Write ) )
				{
					accessor.WrappedDBObject.Axis = value;
				}
			}
		}

		public override double Radius
		{
			get
			{
				using( CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor =
					new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.Radius;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor =
					new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>( this, AccessMode.Write ) )
				{
					accessor.WrappedDBObject.Radius = value;
				}
			}
		}

		/// <summary>
		/// As with the circular torus, the CfTorus constructor's angle assignments land here and
		/// write through to the wrapped object.
		/// </summary>
		public override double StartAngle
		{
			get
			{
				using( CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor =
					new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.StartAngle;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor =
					 new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>( this, AccessMode.Write ) )
				{
					accessor.WrappedDBObject.StartAngle = value;
				}
			}
		}

		public override double EndAngle
		{
			get
			{
				using( CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor =
					new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.EndAngle;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor =
					 new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>( this, AccessMode.Write ) )
				{
					accessor.WrappedDBObject.EndAngle = value;
				}
			}
		}

		/// <summary>
		/// Width and height are separate writes, each with its own Write accessor, so changing both
		/// creates and disposes two accessors in turn.
		/// </summary>
		public double SectionWidth
		{
			get
			{
				using( CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor =
					new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.SectionWidth;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor =
					 new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>( this, AccessMode.Write ) )
				{
					accessor.WrappedDBObject.SectionWidth = value;
				}
			}
		}

		public double SectionHeight
		{
			get
			{
				using( CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor =
					new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.SectionHeight;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus> accessor =
					 new CfDBObjectAccessor<CfRectangularTorus, IDBRectangularTorus>( this, AccessMode.Write ) )
				{
					accessor.WrappedDBObject.SectionHeight = value;
				}
			}
		}

        #endregion
	}

	#endregion
}
