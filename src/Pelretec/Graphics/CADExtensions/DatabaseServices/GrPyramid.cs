using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.CadFacade;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
	/// <summary>
	///  Graphics structure of Pyramid
	/// </summary>
	public class GrPyramid : GrPrimitiveSolid3d
	{
		/// <summary>
		///  Constructor : Constructs a new object, using defaults for its geometric definition and shape
		/// </summary>
		public GrPyramid ()
			: this (new GmPyramid ())
		{}

		/// <summary>
		///  Constructor : Constructs a new object, with specified geometric definition, using default shape
		/// </summary>
		/// <param name="geomDef"> Geometric data
		/// </param>
		public GrPyramid (GmPyramid geomDef)
			: this (geomDef, new CfPyramid ())
		{}

		/// <summary>
		///  Constructor : Constructs a new object, with specified geometric definition and shape
		/// </summary>
		/// <param name="geomDef"> Geometric data</param>
		/// <param name="shape"> Default shape of the object
		/// </param>
		public GrPyramid (GmPyramid geomDef, CfPyramid shape)
			: base (geomDef, shape)
		{}

		/// <summary>
		///  Makes a complete copy of this object
		/// </summary>
		/// <returns> Cloned object</returns>
		public override object Clone ()
		{
			// The geometry and the shape are cloned separately and cast back, so the copy is built
			// from its own cloned parts.
			return new GrPyramid ((GmPyramid) GeomPyramid.Clone (), (CfPyramid) PyramidShape.Clone ());
		}

		/// <summary>
		///  Updates the geometric definition of underlying database object
		/// </summary>
		public override void UpdateRepresentationOnDataChanged ()
		{
			// The shape is brought into step with every geometric value before the base update
			// runs.
			PyramidShape.BottomX = BottomLengthAlongXAxis;
			PyramidShape.BottomY = BottomLengthAlongYAxis;
			PyramidShape.TopX = TopLengthAlongXAxis;
			PyramidShape.TopY = TopLengthAlongYAxis;
			PyramidShape.OffsetX = CenterOffsetAlongXAxis;
			PyramidShape.OffsetY = CenterOffsetAlongYAxis;
			PyramidShape.Height = Height;
			
			base.UpdateRepresentationOnDataChanged ();
		}

		#region Properties

		/// <summary>
		/// Gets or sets the position for this pyramid.
		/// </summary>
		/// <value>The value of the position for this pyramid.</value>
		public override GeGeneralCoordinateSystem3d Position
		{
			get
			{
				// The full axis set is used only when the Z direction is parallel to neither X nor
				// Y; otherwise a system with X crossed with Y as its axis and X as its first
				// direction is built instead.
				if (!ZAxis.Direction.IsParallelTo (XDirection) && !ZAxis.Direction.IsParallelTo (YDirection))
					return new GeGeneralCoordinateSystem3d (ZAxis.Location, XDirection, YDirection, ZAxis.Direction);
				return new GeGeneralCoordinateSystem3d (ZAxis.Location, XDirection.Crossed (YDirection), XDirection);
			}
			set
			{
				// Axis, X and Y are stored as given. The getter may return a different system if Z
				// is parallel to X or Y.
				ZAxis = value.Axis;
				XDirection = value.XDirection;
				YDirection = value.YDirection;
			}
		}

		protected override GeTransformation3d TransformationWrtPosition
		{
			get
			{
				// The shape is placed by shifting along local Z by the bottom elevation. For
				// example, a bottom elevation of 2 starts the drawn pyramid 2 units up the axis
				// from Position.
				return GeTransformation3d.Translation (GeDirection3d.DZ*BottomElevation);
			}
		}

		/// <summary>
		///  Gets the height of pyramid in axial direction
		/// </summary>
		/// <value> height value of pyramid</value>
		public double Height
		{
			get
			{
				// This is derived, not stored. For example, a bottom of 2 and a top of 5 give a
				// height of 3. A top below the bottom gives a negative height.
				return TopElevation - BottomElevation;
			}
		}

		/// <summary>
		///  Gets or sets the Primitive Directional vector
		/// </summary>
		/// <value> Primitive Directional vector value
		/// </value>
		public GeDirection3d XDirection
		{
			get
			{
				return GeomPyramid.XAxis;
			}
			set
			{
				GeomPyramid.XAxis = value;
			}
		}

		/// <summary>
		///  Gets or sets the end Directional vector
		/// </summary>
		/// <value> non axial Directional vector
		/// </value>
		public GeDirection3d YDirection
		{
			get
			{
				return GeomPyramid.YAxis;
			}
			set
			{
				GeomPyramid.YAxis = value;
			}
		}

		/// <summary>
		/// Gets or sets an  Axis3d value that defines the coordinate of Pyramid
		/// </summary>
		public GeAxis3d ZAxis
		{
			get
			{
				return GeomPyramid.ZAxis;
			}
			set
			{
				GeomPyramid.ZAxis = value;
			}
		}

		/// <summary>
		///  Gets or sets the bottom elevation of the pyramid
		/// </summary>
		/// <value> bottom elevation value
		/// </value>
		public double BottomElevation
		{
			get
			{
				return GeomPyramid.DistanceToBottom;
			}
			set
			{
				GeomPyramid.DistanceToBottom = value;
				// The shape's height depends on both elevations, so it is recomputed after either
				// one changes.
				PyramidShape.Height = Height;
			}
		}

		/// <summary>
		///  Gets or sets the top elevation of the pyramid
		/// </summary>
		/// <value> top elevation value
		/// </value>
		public double TopElevation
		{
			get
			{
				return GeomPyramid.DistanceToTop;
			}
			set
			{
				GeomPyramid.DistanceToTop = value;
				PyramidShape.Height = Height;
			}
		}

		/// <summary>
		///  Gets or sets Primitive bottom length of X
		/// </summary>
		/// <value> Primitive bottom length of X value
		/// </value>
		public double BottomLengthAlongXAxis
		{
			get
			{
				return GeomPyramid.BottomX;
			}
			set
			{
				// Each size and offset setter writes both the geometry and the shape so the two
				// never drift apart.
				GeomPyramid.BottomX = value;
				PyramidShape.BottomX = value;
			}
		}

		/// <summary>
		///  Gets or sets Primitive bottom length of Y
		/// </summary>
		/// <value> Primitive bottom length of Y value
		/// </value>
		public double BottomLengthAlongYAxis
		{
			get
			{
				return GeomPyramid.BottomY;
			}
			set
			{
				GeomPyramid.BottomY = value;
				PyramidShape.BottomY = value;
			}
		}

		/// <summary>
		///  Gets or sets Primitive top length of X
		/// </summary>
		/// <value> Primitive top length of X vector
		/// </value>
		public double TopLengthAlongXAxis
		{
			get
			{
				return GeomPyramid.TopX;
			}
			set
			{
				GeomPyramid.TopX = value;
				PyramidShape.TopX = value;
			}
		}

		/// <summary>
		///  Gets or sets Primitive top length of Y
		/// </summary>
		/// <value> Primitive top length of Y vector
		/// </value>
		public double TopLengthAlongYAxis
		{
			get
			{
				return GeomPyramid.TopY;
			}
			set
			{
				GeomPyramid.TopY = value;
				PyramidShape.TopY = value;
			}
		}

		/// <summary>
		///  Gets or sets length of X off set
		/// </summary>
		/// <value> length of X value
		/// </value>
		public double CenterOffsetAlongXAxis
		{
			get
			{
				return GeomPyramid.XOffset;
			}
			set
			{
				GeomPyramid.XOffset = value;
				PyramidShape.OffsetX = value;
			}
		}

		/// <summary>
		///  Gets or sets length of Y off set
		/// </summary>
		/// <value> length of Y value
		/// </value>
		public double CenterOffsetAlongYAxis
		{
			get
			{
				return GeomPyramid.YOffset;
			}

			set
			{
				GeomPyramid.YOffset = value;
				PyramidShape.OffsetY = value;
			}
		}

		#endregion Additional Statements

		#region Support

		private GmPyramid GeomPyramid
		{
			get
			{
				// The "as" cast yields null if the base holds another type, and callers then throw
				// on member access.
				return GeomDefinition as GmPyramid;
			}
		}

		private IDBPyramid PyramidShape
		{
			get
			{
				return WrappedEntity as IDBPyramid;
			}
		}

		#endregion
	}
}
