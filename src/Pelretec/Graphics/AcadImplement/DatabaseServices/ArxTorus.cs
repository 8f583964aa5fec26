/*
 * Base for the circular and rectangular torus wrappers, adding start and end angles to the
 * rotation-based solid; the constructors are protected, so only subclasses create it.
 */
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using IRX = Pelretec.Graphics.Interface.Runtime;
using Acad = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;
using GIA = Pelretec.Graphics.AcadImplement;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	public class ArxTorus : ArxRotationBasedPrimitiveSolid
	{
		#region Member
		private double m_StartAngle;
		private double m_EndAngle;
		#endregion Member

		#region Constructors/destructors

		protected ArxTorus()
			: base()
		{
		}

		protected ArxTorus(Acad.Solid3d wrappee) : base(wrappee)
		{
		}
		#endregion Constructors/destructors

		#region Properties

		/// <summary>
		/// The subclasses revolve through EndAngle - StartAngle, so the sweep in radians is the
		/// difference between the two; e.g. 0 and π give a half torus.
		/// </summary>
		public double StartAngle 
		{ 
			get { return m_StartAngle; } 
			set { m_StartAngle = value; }
		}

		public double EndAngle
		{
			get { return m_EndAngle; } 
			set { m_EndAngle = value; }
		}

		#endregion Properties
	}
}
