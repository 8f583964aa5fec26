/*
 * Wraps a drawable entity and exposes its geometry, display and layer properties by forwarding
 * each call to the wrapped entity. Nearly every member opens the entity through a
 * CfDBObjectAccessor in a using block. Members that only read state open it for read, and those
 * that change it open it for write. The static ConvertFrom chooses a more specific wrapper from
 * the entity's interface type. AddToBlock and AddToModelSpace hand a live entity to a block table
 * record for storage and return the resulting id.
 */
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

using Pelretec.Graphics.Interface.DatabaseServices;

using IGrEntity = Pelretec.Graphics.Interface.IGrEntity;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// Several IGrEntity members are implemented explicitly, so they are reachable only through an
	/// IGrEntity reference.
	/// </summary>
	public class CfEntity : CfDBObject, IGrEntity
	{
		protected CfEntity()
		{
		}

		public CfEntity( IGrEntity acadEntity ) : base ( acadEntity )
		{
		}

		public CfEntity( IEntity wrappee ) : base ( wrappee )
		{
		}

		/// <summary>
		/// Builds a wrapper that holds only the id and no live entity.
		/// </summary>
		public CfEntity( IObjectId id ) : base( id )
		{
		}

		public static new CfEntity ConvertFrom( IEntity wrappee )
		{
			// Checked in order and the first match wins, so an object implementing two of these
			// interfaces gets the earlier wrapper; any other entity yields null.
			if( wrappee is ISolid3d )
			{
				return CfSolid3d.ConvertFrom( (ISolid3d)wrappee );
			}

			if( wrappee is IDBCurve )
			{
				return CfCurve.ConvertFrom( (IDBCurve)wrappee );
			}

			if( wrappee is IDimension )
			{
				return CfDimension.ConvertFrom( (IDimension)wrappee );
			}

			if( wrappee is IDBText )
			{
				return CfText.ConvertFrom( (IDBText)wrappee );
			}

			if( wrappee is IDBPoint )
			{
				return new CfDBPoint( (IDBPoint)wrappee );
			}

			if( wrappee is IFace )
			{
				return new CfFace( (IFace)wrappee );
			}

			if( wrappee is IBlockReference )
			{
				return new CfBlockReference( (IBlockReference)wrappee );
			}

			if( wrappee is IMText )
			{
				return new CfMText( (IMText)wrappee );
			}


			return null;
		}

		public static new CfEntity ConvertFrom( IObjectId wrappee )
		{
			ITransaction tr;
	
			using( tr = wrappee.Database.TransactionManager.StartTransaction() )
			{
				// The direct cast throws if the id refers to an object that is not an IEntity,
				// whereas the base overload returns null for unsupported kinds.
				CfEntity ent = ConvertFrom( (IEntity)tr.GetObject( wrappee, AccessMode.kForRead ) );

				if( ent != null )
				{
					// Detaches the entity before the transaction ends; it is dropped, not
					// disposed, so the returned wrapper carries no live entity.
					ent.WrappedDBObject = null;
				}
				
				return ent;
			}
		}

		public IGrEntity WrappedEntity
		{
			// Null when no live object is wrapped or the wrapped one is not an IGrEntity.
			// AddToBlock and AddToModelSpace use this to decide whether there is anything to
			// store.
			get{ return WrappedDBObject as IGrEntity; }
		}

		IDesignComponentData IGrEntity.DesignData
		{
			// Goes straight to the wrapped entity without an accessor, so it needs a live wrapped
			// object.
			get{return WrappedEntity.DesignData;}
			set{WrappedEntity.DesignData=value;}
		}

		public override object Clone()
		{
			// Overrides the base so the copy comes back as a CfEntity around the cloned entity
			// rather than as a plain CfDBObject.
			return new CfEntity( CloneWrappedDBObject() as IGrEntity );
		}

		string IGrEntity.GetId()
		{
			// Requires the wrapper to hold an id. The id's text form serves as the identity string
			// that IsEqual compares against.
			return Id.ToString();
		}

		void IGrEntity.GetBoundClipPlanes(GeVector3d normal, out GePlane front, out GePlane back)
		{
			// Like DesignData, this forwards directly without an accessor and so needs a live
			// wrapped entity.
			WrappedEntity.GetBoundClipPlanes(normal, out front, out back);
		}

		bool IGrEntity.CheckInterference(IGrEntity otherSolid)
		{
			// Both accessors stay open across the comparison so both wrapped entities are
			// available at once; they are disposed inner first.
			using( CfDBObjectAccessor<CfEntity,IGrEntity> acc1 = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForRead ) )
			{
				using( CfDBObjectAccessor<CfEntity,IGrEntity> acc2 = new CfDBObjectAccessor<CfEntity,IGrEntity>( otherSolid as CfEntity, AccessMode.kForRead ) )
				{
					return acc1.WrappedDBObject.CheckInterference( acc2.WrappedDBObject );
				}
			}
		}

		bool IGrEntity.IsEqual(IGrEntity otherEnt)
		{
			// Equality is by id text alone, so two wrappers for the same stored entity compare
			// equal whether or not either holds a live instance.
			return Id.ToString() == otherEnt.GetId();
		}

		public IObjectId BlockId
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForRead ) ) { return acc.WrappedDBObject.BlockId; } }
		}

		public int ColorIndex
		{
			// Getters that pass no access mode rely on the accessor's default mode, while every
			// setter asks explicitly for write.
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this ) ) { return acc.WrappedDBObject.ColorIndex; } }
			set { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForWrite ) ) { acc.WrappedDBObject.ColorIndex = value; } }
		}

		public GeTransformation3d CompoundObjectTransform
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this ) ) { return acc.WrappedDBObject.CompoundObjectTransform; } }
		}

		public GeGeneralCoordinateSystem3d Ecs
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this ) ) { return acc.WrappedDBObject.Ecs; } }
		}

		public GeExtents3d GeomExtents
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this ) ) { return acc.WrappedDBObject.GeomExtents; } }
		}

		public double Transparency
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this ) ) { return acc.WrappedDBObject.Transparency; } }
			set { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForWrite ) ) { acc.WrappedDBObject.Transparency = value; } }
		}

		public bool Visible
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this ) ) { return acc.WrappedDBObject.Visible; } }
			set { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForWrite ) ) { acc.WrappedDBObject.Visible = value; } }
		}

		public bool IsPlanar
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this ) ) { return acc.WrappedDBObject.IsPlanar; } }
		}

		public GePlane Plane
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this ) ) { return acc.WrappedDBObject.Plane; } }
		}


		//
		// Methods
		//
		public void Transform(GeTransformation3d trsf)
		{
			// Changes geometry, so the entity is opened for write.
			using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForWrite ) )
			{
				acc.WrappedDBObject.Transform( trsf );
			}
		}

		public IObjectId AddToBlock( IObjectId blkId )
		{
			// With a live entity, stores it in the block record for blkId and returns the id from
			// AddEntity. With none, nothing is stored and the current id, possibly null, is
			// returned.
			if(WrappedEntity != null)
			{
				CfBlockTableRecord btr = new CfBlockTableRecord(blkId);
				return btr.AddEntity(this);
			}
			else
			{
				return Id;
			}
		}

		public IObjectId AddToModelSpace()
		{
			if(WrappedEntity != null)
			{
				// Same as AddToBlock, but the target is the model space of the current database
				// instead of a given block.
				return CfDatabase.CurrentDatabase.ModelSpace.AddEntity(this);
			}
			else
			{
				return Id;
			}
		}

		public void Draw(Interface.GraphicsInterface.IGeometry drawer)
		{
			using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForRead ) )
			{
				acc.WrappedDBObject.Draw( drawer );
			}
		}

		public void Draw()
		{
			// Without a valid id nothing is drawn, even if a new live entity is wrapped. The
			// overload taking a drawer has no such check.
			if( ! IsDatabaseResident )
			{
				return;
			}

			using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForRead, true, true ) )
				
			{
				acc.WrappedDBObject.Draw();
			}
		}
		
		public void UpdateRepresentationOnDataChanged()
		{
			// Opened for write because the wrapped call updates the entity.
			using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForWrite ) )
			{
				acc.WrappedDBObject.UpdateRepresentationOnDataChanged();
			}
		}

		/// <summary>
		/// Virtual, so derived wrappers can change how color is read or stored.
		/// </summary>
		public virtual Color Color
		{
			get
			{
				using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForRead, true, true ) )
				{
					return acc.WrappedDBObject.Color;
				}
			}
			set
			{
				using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForWrite, true, true ) )
				{
					// As with IsErased, an exception while setting the color is caught here and
					// not passed on.
					try
					{
						acc.WrappedDBObject.Color = value;
					}
					catch {}
				}
			}
		}

		public IObjectId LayerId
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForRead ) ) { return acc.WrappedDBObject.LayerId; } }
			set { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForWrite ) ) { acc.WrappedDBObject.LayerId = value; } }
		}

		public IObjectId LineTypeId
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForRead ) ) { return acc.WrappedDBObject.LineTypeId; } }
			set { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForWrite ) ) { acc.WrappedDBObject.LineTypeId = value; } }
		}

		public double LineTypeScale
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this ) ) { return acc.WrappedDBObject.LineTypeScale; } }
			set { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForWrite ) ) { acc.WrappedDBObject.LineTypeScale = value; } }
		}

		public Interface.DatabaseServices.LineWeight LineWeight
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this ) ) { return acc.WrappedDBObject.LineWeight; } }
			set { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForWrite ) ) { acc.WrappedDBObject.LineWeight = value; } }
		}

		public string Layer
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this ) ) { return acc.WrappedDBObject.Layer; } }
			set { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForWrite ) ) { acc.WrappedDBObject.Layer = value; } }
		}

		public string Linetype
		{
			get { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this ) ) { return acc.WrappedDBObject.Linetype; } }
			set { using( CfDBObjectAccessor<CfEntity,IGrEntity> acc = new CfDBObjectAccessor<CfEntity,IGrEntity>( this, AccessMode.kForWrite ) ) { acc.WrappedDBObject.Linetype = value; } }
		}
	}
}
