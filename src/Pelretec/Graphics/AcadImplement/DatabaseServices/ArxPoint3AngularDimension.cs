using System;

using Autodesk.AutoCAD.DatabaseServices;

using Pelretec.Graphics.AcadImplement;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.Interface.DatabaseServices;

using AcadDimension = Autodesk.AutoCAD.DatabaseServices.Point3AngularDimension;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
  /// Used to create dimension objects able to measure angles
  /// formed by three points.
  /// </summary>
  /// <remarks>
  /// A dimension can be of several types, such as aligned, angular, etc. Various
  /// subclasses of the Dimension class handle these types.
  /// </remarks>
  [CLSCompliant(false)]
	public class ArxPoint3AngularDimension : 
		ArxDimension, IPoint3AngularDimension
	{
		#region Constructors

		/// <summary>
    /// Initializes a new instance of the <see cref="ArxPoint3AngularDimension"/> class
    /// </summary>
    public ArxPoint3AngularDimension()
			: this(new AcadDimension())
		{ }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ArxPoint3AngularDimension"/> class
		/// </summary>
		/// <param name="acadP3AngularDimension"> Acad Point3AngularDimension
		/// to encapsulate in ArxPoint3AngularDimension</param>
		public ArxPoint3AngularDimension (AcadDimension acadP3AngularDimension) :
			base( acadP3AngularDimension )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ArxPoint3AngularDimension"/> class
		/// </summary>
		/// <param name="centerPoint"> Center point </param>
		/// <param name="line1Point"> First ray of the dimensioned angle </param>
		/// <param name="line2Point"> Second ray of the dimensioned angle </param>
		/// <param name="arcPoint"> Arc location </param>
		/// <param name="dimensionText"> Dimension text </param>
		/// <param name="dimensionStyle"> Dimension style id </param>
		public ArxPoint3AngularDimension (GePoint3d centerPoint, GePoint3d line1Point, 
		                                  GePoint3d line2Point, GePoint3d arcPoint,
		                                  string dimensionText,
		                                  ArxObjectId dimensionStyle)
			: this(new AcadDimension(centerPoint.ToPoint3d(), line1Point.ToPoint3d(),
			                         line2Point.ToPoint3d(), arcPoint.ToPoint3d(),
			                         dimensionText, dimensionStyle))
		{
		}

		#endregion Constructors
	
		
		#region IDBObject Members

		/// <summary>
    /// Creates and returns a clone of this entity. 
    /// </summary>
    public override object Clone()
    {
    	// Clone goes through the CAD object's own clone and wraps the result in a new wrapper, so
    	// the copy shares no wrapped entity with this one. If the clone is not a
    	// Point3AngularDimension, the "as" cast yields null.
    	return new ArxPoint3AngularDimension(CloneAcadObject() as AcadDimension);
    }

		#endregion IDBObject Members

	  #region Methods
		/// <summary>
		/// Sets the plane, all three definition points and an arc point that lies on the first ray
		/// at arcRadius from the center. The order matters: Normal and Elevation are set before the
		/// points.
		/// </summary>
		public void Set(GePoint3d center, GePoint3d xline1Pt, GePoint3d xline2Pt,
		                double arcRadius)
		{
			GePoint3d arcPt;
			GePlane plane;

      // When both rays are parallel, the three points are collinear and define no plane, so a
      // plane cannot be built from them. That case has to be handled separately.
      GeVector3d xline2Dir = xline2Pt - center;
			if(xline2Dir.IsParallelTo(xline1Pt - center))
			{
				// In the collinear case the normal is taken from the world origin toward its foot
				// on the line through center and xline1Pt. For example, a line through (0,5,0)
				// parallel to X gives the foot (0,5,0), normal +Y and elevation 5.
				GePoint3d origin = GePoint3d.Origin;
				GeLine3d line = new GeLine3d(center, xline1Pt);
				// If the line passes through the origin, this foot is the origin itself. The
				// direction of a zero vector then has no defined meaning.
				arcPt = line.GetOrthogonalProjection(origin);
				// arcPt is reused here only as a scratch value. It is overwritten later when
				// ArcPoint is computed.
				Normal = (GeVector3d)(arcPt - origin).Direction;
				Elevation = arcPt.DistanceTo(origin);
			}
			else
			{
        // This branch runs only for non-parallel rays, which is when the three points span a
        // plane.
        plane = new GePlane(center, xline1Pt, xline2Pt);
				Normal = (GeVector3d)plane.Normal;
				Elevation = plane.Elevation;
			}

			CenterPoint = center;
			XLine1Point = xline1Pt;
			XLine2Point = xline2Pt;
			// ArcPoint is placed along the direction of ray 1, so the dimension arc passes at
			// distance arcRadius from the vertex. A center equal to xline1Pt gives a zero-length
			// direction.
			ArcPoint = center + (xline1Pt - center).Direction * arcRadius;
		}
		#endregion Methods

    #region IPoint3AngularDimension Members

    /// <summary>
    /// ArcPoint of the dimension.
    /// This point specifies the location of the dimension arc
    /// </summary>
    public GePoint3d ArcPoint
    {
      // Every access converts between Ge and CAD points and reads the wrapped entity directly, so
      // no state is cached in the wrapper.
      get { return WrappedPoint3AngularDimension.ArcPoint.ToPoint3d(); }
      set { WrappedPoint3AngularDimension.ArcPoint = value.ToPoint3d(); }
    }

    /// <summary>
    /// CenterPoint of the dimension.
    /// Position of the center (the vertex of the angle) of the dimension
    /// </summary>
    public GePoint3d CenterPoint
    {
      get { return WrappedPoint3AngularDimension.CenterPoint.ToPoint3d(); }
      set { WrappedPoint3AngularDimension.CenterPoint = value.ToPoint3d(); }
    }

    /// <summary>
    /// XLine1Point of the dimension
    /// </summary>
    public GePoint3d XLine1Point
    {
      get { return WrappedPoint3AngularDimension.XLine1Point.ToPoint3d(); }
      set { WrappedPoint3AngularDimension.XLine1Point = value.ToPoint3d(); }
    }

    /// <summary>
    /// XLine2Point of the dimension
    /// </summary>
    public GePoint3d XLine2Point
    {
      get { return WrappedPoint3AngularDimension.XLine2Point.ToPoint3d(); }
      set { WrappedPoint3AngularDimension.XLine2Point = value.ToPoint3d(); }
    }
    #endregion

    #region Private Properties
    /// <summary>
    /// Returns null if the wrapped entity is not a Point3AngularDimension. Any member access would
    /// then throw NullReferenceException.
    /// </summary>
    private AcadDimension WrappedPoint3AngularDimension
    {
      get { return WrappedEntity as AcadDimension; }
    }


    #endregion

  }
}
