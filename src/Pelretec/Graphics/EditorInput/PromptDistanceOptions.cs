/*
 * Holds settings for a distance prompt on top of the numerical prompt options: a base point, a
 * default value and three switches, each kept in a private field behind a plain property that
 * stores any value without checks.
 */
using System.ComponentModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.EditorInput
{
    public sealed class PromptDistanceOptions : PromptNumericalOptions
	{
        public PromptDistanceOptions(string message)
            : base(message)
        {
        }

        public PromptDistanceOptions(string messageAndKeywords, string globalKeywords)
            : base(messageAndKeywords, globalKeywords)
        {
        }
		/// <summary>
		/// The fields are stored independently, so setting UseBasePoint does not change BasePoint,
		/// and the bool fields start false until a caller sets them.
		/// </summary>
		private GePoint3d m_ptBasePoint;
		private double m_dDefaultValue;
		private bool m_bOnly2d;
		private bool m_bUseBasePoint;
		private bool m_bUseDashedLine;

		#region Class Properties

		public GePoint3d BasePoint
		{
			get { return m_ptBasePoint; }
			set { m_ptBasePoint = value; }
		}
		public double DefaultValue
		{
			get { return m_dDefaultValue; }
			set { m_dDefaultValue = value; }
		}
		public bool Only2d
		{
			get { return m_bOnly2d; }
			set { m_bOnly2d = value; }
		}
		public bool UseBasePoint
		{
			get { return m_bUseBasePoint; }
			set { m_bUseBasePoint = value; }
		}
		public bool UseDashedLine
		{
			get { return m_bUseDashedLine; }
			set { m_bUseDashedLine = value; }
		}
		
		#endregion
	}
}
