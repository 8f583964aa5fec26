/*
 * Wraps a sphere solid defined by a center and a radius. UpdateRepresentationOnDataChanged creates
 * the sphere at the origin and translates it to the center, and setting Center moves the existing
 * solid by the difference before storing the new point.
 */
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.DatabaseServices;

using Pelretec.Graphics.AcadImplement;
using Pelretec.Graphics.GeometricProcessor;
using Acad = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;


namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	public class ArxSphere : ArxPrimitiveSolid, IDBSphere
	{
		public ArxSphere(Acad.Solid3d newlyCreatedEntity) : base(newlyCreatedEntity)
		{
		}

		public ArxSphere()
		{
		}

		/// <summary>
		/// This constructor stores the values only; no solid is built until
		/// UpdateRepresentationOnDataChanged runs.
		/// </summary>
		public ArxSphere(GePoint3d pos, double radius)
		{
			m_Center = pos;
			m_Radius = radius;
		}

		public override object Clone()
		{
			ArxSphere clone = new ArxSphere(CloneAcadObject() as Acad.Solid3d);
			clone.m_Center = m_Center;
			clone.m_Radius = m_Radius;
			return clone;
		}

		public override GeGeneralCoordinateSystem3d Position
		{
			get
			{
				return new GeGeneralCoordinateSystem3d (Center);
			}
			// Only the location of the given system is used; its axes are dropped.
			set
			{
				Center = value.Location;
			}
		}
		
		public GePoint3d Center
		{
			set
			{
				this.Transform(GeTransformation3d.Translation(m_Center, value));
				m_Center = value;
			}
			get
			{
				return m_Center;
			}
		}
        
		public double    Radius   
		{
			set
			{
				m_Radius = value;
			}
			get
			{
				return m_Radius;
			}
		}


		public override void UpdateRepresentationOnDataChanged()
		{
			CreateSphere(m_Radius);
			Transform(GeTransformation3d.Translation(GePoint3d.Origin, m_Center));
		}

		public double m_Radius;
		public GePoint3d	   m_Center = GePoint3d.Origin;
	}
}
