/*
 * Stores how a representation style draws model items. It holds on/off flags for tubes, centre
 * lines, pipe symbols, obstructions, insulation and 2D plan and elevation output, plus a detail
 * level and a pen number for each kind of line. It has no logic, and Type is fixed to the STYL
 * constant.
 */
using System;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Domain
{
    public class RepresentationStyle : NodeObject
    {
        /// <summary>
        /// Assignments to Type are discarded.
        /// </summary>
        public override string Type
        {
            get { return PdmsTypeManager.STYL; }
              set { }
        }
        /// <summary>
        /// 管子的状态
        /// </summary>
        private bool m_bTubeflag=true;
        public bool Tubeflag
	    {
		    get { return m_bTubeflag;}
		    set { m_bTubeflag = value;}
	    }

        /// <summary>
        /// Most display flags start true, so a new style shows tubes, centre lines, pipe symbols,
        /// obstructions and insulation by default; Profile and Plines start false.
        /// </summary>
        private bool m_bClin=true;                   //Center line flag
        public bool Cline
        {
            get { return m_bClin; }
            set { m_bClin = value; }
        }

        /// <summary>
        /// The detail level starts at 0 and no range is enforced.
        /// </summary>
        private int m_Dlevel;                   //Detail level
        public int Dlevel
        {
            get { return m_Dlevel; }
            set { m_Dlevel = value; }
        }

        private bool m_bPsymbols=true;               //Pipe symbol flag
        public bool Psymbols
        {
            get { return m_bPsymbols; }
            set { m_bPsymbols = value; }
        }

        private bool m_bObstflag=true;
        public bool Obstflag
        {
            get { return m_bObstflag; }
            set { m_bObstflag = value; }
        }

        private bool m_bInsulation=true;              //Insulation flag
        public bool Insulation
	    {
		    get { return m_bInsulation;}
		    set { m_bInsulation = value;}
	    }

        /// <summary>
        /// Profile and Plines are independent flags; neither implies the other here.
        /// </summary>
        private bool m_bProfile;                //Plan &elevation 2d profile 
        public bool Profile
        {
            get { return m_bProfile; }
            set { m_bProfile = value; }
        }
        private bool m_bPlines;                 //Plan &elevation 2d lines
        public bool Plines
        {
            get { return m_bPlines; }
            set { m_bPlines = value; }
        }
        /// <summary>
        /// All pens are plain integers starting at 0; nothing here maps them to colours or line
        /// styles.
        /// </summary>
        private int m_nFfpen;                   //Front face pen
        public int Ffpen
        {
            get { return m_nFfpen; }
            set { m_nFfpen = value; }
        }
        private int m_nBfPen;                   //Back face pen
        public int BfPen
        {
            get { return m_nBfPen; }
            set { m_nBfPen = value; }
        }
        private int m_nClpen;                   //Center line pen
        public int Clpen
        {
            get { return m_nClpen; }
            set { m_nClpen = value; }
        }
        private int m_nObpen;//Obstruction pen
        public int Obpen
        {
            get { return m_nObpen; }
            set { m_nObpen = value; }
        }
        private int m_nPlnpen;                  //Plan line pen
        public int Plnpen
        {
            get { return m_nPlnpen; }
            set { m_nPlnpen = value; }
        }
        private int m_nMlnpen;                  //Mirror line pen
        public int Mlnpen
        {
            get { return m_nMlnpen; }
            set { m_nMlnpen = value; }
        }
    }
}
