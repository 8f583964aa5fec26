/*
 * Builds a parallelogram outline as four line entities whose corners are computed from a
 * coordinate system, two side lengths and an inclination angle. The abstract base stores the
 * lengths and angle, derives the U and V side vectors from the coordinate system's X direction,
 * and passes drawing, transforms, deletion, disposal and block insertion on to the four edges.
 * Each setter stores its value and then calls UpdateRepresentationOnDataChanged. The two
 * subclasses override that method to place the corners, one treating Location as a corner and the
 * other as the centre.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.GraphicsInterface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.CadFacade;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
	/// <summary>
	/// The base override of UpdateRepresentationOnDataChanged is empty, so a concrete subclass must
	/// supply the corner layout or the edges keep their default geometry.
	/// </summary>
	public abstract class Parallelogram : PlanarGraphicObject
	{
		/// <summary>
		/// The side lengths and the angle from U to V are the only shape data kept. Corner points
		/// are always derived from them and from Position.
		/// </summary>
		protected double	 m_ULength;
		protected double	 m_VLength;
		protected double	 m_Inclination;

		/// <summary>
		/// Edges are named by the side vector they run along: EdgeU1 and EdgeU2 are parallel to U,
		/// and EdgeV1 and EdgeV2 are parallel to V.
		/// </summary>
		protected CfLine	 EdgeU1;
		protected CfLine	 EdgeV2;
		protected CfLine	 EdgeU2;
		protected CfLine	 EdgeV1;

		/// <summary>
		/// These two constructors leave the lengths at zero and never rebuild the edges, so a
		/// caller must set the sizes before the edges have any useful geometry.
		/// </summary>
		protected Parallelogram()
			:base()
		{
			EdgeU1	= new CfLine();
			EdgeV2	= new CfLine();
			EdgeU2	= new CfLine();
			EdgeV1	= new CfLine();
		}

		protected Parallelogram(GeGeneralCoordinateSystem3d pos)
			:base(pos)
		{
			EdgeU1	= new CfLine();
			EdgeV2	= new CfLine();
			EdgeU2	= new CfLine();
			EdgeV1	= new CfLine();
		}

		protected Parallelogram(double uLength, double vLength, double inclination)
			:this(GeGeneralCoordinateSystem3d.WCS, uLength, vLength, inclination)
		{}

		/// <summary>
		/// Chaining to this(pos) creates the edges before the fields are set. The virtual call then
		/// reaches the subclass override, which sees the final lengths and angle.
		/// </summary>
		protected Parallelogram(GeGeneralCoordinateSystem3d pos, double uLength, double vLength, double inclination)
			:this(pos)
        {
			m_ULength		= uLength;
			m_VLength		= vLength;
			m_Inclination	= inclination;

			UpdateRepresentationOnDataChanged();
		}

		#region GrObject members
		public override IList<IGrEntity> Items
		{
			get
			{
				// A new list is built on every call, so a caller can add to it without changing
				// this object.
				return new List<IGrEntity>() { EdgeU1, EdgeV2, EdgeU2, EdgeV1 };
			}
		}
		#endregion

		#region Properties

		public GePoint3d Location
		{
			get { return Position.Location;     }
		}

		public GeVector3d Normal
		{
			get { return (GeVector3d)Position.Direction; }
		}

		public GeVector3d U
		{
			get { return Position.XDirection * m_ULength; }
			set
			{
				// V is computed from the current X direction. It has to be read before the X
				// direction changes so the new inclination is measured against the old V.
				GeVector3d oldV = V;
				GeGeneralCoordinateSystem3d ecs = Position;
				ecs.XDirection = value.Direction;
				this.Position = ecs;

				m_ULength = value.Magnitude;
				// The inclination is recomputed as the angle from the new U to the old V, with
				// Normal as the reference axis.
				m_Inclination = value.AngleWithRefTo(oldV, Normal);

				UpdateRepresentationOnDataChanged();
			}
		}

		public GeVector3d V
		{
			get { 
				GeGeneralCoordinateSystem3d ecs = Position;
				GeDirection3d dir = ecs.XDirection;
				// V is the X direction rotated by the inclination about Position.Axis and scaled
				// by the V length. With inclination 0, V is parallel to U.
				return dir.Rotated(Position.Axis, m_Inclination) * m_VLength;
			}
			set
			{
				// The new normal is U × value, so the plane is redefined to contain both U and the
				// new V. If the two vectors are parallel, this cross product is zero.
				GeVector3d dir = this.U.Crossed(value);
				GeGeneralCoordinateSystem3d ecs = Position;
				ecs.Direction = dir.Direction;
				this.Position = ecs;

				m_VLength = value.Magnitude;
				// The angle is taken about the new normal rather than the old one, which keeps it
				// consistent with the plane just assigned.
				m_Inclination = this.U.AngleWithRefTo(value, dir);

				UpdateRepresentationOnDataChanged();
			}

		}

		public double ULength
		{
			get { return m_ULength; }
			set
			{
				m_ULength = value;
				UpdateRepresentationOnDataChanged();
			}
		}

		public double VLength
		{
			get { return m_VLength; }
			set
			{
				m_VLength = value;
				UpdateRepresentationOnDataChanged();
			}
		}

		public double Inclination
		{
			get { return m_Inclination; }
			set
			{
				m_Inclination = value;
				UpdateRepresentationOnDataChanged();
			}
		}
		#endregion

		#region Override inherited method for polymorphism
		public override void Dispose()
		{
			EdgeU1.Dispose();
			EdgeV2.Dispose();
			EdgeU2.Dispose();
            EdgeV1.Dispose();
		}

		public override void Delete()
		{
			EdgeU1.Delete();
			EdgeV2.Delete();
			EdgeU2.Delete();
			EdgeV1.Delete();
		}

		public override void Transform(GeTransformation3d trsf)
		{
			// The edges are transformed directly and not rebuilt, so their geometry follows the
			// same transform as Position.
			base.Transform(trsf);
			EdgeU1.Transform(trsf);
			EdgeV2.Transform(trsf);
			EdgeU2.Transform(trsf);
			EdgeV1.Transform(trsf);
		}

		public override void Draw(IGeometry drawer)
		{
			EdgeU1.Draw(drawer);
			EdgeV2.Draw(drawer);
			EdgeU2.Draw(drawer);
			EdgeV1.Draw(drawer);
		}

		public override void UpdateRepresentationOnDataChanged()
		{
		}

		public override IObjectId AddToBlock(IObjectId blkId)
		{
			CfBlockTableRecord block = new CfBlockTableRecord(blkId);
			block.AddEntities(new CfEntity[] { EdgeU1, EdgeV2, EdgeU2, EdgeV1 });

			// The edges are added to the block record opened from blkId, and the method returns
			// null in every case.
			return null;
		}
		#endregion
    }   //  Parallelogram

	/// <summary>
	/// 原点(角点)平行四边形
	/// </summary>
	public class CornerParallelogram : Parallelogram
	{
		public CornerParallelogram()
			:base()
		{}

		public CornerParallelogram(GeGeneralCoordinateSystem3d pos)
			:base(pos)
		{}

		public CornerParallelogram(double uLength, double vLength, double inclination)
			:this(GeGeneralCoordinateSystem3d.WCS, uLength, vLength, inclination)
		{}

		public CornerParallelogram(GeGeneralCoordinateSystem3d pos, double uLength, double vLength, double inclination)
			:base(pos, uLength, vLength, inclination)
        {}

        #region ICloneable member
		public override object Clone()
		{
			return new CornerParallelogram(this.Position, this.ULength, this.VLength, this.Inclination);
		}
        #endregion

        #region Override inherited method for polymorphism
		public override void UpdateRepresentationOnDataChanged()
		{
			
			// The corner layout is v1 = Location, v2 = v1 + U, v3 = v2 + V and v0 = v1 + V. With U
			// = (4,0,0) and V = (0,3,0) from origin O, the corners are O, O+(4,0,0), O+(4,3,0) and
			// O+(0,3,0).
			GeVector3d dirU = this.U;
			GeVector3d dirV = this.V;

			GePoint3d v1	= this.Location;
			GePoint3d v2	= v1 + dirU;
			GePoint3d v3	= v2 + dirV;
			GePoint3d v0	= v1 + dirV;

			// The edges run in a closed loop v1→v2→v3→v0→v1, each ending where the next one
			// starts.
			EdgeU1.StartPoint	= v1;	EdgeU1.EndPoint = v2;
			EdgeV2.StartPoint	= v2;	EdgeV2.EndPoint = v3;
			EdgeU2.StartPoint	= v3;	EdgeU2.EndPoint = v0;
			EdgeV1.StartPoint	= v0;	EdgeV1.EndPoint = v1;
        }
        #endregion
    }   //  CornerParallelogram

	/// <summary>
	/// 中点平行四边形
	/// </summary>
	public class CentroParallelogram : Parallelogram
	{
		public CentroParallelogram()
			:base()
		{}

		public CentroParallelogram(GeGeneralCoordinateSystem3d pos)
			:base(pos)
		{}

		public CentroParallelogram(double uLength, double vLength, double inclination)
			:this(GeGeneralCoordinateSystem3d.WCS, uLength, vLength, inclination)
		{}

		public CentroParallelogram(GeGeneralCoordinateSystem3d pos, double uLength, double vLength, double inclination)
			:base(pos, uLength, vLength, inclination)
        {}

		#region ICloneable member
		public override object Clone()
		{
			return new CentroParallelogram(this.Position, this.ULength, this.VLength, this.Inclination);
		}
		#endregion

		#region Override inherited method for polymorphism
		public override void UpdateRepresentationOnDataChanged()
		{
			// Half vectors centre the shape on Location. With U = (4,0,0) and V = (0,3,0), the
			// corners are at Location ± (2,0,0) ± (0,1.5,0).
			GeVector3d dirU = U / 2;
			GeVector3d dirV = V / 2;

			GePoint3d v1	= this.Location - dirU - dirV;
			GePoint3d v2	= this.Location + dirU - dirV;
			GePoint3d v3	= this.Location + dirU + dirV;
			GePoint3d v0	= this.Location - dirU + dirV;

            EdgeU1.StartPoint = v1;
            EdgeU1.EndPoint = v2;
            EdgeV2.StartPoint = v2;
            EdgeV2.EndPoint = v3;
            EdgeU2.StartPoint = v3;
            EdgeU2.EndPoint = v0;
            EdgeV1.StartPoint = v0;
            EdgeV1.EndPoint = v1;
        }
		#endregion
    }   //  CentroParallelogram
}
