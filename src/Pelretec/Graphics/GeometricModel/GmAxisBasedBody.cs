/*
 * Adds an axis and a diameter to GmBody as the shared base for the cone, disc, dish and cylinder
 * bodies. Equality checks the axis with IsEqualTo and the diameter exactly before deferring to
 * GmBody, and a transform moves only the axis.
 */
using System;

using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.GeometricModel
{

	public class GmAxisBasedBody : GmBody
	{
		private double m_Pdiameter;
		
		private GeAxis3d m_Paxis;

		public override bool Equals(object obj)
		{
			GmAxisBasedBody aAxisBasedBody = obj as GmAxisBasedBody;
			if (aAxisBasedBody == null)
				return false;
			if (!this.Axis.IsEqualTo(aAxisBasedBody.Axis))
				return false;
			if (Diameter != aAxisBasedBody.Diameter)
				return false;
			return base.Equals(obj);
		}
		
		protected override void TransformBodyBy(GeTransformation3d form)
		{
			m_Paxis.Transform(form);
		}
		
		public GeAxis3d Axis {
			get { return m_Paxis; }
			set { m_Paxis = value; }
		}
		
		/// <summary>
		/// Radius is kept only as Diameter: setting 2.5 stores 5.0 and reading halves it back, so
		/// the two never disagree.
		/// </summary>
		public double Radius {
			set { this.Diameter = value * 2.0; }
			get { return this.Diameter / 2.0; }
		}
		
		public double Diameter {
			set { m_Pdiameter = value; }
			get { return m_Pdiameter; }
		}
	};
}
