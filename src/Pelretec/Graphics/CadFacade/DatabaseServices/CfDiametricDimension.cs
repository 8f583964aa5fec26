/*
 * Exposes a diametric dimension through IDiametricDimension and forwards each property to the
 * wrapped object. The forwarding goes through a CfDBObjectAccessor that opens in Read mode for
 * getters and Write mode for setters and is disposed at the end of that single access. Instances
 * come from an existing object, from an object id, or from the application's DBObjectFactory. The
 * factory call either uses its parameterless creation or takes two chord points, a leader length,
 * text and a style id, and its result is then wrapped by the first constructor.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Pelretec.Graphics.Interface.DatabaseServices;
using IDocument=Pelretec.Graphics.Interface.ApplicationServices.IDocument;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// Descrição resumida de CfDiametricDimension.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "double")]

	public class CfDiametricDimension : CfDimension, IDiametricDimension
	{
		#region CONSTRUCTORS

		public CfDiametricDimension (IDiametricDimension wrappee):base(wrappee)
		{
		}  
	    
		public CfDiametricDimension (IObjectId wrappee):base(wrappee)
		{
		}
        
        /// <summary>
        /// Builds an object with the factory's parameterless CreateDiametricDimension, which leaves
        /// every geometric value to the factory, and reads Application.Instance during
        /// construction.
        /// </summary>
        public CfDiametricDimension()
            : this(Application.Instance.DBObjectFactory.CreateDiametricDimension())
		{
		}
    
        public CfDiametricDimension(GePoint3d chordPoint, GePoint3d farChordPoint, double leaderLength, string dimensionText, IObjectId dimensionStyle)
            : this(Application.Instance.DBObjectFactory.CreateDiametricDimension(chordPoint, farChordPoint, leaderLength, dimensionText, dimensionStyle))
		{
		}

        #endregion CONSTRUCTORS

        #region METHODS

        /// <summary>
        /// The clone is cast to IDiametricDimension before wrapping, so a clone of another kind
        /// throws InvalidCastException here.
        /// </summary>
        public override object Clone()
        {
            return new CfDiametricDimension((IDiametricDimension)CloneWrappedDBObject());
        }

        #endregion METHODS

        #region ACCESSORS

        public GePoint3d ChordPoint
        {
            get
            {
                // Each read opens and disposes its own accessor, so reading ChordPoint and then
                // FarChordPoint makes two separate accesses.
                using (CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension> accessor = new CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.ChordPoint;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension> accessor = new CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.ChordPoint = value;
                }
            }
        }

        public GePoint3d FarChordPoint
        {
            get
            {
                using (CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension> accessor = new CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.FarChordPoint;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension> accessor = new CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension>(this, AccessMode.Write))
                {
                    // Writing FarChordPoint leaves ChordPoint untouched here, so keeping the two
                    // consistent is up to the caller or the wrapped object.
                    accessor.WrappedDBObject.FarChordPoint = value;
                }
            }
        }

        public double LeaderLength
        {
            get
            {
                using (CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension> accessor = new CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension>(this, AccessMode.Read))
                {
                    // LeaderLength passes a plain double through, with no sign or range check in
                    // this wrapper.
                    return accessor.WrappedDBObject.LeaderLength;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension> accessor = new CfDBObjectAccessor<CfDiametricDimension, IDiametricDimension>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.LeaderLength = value;
                }
            }
        }
    
        #endregion ACCESSORS
}
}
