/*
 * Forwards the members of IDimStyleTableRecord declared here to an inner record object that the
 * CfSymbolTableRecord base holds. The wrapper keeps no property values of its own. Each getter
 * opens a CfDBObjectAccessor in Read mode, reads one member from the accessor's WrappedDBObject
 * and disposes the accessor when the using block ends. Each setter does the same in Write mode
 * around a single assignment. Because every call opens and closes its own accessor, a read
 * followed by a write, or a run of related writes, makes one separate open per call, in the order
 * the caller issues them.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Implements IDimStyleTableRecord itself while wrapping an inner IDimStyleTableRecord, so code
    /// typed against the interface can take the wrapper in place of the inner object. Because the
    /// class is itself an IDimStyleTableRecord, the record-taking constructor will also accept
    /// another wrapper.
    /// </summary>
    public class CfDimStyleTableRecord : CfSymbolTableRecord, IDimStyleTableRecord
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Wraps a brand-new inner record created by the factory reached through
        /// Application.Instance.DBObjectFactory, then chains to the record-taking constructor so
        /// both paths go through the base the same way. If Application.Instance or its
        /// DBObjectFactory is null at that moment, the chained call throws NullReferenceException
        /// before any wrapper exists.
        /// </summary>
        public CfDimStyleTableRecord()
            : this(Application.Instance.DBObjectFactory.CreateDimStyleTableRecord())
        { }

        /// <summary>
        /// Wraps an inner record the caller already holds. The base receives it as given, and every
        /// accessor opened below reaches that object, so changes made through any other reference
        /// to it show up in later gets here.
        /// </summary>
        public CfDimStyleTableRecord(IDimStyleTableRecord wrappee)
            : base(wrappee)
        { }

        /// <summary>
        /// Takes an object id instead of a record and passes it straight to the base. This class
        /// adds nothing to how the id turns into the inner object that the accessors later open.
        /// </summary>
        public CfDimStyleTableRecord(IObjectId wrappee)
            : base(wrappee)
        { }

        /// <summary>
        /// Returns a new wrapper instead of this one, so the original and the clone never share a
        /// wrapper. The inner object inside the clone is whatever CloneWrappedDBObject produces.
        /// </summary>
        public override object Clone()
        {
            // The explicit cast lets the copy reach the record-taking constructor. If the returned
            // object does not implement IDimStyleTableRecord, the cast throws
            // InvalidCastException. A null result passes the cast as null and goes on into the
            // constructor.
            return new CfDimStyleTableRecord((IDimStyleTableRecord)CloneWrappedDBObject());
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// First of the forwarding properties. Every property below, except the get-only
        /// IsModifiedForRecompute, repeats this exact pair of accessor scopes and differs only in
        /// the member name and the value type.
        /// </summary>
        public int Dimadec
        {
            // The first type argument names this wrapper and the second fixes WrappedDBObject as
            // IDimStyleTableRecord, which is why the inner member is reached without a cast. The
            // return expression is evaluated while the Read access is open, and the accessor is
            // disposed before the value reaches the caller. If the inner getter throws, Dispose
            // still runs. If the accessor's own constructor throws, the inner member is never
            // touched.
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimadec; }
            // Write mode is requested only for this one assignment. The int goes to the inner
            // object unchanged: this wrapper does no range check, so negative or very large values
            // are passed on as given.
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimadec = value; }
        }

        /// <summary>
        /// A bool is forwarded as-is. Flipping it from a caller takes one Read-mode open for the
        /// get and a separate Write-mode open for the set, with nothing held open in between.
        /// </summary>
        public bool Dimalt
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimalt; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimalt = value; }
        }

        /// <summary>
        /// An int is forwarded unchanged. No copy is kept, so each get returns what the inner
        /// object holds at that moment, not what was last set through this wrapper.
        /// </summary>
        public int Dimaltd
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimaltd; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimaltd = value; }
        }

        /// <summary>
        /// A double passes through without validation. NaN, infinity, zero or negative values all
        /// reach the inner object exactly as the caller supplies them.
        /// </summary>
        public double Dimaltf
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimaltf; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimaltf = value; }
        }

        /// <summary>
        /// Another double, forwarded with no rounding applied by the wrapper itself. Whatever
        /// adjustment happens to the value is up to the inner record.
        /// </summary>
        public double Dimaltrnd
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimaltrnd; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimaltrnd = value; }
        }

        /// <summary>
        /// A separate int member from Dimaltd, with its own accessor scope. Setting both means two
        /// Write-mode opens, one after the other.
        /// </summary>
        public int Dimalttd
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimalttd; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimalttd = value; }
        }

        /// <summary>
        /// An int forwarded unchanged through an accessor scope opened just for this member and
        /// closed as soon as the value is read or assigned.
        /// </summary>
        public int Dimalttz
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimalttz; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimalttz = value; }
        }

        /// <summary>
        /// Nothing is cached between calls, so two gets in a row open the inner object twice and
        /// may return different values if it changed in between.
        /// </summary>
        public int Dimaltu
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimaltu; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimaltu = value; }
        }

        /// <summary>
        /// An int passed straight through in both directions. The wrapper adds no default and no
        /// conversion.
        /// </summary>
        public int Dimaltz
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimaltz; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimaltz = value; }
        }

        /// <summary>
        /// A string forwarded by reference. The wrapper neither trims nor null-checks it, so null
        /// or an empty string goes to the inner object exactly as given.
        /// </summary>
        public string Dimapost
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimapost; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimapost = value; }
        }

        /// <summary>
        /// A double forwarded unchanged. A set followed by a get returns what the inner object
        /// stored, read in a fresh Read scope.
        /// </summary>
        public double Dimasz
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimasz; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimasz = value; }
        }

        /// <summary>
        /// An int forwarded without checks. Any Int32 value reaches the inner setter.
        /// </summary>
        public int Dimatfit
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimatfit; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimatfit = value; }
        }

        /// <summary>
        /// An int passed through. If the inner setter throws, the using block still disposes the
        /// Write accessor before the exception propagates.
        /// </summary>
        public int Dimaunit
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimaunit; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimaunit = value; }
        }

        /// <summary>
        /// An int forwarded as-is. Like every setter here, it opens and closes its own Write
        /// accessor, independent of any other property's scope.
        /// </summary>
        public int Dimazin
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimazin; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimazin = value; }
        }

        /// <summary>
        /// Returns an IObjectId rather than an opened object. The wrapper passes the id through
        /// without opening whatever it refers to, and the setter stores the caller's id reference
        /// directly.
        /// </summary>
        public IObjectId Dimblk
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimblk; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimblk = value; }
        }

        /// <summary>
        /// An IObjectId forwarded like Dimblk but as a distinct member. Setting it leaves Dimblk
        /// and Dimblk2 untouched as far as this wrapper is concerned.
        /// </summary>
        public IObjectId Dimblk1
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimblk1; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimblk1 = value; }
        }

        /// <summary>
        /// The companion to Dimblk1. Setting both takes two Write-mode opens in the order the
        /// caller makes them.
        /// </summary>
        public IObjectId Dimblk2
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimblk2; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimblk2 = value; }
        }

        /// <summary>
        /// A double forwarded unchanged, including zero or negative values. The wrapper gives
        /// neither sign any special handling.
        /// </summary>
        public double Dimcen
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimcen; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimcen = value; }
        }

        /// <summary>
        /// A Color is forwarded without conversion. The setter hands the caller's value directly to
        /// the inner object.
        /// </summary>
        public Color Dimclrd
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimclrd; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimclrd = value; }
        }

        /// <summary>
        /// Another Color member with its own accessor scope. Reading it does not read Dimclrd or
        /// Dimclrt.
        /// </summary>
        public Color Dimclre
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimclre; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimclre = value; }
        }

        /// <summary>
        /// A Color read and written through a separate accessor scope each time, the same way as
        /// Dimclrd and Dimclre.
        /// </summary>
        public Color Dimclrt
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimclrt; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimclrt = value; }
        }

        /// <summary>
        /// An int forwarded unchanged. It is a distinct member from Dimadec, Dimaltd and Dimtdec,
        /// each with its own inner property.
        /// </summary>
        public int Dimdec
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimdec; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimdec = value; }
        }

        /// <summary>
        /// A double passed through in both directions with no checks.
        /// </summary>
        public double Dimdle
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimdle; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimdle = value; }
        }

        /// <summary>
        /// A double forwarded without rounding. The inner record alone decides what is stored.
        /// </summary>
        public double Dimdli
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimdli; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimdli = value; }
        }

        /// <summary>
        /// A single char, so exactly one character can be set through this member. Any char value,
        /// including '\0', is forwarded unchanged.
        /// </summary>
        public char Dimdsep
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimdsep; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimdsep = value; }
        }

        /// <summary>
        /// A double forwarded as-is through its own Read or Write accessor scope.
        /// </summary>
        public double Dimexe
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimexe; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimexe = value; }
        }

        /// <summary>
        /// A double forwarded as-is. It is independent of Dimexe, so changing one never opens the
        /// other.
        /// </summary>
        public double Dimexo
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimexo; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimexo = value; }
        }

        /// <summary>
        /// An int forwarded unchanged. There is no enum here to restrict it, so callers can pass
        /// any integer.
        /// </summary>
        public int Dimfrac
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimfrac; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimfrac = value; }
        }

        /// <summary>
        /// A double passed straight to and from the inner object.
        /// </summary>
        public double Dimgap
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimgap; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimgap = value; }
        }

        /// <summary>
        /// An int forwarded without validation, read fresh on every get.
        /// </summary>
        public int Dimjust
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimjust; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimjust = value; }
        }

        /// <summary>
        /// An IObjectId forwarded like Dimblk, Dimblk1 and Dimblk2 but stored in its own inner
        /// member.
        /// </summary>
        public IObjectId Dimldrblk
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimldrblk; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimldrblk = value; }
        }

        /// <summary>
        /// A double forwarded unchanged. A value of zero is passed on like any other, with no guard
        /// here.
        /// </summary>
        public double Dimlfac
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimlfac; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimlfac = value; }
        }

        /// <summary>
        /// A bool forwarded as-is through a one-call accessor scope.
        /// </summary>
        public bool Dimlim
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimlim; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimlim = value; }
        }

        /// <summary>
        /// An int forwarded unchanged. It is distinct from Dimaunit and Dimaltu.
        /// </summary>
        public int Dimlunit
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimlunit; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimlunit = value; }
        }

        /// <summary>
        /// A LineWeight is forwarded without conversion in both directions.
        /// </summary>
        public LineWeight Dimlwd
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimlwd; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimlwd = value; }
        }

        /// <summary>
        /// A LineWeight member separate from Dimlwd. Each is opened on its own.
        /// </summary>
        public LineWeight Dimlwe
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimlwe; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimlwe = value; }
        }

        /// <summary>
        /// A string forwarded by reference like Dimapost. Null and empty strings are not
        /// intercepted by this wrapper.
        /// </summary>
        public string Dimpost
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimpost; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimpost = value; }
        }

        /// <summary>
        /// A double passed through with no rounding done here, despite being a rounding-related
        /// value stored on the inner record.
        /// </summary>
        public double Dimrnd
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimrnd; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimrnd = value; }
        }

        /// <summary>
        /// A bool forwarded as-is. A toggle from outside is a get scope followed by a separate set
        /// scope.
        /// </summary>
        public bool Dimsah
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimsah; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimsah = value; }
        }

        /// <summary>
        /// A double forwarded unchanged, so zero or negative scales reach the inner object without
        /// a check in this class.
        /// </summary>
        public double Dimscale
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimscale; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimscale = value; }
        }

        /// <summary>
        /// The first of two paired bools. Each of the pair has its own accessor scope, so setting
        /// both is two Write-mode opens.
        /// </summary>
        public bool Dimsd1
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimsd1; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimsd1 = value; }
        }

        /// <summary>
        /// The second of the pair with Dimsd1, forwarded independently.
        /// </summary>
        public bool Dimsd2
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimsd2; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimsd2 = value; }
        }

        /// <summary>
        /// A bool forwarded as-is. It is one of a pair with Dimse2, each opened separately.
        /// </summary>
        public bool Dimse1
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimse1; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimse1 = value; }
        }

        /// <summary>
        /// The companion of Dimse1. Setting the two in sequence commits them through two distinct
        /// accessor scopes.
        /// </summary>
        public bool Dimse2
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimse2; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimse2 = value; }
        }

        /// <summary>
        /// A bool forwarded without conversion.
        /// </summary>
        public bool Dimsoxd
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimsoxd; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimsoxd = value; }
        }

        /// <summary>
        /// An int forwarded unchanged, with no range check on the values a caller may pass.
        /// </summary>
        public int Dimtad
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtad; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtad = value; }
        }

        /// <summary>
        /// An int distinct from Dimdec and Dimalttd, forwarded through its own accessor scope.
        /// </summary>
        public int Dimtdec
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtdec; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtdec = value; }
        }

        /// <summary>
        /// A double forwarded as-is. Zero is passed on without special handling.
        /// </summary>
        public double Dimtfac
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtfac; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtfac = value; }
        }

        /// <summary>
        /// A bool forwarded unchanged.
        /// </summary>
        public bool Dimtih
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtih; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtih = value; }
        }

        /// <summary>
        /// A bool read or written in its own short-lived accessor scope.
        /// </summary>
        public bool Dimtix
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtix; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtix = value; }
        }

        /// <summary>
        /// A double forwarded without checks. Negative values go through unchanged.
        /// </summary>
        public double Dimtm
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtm; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtm = value; }
        }

        /// <summary>
        /// An int forwarded unchanged to the inner object.
        /// </summary>
        public int Dimtmove
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtmove; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtmove = value; }
        }

        /// <summary>
        /// A bool forwarded as-is.
        /// </summary>
        public bool Dimtofl
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtofl; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtofl = value; }
        }

        /// <summary>
        /// A bool forwarded as-is. It is independent of Dimtih.
        /// </summary>
        public bool Dimtoh
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtoh; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtoh = value; }
        }

        /// <summary>
        /// A bool forwarded unchanged. It is separate from Dimlim, and setting one does not touch
        /// the other through this wrapper.
        /// </summary>
        public bool Dimtol
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtol; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtol = value; }
        }

        /// <summary>
        /// An int passed straight through, with no bounds applied here.
        /// </summary>
        public int Dimtolj
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtolj; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtolj = value; }
        }

        /// <summary>
        /// A double forwarded unchanged, independent of Dimtm.
        /// </summary>
        public double Dimtp
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtp; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtp = value; }
        }

        /// <summary>
        /// A double forwarded as-is. Zero is not treated specially by the wrapper.
        /// </summary>
        public double Dimtsz
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtsz; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtsz = value; }
        }

        /// <summary>
        /// A double passed through in both directions.
        /// </summary>
        public double Dimtvp
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtvp; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtvp = value; }
        }

        /// <summary>
        /// An IObjectId forwarded like the other id members. The id is stored as given, without
        /// being opened or checked here.
        /// </summary>
        public IObjectId Dimtxsty
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtxsty; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtxsty = value; }
        }

        /// <summary>
        /// A double forwarded unchanged. Any value, including zero or negative, reaches the inner
        /// setter.
        /// </summary>
        public double Dimtxt
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtxt; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtxt = value; }
        }

        /// <summary>
        /// An int distinct from Dimzin, Dimazin and Dimalttz, each forwarded through its own scope.
        /// </summary>
        public int Dimtzin
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimtzin; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimtzin = value; }
        }

        /// <summary>
        /// A bool forwarded as-is.
        /// </summary>
        public bool Dimupt
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimupt; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimupt = value; }
        }

        /// <summary>
        /// An int forwarded unchanged and read fresh on each get.
        /// </summary>
        public int Dimzin
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.Dimzin; }
            set { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Write))accessor.WrappedDBObject.Dimzin = value; }
        }

        /// <summary>
        /// Only a getter is declared, so callers can read this flag through the wrapper but cannot
        /// set it here. It is re-read from the inner object on every call, never cached.
        /// </summary>
        public bool IsModifiedForRecompute
        {
            get { using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))return accessor.WrappedDBObject.IsModifiedForRecompute; }
        }

        /// <summary>
        /// Unlike the properties, this takes an argument and passes it unchanged to the inner
        /// method. Only Read mode is requested, and the returned id comes entirely from the inner
        /// object.
        /// </summary>
        public IObjectId GetArrowId(DimArrowFlag whichArrow)
        {
            // Without braces, the using statement covers just the return, so the accessor is
            // disposed immediately after the inner GetArrowId produces its id. It is also disposed
            // if that call throws.
            using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> accessor = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(this, AccessMode.Read))
                return accessor.WrappedDBObject.GetArrowId(whichArrow);
        }
        #endregion
    }
}
