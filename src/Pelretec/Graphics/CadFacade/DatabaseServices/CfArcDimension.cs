/*
 * Exposes an arc dimension object through the IArcDimension interface by forwarding each property
 * to the wrapped object. Each getter opens a CfDBObjectAccessor in AccessMode.Read and each setter
 * opens one in AccessMode.Write. The using block disposes it as soon as the single value is read
 * or written, so every property access is its own access scope, and reading several properties
 * opens several accessors. An instance either wraps an existing object, wraps one given by object
 * id, or asks the application's DBObjectFactory to build a new one and then wraps that.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Pelretec.Graphics.Interface.DatabaseServices;
using IDocument=Pelretec.Graphics.Interface.ApplicationServices.IDocument;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// Descrição resumida de ArcDimension.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]	
	public class CfArcDimension : CfDimension, IArcDimension
	{
		#region CONSTRUCTORS

		/// <summary>
		/// Hands the existing arc dimension to the CfDimension base constructor, and nothing here
		/// rejects a null argument.
		/// </summary>
		public CfArcDimension (IArcDimension wrappee):base(wrappee)
		{
		}  
	    
		/// <summary>
		/// Wraps by object id, and nothing here checks that the id refers to an arc dimension.
		/// </summary>
		public CfArcDimension (IObjectId wrappee):base(wrappee)
		{
		}
        
        /// <summary>
        /// Builds a new arc dimension through Application.Instance.DBObjectFactory from the center,
        /// two extension-line points, the arc point, the text and the style id, then chains to the
        /// wrapping constructor. The static application instance is therefore read during
        /// construction.
        /// </summary>
        public CfArcDimension(GePoint3d centerPoint, GePoint3d xLine1Point, GePoint3d xLine2Point, GePoint3d arcPoint, string dimensionText, IObjectId dimensionStyle)
            : this(Application.Instance.DBObjectFactory.CreateArcDimension(centerPoint, xLine1Point, xLine2Point, arcPoint, dimensionText, dimensionStyle))
		{
		}

		
        #endregion CONSTRUCTORS

        #region METHODS

        /// <summary>
        /// Copies the wrapped object through the inherited CloneWrappedDBObject and wraps the copy
        /// in a new CfArcDimension. The cast throws InvalidCastException if the copy is not an
        /// IArcDimension.
        /// </summary>
        public override object Clone()
        {
            return new CfArcDimension((IArcDimension)CloneWrappedDBObject());
        }
        
        #endregion METHODS

        #region ACCESSORS

        [CLSCompliant(false)]
        public int ArcSymbolType
        {
            get
            {
                // A new accessor is created for each read and disposed when the using block exits,
                // also on return, so no access stays open after the getter.
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.ArcSymbolType;
                }
            }
            set
            {
                // Every setter requests write mode and passes the value through unchanged, so any
                // range or validity rules belong to the wrapped object.
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.ArcSymbolType = value;
                }
            }
        }

        public bool HasLeader
        {
            get
            {
                // Follows the same read pattern as ArcSymbolType, and only the forwarded member
                // differs.
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.HasLeader;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.HasLeader = value;
                }
            }
        }

        public bool IsPartial
        {
            get
            {
                // IsPartial is forwarded like HasLeader, and a set call opens a write accessor
                // even when the value does not change.
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.IsPartial;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.IsPartial = value;
                }
            }
        }

        public double ArcEndParam
        {
            get
            {
                // The parameter gets no conversion, so whatever units or range the wrapped object
                // uses come back as they are.
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.ArcEndParam;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Write))
                {
                    // Start and end parameters are written separately, each under its own write
                    // accessor, so setting both makes two independent writes with no check on
                    // their order.
                    accessor.WrappedDBObject.ArcEndParam = value;
                }
            }
        }

        public double ArcStartParam
        {
            get
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.ArcStartParam;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.ArcStartParam = value;
                }
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "double")]
        public GePoint3d CenterPoint
        {
            get
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Read))
                {
                    // Points are forwarded just like scalars, and the wrapper applies no
                    // coordinate transformation.
                    return accessor.WrappedDBObject.CenterPoint;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.CenterPoint = value;
                }
            }
        }

        public GePoint3d ArcPoint
        {
            get
            {
                // The creating constructor passes a value of the same name to the factory for
                // ArcPoint.
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.ArcPoint;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.ArcPoint = value;
                }
            }
        }

        public GePoint3d Leader1Point
        {
            get
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Read))
                {
                    // Leader1Point and Leader2Point follow the same per-access read and write
                    // pattern, and nothing here ties them to HasLeader.
                    return accessor.WrappedDBObject.Leader1Point;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.Leader1Point = value;
                }
            }
        }

        public GePoint3d Leader2Point
        {
            get
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.Leader2Point;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.Leader2Point = value;
                }
            }
        }

        public GePoint3d XLine1Point
        {
            get
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Read))
                {
                    // The creating constructor takes parameters with the same names as XLine1Point
                    // and XLine2Point, and afterwards they are read and written here one access at
                    // a time.
                    return accessor.WrappedDBObject.XLine1Point;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.XLine1Point = value;
                }
            }
        }

        public GePoint3d XLine2Point
        {
            get
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.XLine2Point;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfArcDimension, IArcDimension> accessor = new CfDBObjectAccessor<CfArcDimension, IArcDimension>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.XLine2Point = value;
                }
            }
        }
        #endregion ACCESSORS
}
}
