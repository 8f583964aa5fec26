/*
 * Builds a solid between a bottom rectangle centered on the origin at z 0 and a top rectangle at z
 * Height whose center is shifted by OffsetX and OffsetY. It does this by creating a bounding box
 * and then slicing it with the four side planes. UpdateRepresentationOnDataChanged rebuilds from
 * the stored properties and then applies TransformWrtEcs, while CreateGeneralPyramid stores its
 * arguments and builds without that transform. The private builder accepts some invalid side
 * lengths as long as the remaining ones still span a solid, so the shape can narrow to an edge or
 * a point.
 */
using System;

using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

using Acad = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;


namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	public class ArxPyramid : ArxPrimitiveSolid, IDBPyramid
	{
		#region Member
		GeGeneralCoordinateSystem3d m_Position = GeGeneralCoordinateSystem3d.WCS;

		private double m_Height;
		private double	m_BottomLengthAlongXAxis;
		private double	m_BottomLengthAlongYAxis;
		private double	m_TopLengthAlongXAxis;
		private double	m_TopLengthAlongYAxis;
		private double	m_CenterOffsetAlongXAxis;
		private double	m_CenterOffsetAlongYAxis;
		#endregion Member

		#region Construction/Destruction
		public ArxPyramid()
		{
		}

		public ArxPyramid(Acad.Solid3d wrappee) : base(wrappee)
		{
		}

		#endregion Construction/Destruction
       
		public override object Clone()
		{
			ArxPyramid clone = new ArxPyramid(CloneAcadObject() as Acad.Solid3d);
			clone.m_Position = m_Position;
			clone.m_Height = m_Height;
			clone.m_BottomLengthAlongXAxis = m_BottomLengthAlongXAxis;
			clone.m_BottomLengthAlongYAxis = m_BottomLengthAlongYAxis;
			clone.m_TopLengthAlongXAxis = m_TopLengthAlongXAxis;
			clone.m_TopLengthAlongYAxis = m_TopLengthAlongYAxis;
			clone.m_CenterOffsetAlongXAxis = m_CenterOffsetAlongXAxis;
			clone.m_CenterOffsetAlongYAxis = m_CenterOffsetAlongYAxis;
			return clone;
		}

		#region Overrides
		public override void UpdateRepresentationOnDataChanged()
		{
			CreateGeneralPyramidDirectly(Height, BottomX, BottomY, TopX, TopY, OffsetX, OffsetY);
			TransformWrtEcs();
		}
		#endregion
        
		/// <summary>
		/// topLengthAlongX can not equal zero
		/// </summary>
		public void CreateGeneralPyramid(double height, double bottomLengthAlongX, double bottomLengthAlongY, double topLengthAlongX, double topLengthAlongY, double centerOffsetAlongX, double centerOffsetAlongY)
		{
			// All five lengths must be valid here, so when any one fails nothing is stored and
			// nothing is built; the offsets are not checked.
			if (!ModelingLimit.IsValidLength(height) || 
				!ModelingLimit.IsValidLength(bottomLengthAlongX) ||
				!ModelingLimit.IsValidLength(bottomLengthAlongY) ||
				!ModelingLimit.IsValidLength(topLengthAlongX) ||
				!ModelingLimit.IsValidLength(topLengthAlongY))
			{
				return;
			}

			Height   = height;
			BottomX  = bottomLengthAlongX;
			BottomY  = bottomLengthAlongY;
			TopX     = topLengthAlongX;
			TopY     = topLengthAlongY;
			OffsetX  = centerOffsetAlongX;
			OffsetY  = centerOffsetAlongY;

			CreateGeneralPyramidDirectly(height, bottomLengthAlongX, bottomLengthAlongY, 
				topLengthAlongX, topLengthAlongY, centerOffsetAlongX, centerOffsetAlongY);
		}

		private void CreateGeneralPyramidDirectly(double height, double bottomLengthAlongXAxis, double bottomLengthAlongYAxis, double topLengthAlongXAxis, double topLengthAlongYAxis, double centerOffsetAlongXAxis, double centerOffsetAlongYAxis)
		{
			// Only the height is required in every case. If BottomX is invalid and BottomY is also
			// invalid, both top lengths must be valid; if BottomX is invalid but BottomY is valid,
			// TopX must be valid. If BottomX is valid, at least one of BottomY and TopY must be
			// valid. E.g. if zero is an invalid length, a bottom of 4 by 0 with a top of 0 by 2
			// passes, giving a solid between two crossed edges.
			if (!ModelingLimit.IsValidLength(height))
			{
				return;
			}

			if (!ModelingLimit.IsValidLength(bottomLengthAlongXAxis))
			{
				if (!ModelingLimit.IsValidLength(bottomLengthAlongYAxis))
				{
					if (!ModelingLimit.IsValidLength(topLengthAlongXAxis) || !ModelingLimit.IsValidLength(topLengthAlongYAxis)) return;
				}
				else
				{
					if (!ModelingLimit.IsValidLength(topLengthAlongXAxis)) return;
				}
			}
			else if (!ModelingLimit.IsValidLength(bottomLengthAlongYAxis) && !ModelingLimit.IsValidLength(topLengthAlongYAxis)) return;
	
			try
			{
				// create a box first
				double max = Math.Max(bottomLengthAlongXAxis, topLengthAlongXAxis); 
				// max ends at least as large as each half-extent the rectangles need, taking
				// either the larger full length or the mean length plus the offset, and the box is
				// twice that. E.g. bottom 4, top 2 and offset 1 give max 4 and a box width of 8.
				max = Math.Max(max, (bottomLengthAlongXAxis + topLengthAlongXAxis)/2 + Math.Abs(centerOffsetAlongXAxis));
				double maxy = Math.Max(bottomLengthAlongYAxis, topLengthAlongYAxis);
				maxy = Math.Max(maxy, (bottomLengthAlongYAxis + topLengthAlongYAxis)/2 + Math.Abs(centerOffsetAlongYAxis));
				
				// The box is centered at half height, so it spans z 0 to Height, the same range as
				// the two rectangles.
				CreateBox(new GeGeneralCoordinateSystem3d(GePoint3d.Origin + height/2 * GeDirection3d.DZ), 2*max, 2*maxy, height);


				GeVector3d vecSide = GeVector3d.XAxis * (bottomLengthAlongXAxis/2);
				GeVector3d vecLong = GeVector3d.YAxis * (bottomLengthAlongYAxis/2);

				GePoint3d p1 = GePoint3d.Origin + vecSide + vecLong;
				GePoint3d p2 = GePoint3d.Origin - vecSide + vecLong;
				GePoint3d p3 = GePoint3d.Origin - vecSide - vecLong;
				GePoint3d p4 = GePoint3d.Origin + vecSide - vecLong;

				GePoint3d topCenter=GePoint3d.Origin+new GeVector3d(centerOffsetAlongXAxis,centerOffsetAlongYAxis,height);
				vecSide = GeVector3d.XAxis * (topLengthAlongXAxis/2);
				vecLong = GeVector3d.YAxis * (topLengthAlongYAxis/2);

				GePoint3d t1 = topCenter + vecSide + vecLong;
				GePoint3d t2 = topCenter - vecSide + vecLong;
				GePoint3d t3 = topCenter - vecSide - vecLong;
				GePoint3d t4 = topCenter + vecSide - vecLong;

				// Each plane passes through a bottom corner and is spanned by the two diagonals of
				// one side face. The diagonals stay non-parallel even when one edge of that face
				// shrinks to a point, and each slice acts on the result of the one before.
				GePlane pl = new GePlane();
				pl.Set(p2, t1 - p2, t2 - p1);
				SliceDirectly(pl);
				pl.Set(p3, t2 - p3, t3 - p2);
				SliceDirectly(pl);
				pl.Set(p4, t3 - p4, t4 - p3);
				SliceDirectly(pl);
				pl.Set(p1, t4 - p1, t1 - p4);
				SliceDirectly(pl);		
				
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		public override GeGeneralCoordinateSystem3d Position
		{
			get { return m_Position; }
			set { m_Position = value; }
		}

		public double Height
		{
			set
			{
				m_Height = value;
			}
			get
			{
				return m_Height;
			}
		}

		public double BottomX
		{
			set
			{
				m_BottomLengthAlongXAxis = value;
			}
			get
			{
				return m_BottomLengthAlongXAxis;
			}
		}
		public double BottomY
		{
			set
			{
				m_BottomLengthAlongYAxis = value;
			}
			get
			{
				return m_BottomLengthAlongYAxis;
			}
		}
		public double TopX
		{
			set
			{
				m_TopLengthAlongXAxis = value;
			}
			get
			{
				return m_TopLengthAlongXAxis;
			}
		}
		public double TopY
		{
			set
			{
				m_TopLengthAlongYAxis = value;
			}
			get
			{
				return m_TopLengthAlongYAxis;
			}
		}
		public double OffsetX
		{
			set
			{
				m_CenterOffsetAlongXAxis = value;
			}
			get
			{
				return m_CenterOffsetAlongXAxis;
			}
		}
		public double OffsetY
		{
			set
			{
				m_CenterOffsetAlongYAxis = value;
			}
			get
			{
				return m_CenterOffsetAlongYAxis;
			}
		}
	}
}
