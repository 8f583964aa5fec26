/*
 * Holds the settings for an angle prompt as plain fields behind get/set properties, with no
 * validation or links between them. The message and keyword strings go straight to the
 * PromptOptions base constructors. It derives from PromptOptions directly, not from the numeric
 * options, so it keeps its own copies of the allow and default flags and has no AllowNegative
 * setting.
 */
using System.Runtime;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.EditorInput
{
    public sealed class PromptAngleOptions : PromptOptions
    {
        /// <summary>
        /// Not tied to UseBasePoint: assigning a point leaves that flag false until it is set
        /// separately.
        /// </summary>
        private GePoint3d m_ptBasePoint;
        /// <summary>
        /// Stays 0.0 until assigned, and setting it does not switch UseDefaultValue on.
        /// </summary>
        private double m_dDefaultValue;
        private bool m_bAllowArbitraryInput;
        private bool m_bAllowNone;
        private bool m_bAllowZero;
        private bool m_bUseAngleBase;
        private bool m_bUseBasePoint;
        private bool m_bUseDashedLine;
        private bool m_bUseDefaultValue;

        /// <summary>
        /// Every flag starts false and DefaultValue starts at 0.0, and neither constructor changes
        /// them.
        /// </summary>
        public PromptAngleOptions(string message) : base(message)
        {
        }

        public PromptAngleOptions(string messageAndKeywords,
        string globalKeywords) : base(messageAndKeywords, globalKeywords)
        {
        }

        public bool UseDefaultValue
        {
            get { return this.m_bUseDefaultValue; }
            set { this.m_bUseDefaultValue = value; }
        }
        public GePoint3d BasePoint
        {
            get { return this.m_ptBasePoint; }
            set { this.m_ptBasePoint = value; }
        }
        public double DefaultValue
        {
            get { return this.m_dDefaultValue; }
            set { this.m_dDefaultValue = value; }
        }
        public bool AllowArbitraryInput
        {
            get { return this.m_bAllowArbitraryInput; }
            set { this.m_bAllowArbitraryInput = value; }
        }
        public bool AllowNone
        {
            get { return this.m_bAllowNone; }
            set { this.m_bAllowNone = value; }
        }
        public bool AllowZero
        {
            get { return this.m_bAllowZero; }
            set { this.m_bAllowZero = value; }
        }
        public bool UseAngleBase
        {
            get { return this.m_bUseAngleBase; }
            set { this.m_bUseAngleBase = value; }
        }
        public bool UseBasePoint
        {
            get { return this.m_bUseBasePoint; }
            set { this.m_bUseBasePoint = value; }
        }
        public bool UseDashedLine
        {
            get { return this.m_bUseDashedLine; }
            set { this.m_bUseDashedLine = value; }
        }
    }
}
