/*
 * Exposes a dimension style table record through a wrapper whose properties and one method forward
 * every read and write to a wrapped IDimStyleTableRecord. The wrapper is built around a new record
 * from the application's DBObjectFactory, around an existing IDimStyleTableRecord, or around an
 * IObjectId, and each of these is handed to the CfSymbolTableRecord base. Each getter, and
 * GetArrowId, opens a CfDBObjectAccessor with AccessMode.ForRead, and each setter opens one with
 * AccessMode.ForWrite. The accessor sits in a using block, so it lives only for the single
 * forwarded member call. The class declares no fields, so every value lives in the wrapped record.
 * Clone builds a new wrapper around the object returned by the base's CloneWrappedDBObject.
 */
namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	using System;

	using Pelretec.Graphics.Interface.ApplicationServices;
	using Pelretec.Graphics.Interface.DatabaseServices;
	using Pelretec.Graphics.Interface.Runtime;
	using Pelretec.Graphics.GeometricModel;


	/// <summary>The one and only dimstyle table record wrapper class.</summary>
	public
	class CfDimStyleTableRecord : CfSymbolTableRecord, IDimStyleTableRecord
	{
		/// <summary>Initializes a new instance of the wrapper object class.</summary>
		public CfDimStyleTableRecord()
			: this( Application.Instance.DBObjectFactory.CreateDimStyleTableRecord() )
		{
		}

		/// <summary>Initializes a new instance of the wrapper object class.</summary>
		/// <param name="wrappee">The object to wrap.</param>
		public CfDimStyleTableRecord( IDimStyleTableRecord wrappee )
			: base( wrappee )
		{
		}

		/// <summary>Initializes a new instance of the wrapper object class.</summary>
		/// <param name="wrappee">The object ID to wrap.</param>
		public CfDimStyleTableRecord( IObjectId wrappee )
			: base( wrappee )
		{
		}

        /// <summary>
        /// Returns a deep copy of this instance.
        /// </summary>
        public override object Clone()
        {
            // The result of CloneWrappedDBObject is cast to IDimStyleTableRecord and passed to the
            // wrapping constructor. If that object does not implement the interface, the cast
            // throws InvalidCastException before any new wrapper exists. The cast result feeds the
            // IDimStyleTableRecord overload, not the IObjectId one.
            return new CfDimStyleTableRecord((IDimStyleTableRecord)this.CloneWrappedDBObject());
        }

		#region Properties.
		/// <value>Set/Get</value>
		public Int32 Dimadec
		{
			// The accessor is bound to this wrapper with read mode. Its WrappedDBObject is used as
			// an IDimStyleTableRecord, so the member is reached without a cast. The using block
			// disposes the accessor after the value is fetched, and also when fetching throws.
			// Every getter in this file follows this shape.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimadec; } }
			// Writes open their own accessor in ForWrite mode rather than reusing a read one. Any
			// Int32, including a negative one or Int32.MaxValue, is handed straight to the wrapped
			// record with no check in this wrapper.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimadec = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimalt
		{
			// Each get creates a fresh accessor, so reading this flag and then Dimaltd costs two
			// open-and-dispose cycles rather than one shared access.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimalt; } }
			// If this is set to true and then read back, a write accessor is opened and disposed,
			// and then a separate read accessor is opened. The getter returns whatever the wrapped
			// record reports at that point; nothing is cached here.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimalt = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimaltd
		{
			// The Int32 comes back exactly as the wrapped record supplies it, with no default or
			// mapping applied in this class.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimaltd; } }
			// No range is enforced here for Dimaltd. Any bounds on the value belong to the wrapped
			// record.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimaltd = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimaltf
		{
			// The Double is returned unchanged, so any precision or rounding comes from the
			// wrapped record alone.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimaltf; } }
			// NaN, infinity, zero and negative Doubles are all forwarded without filtering. This
			// wrapper does not test the value.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimaltf = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimaltrnd
		{
			// Reads go through ForRead mode only, so calling this getter never asks for write
			// access.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimaltrnd; } }
			// A setter that throws while assigning still disposes its accessor, because the
			// assignment sits inside the using block.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimaltrnd = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimalttd
		{
			// The getter has the same shape as Dimaltd's, but it opens and disposes its own
			// accessor independently.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimalttd; } }
			// Setting Dimalttd and Dimaltd one after the other takes two separate write accessors.
			// Nothing here groups them, so a read made between the two calls sees only the first
			// change.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimalttd = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimalttz
		{
			// Int32 read, forwarded with no conversion.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimalttz; } }
			// The value goes to the wrapped record unchanged. All three of the accessor's
			// constructor arguments after the mode match every other property, and changing them
			// here alone would make this property behave unlike its siblings.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimalttz = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimaltu
		{
			// The getter returns the wrapped record's current Dimaltu, with no local copy kept
			// between calls.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimaltu; } }
			// Because no field mirrors this value, a later read always asks the wrapped record
			// again instead of returning what this setter was given.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimaltu = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimaltz
		{
			// Forwarded read; the result is not adjusted by this wrapper.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimaltz; } }
			// Any Int32 is forwarded. Validation, if any, happens in the wrapped record.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimaltz = value; } }
		}

		/// <value>Set/Get</value>
		public String Dimapost
		{
			// The String reference from the wrapped record is returned as is. This wrapper applies
			// no substitution for null or empty strings.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimapost; } }
			// A null or empty string is passed straight through, with no check in this class.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimapost = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimasz
		{
			// Double read through a short-lived read accessor.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimasz; } }
			// A zero or negative size is not rejected here and reaches the wrapped record
			// unchanged.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimasz = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimatfit
		{
			// Int32 read; no mapping to an enum happens in this class.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimatfit; } }
			// The raw integer is forwarded, so any code that expects a fixed set of values has to
			// enforce it elsewhere.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimatfit = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimaunit
		{
			// Read, forwarded unchanged.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimaunit; } }
			// Written unchanged through a ForWrite accessor.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimaunit = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimazin
		{
			// Int32 read from the wrapped record with its own accessor lifetime.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimazin; } }
			// Any integer pattern is forwarded as is. The wrapper does not interpret the bits.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimazin = value; } }
		}

		/// <value>Set/Get</value>
		public IObjectId Dimblk
		{
			// An IObjectId is returned as the wrapped record supplies it. This wrapper does not
			// open or resolve the object that the id refers to.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimblk; } }
			// The id is stored through the wrapped record without this wrapper checking what it
			// points to. A null reference is forwarded like any other value.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimblk = value; } }
		}

		/// <value>Set/Get</value>
		public IObjectId Dimblk1
		{
			// Reads Dimblk1 independently of Dimblk and Dimblk2, each with its own accessor.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimblk1; } }
			// Setting Dimblk1 leaves Dimblk and Dimblk2 untouched as far as this wrapper is
			// concerned, since each setter assigns one member only.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimblk1 = value; } }
		}

		/// <value>Set/Get</value>
		public IObjectId Dimblk2
		{
			// Same forwarding as Dimblk1, against the separate Dimblk2 member.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimblk2; } }
			// Changing both block ids takes two write accessors, one per setter call.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimblk2 = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimcen
		{
			// Double read, forwarded.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimcen; } }
			// Negative and zero values are forwarded here without any sign check.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimcen = value; } }
		}

		/// <value>Set/Get</value>
		public Color Dimclrd
		{
			// The Color value is returned exactly as the wrapped record provides it.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimclrd; } }
			// The Color is passed through unchanged, and any conversion is left to the wrapped
			// record.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimclrd = value; } }
		}

		/// <value>Set/Get</value>
		public Color Dimclre
		{
			// Each color property opens its own accessor, so reading all three colors takes three
			// accessor lifetimes.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimclre; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimclre = value; } }
		}

		/// <value>Set/Get</value>
		public Color Dimclrt
		{
			// Read of the third color member, independent of Dimclrd and Dimclre.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimclrt; } }
			// Forwarded assignment, with no link to the other color setters.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimclrt = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimdec
		{
			// Int32 read, kept separate from Dimadec, Dimaltd and Dimtdec, each of which has its
			// own accessor.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimdec; } }
			// A negative count is not rejected here.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimdec = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimdle
		{
			// Double read through the read accessor.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimdle; } }
			// The value is forwarded unchanged.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimdle = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimdli
		{
			// Double read from the wrapped record.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimdli; } }
			// Forwarded write; this wrapper does not enforce spacing bounds.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimdli = value; } }
		}

		/// <value>Set/Get</value>
		public Char Dimdsep
		{
			// A single Char is returned unchanged.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimdsep; } }
			// Any Char, including '\0', is forwarded without checks.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimdsep = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimexe
		{
			// Double read, forwarded.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimexe; } }
			// No range check is made in this class.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimexe = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimexo
		{
			// Read through its own short-lived accessor.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimexo; } }
			// Forwarded write.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimexo = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimfrac
		{
			// Int32 read, returned as the wrapped record supplies it.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimfrac; } }
			// The integer is forwarded without mapping to any enumeration.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimfrac = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimgap
		{
			// Double read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimgap; } }
			// Forwarded unchanged; the sign is not tested here.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimgap = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimjust
		{
			// Int32 read, forwarded.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimjust; } }
			// Forwarded assignment with no check on the set of allowed values.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimjust = value; } }
		}

		/// <value>Set/Get</value>
		public IObjectId Dimldrblk
		{
			// The id is returned without being opened, so reading this property opens no other
			// record.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimldrblk; } }
			// The id is forwarded as given, and a null reference is not intercepted here.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimldrblk = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimlfac
		{
			// Double read, forwarded.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimlfac; } }
			// A factor of zero or a negative factor is forwarded here without a check.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimlfac = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimlim
		{
			// Boolean read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimlim; } }
			// The flag is forwarded. This setter does not touch Dimtol or any other property, even
			// if they are related in the wrapped record.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimlim = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimlunit
		{
			// Int32 read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimlunit; } }
			// Forwarded unchanged.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimlunit = value; } }
		}

		/// <value>Set/Get</value>
		public LineWeight Dimlwd
		{
			// The LineWeight value is returned as supplied by the wrapped record.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimlwd; } }
			// Any LineWeight value is forwarded. This class does not check it against a list.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimlwd = value; } }
		}

		/// <value>Set/Get</value>
		public LineWeight Dimlwe
		{
			// Same forwarding as Dimlwd, against a separate member with its own accessor.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimlwe; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimlwe = value; } }
		}

		/// <value>Set/Get</value>
		public String Dimpost
		{
			// String read, kept separate from Dimapost; each uses its own accessor.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimpost; } }
			// A null or empty string is forwarded unchanged.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimpost = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimrnd
		{
			// Double read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimrnd; } }
			// A zero or negative rounding value reaches the wrapped record unchanged.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimrnd = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimsah
		{
			// Boolean read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimsah; } }
			// Forwarded write. Dimblk1 and Dimblk2 are not touched by this setter.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimsah = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimscale
		{
			// Double read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimscale; } }
			// A scale of zero or below is forwarded here without a check.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimscale = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimsd1
		{
			// Each of the four suppression-style flags below has its own accessor, so reading all
			// four opens four accessors in turn.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimsd1; } }
			// Forwarded write for this flag alone.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimsd1 = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimsd2
		{
			// Boolean read, independent of Dimsd1.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimsd2; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimsd2 = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimse1
		{
			// Boolean read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimse1; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimse1 = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimse2
		{
			// Boolean read, independent of Dimse1.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimse2; } }
			// Setting Dimse1 and Dimse2 together takes two write accessors. A read made between
			// the two calls sees only one of them changed.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimse2 = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimsoxd
		{
			// Boolean read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimsoxd; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimsoxd = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimtad
		{
			// Int32 read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtad; } }
			// Forwarded assignment; the raw integer is not mapped here.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtad = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimtdec
		{
			// Int32 read, separate from Dimdec.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtdec; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtdec = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimtfac
		{
			// Double read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtfac; } }
			// Forwarded unchanged, with no sign or zero check.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtfac = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimtih
		{
			// Boolean read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtih; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtih = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimtix
		{
			// Boolean read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtix; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtix = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimtm
		{
			// Double read; this wrapper does not combine it with Dimtp.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtm; } }
			// The value is forwarded exactly, and the sign is passed as given.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtm = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimtmove
		{
			// Int32 read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtmove; } }
			// Forwarded write.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtmove = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimtofl
		{
			// Boolean read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtofl; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtofl = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimtoh
		{
			// Boolean read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtoh; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtoh = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimtol
		{
			// Boolean read, with no link to Dimlim in this class.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtol; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtol = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimtolj
		{
			// Int32 read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtolj; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtolj = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimtp
		{
			// Double read, independent of Dimtm.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtp; } }
			// Forwarded unchanged.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtp = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimtsz
		{
			// Double read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtsz; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtsz = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimtvp
		{
			// Double read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtvp; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtvp = value; } }
		}

		/// <value>Set/Get</value>
		public IObjectId Dimtxsty
		{
			// The text style id is returned without being opened.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtxsty; } }
			// The id is forwarded as given, and a null reference is not intercepted.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtxsty = value; } }
		}

		/// <value>Set/Get</value>
		public Double Dimtxt
		{
			// Double read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtxt; } }
			// A zero or negative height reaches the wrapped record without a check here.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtxt = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimtzin
		{
			// Int32 read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimtzin; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimtzin = value; } }
		}

		/// <value>Set/Get</value>
		public Boolean Dimupt
		{
			// Boolean read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimupt; } }
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimupt = value; } }
		}

		/// <value>Set/Get</value>
		public Int32 Dimzin
		{
			// Int32 read.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.Dimzin; } }
			// Forwarded write, like every setter above.
			set {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForWrite, true, true ) ) { acc.WrappedDBObject.Dimzin = value; } }
		}

		/// <value>Get</value>
		public Boolean IsModifiedForRecompute
		{
			// This is the only property without a setter, so callers can change it only through
			// the wrapped record. It still opens a full read accessor on each access.
			get {	using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.IsModifiedForRecompute; } }
		}
		#endregion

		#region  Methods.
		/// <summary>
		/// whichArrow is forwarded unchanged, and the id that the wrapped record returns is passed
		/// back. Only read access is requested, so this method does not open the record for
		/// writing.
		/// </summary>
		public IObjectId GetArrowId( DimArrowFlag whichArrow )
		{
			// The return sits inside the using block. The arrow id is computed first, then the
			// accessor is disposed before control leaves the method, and this also happens if
			// GetArrowId throws.
			using ( CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> acc =
				       new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>( this, AccessMode.ForRead, true, true ) ) { return acc.WrappedDBObject.GetArrowId(whichArrow); }
		}
		#endregion
	}
}
