/*
 * Holds one row of an HVAC spec. HvacSpecManagger.GetHvacSpecItem matches a duct's largest
 * dimension against the inclusive MinSize to MaxSize range, and PipeHvacTrans writes StdLength
 * into a component's LENG and uses Joint to fill its end-joint parameters; Gauge, StifSize and
 * MaxSpace are carried alongside.
 */
namespace Pelretec.PipeTransaction
{
    public class HvacSpecItem
    {
        private double m_dMaxSize;
        private double m_dMinSize;
        private double m_dStdLength;
        private double m_dGauge;
        private double m_dStifSize;
        private double m_dMaxSpace;
        /// <summary>
        /// A joint type name that GetEndJointType compares with the NAME attributes in HvacUI.xml
        /// after trimming and upper-casing it, so matching depends on the XML holding upper-case
        /// names.
        /// </summary>
        private string m_strJoint;


        public double MaxSize
        {
            get { return m_dMaxSize; }
            set { m_dMaxSize = value; }
        }

        public double MinSize
        {
            get { return m_dMinSize; }
            set { m_dMinSize = value; }
        }

        public double StdLength
        {
            get { return m_dStdLength; }
            set { m_dStdLength = value; }
        }

        public double Gauge
        {
            get { return m_dGauge; }
            set { m_dGauge = value; }
        }

        public double StifSize
        {
            get { return m_dStifSize; }
            set { m_dStifSize = value; }
        }

        public double MaxSpace
        {
            get { return m_dMaxSpace; }
            set { m_dMaxSpace = value; }
        }

        public string Joint
        {
            get { return m_strJoint; }
            set { m_strJoint = value; }
        }


    }
}
