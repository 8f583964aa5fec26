/*
 * Joins a stream of point pairs, each a dimension position and a real position, into Line segments
 * between consecutive accepted pairs. AddContinue drives it: the first pair after construction or
 * StartNewContainer is only remembered, each later pair adds a Line from the remembered pair to
 * the new one, and HideNextPoint makes the very next call drop its pair. Slope lines, the two
 * stored points and PreType are kept beside this chain through plain setters and are not touched
 * by AddContinue.
 */
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Draft.Transaction.Plan;

namespace Pelretec.Draft.Transaction
{
    public class DimensionPointContainer
    {
        private GePoint3d m_ptStoreForReal;
        private GePoint3d m_ptStoreForTemp;
        /// <summary>
        /// Starts true so the first AddContinue has no earlier pair to join and creates no Line.
        /// </summary>
        private bool m_bNewContainer = true;
        private IList<Line> m_Lines = new List<Line>();
        private IList<Line> m_SkewSlopeLines = new List<Line>();
        private GePoint3d m_ptDimPre;

        private GePoint3d m_ptRealPre;

        private string m_strPreType;

        /// <summary>
        /// Set by HideNextPoint and cleared by the next AddContinue, so it suppresses exactly one
        /// pair.
        /// </summary>
        private bool m_bHideNextPoint;

        public IList<Line> Lines
        {
            get { return m_Lines; }
            set { m_Lines = value; }
        }

        public IList<Line> SlopeLines
        {
            get { return m_SkewSlopeLines; }
            set { m_SkewSlopeLines = value; }
        }
        public void Add(Line line)
        {
            this.m_Lines.Add(line);
        }
        public void AddSlopLine(Line line)
        {
            m_SkewSlopeLines.Add(line);
        }

        /// <summary>
        /// Example: after StartNewContainer, pairs A, B, C give lines A-B and B-C; calling
        /// HideNextPoint before C drops C, the remembered pair stays B, and a later D gives B-D.
        /// </summary>
        public void AddContinue(GePoint3d ptDimPos, GePoint3d ptRealPos)
        {
            if (m_bHideNextPoint)
            {
                // Returning before the update below leaves DimPre and RealPre on the last accepted
                // pair, which is why the next accepted pair joins across the skipped one.
                m_bHideNextPoint = !m_bHideNextPoint;
                return;
            }

            if (m_bNewContainer)
            {
                m_bNewContainer = !m_bNewContainer;
            }
            else
            {
                this.Add(new Line(this.m_ptDimPre, ptDimPos, this.m_ptRealPre, ptRealPos));
            }

            // Updated on every accepted call, including the first of a chain, so the next call
            // always has a start point.
            this.m_ptDimPre = ptDimPos;
            this.m_ptRealPre = ptRealPos;
        }

        //记录轴或者 Frame的坐标，用来做线图判断
        public GePoint3d StoreForDim
        {
            get { return m_ptStoreForTemp; }
            set { m_ptStoreForTemp = value; }
        }

        //存储实际坐标，用来做轮廓线绘制判断
        public GePoint3d StoreForReal
        {
            get { return m_ptStoreForReal; }
            set { m_ptStoreForReal = value; }
        }

        /// <summary>
        /// Keeps the Lines already collected; it only stops the next pair from being joined to the
        /// last one.
        /// </summary>
        public void StartNewContainer()
        {
            this.m_bNewContainer = true;
        }

        public void HideNextPoint()
        {
            m_bHideNextPoint = true;
        }

        /// <summary>
        /// The last accepted dimension position; it holds the default value until AddContinue has
        /// accepted a pair.
        /// </summary>
        public GePoint3d DimPre
        {
            get { return m_ptDimPre; }
        }

        public GePoint3d RealPre
        {
            get { return m_ptRealPre; }
        }

        public string PreType
        {
            get { return m_strPreType; }
            set { m_strPreType = value; }
        }

        /// <summary>
        /// One segment, pairing the dimension start and end with the real start and end taken from
        /// the same two AddContinue calls.
        /// </summary>
        public class Line
        {
            private GePoint3d m_ptDimStart;
            private GePoint3d m_ptDimEnd;
            private GePoint3d m_ptRealStart;
            private GePoint3d m_ptRealEnd;
            public Line(GePoint3d ptDimStart, GePoint3d ptDimEnd, GePoint3d ptRealStart, GePoint3d ptRealEnd)
            {
                this.m_ptDimStart = ptDimStart;
                this.m_ptDimEnd = ptDimEnd;
                this.m_ptRealStart = ptRealStart;
                this.m_ptRealEnd = ptRealEnd;
            }

            public GePoint3d RealStart
            {
                get { return m_ptRealStart; }
                set { m_ptRealStart = value; }
            }

            public GePoint3d RealEnd
            {
                get { return m_ptRealEnd; }
                set { m_ptRealEnd = value; }
            }

            public GePoint3d DimStart
            {
                get { return m_ptDimStart; }
                set { m_ptDimStart = value; }
            }

            public GePoint3d DimEnd
            {
                get { return m_ptDimEnd; }
                set { m_ptDimEnd = value; }
            }
        }
    }
}
