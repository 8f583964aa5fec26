/*
 * Settings for a transform prompt: a size, an editor method, a coordinate system, whether
 * arbitrary input is allowed, and an optional projection direction.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.EditorInput
{
	public class PromptTransformOptions : PromptOptions
	{
		public PromptTransformOptions(string strMessage) : base(strMessage)
		{
		}
		/// <summary>
		/// Starts at 1000 and has no range check, so any int, including zero or a negative number,
		/// is stored as given.
		/// </summary>
		private int m_nSize = 1000;
		public int Size
		{
			get
			{
				return m_nSize;
			}
			set
			{
				m_nSize = value;
			}
		}
		private EditorMethod m_EditorMethod;
		public EditorMethod EditorMethod
		{
			get
			{
				return m_EditorMethod;
			}
			set
			{
				m_EditorMethod = value;
			}
		}
		private GeCoordinateSystem3d m_CoordinateSystem = GeCoordinateSystem3d.XOY;
		public GeCoordinateSystem3d CoordinateSystem
		{
			get
			{
				return m_CoordinateSystem;
			}
			set
			{
				m_CoordinateSystem = value;
			}
		}

		private bool m_bAllowArbitraryInput;
		public bool AllowArbitraryInput
		{
			get
			{
				return m_bAllowArbitraryInput;
			}
			set
			{
				m_bAllowArbitraryInput = value;
			}
		}
		/// <summary>
		/// Paired with UseProjectDirection below; both start at their type defaults, the flag being
		/// false.
		/// </summary>
		private GeDirection3d m_ProjectionDirection;

		public GeDirection3d ProjectionDirection
		{
			get { return m_ProjectionDirection; }
			set { m_ProjectionDirection = value; }
		}
		private bool m_bUseProjectDirection;
		public bool UseProjectDirection
		{
			get { return m_bUseProjectDirection; }
			set { m_bUseProjectDirection = value; }
		}
	}
}
