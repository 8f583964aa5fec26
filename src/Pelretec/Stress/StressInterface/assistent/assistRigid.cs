/*
 * Rigid-element record. NumberManager fills Weight from catalogue component data, or 0 when none
 * is found.
 */
namespace Pelretec.Stress.StressInterface.assistent
{
    class assistRigid : AssistantInfoBase
    {
        #region
        public double Weight
        {
            get { return m_dWeight; }
            set { m_dWeight = value; }
        }
        #endregion
        public double m_dWeight;
    }
}
