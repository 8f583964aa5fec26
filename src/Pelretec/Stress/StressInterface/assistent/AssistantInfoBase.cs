/*
 * Common numbering for assist records. NumberManager sets NPos from the per-kind counter, and sets
 * Start only for bends, to numberFrom + 1000. Start and End otherwise stay 0.
 */
namespace Pelretec.Stress.StressInterface.assistent
{
    class AssistantInfoBase
    {
        #region properties
        public int NPos
        {
            get { return m_nPos; }
            set { m_nPos = value; }
        }

        public int Start
        {
            get { return m_nStart; }
            set { m_nStart = value; }
        }

        public int End
        {
            get { return m_nEnd; }
            set { m_nEnd = value; }
        }
        #endregion
        private int m_nPos = 0;
        private int m_nStart = 0;
        private int m_nEnd = 0;
    }
}
