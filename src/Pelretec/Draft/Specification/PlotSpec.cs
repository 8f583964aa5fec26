/*
 * Holds plot settings for a drawing: paper and PostScript sizes, margins, units, a calendar flag
 * with its text, and the set of view specs. It writes that view set as its child XML. Both sizes
 * start as A3 and can be changed by paper type or through the width and height properties.
 * GetPaperTypeBySize maps a width back to a paper type.
 */
using System;
using Pelretec.Draft.DraftCommon;

namespace Pelretec.Draft.Specification
{
    public class PlotSpec : BaseNode
    {

        private Size m_PaperSize;
        private Size m_PostScriptSize;
        private ViewSpecSet m_ViewSpecSet = new ViewSpecSet();
        /// <summary>
        /// Default margin is 30 for the first value and 15 for the other three.
        /// </summary>
        private Thickness m_Margin = new Thickness(30, 15, 15, 15);
        private UnitType m_UnitType;
        private bool m_bIsUsedCalendar = true;
        private string m_strDataTime;
        /// <summary>
        /// Both sizes start at the A3 size of 420 × 297.
        /// </summary>
        public PlotSpec()
        {
            SetPaperType(PaperType.A3);
            SetPostScriptPaperType(PaperType.A3);
        }
        public void SetPaperType(PaperType ePaperType)
        {
            m_PaperSize = GetPaperSizeBy(ePaperType);

        }
        public void SetPostScriptPaperType(PaperType ePaperType)
        {
            m_PostScriptSize = GetPaperSizeBy(ePaperType);
        }

        /// <summary>
        /// Matches on width alone within 0.01, so 420 and 420.005 both give A3. A portrait A4 width
        /// of 297, or any unlisted width, gives Other.
        /// </summary>
        public static PaperType GetPaperTypeBySize(double dWidth)
        {
            if (Math.Abs(dWidth - 210) < 0.01) return PaperType.A4;
            if (Math.Abs(dWidth - 420) < 0.01) return PaperType.A3;
            if (Math.Abs(dWidth - 594) < 0.01) return PaperType.A2;
            if (Math.Abs(dWidth - 841) < 0.01) return PaperType.A1;
            if (Math.Abs(dWidth - 1189) < 0.01) return PaperType.A0;
            return PaperType.Other;
        }
        /// <summary>
        /// Returns width then height. A0 to A3 are landscape and A4 is portrait; Other and any
        /// unlisted type fall back to the A2 size of 594 × 420.
        /// </summary>
        public static Size GetPaperSizeBy(PaperType ePaperType)
        {
            switch (ePaperType)
            {
                case PaperType.A0: return new Size(1189, 841); ;
                case PaperType.A1: return new Size(841, 594);
                case PaperType.A2: return new Size(594, 420);
                case PaperType.A3: return new Size(420, 297);
                case PaperType.A4: return new Size(210, 297);
                default: return new Size(594, 420);
            }
        }



        public double PaperWidth
        {
            get { return m_PaperSize.Width; }
            set { m_PaperSize.Width = value; }
        }

        public double PaperHeight
        {
            get { return m_PaperSize.Height; }
            set { m_PaperSize.Height = value; }
        }

        public double PostScriptWidth
        {
            get { return m_PostScriptSize.Width; }
            set { m_PostScriptSize.Width = value; }
        }

        public double PostScriptHeight
        {
            get { return m_PostScriptSize.Height; }
            set { m_PostScriptSize.Height = value; }
        }
        public Thickness Margin
        {
            get { return m_Margin; }
            set { m_Margin = value; }
        }
        public UnitType UnitType
        {
            get { return m_UnitType; }
            set { m_UnitType = value; }
        }
        public bool IsUsedCalendar
        {
            get { return m_bIsUsedCalendar; }
            set { m_bIsUsedCalendar = value; }
        }
        public string DataTime
        {
            get { return m_strDataTime; }
            set { m_strDataTime = value; }
        }

        public ViewSpecSet ViewSpecSet
        {
            get { return m_ViewSpecSet; }
        }

        /// <summary>
        /// Any ViewSpecSet child replaces the current set outright; other child nodes are ignored.
        /// </summary>
        public override void AddSub(BaseNode child)
        {
            if (child is ViewSpecSet)
                m_ViewSpecSet = child as ViewSpecSet;
        }


        /// <summary>
        /// This method writes only the view set as child XML.
        /// </summary>
        protected override string CreateChildXml()
        {
            return m_ViewSpecSet.ToXml();
        }

    }
}
