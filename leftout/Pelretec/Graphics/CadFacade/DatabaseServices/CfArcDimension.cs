/*
 * Exposes an arc dimension database object through the facade. Every property opens the wrapped
 * IArcDimension with CfDBObjectAccessor, for read in getters and for write in setters. Each access
 * sits inside a using block, so any transaction the accessor had to start is committed and
 * disposed straight after that single read or write. An instance can wrap an existing
 * IArcDimension or an object id. It can also ask the application's DB object factory to create a
 * new arc dimension. Clone copies the wrapped object and wraps the copy in a fresh CfArcDimension.
 */
using System;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfArcDimension : CfDimension, IArcDimension
	{
		public CfArcDimension(IArcDimension wrappee) : base(wrappee) {}

		/// <summary>
		/// Only the id is known here; each property call has the accessor open the object through
		/// this id and its database's transaction manager.
		/// </summary>
		public CfArcDimension(IObjectId wrappee) : base(wrappee) {}

		/// <summary>
		/// A new arc dimension is created by the application's DB object factory from the three
		/// defining points, the arc point, text and style id, then wrapped as if passed to the
		/// first constructor.
		/// </summary>
		public CfArcDimension(GePoint3d centerPoint, GePoint3d xLine1Point, GePoint3d xLine2Point, GePoint3d arcPoint, string dimensionText, IObjectId dimensionStyle)
			: this(Application.Instance.DBObjectFactory.CreateArcDimension(centerPoint, xLine1Point, xLine2Point, arcPoint, dimensionText, dimensionStyle)) {}
		
		#region ICloneable Members

        public override object Clone()
        {
            // CloneWrappedDBObject supplies the copy; the cast assumes it is an IArcDimension, and
            // a different type would throw InvalidCastException here.
            return new CfArcDimension((IArcDimension)CloneWrappedDBObject());
        }

        #endregion

		public int ArcSymbolType
		{
			get
			{
				// The accessor opens the object for read only if it is not already read-enabled.
				// The return value is read before the using block ends. Leaving the block commits
				// and disposes any transaction the accessor started and clears the wrapper's
				// WrappedDBObject.
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this))
					return accessor.WrappedDBObject.ArcSymbolType;
			}
			set
			{
				// Write mode starts a write transaction unless the object is already
				// write-enabled. The assignment is therefore committed when the accessor is
				// disposed at the end of this statement.
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.ArcSymbolType = value;
			}
		}

		public bool HasLeader
		{
			get
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this))
					return accessor.WrappedDBObject.HasLeader;
			}
			set
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.HasLeader = value;
			}
		}

		public bool IsPartial
		{
			get
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this))
					return accessor.WrappedDBObject.IsPartial;
			}
			set
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.IsPartial = value;
			}
		}

		/// <summary>
		/// No range check is made here; the value goes to the wrapped object exactly as given.
		/// </summary>
		public double ArcEndParam
		{
			get
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this))
					return accessor.WrappedDBObject.ArcEndParam;
			}
			set
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.ArcEndParam = value;
			}
		}

		public double ArcStartParam
		{
			get
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this))
					return accessor.WrappedDBObject.ArcStartParam;
			}
			set
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.ArcStartParam = value;
			}
		}

		/// <summary>
		/// Each property opens and closes its own access. Setting CenterPoint and then ArcPoint on
		/// a non-enabled object therefore runs two separate write transactions, not one.
		/// </summary>
		public GePoint3d CenterPoint
		{
			get
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this))
					return accessor.WrappedDBObject.CenterPoint;
			}
			set
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.CenterPoint = value;
			}
		}


		public GePoint3d ArcPoint
		{
			get
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this))
					return accessor.WrappedDBObject.ArcPoint;
			}
			set
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.ArcPoint = value;
			}
		}

		public GePoint3d Leader1Point
		{
			get
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this))
					return accessor.WrappedDBObject.Leader1Point;
			}
			set
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.Leader1Point = value;
			}
		}

		public GePoint3d Leader2Point
		{
			get
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this))
					return accessor.WrappedDBObject.Leader2Point;
			}
			set
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.Leader2Point = value;
			}
		}

		public GePoint3d XLine1Point
		{
			get
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this))
					return accessor.WrappedDBObject.XLine1Point;
			}
			set
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.XLine1Point = value;
			}
		}

		public GePoint3d XLine2Point
		{
			get
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this))
					return accessor.WrappedDBObject.XLine2Point;
			}
			set
			{
				using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.XLine2Point = value;
			}
		}
	}
}
