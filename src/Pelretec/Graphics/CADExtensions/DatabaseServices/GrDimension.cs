/*
 * Holds the members shared by the dimension wrappers in this namespace: each subclass hands a
 * CadFacade dimension object up through GrDimension to GrEntity, and GrDimension exposes
 * IDimension over it. It declares no fields, so every property read or write and every method call
 * goes to the object WrappedEntity returns, cast to IDimension. The model-based constructor copies
 * text and normal unconditionally, and text position and color only when they differ from their
 * defaults. Because it is a base constructor, this copying happens before a subclass constructor
 * writes its own points.
 */
using Pelretec.Graphics.CadFacade.ApplicationServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// Both constructors are protected, so although the class is public and not abstract, it is
    /// only created as part of a subclass such as the aligned, arc and angular wrappers.
    /// </summary>
    public class GrDimension : GrEntity, IDimension
    {
        /// <summary>
        /// Used by parameterless subclass constructors: nothing is copied, and the wrapped
        /// dimension keeps whatever values it was created with.
        /// </summary>
        protected GrDimension(IDimension wrappee) : base(wrappee) { }

        /// <summary>
        /// geo supplies the values to copy, and wrappee is the entity every member forwards to.
        /// Both reach the GrEntity constructor first, so whatever it sets is in place before the
        /// assignments below.
        /// </summary>
        protected GrDimension(GmDimension geo, IDimension wrappee) : base(geo, wrappee)
        {
            // These two are copied for every model, with no check on their values.
            DimensionText = geo.DimText;
            Normal = geo.Normal;

            // The origin counts as no position given. A model whose text sits exactly at (0,0,0)
            // leaves TextPosition as the wrapped entity had it, while (0,0,0.001) or any other
            // point is copied.
            if (geo.TextPos != GePoint3d.Origin)
                TextPosition = geo.TextPos;

            // Only a non-default model color overwrites the inherited Color; with a default color,
            // the wrapped entity keeps its own.
            if (!geo.Color.IsDefaultColor())
                Color = geo.Color;
        }

        /// <summary>
        /// Recast on every access with as. If the wrapped entity is not an IDimension, the result
        /// is null and every member below throws NullReferenceException. It is protected so
        /// subclasses can reach the base interface, though the shown subclasses declare their own
        /// casts to narrower interfaces.
        /// </summary>
        protected IDimension WrappedDimension => WrappedEntity as IDimension;

        /// <summary>
        /// From here on, each property passes its value straight through in both directions.
        /// Nothing is validated, clamped or cached in this class, so ranges and side effects are
        /// those of the wrapped entity.
        /// </summary>
        public int Dimadec
        {
            get => WrappedDimension.Dimadec;
            set => WrappedDimension.Dimadec = value;
        }

        public bool Dimalt
        {
            get => WrappedDimension.Dimalt;
            set => WrappedDimension.Dimalt = value;
        }

        public int Dimaltd
        {
            get => WrappedDimension.Dimaltd;
            set => WrappedDimension.Dimaltd = value;
        }

        public double Dimaltf
        {
            get => WrappedDimension.Dimaltf;
            set => WrappedDimension.Dimaltf = value;
        }

        public double Dimaltrnd
        {
            get => WrappedDimension.Dimaltrnd;
            set => WrappedDimension.Dimaltrnd = value;
        }

        public int Dimalttd
        {
            get => WrappedDimension.Dimalttd;
            set => WrappedDimension.Dimalttd = value;
        }

        public int Dimalttz
        {
            get => WrappedDimension.Dimalttz;
            set => WrappedDimension.Dimalttz = value;
        }

        public int Dimaltu
        {
            get => WrappedDimension.Dimaltu;
            set => WrappedDimension.Dimaltu = value;
        }

        public int Dimaltz
        {
            get => WrappedDimension.Dimaltz;
            set => WrappedDimension.Dimaltz = value;
        }

        public string Dimapost
        {
            get => WrappedDimension.Dimapost;
            set => WrappedDimension.Dimapost = value;
        }

        public double Dimasz
        {
            get => WrappedDimension.Dimasz;
            set => WrappedDimension.Dimasz = value;
        }

        public int Dimatfit
        {
            get => WrappedDimension.Dimatfit;
            set => WrappedDimension.Dimatfit = value;
        }

        public int Dimaunit
        {
            get => WrappedDimension.Dimaunit;
            set => WrappedDimension.Dimaunit = value;
        }

        public int Dimazin
        {
            get => WrappedDimension.Dimazin;
            set => WrappedDimension.Dimazin = value;
        }

        /// <summary>
        /// Dimblk, Dimblk1, Dimblk2 and DimBlockId are IObjectId values, and the same id object is
        /// handed through unchanged on get and set.
        /// </summary>
        public IObjectId Dimblk
        {
            get => WrappedDimension.Dimblk;
            set => WrappedDimension.Dimblk = value;
        }

        public IObjectId Dimblk1
        {
            get => WrappedDimension.Dimblk1;
            set => WrappedDimension.Dimblk1 = value;
        }

        public IObjectId Dimblk2
        {
            get => WrappedDimension.Dimblk2;
            set => WrappedDimension.Dimblk2 = value;
        }

        public IObjectId DimBlockId
        {
            get => WrappedDimension.DimBlockId;
            set => WrappedDimension.DimBlockId = value;
        }

        /// <summary>
        /// DimBlockId above is settable, but DimBlockPosition has only a getter, so the block's
        /// position can be read through this wrapper but not assigned.
        /// </summary>
        public GePoint3d DimBlockPosition => WrappedDimension.DimBlockPosition;

        public double Dimcen
        {
            get => WrappedDimension.Dimcen;
            set => WrappedDimension.Dimcen = value;
        }

        /// <summary>
        /// Dimclrd, Dimclre and DimensionTextColor are separate Color members from the inherited
        /// entity Color that the constructor sets from the model.
        /// </summary>
        public Color Dimclrd
        {
            get => WrappedDimension.Dimclrd;
            set => WrappedDimension.Dimclrd = value;
        }

        public Color Dimclre
        {
            get => WrappedDimension.Dimclre;
            set => WrappedDimension.Dimclre = value;
        }

        public Color DimensionTextColor
        {
            get => WrappedDimension.DimensionTextColor;
            set => WrappedDimension.DimensionTextColor = value;
        }

        public int Dimdec
        {
            get => WrappedDimension.Dimdec;
            set => WrappedDimension.Dimdec = value;
        }

        public double Dimdle
        {
            get => WrappedDimension.Dimdle;
            set => WrappedDimension.Dimdle = value;
        }

        public double Dimdli
        {
            get => WrappedDimension.Dimdli;
            set => WrappedDimension.Dimdli = value;
        }

        /// <summary>
        /// Takes a single char rather than a string, so only one character can be passed through.
        /// </summary>
        public char Dimdsep
        {
            get => WrappedDimension.Dimdsep;
            set => WrappedDimension.Dimdsep = value;
        }

        /// <summary>
        /// DimensionStyle is an IObjectId, while DimstyleData further down carries an
        /// IDimStyleTableRecord object. The two are forwarded independently, and nothing in this
        /// class keeps them in step.
        /// </summary>
        public IObjectId DimensionStyle
        {
            get => WrappedDimension.DimensionStyle;
            set => WrappedDimension.DimensionStyle = value;
        }

        /// <summary>
        /// The constructor fills this from the model's DimText; afterwards it can be replaced like
        /// any other property.
        /// </summary>
        public string DimensionText
        {
            get => WrappedDimension.DimensionText;
            set => WrappedDimension.DimensionText = value;
        }

        public double Dimexe
        {
            get => WrappedDimension.Dimexe;
            set => WrappedDimension.Dimexe = value;
        }

        public double Dimexo
        {
            get => WrappedDimension.Dimexo;
            set => WrappedDimension.Dimexo = value;
        }

        public int Dimfrac
        {
            get => WrappedDimension.Dimfrac;
            set => WrappedDimension.Dimfrac = value;
        }

        public double Dimgap
        {
            get => WrappedDimension.Dimgap;
            set => WrappedDimension.Dimgap = value;
        }

        public int Dimjust
        {
            get => WrappedDimension.Dimjust;
            set => WrappedDimension.Dimjust = value;
        }

        public IObjectId Dimldrblk
        {
            get => WrappedDimension.Dimldrblk;
            set => WrappedDimension.Dimldrblk = value;
        }

        public double Dimlfac
        {
            get => WrappedDimension.Dimlfac;
            set => WrappedDimension.Dimlfac = value;
        }

        public bool Dimlim
        {
            get => WrappedDimension.Dimlim;
            set => WrappedDimension.Dimlim = value;
        }

        public int Dimlunit
        {
            get => WrappedDimension.Dimlunit;
            set => WrappedDimension.Dimlunit = value;
        }

        public LineWeight Dimlwd
        {
            get => WrappedDimension.Dimlwd;
            set => WrappedDimension.Dimlwd = value;
        }

        public LineWeight Dimlwe
        {
            get => WrappedDimension.Dimlwe;
            set => WrappedDimension.Dimlwe = value;
        }

        public string Dimpost
        {
            get => WrappedDimension.Dimpost;
            set => WrappedDimension.Dimpost = value;
        }

        public double Dimrnd
        {
            get => WrappedDimension.Dimrnd;
            set => WrappedDimension.Dimrnd = value;
        }

        public bool Dimsah
        {
            get => WrappedDimension.Dimsah;
            set => WrappedDimension.Dimsah = value;
        }

        public double Dimscale
        {
            get => WrappedDimension.Dimscale;
            set => WrappedDimension.Dimscale = value;
        }

        public bool Dimsd1
        {
            get => WrappedDimension.Dimsd1;
            set => WrappedDimension.Dimsd1 = value;
        }

        public bool Dimsd2
        {
            get => WrappedDimension.Dimsd2;
            set => WrappedDimension.Dimsd2 = value;
        }

        public bool Dimse1
        {
            get => WrappedDimension.Dimse1;
            set => WrappedDimension.Dimse1 = value;
        }

        public bool Dimse2
        {
            get => WrappedDimension.Dimse2;
            set => WrappedDimension.Dimse2 = value;
        }

        public bool Dimsoxd
        {
            get => WrappedDimension.Dimsoxd;
            set => WrappedDimension.Dimsoxd = value;
        }

        public IDimStyleTableRecord DimstyleData
        {
            get => WrappedDimension.DimstyleData;
            set => WrappedDimension.DimstyleData = value;
        }

        public int Dimtad
        {
            get => WrappedDimension.Dimtad;
            set => WrappedDimension.Dimtad = value;
        }

        public int Dimtdec
        {
            get => WrappedDimension.Dimtdec;
            set => WrappedDimension.Dimtdec = value;
        }

        public double Dimtfac
        {
            get => WrappedDimension.Dimtfac;
            set => WrappedDimension.Dimtfac = value;
        }

        public bool Dimtih
        {
            get => WrappedDimension.Dimtih;
            set => WrappedDimension.Dimtih = value;
        }

        public bool Dimtix
        {
            get => WrappedDimension.Dimtix;
            set => WrappedDimension.Dimtix = value;
        }

        public double Dimtm
        {
            get => WrappedDimension.Dimtm;
            set => WrappedDimension.Dimtm = value;
        }

        public int Dimtmove
        {
            get => WrappedDimension.Dimtmove;
            set => WrappedDimension.Dimtmove = value;
        }

        public bool Dimtofl
        {
            get => WrappedDimension.Dimtofl;
            set => WrappedDimension.Dimtofl = value;
        }

        public bool Dimtoh
        {
            get => WrappedDimension.Dimtoh;
            set => WrappedDimension.Dimtoh = value;
        }

        public bool Dimtol
        {
            get => WrappedDimension.Dimtol;
            set => WrappedDimension.Dimtol = value;
        }

        public int Dimtolj
        {
            get => WrappedDimension.Dimtolj;
            set => WrappedDimension.Dimtolj = value;
        }

        public double Dimtp
        {
            get => WrappedDimension.Dimtp;
            set => WrappedDimension.Dimtp = value;
        }

        public double Dimtsz
        {
            get => WrappedDimension.Dimtsz;
            set => WrappedDimension.Dimtsz = value;
        }

        public double Dimtvp
        {
            get => WrappedDimension.Dimtvp;
            set => WrappedDimension.Dimtvp = value;
        }

        public IObjectId Dimtxsty
        {
            get => WrappedDimension.Dimtxsty;
            set => WrappedDimension.Dimtxsty = value;
        }

        public double DimensionTextHeight
        {
            get => WrappedDimension.DimensionTextHeight;
            set => WrappedDimension.DimensionTextHeight = value;
        }

        public int Dimtzin
        {
            get => WrappedDimension.Dimtzin;
            set => WrappedDimension.Dimtzin = value;
        }

        public bool Dimupt
        {
            get => WrappedDimension.Dimupt;
            set => WrappedDimension.Dimupt = value;
        }

        public int Dimzin
        {
            get => WrappedDimension.Dimzin;
            set => WrappedDimension.Dimzin = value;
        }

        /// <summary>
        /// Elevation, HorizontalRotation and the text members that follow are forwarded the same
        /// way, and values are passed in whatever units the wrapped entity uses, with no conversion
        /// here.
        /// </summary>
        public double Elevation
        {
            get => WrappedDimension.Elevation;
            set => WrappedDimension.Elevation = value;
        }

        public double HorizontalRotation
        {
            get => WrappedDimension.HorizontalRotation;
            set => WrappedDimension.HorizontalRotation = value;
        }

        /// <summary>
        /// Read-only: the measured value comes from the wrapped entity and cannot be assigned
        /// through this class.
        /// </summary>
        public double Measurement => WrappedDimension.Measurement;

        /// <summary>
        /// The model constructor sets this for every dimension. GrAlignedDimension later passes the
        /// model's normal again to Set when DimLine lies between Start and End on one line.
        /// </summary>
        public GeVector3d Normal
        {
            get => WrappedDimension.Normal;
            set => WrappedDimension.Normal = value;
        }

        public AttachmentPoint TextAttachment
        {
            get => WrappedDimension.TextAttachment;
            set => WrappedDimension.TextAttachment = value;
        }

        public double TextLineSpacingFactor
        {
            get => WrappedDimension.TextLineSpacingFactor;
            set => WrappedDimension.TextLineSpacingFactor = value;
        }

        public LineSpacingStyle TextLineSpacingStyle
        {
            get => WrappedDimension.TextLineSpacingStyle;
            set => WrappedDimension.TextLineSpacingStyle = value;
        }

        /// <summary>
        /// Written by the constructor only when the model's position is not the origin.
        /// UsingDefaultTextPosition below is forwarded separately and is not touched by the
        /// constructor.
        /// </summary>
        public GePoint3d TextPosition
        {
            get => WrappedDimension.TextPosition;
            set => WrappedDimension.TextPosition = value;
        }

        public double TextRotation
        {
            get => WrappedDimension.TextRotation;
            set => WrappedDimension.TextRotation = value;
        }

        public bool UsingDefaultTextPosition
        {
            get => WrappedDimension.UsingDefaultTextPosition;
            set => WrappedDimension.UsingDefaultTextPosition = value;
        }


        /// <summary>
        /// Both MText methods hand the given IMText to the wrapped entity as is, with no null check
        /// in this class.
        /// </summary>
        public void FieldFromMText(IMText dimMText) => WrappedDimension.FieldFromMText(dimMText);

        public void FieldToMText(IMText dimMText) => WrappedDimension.FieldToMText(dimMText);

        /// <summary>
        /// Returns exactly what the wrapped entity returns for the given value and text, and no
        /// formatting happens here. For example, passing Measurement and DimensionText yields the
        /// wrapped entity's own formatted string.
        /// </summary>
        public string FormatMeasurement(double measurement, string dimensionText) =>
            WrappedDimension.FormatMeasurement(measurement, dimensionText);

        /// <summary>
        /// GenerateLayout and RecomputeDimensionBlock only forward. This class triggers neither
        /// when a property is set, so any needed order between them or after property changes is up
        /// to the caller and the wrapped entity.
        /// </summary>
        public void GenerateLayout() => WrappedDimension.GenerateLayout();

        /// <summary>
        /// forceUpdate reaches the wrapped entity unchanged, and this class adds no check of
        /// whether an update is needed.
        /// </summary>
        public void RecomputeDimensionBlock(bool forceUpdate) =>
            WrappedDimension.RecomputeDimensionBlock(forceUpdate);

        /// <summary>
        /// Forwarded like the rest; the class keeps no copy of the text field, so nothing here
        /// needs clearing afterwards.
        /// </summary>
        public void RemoveTextField() => WrappedDimension.RemoveTextField();
    }
}
