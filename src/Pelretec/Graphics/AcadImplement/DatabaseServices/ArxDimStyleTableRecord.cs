/*
 * Adapts a host dimension style record to the neutral IDimStyleTableRecord interface, so code
 * written against that interface can read and change dimension settings without touching host
 * types. The constructors hand either a new or an existing host record to ArxSymbolTableRecord,
 * and that base class then holds it. Every member reaches the record through
 * WrappedDimStyleTableRecord, which casts the base's wrapped object on each access, so all state
 * lives in the host record itself. Most properties pass values straight through; ids, colours,
 * lineweights and arrow flags are converted between neutral and host types on the way in and out.
 * Explicit interface members expose the id-valued properties as IObjectId and forward to the
 * public ones.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Graphics;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricTranslator;
using AcColor = Autodesk.AutoCAD.Colors.Color;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Exposes a host dimension style record through IDimStyleTableRecord; each property reads or
    /// writes the host dimension variable of the same name, with no caching or validation of its
    /// own.
    /// </summary>
    public class ArxDimStyleTableRecord : ArxSymbolTableRecord,
        IDimStyleTableRecord
    {
        /// <summary>
        /// Wraps a new dimension style record that belongs to no database until it is added to one.
        /// </summary>
        public ArxDimStyleTableRecord()
            : this(new DimStyleTableRecord())
        {
        }

        /// <summary>
        /// Protected internal, so outside this assembly only derived classes can wrap an existing
        /// host record.
        /// </summary>
        protected internal ArxDimStyleTableRecord(DimStyleTableRecord wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// If the copied object is not a dimension style record, the cast yields null and the clone
        /// is unusable.
        /// </summary>
        public override object Clone()
        {
            // The copy comes from the base class's CloneAcadObject and is wrapped through the
            // protected internal constructor, so the clone is a new wrapper around whatever host
            // object that call returns.
            return new ArxDimStyleTableRecord(this.CloneAcadObject() as DimStyleTableRecord);
        }


        #region IDimStyleTableRecord Members

        /// <summary>
        /// Integer pass-through: the value is written to the host as given, with no range check
        /// here, so any limit on it is enforced only by the host record, if at all.
        /// </summary>
        public int Dimadec
        {
            get
            {
                // Every getter re-reads WrappedDimStyleTableRecord, so a value changed on the host
                // record by other code is seen at once; there is no copy here that could go stale.
                return WrappedDimStyleTableRecord.Dimadec;
            }

            set
            {
                // Setters change the host record itself; AutoCAD requires a database-resident
                // object to be opened for write before it is modified, so callers must open the
                // record that way before assigning.
                WrappedDimStyleTableRecord.Dimadec= value;
            }
        }

        /// <summary>
        /// Boolean flags map one to one onto host booleans; no conversion or interpretation takes
        /// place in either direction.
        /// </summary>
        public bool Dimalt
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimalt;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimalt = value;
            }
        }

        public int Dimaltd
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimaltd;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimaltd = value;
            }
        }

        /// <summary>
        /// Double values cross unchanged, so precision, zero, negative values and any NaN or
        /// infinity reach the host exactly as passed.
        /// </summary>
        public double Dimaltf
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimaltf;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimaltf = value;
            }
        }

        public double Dimaltrnd
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimaltrnd;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimaltrnd = value;
            }
        }

        public int Dimalttd
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimalttd;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimalttd = value;
            }
        }

        public int Dimalttz
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimalttz;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimalttz = value;
            }
        }

        public int Dimaltu
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimaltu;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimaltu = value;
            }
        }

        public int Dimaltz
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimaltz;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimaltz = value;
            }
        }

        /// <summary>
        /// The string is handed over unchanged, with no null or empty check here; whatever the host
        /// does with such a value is what callers get.
        /// </summary>
        public string Dimapost
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimapost;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimapost = value;
            }
        }

        public double Dimasz
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimasz;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimasz = value;
            }
        }

        public int Dimatfit
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimatfit;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimatfit= value;
            }
        }

        public int Dimaunit
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimaunit;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimaunit = value;
            }
        }

        public int Dimazin
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimazin;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimazin = value;
            }
        }

        /// <summary>
        /// Typed as ArxObjectId rather than the host id, so the getter and setter depend on
        /// conversions between the two types defined on ArxObjectId.
        /// </summary>
        public ArxObjectId Dimblk
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimblk;
            }
            set
            {
                // The ArxObjectId is converted back to the host id type here; a null arriving
                // through the explicit IObjectId setter also reaches this conversion, so its
                // handling rests on ArxObjectId's conversion operator.
                WrappedDimStyleTableRecord.Dimblk = value;
            }
        }

        /// <summary>
        /// Same id conversion as Dimblk, in both directions.
        /// </summary>
        public ArxObjectId Dimblk1
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimblk1;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimblk1 = value;
            }
        }

        /// <summary>
        /// Same id conversion as Dimblk; the three block ids are stored independently, so setting
        /// one leaves the other two as they were.
        /// </summary>
        public ArxObjectId Dimblk2
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimblk2;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimblk2=value;
            }
        }

        public double Dimcen
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimcen;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimcen = value;
            }
        }

        /// <summary>
        /// Colours cross the boundary as red, green and blue only; any other information the host
        /// colour holds is not carried to the neutral colour, and setting a colour always stores a
        /// plain RGB value.
        /// </summary>
        public Pelretec.Graphics.GeometricModel.Color Dimclrd
        {
            get
            {
                // The host colour is read three times, once per channel.
                return new Color(WrappedDimStyleTableRecord.Dimclrd.Red, WrappedDimStyleTableRecord.Dimclrd.Green, WrappedDimStyleTableRecord.Dimclrd.Blue);
            }
            set
            {
                // FromRgb builds a plain colour from the three channels; for example a neutral
                // colour of 255, 128, 0 is stored as that RGB colour, and the getter then reads
                // 255, 128, 0 back.
                WrappedDimStyleTableRecord.Dimclrd = AcColor.FromRgb(value.Red, value.Green, value.Blue);
            }
        }

        /// <summary>
        /// Converted like Dimclrd: only the three channels are read or written.
        /// </summary>
        public Pelretec.Graphics.GeometricModel.Color Dimclre
        {
            get
            {
                // The short name Color resolves to the neutral GeometricModel type, because the
                // host colour type is imported only under the AcColor alias.
                return new Color(WrappedDimStyleTableRecord.Dimclre.Red, WrappedDimStyleTableRecord.Dimclre.Green, WrappedDimStyleTableRecord.Dimclre.Blue);
            }
            set
            {
                WrappedDimStyleTableRecord.Dimclre= AcColor.FromRgb(value.Red, value.Green, value.Blue); 
            }
        }

        /// <summary>
        /// Same three-channel conversion as Dimclrd and Dimclre.
        /// </summary>
        public Pelretec.Graphics.GeometricModel.Color Dimclrt
        {
            get
            {
                return new Color(WrappedDimStyleTableRecord.Dimclrt.Red, WrappedDimStyleTableRecord.Dimclrt.Green, WrappedDimStyleTableRecord.Dimclrt.Blue);
            }
            set
            {
                // AcColor is needed here because the unqualified Color would name the neutral
                // type, which the host property does not accept.
                WrappedDimStyleTableRecord.Dimclrt = AcColor.FromRgb(value.Red, value.Green, value.Blue); 
            }
        }

        public int Dimdec
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimdec;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimdec = value;
            }
        }

        public double Dimdle
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimdle;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimdle = value;
            }
        }

        public double Dimdli
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimdli;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimdli = value;
            }
        }

        /// <summary>
        /// Holds the single character used as the decimal separator.
        /// </summary>
        public char Dimdsep
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimdsep;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimdsep = value;
            }
        }

        public double Dimexe
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimexe;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimexe = value;
            }
        }

        public double Dimexo
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimexo;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimexo = value;
            }
        }

        public int Dimfrac
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimfrac;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimfrac= value;
            }
        }

        /// <summary>
        /// Double pass-through; nothing here relates this value to any other property, so each
        /// setting is independent of the rest.
        /// </summary>
        public double Dimgap
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimgap;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimgap=value;
            }
        }

        public int Dimjust
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimjust;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimjust= value;
            }
        }

        /// <summary>
        /// Same id conversion as Dimblk, and exposed as IObjectId through its own explicit member
        /// below.
        /// </summary>
        public ArxObjectId Dimldrblk
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimldrblk;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimldrblk = value;
            }
        }

        /// <summary>
        /// Double pass-through; zero or negative values are not rejected here.
        /// </summary>
        public double Dimlfac
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimlfac;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimlfac= value;
            }
        }

        public bool Dimlim
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimlim;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimlim= value;
            }
        }

        public int Dimlunit
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimlunit;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimlunit= value;
            }
        }

        /// <summary>
        /// Returned and assigned across the neutral and host lineweight types, so the two must stay
        /// convertible.
        /// </summary>
        public Pelretec.Graphics.Interface.DatabaseServices.LineWeight Dimlwd
        {
            get
            {
                // The host lineweight is cast to the neutral type; nothing here checks that the
                // value is one the neutral type defines, so correct mapping depends on the two
                // types agreeing on their values.
                return (Pelretec.Graphics.Interface.DatabaseServices.LineWeight)WrappedDimStyleTableRecord.Dimlwd;
            }
            set
            {
                // The reverse cast for the setter; the same agreement between the two types is
                // needed in this direction.
                WrappedDimStyleTableRecord.Dimlwd = (Autodesk.AutoCAD.DatabaseServices.LineWeight)value;
            }
        }

        /// <summary>
        /// Same pair of casts as Dimlwd, applied to the other lineweight.
        /// </summary>
        public Pelretec.Graphics.Interface.DatabaseServices.LineWeight Dimlwe
        {
            get
            {
                return (Pelretec.Graphics.Interface.DatabaseServices.LineWeight)WrappedDimStyleTableRecord.Dimlwe;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimlwe = (Autodesk.AutoCAD.DatabaseServices.LineWeight)value;
            }
        }

        /// <summary>
        /// Like Dimapost, the string goes to the host unchanged, with no check on null or empty
        /// values.
        /// </summary>
        public string Dimpost
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimpost;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimpost=value;
            }
        }

        public double Dimrnd
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimrnd;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimrnd = value;
            }
        }

        public bool Dimsah
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimsah;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimsah=value;
            }
        }

        public double Dimscale
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimscale;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimscale = value;
            }
        }

        /// <summary>
        /// Dimsd1 and Dimsd2 are separate host flags; setting one here does not touch the other.
        /// </summary>
        public bool Dimsd1
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimsd1;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimsd1= value;
            }
        }

        public bool Dimsd2
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimsd2;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimsd2= value;
            }
        }

        /// <summary>
        /// Dimse1 and Dimse2 are separate host flags as well, each read and written on its own.
        /// </summary>
        public bool Dimse1
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimse1;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimse1 = value;
            }
        }

        public bool Dimse2
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimse2;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimse2 = value;
            }
        }

        public bool Dimsoxd
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimsoxd;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimsoxd=value;
            }
        }

        public int Dimtad
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtad;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtad = value;
            }
        }

        public int Dimtdec
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtdec;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtdec= value;
            }
        }

        /// <summary>
        /// Double pass-through; the wrapper applies no scaling of its own.
        /// </summary>
        public double Dimtfac
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtfac;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtfac= value;
            }
        }

        public bool Dimtih
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtih;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtih = value;
            }
        }

        public bool Dimtix
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtix;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtix = value;
            }
        }

        public double Dimtm
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtm;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtm = value;
            }
        }

        public int Dimtmove
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtmove;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtmove = value;
            }
        }

        public bool Dimtofl
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtofl;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtofl = value;
            }
        }

        public bool Dimtoh
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtoh;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtoh = value;
            }
        }

        public bool Dimtol
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtol;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtol = value;
            }
        }

        public int Dimtolj
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtolj;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtolj = value;
            }
        }

        public double Dimtp
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtp;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtp= value;
            }
        }

        public double Dimtsz
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtsz;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtsz = value;
            }
        }

        public double Dimtvp
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtvp;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtvp = value;
            }
        }

        /// <summary>
        /// Same id conversion as Dimblk; the id is returned as stored and is not resolved to an
        /// object here.
        /// </summary>
        public ArxObjectId Dimtxsty
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtxsty;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtxsty = value;
            }
        }

        public double Dimtxt
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtxt;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtxt = value;
            }
        }

        public int Dimtzin
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimtzin;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimtzin= value;
            }
        }

        public bool Dimupt
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimupt;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimupt = value;
            }
        }

        /// <summary>
        /// Integer pass-through, the last of the plain properties; the converted members follow.
        /// </summary>
        public int Dimzin
        {
            get
            {
                return WrappedDimStyleTableRecord.Dimzin;
            }
            set
            {
                WrappedDimStyleTableRecord.Dimzin = value;
            }
        }

        /// <summary>
        /// Read-only, reported by the host record.
        /// </summary>
        public bool IsModifiedForRecompute
        {
            get
            {
                // No setter exists, so interface callers cannot clear this state through the
                // wrapper; it changes only as the host record decides.
                return WrappedDimStyleTableRecord.IsModifiedForRecompute;
            }
        }

        /// <summary>
        /// Returns the host arrow id typed as ArxObjectId; the neutral flag is passed straight to
        /// the host call.
        /// </summary>
        public ArxObjectId GetArrowId(Pelretec.Graphics.Interface.DatabaseServices.DimArrowFlag whichArrow)
        {
            // Correct selection depends on the neutral and host flag types agreeing on the values
            // that pick each arrow, since nothing here maps one flag to the other beyond the cast.
            return WrappedDimStyleTableRecord.GetArrowId((Autodesk.AutoCAD.DatabaseServices.DimArrowFlag)whichArrow);
        }
        #region IDimStyleTableRecord Explicit Members

        /// <summary>
        /// The explicit members satisfy the interface, which uses IObjectId, while the public
        /// properties keep the ArxObjectId type.
        /// </summary>
        IObjectId IDimStyleTableRecord.Dimblk
        {
            get
            {
                // Goes through the public property, so the host id is converted once to
                // ArxObjectId and then returned as IObjectId.
                return Dimblk;
            }
            set
            {
                // Direct cast: assigning an IObjectId that is not an ArxObjectId throws
                // InvalidCastException, and a null value passes the cast as null.
                Dimblk = (ArxObjectId)value;
            }
        }

        IObjectId IDimStyleTableRecord.Dimblk1
        {
            get
            {
                return Dimblk1;
            }
            set
            {
                // Same cast as the Dimblk setter: a value that is not an ArxObjectId throws before
                // the host record is touched.
                Dimblk1 = (ArxObjectId)value;
            }
        }

        IObjectId IDimStyleTableRecord.Dimblk2
        {
            get
            {
                return Dimblk2;
            }
            set
            {
                // Same cast rule; an IObjectId from another implementation must be converted to
                // ArxObjectId by the caller before it is assigned.
                Dimblk2 = (ArxObjectId)value;
            }
        }

        IObjectId IDimStyleTableRecord.Dimldrblk
        {
            get
            {
                // Reads through the public Dimldrblk, so both access paths return the same
                // converted id.
                return Dimldrblk;
            }
            set
            {
                // Same cast as the other explicit id setters; the failure happens before any host
                // write.
                Dimldrblk = (ArxObjectId)value;
            }
        }

        IObjectId IDimStyleTableRecord.Dimtxsty
        {
            get
            {
                return Dimtxsty;
            }
            set
            {
                // Same cast rule as Dimblk; only ArxObjectId values, or null, get past it.
                Dimtxsty = (ArxObjectId)value;
            }
        }


        IObjectId IDimStyleTableRecord.GetArrowId(Pelretec.Graphics.Interface.DatabaseServices.DimArrowFlag whichArrow)
        {
            // Forwards to the public GetArrowId with the same flag, so both call paths produce the
            // same id; only the declared return type differs.
            return GetArrowId(whichArrow);
               
        }
        #endregion


        #endregion

        /// <summary>
        /// Read through WrappedSymbolTableRecord from the base class; null when the wrapped object
        /// is not a dimension style record, so every property above then throws.
        /// </summary>
        internal DimStyleTableRecord WrappedDimStyleTableRecord
        {
            // The cast runs on each access, so members never keep their own reference to the host
            // record and always see what the base class currently wraps.
            get { return WrappedSymbolTableRecord as DimStyleTableRecord; }
        }
     }

   
}
