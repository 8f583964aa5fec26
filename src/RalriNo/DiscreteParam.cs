namespace RalriNo
{
    /// <summary>
    /// One swept parameter of the Discrete function: from Start to End by the step Dif.
    /// </summary>
    public class DiscreteParam
    {
        private double m_dStart;
        private double m_dEnd;
        private double m_dDif;

        public double Start
        {
            get { return m_dStart; }
            set { m_dStart = value; }
        }

        public double End
        {
            get { return m_dEnd; }
            set { m_dEnd = value; }
        }

        public double Dif
        {
            get { return m_dDif; }
            set { m_dDif = value; }
        }
    }
}
