/*
 * Prompt settings for reading a direction, carrying an optional base point.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.EditorInput
{
	public class PromptDirectionOptions : PromptOptions
	{
		public PromptDirectionOptions(string message) : base(message)
		{
		}
		private GePoint3d m_BasePoint;
		public GePoint3d BasePoint
		{
			get
			{
				return m_BasePoint;
			}
			set
			{
				m_BasePoint = value;
			}
		}
		/// <summary>
		/// Defaults to true; callers that do not want a base point must set it to false.
		/// </summary>
		private bool m_bUseBasePoint = true;
		public bool UseBasePoint
		{
			get
			{
				return m_bUseBasePoint;
			}
			set
			{
				m_bUseBasePoint = value;
			}
		}
	}
}
