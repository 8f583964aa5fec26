/*
 * Keeps the settings of a hatching style: a pipe-symbol flag plus outline and fill pen numbers,
 * with Type fixed to the HSTYL constant.
 */
using System;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Domain
{
    public class HatchingStyle : NodeObject
    {
        /// <summary>
        /// Values assigned to Type are dropped.
        /// </summary>
        public override string Type
        {
            get { return PdmsTypeManager.HSTYL; }
              set { }
        }
        
        /// <summary>
        /// PipeSymbols starts true; both pens start at 0 until set.
        /// </summary>
        private bool m_bPipeSymbols=true;           //SYMBOLS,PIPE,RECTANGULAR BRANCH,OPEN PIPE 
        public bool PipeSymbols
        {
            get { return m_bPipeSymbols; }
            set { m_bPipeSymbols = value; }
        }
        private int m_nOlPen;                       //Outline pen
        public int OlPen
        {
            get { return m_nOlPen; }
            set { m_nOlPen = value; }
        }
        private int m_nFpen;                        //Fill pen
        public int Fpen
        {
            get { return m_nFpen; }
            set { m_nFpen = value; }
        }
    }
}
