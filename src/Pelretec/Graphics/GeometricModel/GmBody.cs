/*
 * Base for geometric bodies that carry child bodies and two flags, NAppFlag starting at 2 and
 * NoDimsFlag. Equality compares both flags and then the children in list order. TransformBy
 * changes the body's own geometry through the abstract TransformBodyBy, then passes the same
 * transform to each child.
 */
using System;

using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.GeometricProcessor;


namespace Pelretec.Graphics.GeometricModel
{
	public abstract class GmBody : GmPrimitive
	{
		private int m_iNAppFlag = 2;
		
		private bool m_bNoDimsFlag;
		
		private System.Collections.Generic.IList<GmBody> m_children = new System.Collections.Generic.List<GmBody>();

		protected GmBody()
		{
		}

		/// <summary>
		/// Returns false for anything that is not a GmBody; children are compared pairwise by their
		/// own Equals, so [a, b] and [b, a] differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			GmBody aBody = obj as GmBody;
			if (aBody == null)
				return false;
			if (m_iNAppFlag != aBody.m_iNAppFlag)
				return false;
			if (m_bNoDimsFlag != aBody.m_bNoDimsFlag)
				return false;
			int iLen = Children.Count;
			if (iLen != aBody.Children.Count)
				return false;
			for (int i = 0; i < iLen; i++) {
				if (!m_children[i].Equals(aBody.m_children[i]))
					return false;
			}
			return true;
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public int NAppFlag {
			get { return m_iNAppFlag; }
			set { m_iNAppFlag = value; }
		}
		
		public bool NoDimsFlag {
			get { return m_bNoDimsFlag; }
			set { m_bNoDimsFlag = value; }
		}
		
		public bool HasChildren {
			get { return m_children.Count > 0; }
		}

		/// <summary>
		/// The setter keeps the given list reference, so later edits through the caller's list show
		/// up here.
		/// </summary>
		public System.Collections.Generic.IList<GmBody> Children {
			get { return m_children; }
			set { m_children = value; }
		}
		
		public override void TransformBy(GeTransformation3d form)
		{ 
			TransformBodyBy(form);
			if (m_children.Count > 0) {
				foreach (GmEntity aChild in m_children)
					aChild.TransformBy(form);
			}
		}
		
		protected abstract void TransformBodyBy(GeTransformation3d form);
	};
}
