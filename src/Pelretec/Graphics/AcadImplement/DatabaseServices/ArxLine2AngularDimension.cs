using System;

using Autodesk.AutoCAD.DatabaseServices;

using Pelretec.Graphics.AcadImplement;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.Interface.DatabaseServices;

using AcadDimension = Autodesk.AutoCAD.DatabaseServices.LineAngularDimension2;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
  /// Used to create dimension objects able to measure angles
  /// formed by lines.
  /// </summary>
  /// <remarks>
  /// A dimension can be of several types, such as aligned, angular, etc. Various
  /// subclasses of the Dimension class handle these types.
  /// </remarks>
  [CLSCompliant(false)]
  public class ArxLine2AngularDimension : ArxDimension, ILine2AngularDimension
	{
		#region Constructors

    /// <summary>
    /// This constructor wraps an existing CAD entity without copying it. Changes made through this
    /// wrapper act on that entity.
    /// </summary>
    protected internal ArxLine2AngularDimension (AcadDimension wrappee) : base (wrappee)
    {
    }

		/// <summary>
    /// Initializes a new instance of the <see cref="ArxLine2AngularDimension"/> class
    /// </summary>
    public ArxLine2AngularDimension()
			: this(new AcadDimension())
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="ArxLine2AngularDimension"/> class
		/// </summary>
		/// <param name="line1Start"> First ray start of the dimensioned angle </param>
		/// <param name="line1End"> First ray end of the dimensioned angle </param>
		/// <param name="line2Start"> Second ray start of the dimensioned angle </param>
		/// <param name="line2End"> Second ray end of the dimensioned angle </param>
		/// <param name="arcPoint"> Arc location </param>
		/// <param name="dimensionText"> Dimension text </param>
		/// <param name="dimensionStyle"> Dimension style id </param>
		public ArxLine2AngularDimension (GePoint3d line1Start, GePoint3d line1End, 
		                                  GePoint3d line2Start, GePoint3d line2End, 
		                                  GePoint3d arcPoint,
		                                  string dimensionText,
		                                  ArxObjectId dimensionStyle)
			: this(new AcadDimension(line1Start.ToPoint3d(), line1End.ToPoint3d(), 
			                         line2Start.ToPoint3d(), line2End.ToPoint3d(), 
			                         arcPoint.ToPoint3d(), dimensionText, dimensionStyle))
		{
		}

		#endregion Constructors

	
		#region IDBObject Members

		/// <summary>
    /// Creates and returns a clone of this entity. 
    /// </summary>
    public override object Clone()
    {
    	// Clone relies on CloneAcadObject returning a LineAngularDimension2. Any other type
    	// becomes null through the "as" cast.
    	return new ArxLine2AngularDimension(CloneAcadObject() as AcadDimension);
    }

    #endregion IDBObject Members

    #region ILine2AngularDimension Members

    /// <summary>
    /// ArcPoint of the dimension.
    /// This point specifies the location of the dimension arc
    /// </summary>
    public GePoint3d ArcPoint
    {
      // The properties read and write the wrapped entity on every call, after converting Ge points
      // to CAD points. The wrapper holds no copies.
      get { return WrappedLine2AngularDimension.ArcPoint.ToPoint3d(); }
      set { WrappedLine2AngularDimension.ArcPoint = value.ToPoint3d(); }
    }

    /// <summary>
    /// XLine1End of the dimension
    /// </summary>
    public GePoint3d XLine1End
    {
      get { return WrappedLine2AngularDimension.XLine1End.ToPoint3d(); }
      set { WrappedLine2AngularDimension.XLine1End = value.ToPoint3d(); }
    }

    /// <summary>
    /// XLine1Start of the dimension
    /// </summary>
    public GePoint3d XLine1Start
    {
      get { return WrappedLine2AngularDimension.XLine1Start.ToPoint3d(); }
      set { WrappedLine2AngularDimension.XLine1Start = value.ToPoint3d(); }
    }

    /// <summary>
    /// XLine2End of the dimension
    /// </summary>
    public GePoint3d XLine2End
    {
      get { return WrappedLine2AngularDimension.XLine2End.ToPoint3d(); }
      set { WrappedLine2AngularDimension.XLine2End = value.ToPoint3d(); }
    }

    /// <summary>
    /// XLine2Start of the dimension
    /// </summary>
    public GePoint3d XLine2Start
    {
      get { return WrappedLine2AngularDimension.XLine2Start.ToPoint3d(); }
      set { WrappedLine2AngularDimension.XLine2Start = value.ToPoint3d(); }
    }
    #endregion

    #region Private Properties
    /// <summary>
    /// If WrappedEntity is of another type, the "as" cast yields null, and every
    /// ILine2AngularDimension member then throws.
    /// </summary>
    private AcadDimension WrappedLine2AngularDimension
    {
      get { return WrappedEntity as AcadDimension; }
    }
    #endregion
  
	}
}
