/*
 * Holds a solid body as a BrepData string plus a placement frame of Y and Z directions and a
 * position, which default to DY, DZ and the origin. Transforming the body moves only this frame.
 */
namespace Pelretec.Graphics.GeometricModel
{
	using System;

	using Pelretec.Graphics.GeometricProcessor;

	public sealed class GmBrepSolid : GmBody
	{	private string m_strBrepData;
		private GeDirection3d m_vDirY = GeDirection3d.DY;
		private GeDirection3d m_vDirZ = GeDirection3d.DZ;
		private GePoint3d m_ptPos = GePoint3d.Origin;

		public GmBrepSolid()
		{}

		/// <summary>
		/// A null or non-GmBrepSolid argument returns false; otherwise the frame and data string
		/// must all match before GmBody.Equals decides.
		/// </summary>
		public override bool Equals(object obj)
		{	GmBrepSolid other = obj as GmBrepSolid;
			if (other == null)
				return false;
			if (m_vDirY != other.m_vDirY)
				return false;
			if (m_vDirZ != other.m_vDirZ)
				return false;
			if (m_ptPos != other.m_ptPos)
				return false;
			if (m_strBrepData != other.m_strBrepData)
				return false;
			return base.Equals(obj);
		} // method

		#region Properties

		public GeDirection3d DirY
		{	get { return m_vDirY; }
			set { m_vDirY = value; }
		} // property

		public GeDirection3d DirZ
		{	get { return m_vDirZ; }
			set { m_vDirZ = value; }
		} // property

		public GePoint3d Pos
		{	get { return m_ptPos; }
			set { m_ptPos = value; }
		} // property

		public string BrepData
		{	get { return m_strBrepData; }
			set { m_strBrepData = value; }
		} // property

		#endregion

		/// <summary>
		/// BrepData is left unchanged here; only the two directions and the position are
		/// transformed.
		/// </summary>
		protected override void TransformBodyBy(GeTransformation3d form)
		{	m_vDirY = m_vDirY.Transformed(form);
			m_vDirZ = m_vDirZ.Transformed(form);
			m_ptPos = m_ptPos.Transformed(form);
		} // method
	} // class
}
