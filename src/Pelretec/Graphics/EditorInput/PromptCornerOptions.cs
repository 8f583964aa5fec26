/*
 * Options for prompting for a corner point relative to a base point. Both constructors require the
 * base point, and four boolean input settings stay false until set. The message and keyword
 * handling come from PromptOptions.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.EditorInput
{
    public class PromptCornerOptions : PromptOptions
    {
        bool m_bAllowArbitraryInput, m_bAllowNone;
        GePoint3d m_ptBasePoint;
        bool m_bLimitsChecked;
        bool m_bUseDashedLine;

        /// <summary>
        /// Message-only form; the base class stores the message directly.
        /// </summary>
        public PromptCornerOptions(string message, GePoint3d basePoint) : base(message)
        {
            m_ptBasePoint = basePoint;
        }

        /// <summary>
        /// Keyword form; the base class processes the combined message and keyword text before the
        /// base point is stored.
        /// </summary>
        public PromptCornerOptions(string messageAndKeywords, string globalKeywords, GePoint3d basePoint)
            : base(messageAndKeywords, globalKeywords)
        {
            m_ptBasePoint = basePoint;
        }

        public bool AllowArbitraryInput
        {
            get { return m_bAllowArbitraryInput; }
            set { m_bAllowArbitraryInput = value; }
        }

        public bool AllowNone
        {
            get { return m_bAllowNone; }
            set { m_bAllowNone = value; }
        }

        public GePoint3d BasePoint
        {
            get { return m_ptBasePoint; }
            set { m_ptBasePoint = value; }
        }

        public bool LimitsChecked
        {
            get { return m_bLimitsChecked; }
            set { m_bLimitsChecked = value; }
        }

        public bool UseDashedLine
        {
            get { return m_bUseDashedLine; }
            set { m_bUseDashedLine = value; }
        }
    }
}
