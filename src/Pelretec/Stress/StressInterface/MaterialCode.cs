/*
 * Serializable record that ties a material name to numeric identifiers. MaterialSet reads Name and
 * CiiId, matching CiiId against Material.Id to find the Material that the name resolves to.
 */
using System;

namespace Pelretec.Stress.StressInterface
{
    [Serializable]
    public class MaterialCode
    {
        private int m_code;
        public virtual int Code
        {
            get { return m_code; }
            set { m_code = value; }
        }
        private String m_strName;
        public virtual String Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        /// <summary>
        /// MaterialSet treats this as a 1-based Material Id. A value of zero, a negative value, or
        /// one above the largest Id leaves the name mapped to null.
        /// </summary>
        private int m_ciiId;
        public virtual int CiiId
        {
            get { return m_ciiId; }
            set { m_ciiId = value; }
        }

        private int m_id;

        public virtual int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        private int m_psaId;

        public virtual int PsaId
        {
            get { return m_psaId; }
            set { m_psaId = value; }
        }
    }
}
