/*
 * Wraps an AutoCAD AlignedDimension behind IAlignedDimension and inherits the general style and
 * text members from ArxDimension. Each constructor passes an AlignedDimension to the base, which
 * holds it as the wrapped entity. WrappedAlignedDimension casts it back so that the point and
 * oblique properties read and write the AutoCAD object directly, with points converted through
 * TranslatorForAcad. Both Set overloads fix the dimension's plane (Normal and Elevation) and then
 * assign the points.
 */
namespace Pelretec.Graphics.AcadImplement.DatabaseServices {
  using Pelretec.Graphics.GeometricProcessor;
  using Autodesk.AutoCAD.DatabaseServices;
  using Pelretec.Graphics.GeometricTranslator;
  using Pelretec.Graphics.Interface.DatabaseServices;

  /// <summary>
  /// Represents a dimension measures the distance between two points. The dimension
  /// line is always parallel to that line segment
  /// </summary>
  public class ArxAlignedDimension : ArxDimension, IAlignedDimension {

    #region Constructors and Destructor

    public ArxAlignedDimension()
      : this( new AlignedDimension() ) {
    }

    public ArxAlignedDimension( AlignedDimension acadAlignedDimension ) : base( acadAlignedDimension ) {
    }

    /// <summary>
    /// The Ge points are converted to AutoCAD points and the style id is cast to ObjectId before
    /// the native constructor runs.
    /// </summary>
    public ArxAlignedDimension( GePoint3d line1Point, GePoint3d line2Point, GePoint3d dimensionLinePoint, string dimensionText, ArxObjectId dimensionStyle )
      : this( new AlignedDimension( TranslatorForAcad.ToPoint3d( line1Point ), TranslatorForAcad.ToPoint3d( line2Point ), TranslatorForAcad.ToPoint3d( dimensionLinePoint ), dimensionText, (ObjectId)dimensionStyle ) ) {
    }

    #endregion

    #region Public Methods, Operators, and Indexers

    public override object Clone() {
      // The result of CloneAcadObject is wrapped in a new wrapper of the same type.
      return new ArxAlignedDimension(CloneAcadObject() as AlignedDimension);
    }

    public void Set( GePoint3d xline1Pnt, GePoint3d xline2Pnt, GePoint3d dimLinePnt ) {
      // The plane passes through all three given points, and its normal becomes the dimension's
      // Normal.
      GePlane plane = new GePlane( dimLinePnt, xline1Pnt, xline2Pnt );
      Normal = (GeVector3d)plane.Normal;
      // Elevation is the negated signed distance from the plane to the origin.
      Elevation = -plane.SignedDistanceTo( GePoint3d.Origin );
      XLine1Point = xline1Pnt;
      XLine2Point = xline2Pnt;
      DimLinePoint = dimLinePnt;
    }

    /// <summary>
    /// Here the plane passes through xline1Pnt with the caller's normal, and DimLinePoint is also
    /// placed at xline1Pnt.
    /// </summary>
    public void Set( GePoint3d xline1Pnt, GePoint3d xline2Pnt, GeVector3d norm ) {
      GePlane plane = new GePlane( xline1Pnt, norm );
      Normal = norm;
      Elevation = -plane.SignedDistanceTo( GePoint3d.Origin );
      XLine1Point = xline1Pnt; XLine2Point = xline2Pnt; DimLinePoint = xline1Pnt;
    }
    #endregion

    #region Public Properties
    public GePoint3d DimLinePoint {
      get { return TranslatorForAcad.ToPoint3d( WrappedAlignedDimension.DimLinePoint ); }
      set { WrappedAlignedDimension.DimLinePoint = TranslatorForAcad.ToPoint3d( value ); }
    }

    public double Oblique {
      get { return WrappedAlignedDimension.Oblique; }
      set { WrappedAlignedDimension.Oblique = value; }
    }

    public GePoint3d XLine1Point {
      get { return TranslatorForAcad.ToPoint3d( WrappedAlignedDimension.XLine1Point ); }
      set { WrappedAlignedDimension.XLine1Point = TranslatorForAcad.ToPoint3d( value ); }
    }

    public GePoint3d XLine2Point {
      get { return TranslatorForAcad.ToPoint3d( WrappedAlignedDimension.XLine2Point ); }
      set { WrappedAlignedDimension.XLine2Point = TranslatorForAcad.ToPoint3d( value ); }
    }
    #endregion
    #region Private Properties
    private AlignedDimension WrappedAlignedDimension {
      // The as-cast gives null when the wrapped entity is not an AlignedDimension, so every
      // property above would then throw.
      get { return WrappedEntity as AlignedDimension; }
    }
    #endregion
  }
}
