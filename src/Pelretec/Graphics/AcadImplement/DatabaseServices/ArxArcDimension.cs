using System;

using Autodesk.AutoCAD.DatabaseServices;

using Pelretec.Graphics.AcadImplement;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.Interface.DatabaseServices;

using AcadDimension = Autodesk.AutoCAD.DatabaseServices.ArcDimension;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
  /// Used to create arc length dimensions
  /// </summary>
  /// <remarks>
  /// A dimension can be of several types, such as aligned, angular, etc. Various
  /// subclasses of the Dimension class handle these types.
  /// </remarks>
  [CLSCompliant(false)]
	public class ArxArcDimension : 
		ArxDimension, IArcDimension
	{
		#region Constructors

    /// <summary>
    /// This constructor wraps an existing ArcDimension rather than copying it. Unlike the other
    /// wrappers, this class has no public parameterless constructor.
    /// </summary>
    protected internal ArxArcDimension (AcadDimension wrappee) : base (wrappee)
    {
    }

		/// <summary>
		/// Initializes a new instance of the <see cref="ArxArcDimension"/> class
		/// </summary>
		/// <param name="centerPoint"> Center point </param>
		/// <param name="xLine1Point"> First extension line, defines the start point of the arc </param>
		/// <param name="xLine2Point"> Second extension line, defines the end of the arc </param>
		/// <param name="arcPoint"> Arc location </param>
		/// <param name="dimensionText"> Dimension text </param>
		/// <param name="dimensionStyle"> Dimension style id </param>
		public ArxArcDimension (GePoint3d centerPoint, GePoint3d xLine1Point, 
		                                  GePoint3d xLine2Point, GePoint3d arcPoint, 
		                                  string dimensionText, ArxObjectId dimensionStyle)
			: this(new AcadDimension(centerPoint.ToPoint3d(), xLine1Point.ToPoint3d(), 
			                              xLine2Point.ToPoint3d(), arcPoint.ToPoint3d(), 
			                              dimensionText, dimensionStyle))
		{
		}

		#endregion Constructors
	
		/// <summary>
    /// Creates and returns a clone of this entity. 
    /// </summary>
    public override object Clone()
    {
    	// A clone that is not an ArcDimension is wrapped as null, and the first property access on
    	// the new wrapper then fails.
    	return new ArxArcDimension(CloneAcadObject() as AcadDimension);
    }

    #region IArcDimension Members
    /// <summary>
    /// ArcSymbolType of the dimension. Either leader or symbol
    /// </summary>
    public int ArcSymbolType
    {
      // The value is passed straight through as an int with no range check. Interpreting it is
      // left to the CAD entity.
      get { return WrappedArcDimension.ArcSymbolType; }
      set { WrappedArcDimension.ArcSymbolType = value; }
    }

    /// <summary>
    /// HasLeader of the dimension
    /// </summary>
    public bool HasLeader
    {
      get { return WrappedArcDimension.HasLeader; }
      set { WrappedArcDimension.HasLeader = value; }
    }

    /// <summary>
    /// IsPartial of the dimension
    /// </summary>
    public bool IsPartial
    {
      get { return WrappedArcDimension.IsPartial; }
      set { WrappedArcDimension.IsPartial = value; }
    }

    /// <summary>
    /// ArcEndParam of the dimension
    /// </summary>
    public double ArcEndParam
    {
      // The start and end params are forwarded unchanged. No ordering between them is enforced
      // here.
      get { return WrappedArcDimension.ArcEndParam; }
      set { WrappedArcDimension.ArcEndParam = value; }
    }
    
    /// <summary>
    /// ArcStartParam of the dimension
    /// </summary>
    public double ArcStartParam
    {
      get { return WrappedArcDimension.ArcStartParam; }
      set { WrappedArcDimension.ArcStartParam = value; }
    }

    /// <summary>
    /// CenterPoint of the dimension.
    /// Position of the center of the dimensioned arc
    /// </summary>
    public GePoint3d CenterPoint
    {
      // Point properties convert on each get and set. A value that is read, changed and not
      // assigned back leaves the entity unchanged.
      get { return WrappedArcDimension.CenterPoint.ToPoint3d(); }
      set { WrappedArcDimension.CenterPoint = value.ToPoint3d(); }
    }

    /// <summary>
    /// ArcPoint of the dimension.
    /// This point specifies the location of the dimension arc
    /// </summary>
    public GePoint3d ArcPoint
    {
      get { return WrappedArcDimension.ArcPoint.ToPoint3d(); }
      set { WrappedArcDimension.ArcPoint = value.ToPoint3d(); }
    }

    /// <summary>
    /// Leader1Point of the dimension
    /// </summary>
    public GePoint3d Leader1Point
    {
      get { return WrappedArcDimension.Leader1Point.ToPoint3d(); }
      set { WrappedArcDimension.Leader1Point = value.ToPoint3d(); }
    }

    /// <summary>
    /// Leader2Point of the dimension
    /// </summary>
    public GePoint3d Leader2Point
    {
      get { return WrappedArcDimension.Leader2Point.ToPoint3d(); }
      set { WrappedArcDimension.Leader2Point = value.ToPoint3d(); }
    }

    /// <summary>
    /// XLine1Point of the dimension
    /// </summary>
    public GePoint3d XLine1Point
    {
      get { return WrappedArcDimension.XLine1Point.ToPoint3d(); }
      set { WrappedArcDimension.XLine1Point = value.ToPoint3d(); }
    }

    /// <summary>
    /// XLine2Point of the dimension
    /// </summary>
    public GePoint3d XLine2Point
    {
      get { return WrappedArcDimension.XLine2Point.ToPoint3d(); }
      set { WrappedArcDimension.XLine2Point = value.ToPoint3d(); }
    }
    #endregion

    #region Private Properties
    /// <summary>
    /// Returns null when the wrapped entity is not an ArcDimension.
    /// </summary>
    private AcadDimension WrappedArcDimension
    {
      get { return WrappedEntity as AcadDimension; }
    }
    #endregion
  }
}
