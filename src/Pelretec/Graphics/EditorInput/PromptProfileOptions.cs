/*
 * Point prompt settings that add a direction, which starts as GeDirection3d.DZ until a caller sets
 * another.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.EditorInput
{
	public class PromptProfileOptions : PromptPointOptions
	{
		public PromptProfileOptions(string strMessage) : base(strMessage)
		{
		}
		private GeDirection3d m_Direction = GeDirection3d.DZ;

		public GeDirection3d Direction
		{
			get { return m_Direction; }
			set { m_Direction = value; }
		}

	}
}
