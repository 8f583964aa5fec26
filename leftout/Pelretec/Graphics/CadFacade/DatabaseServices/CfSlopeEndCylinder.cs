/*
 * Wraps an IDBSlopeEndCylinder database object and exposes its position, radius, height and four
 * end slopes as properties. Every getter and setter creates a CfDBObjectAccessor over this
 * wrapper, in Read mode for gets and Write mode for sets. It then forwards to the member of the
 * same name on accessor.WrappedDBObject and disposes the accessor when the using block ends.
 * Nothing is cached in the wrapper, so each read goes back to the wrapped object.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// Hands the wrapped object to CfPrimitiveSolid through the constructor chain; the properties
	/// below reach it only through CfDBObjectAccessor.
	/// </summary>
	public class CfSlopeEndCylinder : CfPrimitiveSolid, IDBSlopeEndCylinder
	{
		/// <summary>
		/// Asks the application-wide DBObjectFactory for a new slope-end cylinder and wraps it
		/// through the overload below.
		/// </summary>
		public CfSlopeEndCylinder()
			: this( Application.Instance.DBObjectFactory.CreateSlopeEndCylinder() )
		{
		}

		/// <summary>
		/// Wraps an existing database object instead of creating one; Clone uses this overload to
		/// wrap the copied object.
		/// </summary>
		public CfSlopeEndCylinder( IDBSlopeEndCylinder wrappee )
			: base( wrappee )
		{
		}

        #region ICloneable implementation

        /// <summary>
        /// Copies the wrapped database object with CloneWrappedDBObject and wraps the copy in a new
        /// CfSlopeEndCylinder; the as cast yields null if the copy does not implement
        /// IDBSlopeEndCylinder.
        /// </summary>
        public override object Clone()
        {
            return new CfSlopeEndCylinder( CloneWrappedDBObject() as IDBSlopeEndCylinder);
        }

        #endregion

        #region IDBSlopeEndCylinder implementation

        /// <summary>
        /// Overrides the base member so that reads and writes reach the slope-end cylinder's own
        /// Position through the typed accessor.
        /// </summary>
        public override GeGeneralCoordinateSystem3d Position
        {
            get
            {
                // The using block disposes the Read accessor once the getter returns, even though
                // the return happens inside the block.
                using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = 
                    new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Read ) )
                {
                    return accessor.WrappedDBObject.Position;
                }
            }
            set
            {
                // Write mode is requested only for the assignment, and the accessor is disposed
                // right after it, even if the wrapped setter throws.
                using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = 
                    new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Write ) )
                {
                    accessor.WrappedDBObject.Position = value;
                }
            }
        }

		public double Radius
		{
			get
			{
				using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor =
					new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.Radius;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor =
					new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Write ) )
				{
					accessor.WrappedDBObject.Radius = value;
				}
			}
		}

		public double Height
		{
			get
			{
				using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = 
					new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.Height;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = 
					 new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Write ) )
				{
					accessor.WrappedDBObject.Height = value;
				}
			}
		}

		/// <summary>
		/// Top and bottom slopes are split into X and Y components, each read and written on its
		/// own. Setting all four therefore creates and disposes four Write accessors in turn.
		/// </summary>
		public double TopXSlope
		{
			get
			{
				using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor =
					new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.TopXSlope;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor =
					 new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Write ) )
				{
					accessor.WrappedDBObject.TopXSlope = value;
				}
			}
		}

		public double TopYSlope
		{
			get
			{
				using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = 
					new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.TopYSlope;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = 
					 new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Write ) )
				{
					accessor.WrappedDBObject.TopYSlope = value;
				}
			}
		}

		public double BottomXSlope
		{
			get
			{
				using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor =
					new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.BottomXSlope;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = 
					 new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Write ) )
				{
					accessor.WrappedDBObject.BottomXSlope = value;
				}
			}
		}

		public double BottomYSlope
		{
			get
			{
				using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor = 
					new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Read ) )
				{
					return accessor.WrappedDBObject.BottomYSlope;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder> accessor =
					new CfDBObjectAccessor<CfSlopeEndCylinder, IDBSlopeEndCylinder>( this, AccessMode.Write ) )
				{
					accessor.WrappedDBObject.BottomYSlope = value;
				}
			}
		}

        #endregion
	}
}
