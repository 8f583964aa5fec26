/*
 * Plain data holder for a bolt, described by a length, a diameter, type text, a catalogue Spco
 * reference and an optional standard bolt; no property validates or derives anything.
 */
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.Design.Pipe
{
    public class SecondBolt : Bolt
    {
        private double m_dBoltLength;
        private double m_dBoltDiameter;
        private string m_strBoltType;
        /// <summary>
        /// 类型Type自动和Spec一一对应
        /// </summary>
        private Spco m_Spref;

        private StandardBolt m_StandardBolt;

        /// <summary>
        /// Shares its backing field with Length, so setting either one changes both.
        /// </summary>
        public double BoltLength
        {
            set { this.m_dBoltLength = value; }
            get { return this.m_dBoltLength; }
        }

        public double Length
        {
            set { this.m_dBoltLength = value; }
            get { return this.m_dBoltLength; }
        }

        /// <summary>
        /// No unit or range is enforced; any double, including zero or a negative value, is stored
        /// as given.
        /// </summary>
        public double Diameter
        {
            set { this.m_dBoltDiameter = value; }
            get { return this.m_dBoltDiameter; }
        }

        public string BoltType
        {
            set { this.m_strBoltType = value; }
            get { return this.m_strBoltType; }
        }

        /// <summary>
        /// Spref assign
        /// </summary>
        public Spco Spref
        {
            set { this.m_Spref = value; }
            get { return this.m_Spref; }
        }

        /// <summary>
        /// Virtual, so derived bolts may override it; here it only stores the reference and returns
        /// null until one is assigned.
        /// </summary>
        public virtual StandardBolt StandardBolt
        {
            set { m_StandardBolt = value; }
            get { return m_StandardBolt; }
        }
    }
}
