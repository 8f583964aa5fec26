/*
 * Exposes a diametric dimension database object through the facade, following the same pattern as
 * the other dimension wrappers. ChordPoint, FarChordPoint and LeaderLength each open the wrapped
 * IDiametricDimension through CfDBObjectAccessor. Getters use read access and setters use write
 * access. Each access sits inside a using block, so any transaction started for one read or write
 * is committed and disposed at once. New objects come from the application's DB object factory,
 * either with defaults or from two chord points, a leader length, text and a style id.
 */
using System;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfDiametricDimension : CfDimension, IDiametricDimension
	{
		public CfDiametricDimension(IDiametricDimension wrappee) : base(wrappee) {}

		public CfDiametricDimension(IObjectId wrappee) : base(wrappee) {}

		/// <summary>
		/// The factory's parameterless CreateDiametricDimension result is wrapped; its property
		/// values are whatever that factory gives.
		/// </summary>
		public CfDiametricDimension() : this(Application.Instance.DBObjectFactory.CreateDiametricDimension()) {}

		/// <summary>
		/// The arguments pass to the factory unchanged and in the same order; the resulting object
		/// is then wrapped by the first constructor.
		/// </summary>
		public CfDiametricDimension(GePoint3d chordPoint, GePoint3d farChordPoint, double leaderLength, string dimensionText, IObjectId dimensionStyle)
			: this(Application.Instance.DBObjectFactory.CreateDiametricDimension(chordPoint, farChordPoint, leaderLength, dimensionText, dimensionStyle)) {}
		
		#region ICloneable Members

        public override object Clone()
        {
            // The copy from CloneWrappedDBObject is cast to IDiametricDimension; a copy of another
            // type would throw InvalidCastException.
            return new CfDiametricDimension((IDiametricDimension)CloneWrappedDBObject());
        }

        #endregion

		public GePoint3d ChordPoint
		{
			get
			{
				// Read access is used here. Leaving the using block after the value is fetched
				// commits any transaction that had to be started.
				using (CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension> accessor = new CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension>(this))
					return accessor.WrappedDBObject.ChordPoint;
			}
			set
			{
				// Write access is used here. A write transaction is started only if the object is
				// not already write-enabled.
				using (CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension> accessor = new CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.ChordPoint = value;
			}
		}

		public GePoint3d FarChordPoint
		{
			get
			{
				using (CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension> accessor = new CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension>(this))
					return accessor.WrappedDBObject.FarChordPoint;
			}
			set
			{
				using (CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension> accessor = new CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.FarChordPoint = value;
			}
		}

		/// <summary>
		/// The value is passed through without a sign or range check.
		/// </summary>
		public double LeaderLength
		{
			get
			{
				using (CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension> accessor = new CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension>(this))
					return accessor.WrappedDBObject.LeaderLength;
			}
			set
			{
				using (CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension> accessor = new CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension>(this, AccessMode.kForWrite))
					accessor.WrappedDBObject.LeaderLength = value;
			}
		}
    }
}
