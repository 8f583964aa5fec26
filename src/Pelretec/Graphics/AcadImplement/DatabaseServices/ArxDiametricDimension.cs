using System;

using Autodesk.AutoCAD.DatabaseServices;

using Pelretec.Graphics.AcadImplement;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.Interface.DatabaseServices;

using AcadDimension = Autodesk.AutoCAD.DatabaseServices.DiametricDimension;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
  /// Used to create diameters of a circle or arc dimensions
  /// </summary>
  /// <remarks>
  /// A dimension can be of several types, such as aligned, angular, etc. Various
  /// subclasses of the Dimension class handle these types.
  /// </remarks>
  [CLSCompliant(false)]
	public class ArxDiametricDimension : 
		ArxDimension, IDiametricDimension
	{
		#region Constructors

    /// <summary>
    /// This constructor wraps an existing DiametricDimension as it stands, with no copy made.
    /// </summary>
    protected internal ArxDiametricDimension (AcadDimension wrappee) : base (wrappee)
    {
    }

    ///<summary>
    /// Initializes a new instance of the <see cref="ArxDiametricDimension"/> class
    ///</summary>
    public ArxDiametricDimension ()
      : this (new AcadDimension ())
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ArxDiametricDimension"/> class
    /// </summary>
    /// <param name="chordPoint"> Chord point </param>
    /// <param name="farChordPoint"> Far chord point </param>
    /// <param name="leaderLength"> Leader length </param>
    /// <param name="dimensionText"> Dimension text </param>
    /// <param name="dimensionStyle"> Dimension style id </param>
    public ArxDiametricDimension (GePoint3d chordPoint, GePoint3d farChordPoint, 
                                  double leaderLength, string dimensionText, 
		                              ArxObjectId dimensionStyle)
			: this(new AcadDimension(chordPoint.ToPoint3d(), farChordPoint.ToPoint3d(), 
			                              leaderLength, dimensionText, dimensionStyle))
		{
		}

		#endregion Constructors

		/// <summary>
    /// Creates and returns a clone of this entity. 
    /// </summary>
    public override object Clone()
    {
    	// A clone whose type is not DiametricDimension becomes null through the "as" cast.
    	return new ArxDiametricDimension(CloneAcadObject() as AcadDimension);
    }

    #region IDiametricDimension Members

    /// <summary>
    /// ChordPoint of the dimension.
    /// The point of the arc or cicle in which the dimension has to create the diameter
    /// </summary>
    public GePoint3d ChordPoint
    {
      // Chord points are converted between Ge and CAD point types on every get and set. The entity
      // itself is the only storage.
      get { return WrappedDiametricDimension.ChordPoint.ToPoint3d(); }
      set { WrappedDiametricDimension.ChordPoint = value.ToPoint3d(); }
    }

    /// <summary>
    /// FarChordPoint of the dimension.
    /// The far chord point of the arc or cicle in which the dimension has to create the diameter
    /// </summary>
    public GePoint3d FarChordPoint
    {
      get { return WrappedDiametricDimension.FarChordPoint.ToPoint3d(); }
      set { WrappedDiametricDimension.FarChordPoint = value.ToPoint3d(); }
    }

    /// <summary>
    /// Leader length for the dimension line. This property defines the length of
    /// the circle or arcs diameter to be created.
    /// </summary>
    public double LeaderLength
    {
      // The leader length is passed through with no sign or range check.
      get { return WrappedDiametricDimension.LeaderLength; }
      set { WrappedDiametricDimension.LeaderLength = value; }
    }
    #endregion

    #region Private Properties
    /// <summary>
    /// Returns null if the wrapped entity is not a DiametricDimension.
    /// </summary>
    private AcadDimension WrappedDiametricDimension
    {
      get { return WrappedEntity as AcadDimension; }
    }
    #endregion
  }
}
