/*
 * Tee record. Number holds the unit's numberTo, the node number at the tee end.
 */
namespace Pelretec.Stress.StressInterface.assistent
{
    class assistTee : AssistantInfoBase
    {
        #region props
        public int Number
        {
            get { return m_nNumber; }
            set { m_nNumber = value; }
        }
        #endregion
        public int m_nNumber;
    }
}
