/*
 * Adapts an IDimension entity so that every property, the style-record link and each dimension
 * operation are forwarded to the underlying object through a short-lived CfDBObjectAccessor opened
 * in read or write mode. ConvertFrom chooses a subtype wrapper by testing interfaces. The public
 * DimstyleData property and the IMText overloads translate between interface types and the
 * concrete Cf wrappers, and the remaining members are uniform pass-through properties. The class
 * declares no fields of its own, so nothing is held here from one call to the next. The three
 * members that open a second object (the DimstyleData setter and the two CfMText field methods)
 * nest that object's accessor inside the dimension's.
 */
using Gp = Pelretec.Graphics.GeometricProcessor;

using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	#region CfDimension Class

	/// <summary>
	/// Wrapper over IDimension. Every member opens a CfDBObjectAccessor for one get, set or call
	/// and disposes it when the using block ends, even if the inner call throws. Nothing is cached
	/// here, so each read goes back to the underlying object. A read followed by a write of the
	/// same property is two separate accesses, not one. Accessors on this dimension pass two extra
	/// true arguments that the accessors on the style record and the MText in this file omit.
	/// </summary>
	public class CfDimension : CfEntity, IDimension
	{
		#region Constructors
        /// <summary>
        /// Wraps a dimension object that is already in hand. The explicit cast to IEntity is
        /// checked at runtime, so an IDimension that isn't also an IEntity throws
        /// InvalidCastException here. Null passes through the cast unchanged.
        /// </summary>
        protected CfDimension(IDimension acadDimension) : base(acadDimension)
        {
        }

        /// <summary>
        /// Wraps by object id instead of by an object reference. Like the other constructor it is
        /// protected, so only this class and its subclasses create instances this way.
        /// </summary>
        protected CfDimension(IObjectId id)
            : base(id)
        {
        }

        /// <summary>
        /// Factory for the wrapper. Code outside the class hierarchy has to come through here
        /// because both constructors are protected. Each call builds a new wrapper, so two calls
        /// for the same dimension give two distinct objects.
        /// </summary>
        public static CfDimension ConvertFrom(IDimension wrappee)
        {
            // The checks run in this order and the first match wins. An object implementing more
            // than one of these interfaces gets the wrapper of the earliest one, so reordering the
            // checks changes which subtype is built.
            if (wrappee is IAlignedDimension)
            {
                // The cast follows a successful is test, so it can't fail, and neither this branch
                // nor the four below can throw InvalidCastException from its cast; what each typed
                // constructor then does with the object is up to that subtype.
                return new CfAlignedDimension((IAlignedDimension)wrappee);
            }
            else if (wrappee is IPoint3AngularDimension)
                return new CfPoint3AngularDimension((IPoint3AngularDimension)wrappee);
            else if (wrappee is ILine2AngularDimension)
                return new CfLine2AngularDimension((ILine2AngularDimension)wrappee);
            else if (wrappee is IArcDimension)
                return new CfArcDimension((IArcDimension)wrappee);
            else if (wrappee is IDiametricDimension)
                return new CfDiametricDimension((IDiametricDimension)wrappee);
            // Any other IDimension falls back to the plain base wrapper, and so does a null
            // wrappee, because is is false for null. That wrapper exposes only the members
            // declared on this class.
            return new CfDimension(wrappee);
        }
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Declared with the concrete CfDimStyleTableRecord type. The IDimStyleTableRecord form the
		/// interface needs comes from the explicit implementation further down, which calls this
		/// property for both get and set.
		/// </summary>
		public CfDimStyleTableRecord DimstyleData { 
			get {
				// The getter wraps whatever the underlying DimstyleData returns without a null
				// check, so a null style record reaches the CfDimStyleTableRecord constructor as
				// null.
				using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true)){
	                // The CfDimStyleTableRecord is built while the dimension is still open for
	                // read. A new wrapper is made on every read, so ReferenceEquals between two
	                // reads is always false.
	                return new CfDimStyleTableRecord(acc.WrappedDBObject.DimstyleData);
				}
			} 
			// Only the dimension is written in this setter; the record passed as value is opened
			// with AccessMode.Read, and nothing here assigns to it.
			set {
                // The dimension is opened for write first, then the style record for read inside
                // it. Both stay open while the assignment runs, and they close in reverse order.
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    // This accessor is built on value rather than on this, so a null value,
                    // including the null the explicit interface setter produces, reaches the
                    // CfDBObjectAccessor constructor unchanged.
                    using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accValue = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(value, AccessMode.Read))
                    {
                        // What gets assigned is the inner object taken through the read accessor,
                        // not the CfDimStyleTableRecord wrapper.
                        acc.WrappedDBObject.DimstyleData = accValue.WrappedDBObject;
                    }
                }
			} 
		}
		
		#endregion

		#region Methods

        /// <summary>
        /// Moves a field from the MText into this dimension. The dimension therefore needs write
        /// access, and the MText only needs read access.
        /// </summary>
        public void FieldFromMText(CfMText dimMText)
        {
            // The dimension's write accessor opens before the MText's read accessor, so both
            // objects are open for the whole call, and the MText is released first.
            using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
            {
                // accWrappee isn't read inside the block. It holds the MText open for read while
                // the call runs, and the call itself goes through dimMText.WrappedMText.
                using (CfDBObjectAccessor<CfMText, IMText> accWrappee = new CfDBObjectAccessor<CfMText, IMText>(dimMText, AccessMode.Read))
                {
                    // If dimMText is null and execution gets this far, reading
                    // dimMText.WrappedMText throws NullReferenceException; the IMText overload
                    // further down passes null for any IMText that isn't a CfMText.
                    acc.WrappedDBObject.FieldFromMText(dimMText.WrappedMText);
                }
            }
        }

        /// <summary>
        /// Reverse of FieldFromMText: the dimension is only read and the MText is written, so the
        /// two access modes are swapped.
        /// </summary>
        public void FieldToMText(CfMText dimMText)
        {
            // The nesting order matches FieldFromMText: the dimension is opened first and the
            // MText second, and they are released in reverse order.
            using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
            {
                // Holds the MText open for write for the duration of the call. As in
                // FieldFromMText, the call goes through dimMText.WrappedMText, not accWrappee.
                using (CfDBObjectAccessor<CfMText, IMText> accWrappee = new CfDBObjectAccessor<CfMText, IMText>(dimMText, AccessMode.Write))
                {
                    // As in FieldFromMText, a null dimMText makes the WrappedMText read throw
                    // NullReferenceException, provided both accessors were created without
                    // throwing first.
                    acc.WrappedDBObject.FieldToMText(dimMText.WrappedMText);
                }
            }
        }

		#endregion
        #region IDimension Members

        /// <summary>
        /// No range check happens here. Any int, including a negative one, goes to the underlying
        /// dimension unchanged, and the same holds for the other int properties.
        /// </summary>
        public int Dimadec
        {
            // Reading Dimadec and then Dimdec takes two separate read accessors, so nothing in
            // this wrapper ties the two values to one moment of the underlying dimension.
            get
            {
                // Read mode is enough for getters. The value is taken inside the using block, and
                // the accessor is disposed once the value is out.
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimadec;
                }
            }
            // A compound assignment such as dim.Dimadec += 1 runs this getter and then this
            // setter, each with its own accessor; the read accessor is disposed before the write
            // accessor opens.
            set
            {
                // Setters take Write mode, and the accessor closes as soon as the assignment
                // returns. Setting several properties in a row therefore opens and closes the
                // dimension once per property.
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    // Unless the caller's code is compiled with checked arithmetic, dim.Dimadec +=
                    // 1 on int.MaxValue wraps to int.MinValue in the caller before this assignment
                    // runs, and the wrapped value is what gets stored.
                    acc.WrappedDBObject.Dimadec = value;
                }
            }
        }

        /// <summary>
        /// The bool is forwarded in both directions as is; a toggle written as dim.Dimalt =
        /// !dim.Dimalt costs one read accessor and one write accessor.
        /// </summary>
        public bool Dimalt
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimalt;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimalt = value;
                }
            }
        }

        /// <summary>
        /// Same read-then-write pattern as Dimadec. The getter returns whatever the underlying
        /// dimension reports, and this wrapper never compares that with the last value assigned.
        /// </summary>
        public int Dimaltd
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimaltd;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimaltd = value;
                }
            }
        }

        /// <summary>
        /// No range check on the double here. NaN, infinities, zero and negative values all go
        /// straight to the underlying dimension, and the same holds for the other double
        /// properties.
        /// </summary>
        public double Dimaltf
        {
            // Worked example: dim.Dimaltf *= 2 with 1.5 stored reads 1.5 through a read accessor,
            // multiplies in the caller, and writes 3.0 through a separate write accessor.
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimaltf;
                }
            }
            // The assigned double goes out with no rounding in this wrapper, so a later get can
            // differ from it only through a change made by the underlying dimension.
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimaltf = value;
                }
            }
        }

        /// <summary>
        /// The getter and setter use the same four-argument accessor as every other member on this
        /// dimension; only the AccessMode differs between them.
        /// </summary>
        public double Dimaltrnd
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimaltrnd;
                }
            }
            // Assigning Dimaltrnd touches no other property in this wrapper; any effect on other
            // values would come from the underlying dimension.
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimaltrnd = value;
                }
            }
        }

        /// <summary>
        /// Dimalttd and Dimalttz are separate int properties with separate accessors. Setting both
        /// opens and closes the dimension twice, and if the second setter throws, this code does
        /// not undo the first assignment.
        /// </summary>
        public int Dimalttd
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimalttd;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimalttd = value;
                }
            }
        }

        public int Dimalttz
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimalttz;
                }
            }
            // No check links the value stored here to Dimalttd or Dimaltd; each int is written
            // through its own accessor on its own.
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimalttz = value;
                }
            }
        }

        /// <summary>
        /// The int passes through with no enum or mapping in this wrapper, so callers supply the
        /// raw value for the underlying dimension directly.
        /// </summary>
        public int Dimaltu
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimaltu;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimaltu = value;
                }
            }
        }

        /// <summary>
        /// If constructing the accessor throws, the line that reads or assigns the value never
        /// runs, so a failed get yields no value and a failed set assigns nothing.
        /// </summary>
        public int Dimaltz
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimaltz;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimaltz = value;
                }
            }
        }

        /// <summary>
        /// The string goes through unchanged, with no null or empty check in this wrapper.
        /// </summary>
        public string Dimapost
        {
            // The C# + operator treats a null string operand as no text, so dim.Dimapost =
            // dim.Dimapost + "x" stores "x" when the getter returned null.
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimapost;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimapost = value;
                }
            }
        }

        /// <summary>
        /// dim.Dimasz = dim.Dimasz is not a no-op here: it opens a read accessor, then a write
        /// accessor, and assigns the value that was read.
        /// </summary>
        public double Dimasz
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimasz;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimasz = value;
                }
            }
        }

        /// <summary>
        /// Each get returns the underlying int as is, with no cast to an enum or any other type in
        /// this wrapper.
        /// </summary>
        public int Dimatfit
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimatfit;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimatfit = value;
                }
            }
        }

        /// <summary>
        /// A value set here reaches the next get only through the underlying object, because the
        /// setter's accessor is disposed before the setter returns.
        /// </summary>
        public int Dimaunit
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimaunit;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimaunit = value;
                }
            }
        }

        /// <summary>
        /// Reading this inside a loop opens and disposes one read accessor per iteration; a caller
        /// that wants fewer opens has to keep the value in a local.
        /// </summary>
        public int Dimazin
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimazin;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimazin = value;
                }
            }
        }

        /// <summary>
        /// The id is passed through as given. This wrapper neither opens nor checks the object it
        /// refers to, and the same holds for every IObjectId property below.
        /// </summary>
        public IObjectId Dimblk
        {
            // The getter returns the id exactly as the underlying dimension gives it and does not
            // wrap it in a Cf type, unlike DimstyleData, which wraps its record.
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimblk;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimblk = value;
                }
            }
        }

        /// <summary>
        /// Dimblk1 and Dimblk2 are independent here: setting one leaves the other untouched in this
        /// wrapper, and setting both takes two write accessors.
        /// </summary>
        public IObjectId Dimblk1
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimblk1;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimblk1 = value;
                }
            }
        }

        /// <summary>
        /// The same id may be assigned to Dimblk, Dimblk1 and Dimblk2; this class runs no
        /// uniqueness or equality check across them.
        /// </summary>
        public IObjectId Dimblk2
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimblk2;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimblk2 = value;
                }
            }
        }

        /// <summary>
        /// Settable here, while DimBlockPosition below has no setter in this wrapper.
        /// </summary>
        public IObjectId DimBlockId
        {
            // Changing the id here doesn't trigger RecomputeDimensionBlock or GenerateLayout in
            // this wrapper. A caller that wants either must call it separately, which opens
            // another write accessor.
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.DimBlockId;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.DimBlockId = value;
                }
            }
        }

        /// <summary>
        /// Read-only in this wrapper: there is no setter, so the position can't be assigned through
        /// CfDimension.
        /// </summary>
        public Gp.GePoint3d DimBlockPosition
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    // The point is read while the accessor is open and handed back after the
                    // accessor is disposed, as with every other getter here.
                    return acc.WrappedDBObject.DimBlockPosition;
                }
            }
        }

        /// <summary>
        /// Dimcen is not linked to Dimasz or any other size in this wrapper; each one is read and
        /// written through its own accessor.
        /// </summary>
        public double Dimcen
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimcen;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimcen = value;
                }
            }
        }

        /// <summary>
        /// The GeometricModel.Color value passes through with no conversion to or from any other
        /// color type.
        /// </summary>
        public GeometricModel.Color Dimclrd
        {
            // Dimclrd, Dimclre and DimensionTextColor are three separate color properties, so
            // giving all three the same color takes three write accessors.
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimclrd;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimclrd = value;
                }
            }
        }

        /// <summary>
        /// The getter returns the underlying color value, and this class resolves it against no
        /// layer, block or other setting.
        /// </summary>
        public GeometricModel.Color Dimclre
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimclre;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimclre = value;
                }
            }
        }

        /// <summary>
        /// Setting this color leaves Dimclrd and Dimclre as they were in this wrapper; none of the
        /// three is derived from another here.
        /// </summary>
        public GeometricModel.Color DimensionTextColor
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.DimensionTextColor;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.DimensionTextColor = value;
                }
            }
        }

        /// <summary>
        /// Dimdec and Dimadec are separate ints with separate accessors here, and this wrapper
        /// copies neither into the other.
        /// </summary>
        public int Dimdec
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimdec;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimdec = value;
                }
            }
        }

        /// <summary>
        /// dim.Dimdle = dim.Dimdli is legal here. It runs one read accessor for Dimdli, then one
        /// write accessor for Dimdle, and the two never overlap.
        /// </summary>
        public double Dimdle
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimdle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimdle = value;
                }
            }
        }

        public double Dimdli
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimdli;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimdli = value;
                }
            }
        }

        /// <summary>
        /// A single char, and no character is rejected here before it reaches the underlying
        /// dimension.
        /// </summary>
        public char Dimdsep
        {
            // default(char), the null character, is forwarded like any other char.
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimdsep;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimdsep = value;
                }
            }
        }

        /// <summary>
        /// Only the id is exchanged here. DimstyleData is the member that returns a wrapped style
        /// record instead.
        /// </summary>
        public IObjectId DimensionStyle
        {
            // DimensionStyle and DimstyleData are separate members with separate accessors, and
            // setting one does not set the other in this wrapper.
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.DimensionStyle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.DimensionStyle = value;
                }
            }
        }

        /// <summary>
        /// Passed through as given, including null or empty. How those are treated is up to the
        /// underlying dimension.
        /// </summary>
        public string DimensionText
        {
            // Setting DimensionText doesn't run it through FormatMeasurement. That method takes
            // its text as an argument and returns its result without storing it in this wrapper.
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.DimensionText;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.DimensionText = value;
                }
            }
        }

        /// <summary>
        /// Dimexe and Dimexo are written independently. If one setter throws after the other
        /// succeeded, nothing here undoes the one that succeeded.
        /// </summary>
        public double Dimexe
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimexe;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimexe = value;
                }
            }
        }

        public double Dimexo
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimexo;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimexo = value;
                }
            }
        }

        /// <summary>
        /// An int forwarded in both directions; this class relates Dimfrac to neither Dimlunit nor
        /// Dimaunit.
        /// </summary>
        public int Dimfrac
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimfrac;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimfrac = value;
                }
            }
        }

        /// <summary>
        /// dim.Dimgap = dim.Dimtsz reads Dimtsz through a read accessor that is disposed before the
        /// write accessor for Dimgap opens.
        /// </summary>
        public double Dimgap
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimgap;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimgap = value;
                }
            }
        }

        /// <summary>
        /// Dimjust, Dimtad and Dimtolj are ints forwarded as is; this wrapper relates none of them
        /// to TextAttachment or TextPosition.
        /// </summary>
        public int Dimjust
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimjust;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimjust = value;
                }
            }
        }

        /// <summary>
        /// Like Dimblk, Dimblk1 and Dimblk2, this id is handed over without opening the block it
        /// names, and the four ids are stored independently through separate accessors.
        /// </summary>
        public IObjectId Dimldrblk
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimldrblk;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimldrblk = value;
                }
            }
        }

        /// <summary>
        /// dim.Dimlfac = -dim.Dimlfac with 2.0 stored reads 2.0, negates it in the caller, and
        /// writes -2.0 back through a second accessor.
        /// </summary>
        public double Dimlfac
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimlfac;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimlfac = value;
                }
            }
        }

        /// <summary>
        /// Dimlim and Dimtol are two independent bools in this wrapper, and setting one to true
        /// does not clear the other here.
        /// </summary>
        public bool Dimlim
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimlim;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimlim = value;
                }
            }
        }

        /// <summary>
        /// Dimlunit and Dimaunit are separate int properties; the wrapper converts neither value
        /// and links neither to the other.
        /// </summary>
        public int Dimlunit
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimlunit;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimlunit = value;
                }
            }
        }

        /// <summary>
        /// The LineWeight value passes through with no mapping in this wrapper.
        /// </summary>
        public LineWeight Dimlwd
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimlwd;
                }
            }
            // Dimlwd and Dimlwe are set one at a time, so giving both the same LineWeight opens
            // the dimension for write twice.
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimlwd = value;
                }
            }
        }

        /// <summary>
        /// Reading Dimlwe returns the underlying value, and nothing in this class resolves it
        /// against any other setting.
        /// </summary>
        public LineWeight Dimlwe
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimlwe;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimlwe = value;
                }
            }
        }

        /// <summary>
        /// The string goes through unchanged, with no null or empty check in this wrapper.
        /// </summary>
        public string Dimpost
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimpost;
                }
            }
            // Dimpost and Dimapost are separate strings here, and neither setter writes the other.
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimpost = value;
                }
            }
        }

        /// <summary>
        /// Dimrnd and Dimaltrnd are independent doubles with their own accessors, and nothing here
        /// applies either value to Measurement.
        /// </summary>
        public double Dimrnd
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimrnd;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimrnd = value;
                }
            }
        }

        /// <summary>
        /// A bool with no side effects in this wrapper; setting it assigns none of Dimblk, Dimblk1
        /// or Dimblk2.
        /// </summary>
        public bool Dimsah
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimsah;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimsah = value;
                }
            }
        }

        /// <summary>
        /// Passed through unchanged. Any scaling this value drives happens in the underlying
        /// dimension, not in this wrapper.
        /// </summary>
        public double Dimscale
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimscale;
                }
            }
            // dim.Dimscale *= 2 with 1.5 stored reads 1.5, computes 3.0 in the caller, and writes
            // 3.0; the read and write accessors never overlap.
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimscale = value;
                }
            }
        }

        /// <summary>
        /// Dimsd1 and Dimsd2 are set one at a time; no member here sets both under a single
        /// accessor.
        /// </summary>
        public bool Dimsd1
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimsd1;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimsd1 = value;
                }
            }
        }

        /// <summary>
        /// Reading Dimsd2 right after setting Dimsd1 opens a fresh read accessor and returns the
        /// underlying value, which that setter doesn't touch in this wrapper.
        /// </summary>
        public bool Dimsd2
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimsd2;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimsd2 = value;
                }
            }
        }

        /// <summary>
        /// Dimse1 and Dimse2 follow the same pattern as Dimsd1 and Dimsd2: each has its own get and
        /// set, and each opens one accessor.
        /// </summary>
        public bool Dimse1
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimse1;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimse1 = value;
                }
            }
        }

        public bool Dimse2
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimse2;
                }
            }
            // If this write fails after Dimse1 was set, Dimse1 keeps its new value; this class
            // does nothing to undo it.
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimse2 = value;
                }
            }
        }

        /// <summary>
        /// The bool is read and written as is, and this wrapper links it to neither Dimtix nor
        /// Dimtofl.
        /// </summary>
        public bool Dimsoxd
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimsoxd;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimsoxd = value;
                }
            }
        }

        /// <summary>
        /// Explicit implementation, so the public property can expose the concrete
        /// CfDimStyleTableRecord while the interface still sees IDimStyleTableRecord.
        /// </summary>
        IDimStyleTableRecord IDimension.DimstyleData
        {
            // CfDimStyleTableRecord converts implicitly to IDimStyleTableRecord here, and this
            // member opens no accessor itself.
            get
            {
                // Goes through the public property, so every call yields a fresh wrapper and never
                // a cached one.
                return DimstyleData;
            }
            set
            {
                // A record that is not a CfDimStyleTableRecord, including any other
                // IDimStyleTableRecord implementation, becomes null here and reaches the public
                // setter as null. The setter then builds its read accessor around that null.
                DimstyleData = value as CfDimStyleTableRecord;
            }
        }

        /// <summary>
        /// An int forwarded in both directions; setting it here changes neither TextPosition nor
        /// UsingDefaultTextPosition.
        /// </summary>
        public int Dimtad
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtad;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtad = value;
                }
            }
        }

        /// <summary>
        /// Dimtdec and Dimdec are separate ints with separate accessors here, and setting one
        /// leaves the other untouched.
        /// </summary>
        public int Dimtdec
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtdec;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtdec = value;
                }
            }
        }

        /// <summary>
        /// dim.Dimtfac = dim.DimensionTextHeight / 2 with a height of 0.25 reads 0.25, then writes
        /// 0.125 through a write accessor opened after the read accessor closed.
        /// </summary>
        public double Dimtfac
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtfac;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtfac = value;
                }
            }
        }

        /// <summary>
        /// Dimtih and Dimtoh are independent bools here, and the wrapper keeps no rule between
        /// them.
        /// </summary>
        public bool Dimtih
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtih;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtih = value;
                }
            }
        }

        /// <summary>
        /// Each get returns the underlying bool as it is while its accessor is open, never an
        /// earlier value remembered by this class.
        /// </summary>
        public bool Dimtix
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtix;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtix = value;
                }
            }
        }

        /// <summary>
        /// Dimtm and Dimtp are written one at a time, so setting both takes two write accessors; if
        /// the second setter throws, the first value stays as written.
        /// </summary>
        public double Dimtm
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtm;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtm = value;
                }
            }
        }

        /// <summary>
        /// Forwarded as a plain int, with no enum mapping in this wrapper.
        /// </summary>
        public int Dimtmove
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtmove;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtmove = value;
                }
            }
        }

        /// <summary>
        /// A bool forwarded in both directions. This wrapper doesn't regenerate the layout after
        /// setting it, so a caller that wants that must call GenerateLayout separately.
        /// </summary>
        public bool Dimtofl
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtofl;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtofl = value;
                }
            }
        }

        public bool Dimtoh
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtoh;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtoh = value;
                }
            }
        }

        /// <summary>
        /// A toggle written as dim.Dimtol = !dim.Dimtol is a read accessor followed by a write
        /// accessor, and it leaves Dimlim as it was in this class.
        /// </summary>
        public bool Dimtol
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtol;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtol = value;
                }
            }
        }

        /// <summary>
        /// Forwarded as an int; no member here ties it to Dimtol or Dimlim.
        /// </summary>
        public int Dimtolj
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtolj;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtolj = value;
                }
            }
        }

        /// <summary>
        /// Reads and writes the double as given, independent of Dimtm in this wrapper.
        /// </summary>
        public double Dimtp
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtp;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtp = value;
                }
            }
        }

        /// <summary>
        /// Dimtsz, Dimasz and DimensionTextHeight are three doubles kept apart here, and none of
        /// them is computed from another.
        /// </summary>
        public double Dimtsz
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtsz;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtsz = value;
                }
            }
        }

        /// <summary>
        /// A double forwarded in both directions; this class derives it from neither Dimtad nor
        /// TextPosition.
        /// </summary>
        public double Dimtvp
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtvp;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtvp = value;
                }
            }
        }

        /// <summary>
        /// The id is forwarded as given, and setting it leaves DimensionTextHeight and
        /// DimensionTextColor as they were in this wrapper.
        /// </summary>
        public IObjectId Dimtxsty
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtxsty;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtxsty = value;
                }
            }
        }

        /// <summary>
        /// Setting the height here does not rescale Dimtsz, Dimasz or Dimscale in this class.
        /// </summary>
        public double DimensionTextHeight
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.DimensionTextHeight;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.DimensionTextHeight = value;
                }
            }
        }

        /// <summary>
        /// Dimtzin, Dimzin, Dimazin and Dimaltz are separate ints here, each copied to and from the
        /// underlying dimension on its own.
        /// </summary>
        public int Dimtzin
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimtzin;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimtzin = value;
                }
            }
        }

        /// <summary>
        /// A bool forwarded as is; setting it changes neither TextPosition nor
        /// UsingDefaultTextPosition in this class.
        /// </summary>
        public bool Dimupt
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimupt;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimupt = value;
                }
            }
        }

        public int Dimzin
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Dimzin;
                }
            }
            // Setting Dimzin and then calling FormatMeasurement uses two write accessors in
            // sequence, and the formatting call sees whatever the underlying dimension stored.
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Dimzin = value;
                }
            }
        }

        /// <summary>
        /// The value passes through unchanged. It is kept apart from Normal and TextPosition here,
        /// and this wrapper syncs none of them.
        /// </summary>
        public double Elevation
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Elevation;
                }
            }
            // Setting Elevation and Normal together takes two write accessors, in whichever order
            // the caller writes them; this class imposes no order between them.
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Elevation = value;
                }
            }
        }

        /// <summary>
        /// The angle passes through unchanged, and no unit conversion happens in this wrapper.
        /// </summary>
        public double HorizontalRotation
        {
            // HorizontalRotation and TextRotation are separate doubles here, each with its own
            // accessor, and setting one leaves the other as the underlying dimension had it.
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.HorizontalRotation;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.HorizontalRotation = value;
                }
            }
        }

        /// <summary>
        /// Read-only here and taken from the underlying dimension. FormatMeasurement takes its
        /// measurement as an argument rather than reading this property.
        /// </summary>
        public double Measurement
        {
            get
            {
                // A read accessor is enough here. A call such as
                // dim.FormatMeasurement(dim.Measurement, text) opens this read accessor, disposes
                // it, and only then opens the write accessor for the formatting call.
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Measurement;
                }
            }
        }

        /// <summary>
        /// The vector passes through unchanged. This wrapper does no normalising and no zero-length
        /// check.
        /// </summary>
        public Gp.GeVector3d Normal
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.Normal;
                }
            }
            // Writing Normal touches none of Elevation, TextPosition or DimBlockPosition in this
            // wrapper.
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.Normal = value;
                }
            }
        }

        /// <summary>
        /// TextAttachment is forwarded as is, and setting it does not move TextPosition in this
        /// class.
        /// </summary>
        public AttachmentPoint TextAttachment
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.TextAttachment;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.TextAttachment = value;
                }
            }
        }

        /// <summary>
        /// No range check on the factor here. Zero and negative values reach the underlying
        /// dimension unchanged.
        /// </summary>
        public double TextLineSpacingFactor
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.TextLineSpacingFactor;
                }
            }
            // The factor and TextLineSpacingStyle are two separate properties here; setting either
            // one does not reset the other in this wrapper.
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.TextLineSpacingFactor = value;
                }
            }
        }

        /// <summary>
        /// The LineSpacingStyle value goes in both directions without conversion.
        /// </summary>
        public LineSpacingStyle TextLineSpacingStyle
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.TextLineSpacingStyle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.TextLineSpacingStyle = value;
                }
            }
        }

        /// <summary>
        /// Setting this doesn't touch UsingDefaultTextPosition in this wrapper; that is a separate
        /// property with its own accessor.
        /// </summary>
        public Gp.GePoint3d TextPosition
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.TextPosition;
                }
            }
            // dim.TextPosition = dim.TextPosition opens a read accessor and then a write accessor,
            // so it still writes the property even though the point is the one just read.
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.TextPosition = value;
                }
            }
        }

        /// <summary>
        /// The angle passes through unchanged, and no unit conversion happens in this wrapper.
        /// </summary>
        public double TextRotation
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    // The getter returns the stored angle without normalising it into any range in
                    // this class.
                    return acc.WrappedDBObject.TextRotation;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.TextRotation = value;
                }
            }
        }

        /// <summary>
        /// Kept apart from TextPosition here, and this wrapper sets neither one from the other.
        /// </summary>
        public bool UsingDefaultTextPosition
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Read, true, true))
                {
                    return acc.WrappedDBObject.UsingDefaultTextPosition;
                }
            }
            // A toggle such as dim.UsingDefaultTextPosition = !dim.UsingDefaultTextPosition takes
            // a read accessor followed by a write accessor.
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
                {
                    acc.WrappedDBObject.UsingDefaultTextPosition = value;
                }
            }
        }

        /// <summary>
        /// IMText overload required by IDimension. It forwards to the CfMText overload above.
        /// </summary>
        public void FieldFromMText(IMText dimMText)
        {
            // The as cast turns any IMText that isn't a CfMText into null, and the typed overload
            // receives null in that case. The call binds to the CfMText overload because the
            // argument's static type is CfMText, so this does not recurse into itself.
            this.FieldFromMText(dimMText as CfMText);
        }

        /// <summary>
        /// IMText overload required by IDimension. It forwards to the CfMText overload above.
        /// </summary>
        public void FieldToMText(IMText dimMText)
        {
            // Same as FieldFromMText(IMText): a non-CfMText argument arrives as null, and overload
            // resolution picks the CfMText version, so there is no recursion.
            this.FieldToMText(dimMText as CfMText);
        }

        /// <summary>
        /// Holds write access for the formatting call, as GenerateLayout and
        /// RecomputeDimensionBlock below also do. The string is taken inside the using block, and
        /// the accessor is disposed after that.
        /// </summary>
        public string FormatMeasurement(double measurement, string dimensionText)
        {
            // Both arguments reach the underlying call unchanged, a null dimensionText included,
            // and the result is whatever that call returns, with no caching or post-processing in
            // this wrapper.
            using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
            {
                return acc.WrappedDBObject.FormatMeasurement(measurement, dimensionText);
            }
        }

        /// <summary>
        /// Write access is held only for this one call. Any property read afterwards opens a new
        /// read accessor.
        /// </summary>
        public void GenerateLayout()
        {
            // Calling GenerateLayout and then RecomputeDimensionBlock takes two write accessors
            // one after the other, and this class holds no access across the two calls.
            using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
            {
                acc.WrappedDBObject.GenerateLayout();
            }
        }

        /// <summary>
        /// forceUpdate is passed through unchanged, and this wrapper adds no condition of its own.
        /// </summary>
        public void RecomputeDimensionBlock(bool forceUpdate)
        {
            // Each call opens a write accessor whatever forceUpdate is, since only the underlying
            // call examines the flag.
            using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
            {
                acc.WrappedDBObject.RecomputeDimensionBlock(forceUpdate);
            }
        }

        /// <summary>
        /// Takes write access, since removing the field changes the dimension.
        /// </summary>
        public void RemoveTextField()
        {
            // RemoveTextField and FieldFromMText each take their own write accessor on the
            // dimension, so running one after the other holds no access between them.
            using (CfDBObjectAccessor<CfDimension, IDimension> acc = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.Write, true, true))
            {
                // No member in this class catches exceptions, so a failure in this call reaches
                // the caller unchanged.
                acc.WrappedDBObject.RemoveTextField();
            }
        }

        #endregion
	}
	
	#endregion
}
