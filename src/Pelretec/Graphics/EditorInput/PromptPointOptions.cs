/*
 * Point prompt options that default the base point to the origin and add a flag for using that
 * base point, plus a base direction. All corner settings are inherited.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.EditorInput
{
    public class PromptPointOptions : PromptCornerOptions
    {
        bool m_bUseBasePoint;
        GeDirection3d m_dirBaseDirection;

        /// <summary>
        /// Both constructors pass GePoint3d.Origin, so BasePoint starts at the origin until it is
        /// set.
        /// </summary>
        public PromptPointOptions(string message)
            : base(message, GePoint3d.Origin)
        {
        }

        public PromptPointOptions(string messageAndKeywords, string globalKeywords)
            : base(messageAndKeywords, globalKeywords, GePoint3d.Origin)
        {
        }

        public bool UseBasePoint
        {
            get { return m_bUseBasePoint; }
            set { m_bUseBasePoint = value; }
        }

        public GeDirection3d BaseDirection
        {
            get { return m_dirBaseDirection; }
            set { m_dirBaseDirection = value; }
        }
    }
}
