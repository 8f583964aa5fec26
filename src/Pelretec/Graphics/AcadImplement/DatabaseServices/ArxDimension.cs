namespace Pelretec.Graphics.AcadImplement.DatabaseServices {
  using System;
  using System.Linq;
  using Pelretec.Graphics.GeometricProcessor;
  using Autodesk.AutoCAD.DatabaseServices;
  using Pelretec.Graphics.GeometricTranslator;
  using Pelretec.Graphics.Interface.DatabaseServices;
  using Pelretec.Graphics.GeometricModel;

  /// <summary>
  /// Wraps an AutoCAD Dimension entity behind IDimension, so each style, text, colour and geometry
  /// member reads or writes the wrapped entity directly with no caching. The plain class also acts
  /// as the fallback wrapper for dimension types that have no dedicated wrapper.
  /// </summary>
  public class ArxDimension : ArxEntity, IDimension {

    #region Constructors and Destructor

    /// <summary>
    /// The wrapped entity is stored by the base class, and WrappedDimension later recovers it with
    /// an "as" cast. Passing a Dimension here ensures that cast never yields null for this
    /// instance.
    /// </summary>
    public ArxDimension( Dimension acadDimension ) : base( acadDimension ) {
    }

    #endregion

    #region Public Methods, Operators, and Indexers

    /// <summary>
    /// Picks the most specific wrapper for the runtime type of the entity. The checks run in order
    /// and the first match wins, so a new subtype must be tested before any base type it derives
    /// from. Anything unmatched, such as rotated or radial dimensions, gets the plain ArxDimension
    /// wrapper and exposes only the common members.
    /// </summary>
    public static ArxDimension ConvertFrom( Dimension wrappee ) {
      if( wrappee is AlignedDimension )
        return new ArxAlignedDimension( (AlignedDimension)wrappee );
      else if( wrappee is Point3AngularDimension )
        return new ArxPoint3AngularDimension( (Point3AngularDimension)wrappee );
      else if( wrappee is LineAngularDimension2 )
        return new ArxLine2AngularDimension( (LineAngularDimension2)wrappee );
      else if ( wrappee is ArcDimension )
        return new ArxArcDimension( (ArcDimension)wrappee );
      else if( wrappee is DiametricDimension )
        return new ArxDiametricDimension( (DiametricDimension)wrappee );
      else
        return new ArxDimension( wrappee );
    }

    /// <summary>
    /// Gets or sets precision for angular dimension units
    /// </summary>
    public int Dimadec { get { return WrappedDimension.Dimadec; } set { WrappedDimension.Dimadec = value; } }

    /// <summary>
    /// Gets or sets that controls whether the alternate dimension units are enabled
    /// </summary>
    public bool Dimalt { get { return WrappedDimension.Dimalt; } set { WrappedDimension.Dimalt = value; } }

    /// <summary>
    /// Gets or sets a value that controls the number of decimal places in the alternate dimension unit
    /// </summary>
    public int Dimaltd { get { return WrappedDimension.Dimaltd; } set { WrappedDimension.Dimaltd = value; } }

    /// <summary>
    /// Gets or sets a scale factor for alternate dimension units
    /// </summary>
    public double Dimaltf { get { return WrappedDimension.Dimaltf; } set { WrappedDimension.Dimaltf = value; } }

    /// <summary>
    /// Gets or sets a value that rounds off the alternate dimension units
    /// </summary>
    public double Dimaltrnd { get { return WrappedDimension.Dimaltrnd; } set { WrappedDimension.Dimaltrnd = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the number of decimal places for that tolerance
    /// </summary>
    public int Dimalttd { get { return WrappedDimension.Dimalttd; } set { WrappedDimension.Dimalttd = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the suppression of leading and trailing zeroes in alternate dimension tolerances
    /// </summary>
    public int Dimalttz { get { return WrappedDimension.Dimalttz; } set { WrappedDimension.Dimalttz = value; } }
    
    /// <summary>
    /// Gets or sets the unit format for alternate units
    /// </summary>
    public int Dimaltu { get { return WrappedDimension.Dimaltu; } set { WrappedDimension.Dimaltu = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the suppression of leading and trailing zeroes for alternate dimensions
    /// </summary>
    public int Dimaltz { get { return WrappedDimension.Dimaltz; } set { WrappedDimension.Dimaltz = value; } }
    
    /// <summary>
    /// Gets or sets a text string that is added to the front and back of the alternate dimensioning text
    /// </summary>
    public string Dimapost { get { return WrappedDimension.Dimapost; } set { WrappedDimension.Dimapost = value; } }
    
    /// <summary>
    /// Gets or sets the current dimensioning arrow size.
    /// </summary>
    public double Dimasz { get { return WrappedDimension.Dimasz; } set { WrappedDimension.Dimasz = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the fitting of the dimension lines
    /// </summary>
    public int Dimatfit { get { return WrappedDimension.Dimatfit; } set { WrappedDimension.Dimatfit = value; } }
    
    /// <summary>
    /// Gets or sets the angle format for angular dimensions
    /// </summary>
    public int Dimaunit { get { return WrappedDimension.Dimaunit; } set { WrappedDimension.Dimaunit = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the suppression of zeros in angular dimensions
    /// </summary>
    public int Dimazin { get { return WrappedDimension.Dimazin; } set { WrappedDimension.Dimazin = value; } }
    
    /// <summary>
    /// Gets or sets the Object ID of an anonymous block to display at the ends of dimensioning lines
    /// </summary>
    public ArxObjectId Dimblk { get { return (ArxObjectId) WrappedDimension.Dimblk; } set { WrappedDimension.Dimblk = (ObjectId)value; } }
    
    /// <summary>
    /// Gets or sets the Object ID of an anonymous block to display at the first end of the dimension line
    /// </summary>
    public ArxObjectId Dimblk1 { get { return (ArxObjectId) WrappedDimension.Dimblk1; } set { WrappedDimension.Dimblk1 = (ObjectId)value; } }
    
    /// <summary>
    /// Gets or sets the Object ID of an anonymous block to display at the second end of a dimension line
    /// </summary>
    public ArxObjectId Dimblk2 { get { return (ArxObjectId)WrappedDimension.Dimblk2; } set { WrappedDimension.Dimblk2 = (ObjectId)value; } }
    
    /// <summary>
    /// Gets or sets the object id of the anonymous block reference which references the graphics displayed
    /// to represent the Dimension. Read/Write
    /// </summary>
    public ArxObjectId DimBlockId { get { return (ArxObjectId) WrappedDimension.DimBlockId; } set { WrappedDimension.DimBlockId = (ObjectId)value; } }
   
    /// <summary>
    /// Gets the location of the dimension block reference.
    /// </summary>
    public GePoint3d DimBlockPosition {
      // This property is read-only because the block position is derived from the dimension
      // geometry. It is converted into the program's point type, so callers get a copy and not a
      // reference into the entity.
      get { return TranslatorForAcad.ToPoint3d( WrappedDimension.DimBlockPosition ); }
    }

    /// <summary>
    /// Gets or sets a value that controls drawing of circle or center marks for Diametric/Radial dimension
    /// </summary>
    public double Dimcen { get { return WrappedDimension.Dimcen; } set { WrappedDimension.Dimcen = value; } }
    
    /// <summary>
    /// Gets or sets the dimension line and leader color
    /// </summary>
    public Color Dimclrd { get { return new Color( WrappedDimension.Dimclrd.Red, WrappedDimension.Dimclrd.Green, WrappedDimension.Dimclrd.Blue ); } set { WrappedDimension.Dimclrd = Autodesk.AutoCAD.Colors.Color.FromRgb( value.Red, value.Green, value.Blue ); } }
    
    /// <summary>
    /// Gets or sets extension line color
    /// </summary>
    public Color Dimclre { get { return new Color( WrappedDimension.Dimclre.Red, WrappedDimension.Dimclre.Green, WrappedDimension.Dimclre.Blue ); } set { WrappedDimension.Dimclre = Autodesk.AutoCAD.Colors.Color.FromRgb( value.Red, value.Green, value.Blue ); } }
    
    /// <summary>
    /// Gets or sets the dimension text color
    /// </summary>
    public Color DimensionTextColor { get { return new Color( WrappedDimension.Dimclrt.Red, WrappedDimension.Dimclrt.Green, WrappedDimension.Dimclrt.Blue ); } set { WrappedDimension.Dimclrt = Autodesk.AutoCAD.Colors.Color.FromRgb( value.Red, value.Green, value.Blue ); } }
    
    /// <summary>
    /// Gets or sets a value that sets decimal places in primary units
    /// </summary>
    public int Dimdec { get { return WrappedDimension.Dimdec; } set { WrappedDimension.Dimdec = value; } }
    
    /// <summary>
    /// Gets or sets a value that extends the dimension line beyond the extension lines
    /// </summary>
    public double Dimdle { get { return WrappedDimension.Dimdle; } set { WrappedDimension.Dimdle = value; } }
    
    /// <summary>
    /// Gets or sets a value used by some dimension styles to increment the length of dimensioning lines for continuous dimensions
    /// </summary>
    public double Dimdli { get { return WrappedDimension.Dimdli; } set { WrappedDimension.Dimdli = value; } }
    
    /// <summary>
    /// Gets or sets a value that represents the decimal separator
    /// </summary>
    public char Dimdsep { get { return WrappedDimension.Dimdsep; } set { WrappedDimension.Dimdsep = value; } }
    
    /// <summary>
    /// Gets or sets the object id of the dimstyle that this dimension is using. Read/Write
    /// </summary>
    public ArxObjectId DimensionStyle { get { return (ArxObjectId) WrappedDimension.DimensionStyle; } set { WrappedDimension.DimensionStyle = (ObjectId)value; } }
    
    /// <summary>
    /// Gets or sets the any value to be used for the displayed dimension string
    /// </summary>
    public string DimensionText { get { return WrappedDimension.DimensionText; } set { WrappedDimension.DimensionText = value; } }
    
    /// <summary>
    /// Gets or sets the distance to extend the extension line beyond the dimension line
    /// </summary>
    public double Dimexe { get { return WrappedDimension.Dimexe; } set { WrappedDimension.Dimexe = value; } }
    
    /// <summary>
    /// Gets or sets the distance from the origin to the beginning of the extension line
    /// </summary>
    public double Dimexo { get { return WrappedDimension.Dimexo; } set { WrappedDimension.Dimexo = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the format of fractions in dimensions
    /// </summary>
    public int Dimfrac { get { return WrappedDimension.Dimfrac; } set { WrappedDimension.Dimfrac = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the gap size around the dimension text
    /// </summary>
    public double Dimgap { get { return WrappedDimension.Dimgap; } set { WrappedDimension.Dimgap = value; } }
    
    /// <summary>
    /// Gets or sets the horizontal placement of dimension text
    /// </summary>
    public int Dimjust { get { return WrappedDimension.Dimjust; } set { WrappedDimension.Dimjust = value; } }
    
    /// <summary>
    /// Gets or sets the Object ID of an anonymous block to use as the leader arrow
    /// </summary>
    public ArxObjectId Dimldrblk { get { return (ArxObjectId)WrappedDimension.Dimldrblk; } set { WrappedDimension.Dimldrblk = (ObjectId)value; } }
    
    /// <summary>
    /// Gets or sets the scale factor for linear dimensions
    /// </summary>
    public double Dimlfac { get { return WrappedDimension.Dimlfac; } set { WrappedDimension.Dimlfac = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the text of dimension limit
    /// </summary>
    public bool Dimlim { get { return WrappedDimension.Dimlim; } set { WrappedDimension.Dimlim = value; } }
    
    /// <summary>
    /// Gets or sets a value that sets units for all dimension types except angular
    /// </summary>
    public int Dimlunit { get { return WrappedDimension.Dimlunit; } set { WrappedDimension.Dimlunit = value; } }
    
    /// <summary>
    /// Gets or sets the dimension line lineweight
    /// </summary>
    public Pelretec.Graphics.Interface.DatabaseServices.LineWeight Dimlwd { get { return (Pelretec.Graphics.Interface.DatabaseServices.LineWeight)WrappedDimension.Dimlwd; } set { WrappedDimension.Dimlwd = (Autodesk.AutoCAD.DatabaseServices.LineWeight)value; } }
    
    /// <summary>
    /// Gets or sets the extension line lineweight
    /// </summary>
    public Pelretec.Graphics.Interface.DatabaseServices.LineWeight Dimlwe { get { return (Pelretec.Graphics.Interface.DatabaseServices.LineWeight)WrappedDimension.Dimlwe; } set { WrappedDimension.Dimlwe = (Autodesk.AutoCAD.DatabaseServices.LineWeight)value; } }
    
    /// <summary>
    /// Gets or sets a text string that is added to the front and back of the dimension text
    /// </summary>
    public string Dimpost { get { return WrappedDimension.Dimpost; } set { WrappedDimension.Dimpost = value; } }
    
    /// <summary>
    /// Gets or sets the rounding value that is used for all dimensioning distances.
    /// </summary>
    public double Dimrnd { get { return WrappedDimension.Dimrnd; } set { WrappedDimension.Dimrnd = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the display of dimension line terminators. 
    /// </summary>
    /// <remarks>Dimension lines must pass through the block arrowhead for this system variable to have an effect.</remarks>
    public bool Dimsah { get { return WrappedDimension.Dimsah; } set { WrappedDimension.Dimsah = value; } }
    
    /// <summary>
    /// Gets or sets the overall dimensioning scale factor
    /// </summary>
    public double Dimscale { get { return WrappedDimension.Dimscale; } set { WrappedDimension.Dimscale = value; } }
    
    /// <summary>
    /// Gets or sets a value that suppresses the first dimension line and arrow terminator between the extension lines
    /// </summary>
    public bool Dimsd1 { get { return WrappedDimension.Dimsd1; } set { WrappedDimension.Dimsd1 = value; } }
    
    /// <summary>
    /// Gets or sets a value that suppresses the second dimension line and arrow terminator between the extension lines
    /// </summary>
    public bool Dimsd2 { get { return WrappedDimension.Dimsd2; } set { WrappedDimension.Dimsd2 = value; } }
    
    /// <summary>
    /// Gets or sets a value that suppresses the first extension line
    /// </summary>
    public bool Dimse1 { get { return WrappedDimension.Dimse1; } set { WrappedDimension.Dimse1 = value; } }
    
    /// <summary>
    /// Gets or sets a value that suppresses the second extension line.
    /// </summary>
    public bool Dimse2 { get { return WrappedDimension.Dimse2; } set { WrappedDimension.Dimse2 = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the suppression of extension lines when either of the arrowheads falls outside the extension lines
    /// </summary>
    public bool Dimsoxd { get { return WrappedDimension.Dimsoxd; } set { WrappedDimension.Dimsoxd = value; } }
    
    /// <summary>
    /// Gets or sets the dimension style data of this dimension
    /// </summary>
    public ArxDimStyleTableRecord DimstyleData {
      // Each get creates a new style record from the entity's current settings. Changing the
      // returned record has no effect on the dimension until it is assigned back through the
      // setter.
      get { return new ArxDimStyleTableRecord( WrappedDimension.GetDimstyleData() ); }
      // The setter dereferences value, so assigning null throws here instead of clearing the style
      // data.
      set { WrappedDimension.SetDimstyleData( value.WrappedDimStyleTableRecord ); }
    }
    /// <summary>
    /// Gets or sets a value that controls the vertical position of dimension text
    /// </summary>
    public int Dimtad { get { return WrappedDimension.Dimtad; } set { WrappedDimension.Dimtad = value; } }
    
    /// <summary>
    /// Gets or sets the number of decimal places for tolerance values in primary units
    /// </summary>
    public int Dimtdec { get { return WrappedDimension.Dimtdec; } set { WrappedDimension.Dimtdec = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the vertical size of stacked text
    /// </summary>
    public double Dimtfac { get { return WrappedDimension.Dimtfac; } set { WrappedDimension.Dimtfac = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls text inside extensions lines
    /// </summary>
    public bool Dimtih { get { return WrappedDimension.Dimtih; } set { WrappedDimension.Dimtih = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the placement of dimension text
    /// </summary>
    public bool Dimtix { get { return WrappedDimension.Dimtix; } set { WrappedDimension.Dimtix = value; } }
    
    /// <summary>
    /// Gets or sets the lower precision tolerance value
    /// </summary>
    public double Dimtm { get { return WrappedDimension.Dimtm; } set { WrappedDimension.Dimtm = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the placement of dimension text
    /// </summary>
    public int Dimtmove { get { return WrappedDimension.Dimtmove; } set { WrappedDimension.Dimtmove = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls whether a dimension line is drawn between the extension lines when the text is placed outside
    /// </summary>
    public bool Dimtofl { get { return WrappedDimension.Dimtofl; } set { WrappedDimension.Dimtofl = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls text outside extensions lines
    /// </summary>
    public bool Dimtoh { get { return WrappedDimension.Dimtoh; } set { WrappedDimension.Dimtoh = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls whether tolerances are appended to the dimension text
    /// </summary>
    public bool Dimtol { get { return WrappedDimension.Dimtol; } set { WrappedDimension.Dimtol = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the vertical position of text in relation to the dimension line
    /// </summary>
    public int Dimtolj { get { return WrappedDimension.Dimtolj; } set { WrappedDimension.Dimtolj = value; } }
    
    /// <summary>
    /// Gets or sets the upper precision tolerance value
    /// </summary>
    public double Dimtp { get { return WrappedDimension.Dimtp; } set { WrappedDimension.Dimtp = value; } }
    
    /// <summary>
    /// Gets or sets the oblique stroke drawn instead of arrowheads for linear, radius, and diameter dimensioning
    /// </summary>
    public double Dimtsz { get { return WrappedDimension.Dimtsz; } set { WrappedDimension.Dimtsz = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the vertical position of dimension text above or below the dimension line
    /// </summary>
    public double Dimtvp { get { return WrappedDimension.Dimtvp; } set { WrappedDimension.Dimtvp = value; } }
    
    /// <summary>
    /// The textstyle of the dimension. Read/Write
    /// </summary>
    public ArxObjectId Dimtxsty { get { return (ArxObjectId) WrappedDimension.TextStyleId; } set { WrappedDimension.TextStyleId = (ObjectId)value; } }
    
    /// <summary>
    /// Gets or sets a value that specifies the height used for the dimension text if 
    /// the 'text style' used by the dimstyle has fixed height.
    /// </summary>
    public double DimensionTextHeight { get { return WrappedDimension.Dimtxt; } set { WrappedDimension.Dimtxt = value; } }

    /// <summary>
    /// Gets or sets a value that controls the suppression of zeros in tolerance values
    /// </summary>
    public int Dimtzin { get { return WrappedDimension.Dimtzin; } set { WrappedDimension.Dimtzin = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls movement of text that is subsequently moved from its default position
    /// </summary>
    public bool Dimupt { get { return WrappedDimension.Dimupt; } set { WrappedDimension.Dimupt = value; } }
    
    /// <summary>
    /// Gets or sets a value that controls the suppression of zeros for primary unit values
    /// </summary>
    public int Dimzin { get { return WrappedDimension.Dimzin; } set { WrappedDimension.Dimzin = value; } }
    
    /// <summary>
    /// The elevation of the plane in which this dimension lies
    /// </summary>
    public double Elevation { get { return WrappedDimension.Elevation; } set { WrappedDimension.Elevation = value; } }
    
    /// <summary>
    /// The rotation, in radians, for the horizontal direction for this dimension
    /// </summary>
    public double HorizontalRotation { get { return WrappedDimension.HorizontalRotation; } set { WrappedDimension.HorizontalRotation = value; } }
    
    /// <summary>
    /// Returns the value used for the dimension measurement. Read-only
    /// </summary>
    public double Measurement { get { return WrappedDimension.Measurement; } }
    
    /// <summary>
    /// The normal of the plane containing this dimension
    /// </summary>
    public GeVector3d Normal { get { return TranslatorForAcad.ToVector3d( WrappedDimension.Normal ); } set { WrappedDimension.Normal = TranslatorForAcad.ToVector3d( value ); } }
    
    /// <summary>
    /// The attachment style for this text between the extension lines.  This does
    /// not apply when the dimension text is inside a dimension segment
    /// </summary>
    public Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint TextAttachment { get { return (Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint)WrappedDimension.TextAttachment; } set { WrappedDimension.TextAttachment = (Autodesk.AutoCAD.DatabaseServices.AttachmentPoint)value; } }
    
    /// <summary>
    /// Gets or sets the dimension text line spacing
    /// </summary>
    public double TextLineSpacingFactor { get { return WrappedDimension.TextLineSpacingFactor; } set { WrappedDimension.TextLineSpacingFactor = value; } }
    
    /// <summary>
    /// Gets or sets the dimension text line spacing style
    /// </summary>
    public Pelretec.Graphics.Interface.DatabaseServices.LineSpacingStyle TextLineSpacingStyle { get { return (Pelretec.Graphics.Interface.DatabaseServices.LineSpacingStyle)WrappedDimension.TextLineSpacingStyle; } set { WrappedDimension.TextLineSpacingStyle = (Autodesk.AutoCAD.DatabaseServices.LineSpacingStyle)value; } }
    
    /// <summary>
    /// Gets or sets the location of the dimension text
    /// </summary>
    public GePoint3d TextPosition { get { return TranslatorForAcad.ToPoint3d( WrappedDimension.TextPosition ); } set { WrappedDimension.TextPosition = TranslatorForAcad.ToPoint3d( value ); } }
    
    /// <summary>
    /// Gets or sets the rotation of the dimension text (in radians)
    /// </summary>
    public double TextRotation { get { return WrappedDimension.TextRotation; } set { WrappedDimension.TextRotation = value; } }
    
    /// <summary>
    /// Gets or sets a value that determines whether the text is placed at the default location
    /// </summary>
    public bool UsingDefaultTextPosition { get { return WrappedDimension.UsingDefaultTextPosition; } set { WrappedDimension.UsingDefaultTextPosition = value; } }

    /// <summary>
    /// This overload needs the concrete ArxMText wrapper, because the AutoCAD call takes the
    /// underlying MText object.
    /// </summary>
    public void FieldFromMText( ArxMText dimMText ) {
      WrappedDimension.FieldFromMText( dimMText.WrappedMText );
    }

    public void FieldToMText( ArxMText dimMText ) {
      WrappedDimension.FieldToMText( dimMText.WrappedMText );
    }

    /// <summary>
    /// The AutoCAD entity formats the measurement using this dimension's current style overrides,
    /// so the same number can produce different strings on different dimensions.
    /// </summary>
    public string FormatMeasurement( double measurement, string dimensionText ) {
      return WrappedDimension.FormatMeasurement( measurement, dimensionText );
    }

    /// <summary>
    /// Generating the layout and recomputing the block both pass straight to the entity. They
    /// should be called after changing geometry or style if the displayed graphics must reflect the
    /// change before the entity is next regenerated.
    /// </summary>
    public void GenerateLayout() {
      WrappedDimension.GenerateLayout();
    }

    /// <summary>
    /// When forceUpdate is true, the block is rebuilt even if the entity does not consider itself
    /// changed.
    /// </summary>
    public void RecomputeDimensionBlock( bool forceUpdate ) {
      WrappedDimension.RecomputeDimensionBlock( forceUpdate );
    }
    
    public void RemoveTextField() {
      WrappedDimension.RemoveTextField();
    }
    #endregion

    #region IDimension Members
    /// <summary>
    /// The IDimension members below accept interface-typed values and cast them to the Arx types. A
    /// hard cast throws InvalidCastException if another implementation of IObjectId is passed, so
    /// callers must supply ArxObjectId instances.
    /// </summary>
    IObjectId IDimension.Dimblk {
      get {
        return Dimblk;
      }
      set {
        Dimblk = (ArxObjectId)value;
      }
    }

    IObjectId IDimension.Dimblk1 {
      get {
        return Dimblk1;
      }
      set {
        Dimblk1 = (ArxObjectId)value;
      }
    }

    IObjectId IDimension.Dimblk2 {
      get {
        return Dimblk2;
      }
      set {
        Dimblk2 = (ArxObjectId)value;
      }
    }

    IObjectId IDimension.DimBlockId {
      get {
        return DimBlockId;
      }
      set {
        DimBlockId = (ArxObjectId)value;
      }
    }

    IObjectId IDimension.DimensionStyle {
      get {
        return DimensionStyle;
      }
      set {
        DimensionStyle = (ArxObjectId)value;
      }
    }

    IObjectId IDimension.Dimldrblk {
      get {
        return Dimldrblk;
      }
      set {
        Dimldrblk = (ArxObjectId)value;
      }
    }

    /// <summary>
    /// Unlike the id setters, this uses "as", so a record from another implementation becomes null.
    /// It then fails in the concrete setter when that setter dereferences the record.
    /// </summary>
    IDimStyleTableRecord IDimension.DimstyleData {
      get {
        return DimstyleData;
      }
      set {
        DimstyleData = value as ArxDimStyleTableRecord;
      }
    }

    IObjectId IDimension.Dimtxsty {
      get {
        return Dimtxsty;
      }
      set {
        Dimtxsty = (ArxObjectId)value;
      }
    }

    /// <summary>
    /// The "as" cast turns a non-Arx MText into null. That null then reaches WrappedMText in the
    /// concrete overload and fails there, not at this call.
    /// </summary>
    public void FieldFromMText( IMText dimMText ) {
      FieldFromMText( dimMText as ArxMText );
    }

    public void FieldToMText( IMText dimMText ) {
      FieldToMText( dimMText as ArxMText );
    }
    #endregion
    #region Private Properties
    /// <summary>
    /// This is null only if the base class holds a non-Dimension entity, which the constructor
    /// prevents.
    /// </summary>
    protected Dimension WrappedDimension {
      get { return WrappedEntity as Dimension; }
    }
    #endregion    
  }
}
