/*
 * Declares node types for a pane-list library, three kinds of section plane and a working
 * position. Each reports a fixed four-letter Type code through its NodeObject override. The plane
 * kinds share the empty SectionPane base and differ only in the geometry they store: a position, a
 * normal with a position, or a direction.
 */
using System;

namespace Pelretec.Draft.Domain
{
    public class PaneListLibrary : FrameWork.NodeObject
    {
        /// <summary>
        /// The setter discards the assigned value, so Type always reads back "PLLB" whatever a
        /// loader or caller writes; the other Type overrides here work the same way.
        /// </summary>
        public override string Type
        {
            get
            {
                return "PLLB";
            }
            set
            {
            }
        }
        private String m_strSpPurpose;
        public String SpPurpose
        {
            get { return m_strSpPurpose; }
            set { m_strSpPurpose = value; }
        }

        private String m_strFunction;
        public String Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }
    }

    /// <summary>
    /// Adds no members; it only groups the three plane kinds so code can accept any of them as a
    /// SectionPane.
    /// </summary>
    public abstract class SectionPane : FrameWork.NodeObject
    {
    }

    /// <summary>
    /// Stores only a position, with no normal or direction.
    /// </summary>
    public class PerpendicularPlane : SectionPane
    {
        public override string Type
        {
            get
            {
                return "PPLA";
            }
            set
            {
            }
        }

        private Graphics.GeometricProcessor.GePoint3d m_Pos;
        public Graphics.GeometricProcessor.GePoint3d Position
        {
            get { return m_Pos; }
            set { m_Pos = value; }
        }
    }

    /// <summary>
    /// Unlike PerpendicularPlane, it carries a normal alongside its position.
    /// </summary>
    public class FlatPlane : SectionPane
    {
        public override string Type
        {
            get
            {
                return "FPLA";
            }
            set
            {
            }
        }

        private Graphics.GeometricProcessor.GeDirection3d m_Normal;
        public Graphics.GeometricProcessor.GeDirection3d Normal
        {
            get { return m_Normal; }
            set { m_Normal = value; }
        }

        private Graphics.GeometricProcessor.GePoint3d m_Pos;
        public Graphics.GeometricProcessor.GePoint3d Position
        {
            get { return m_Pos; }
            set { m_Pos = value; }
        }
    }

    /// <summary>
    /// Stores only a direction and has no position of its own, unlike the other two plane kinds.
    /// </summary>
    public class StepPlane : SectionPane
    {
        public override string Type
        {
            get
            {
                return "SPLA";
            }
            set
            {
            }
        }

        private Graphics.GeometricProcessor.GeDirection3d m_Direction;
        public Graphics.GeometricProcessor.GeDirection3d Direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }
    }

    /// <summary>
    /// Derives from NodeObject directly, not from SectionPane, so it is not treated as a section
    /// plane.
    /// </summary>
    public class WPos : FrameWork.NodeObject
    {
        public override string Type
        {
            get
            {
                return "WPOS";
            }
            set
            {
            }
        }

        private Graphics.GeometricProcessor.GePoint3d m_Pos;
        public Graphics.GeometricProcessor.GePoint3d Position
        {
            get { return m_Pos; }
            set { m_Pos = value; }
        }
    }
}
