/*
 * Setting the lengths or Position only stores values, and the solid is not rebuilt then.
 * UpdateRepresentationOnDataChanged is what reshapes it: the base-class CreateBox builds the box
 * from the three lengths, and then TransformWrtEcs runs. Clone carries both the solid and the
 * stored values across.
 */
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using IRX = Pelretec.Graphics.Interface.Runtime;
using Acad = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;
using GIA = Pelretec.Graphics.AcadImplement;
using Pelretec.Graphics.AcadImplement.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
	/// Axis-aligned box sized by XLength, YLength and ZLength, then moved into Position.
	/// </summary>
	public class ArxBox : ArxPrimitiveSolid, IDBBox
	{
		#region Member
		/// <summary>
		/// Starts as WCS, so a box whose Position is never set keeps the world system.
		/// </summary>
		GeGeneralCoordinateSystem3d m_Position = GeGeneralCoordinateSystem3d.WCS;

		/// <summary>
		/// All three lengths start at zero until set.
		/// </summary>
		double m_XLength;
		double m_YLength;
		double m_ZLength;

		#endregion Member

		#region Construction/Destruction
		public ArxBox()
		{
		}

		public ArxBox(Acad.Solid3d acadSolid3d): base(acadSolid3d)
		{
		}

		#endregion Construction/Destruction

		public override object Clone()
		{
			// The wrapping constructor leaves every field at its initial value, so each one is
			// copied explicitly afterwards.
			ArxBox clone = new ArxBox(CloneAcadObject() as Acad.Solid3d);
			clone.m_Position = m_Position;
			clone.m_XLength = m_XLength;
			clone.m_YLength = m_YLength;
			clone.m_ZLength = m_ZLength;
			return clone;
		}

		#region Overrides
		/// <summary>
		/// Order matters: the box is built in local coordinates first, then transformed to the
		/// coordinate system.
		/// </summary>
		public override void UpdateRepresentationOnDataChanged()
		{
			this.CreateBox(XLength, YLength, ZLength);
			this.TransformWrtEcs();
		}
        
		#endregion

		public override GeGeneralCoordinateSystem3d Position
		{
			get { return m_Position; }
			set { m_Position = value; }
		}

		public double XLength
		{
			// Call UpdateRepresentationOnDataChanged after changing any length to see it in the
			// solid.
			set
			{
				m_XLength = value;
			}
			get
			{
				return m_XLength;
			}
		}

		public double YLength
		{
			set
			{
				m_YLength = value;
			}
			get
			{
				return m_YLength;
			}
		}

		public double ZLength
		{
			set
			{
				m_ZLength = value;
			}
			get
			{
				return m_ZLength;
			}
		}
	}
}
