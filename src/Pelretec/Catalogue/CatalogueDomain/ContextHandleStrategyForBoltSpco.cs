/*
 * Evaluates expression identifiers for a bolt SPCO. The identifiers BOLTLENGTH and BOLTTYPE are
 * answered from values held on this strategy. Every other identifier goes to the SPCO's catalogue
 * component data set or to the base strategy. Callers give the length and type either in the
 * constructor or later through the properties, before any expression that names them is parsed.
 */
using System;
using RalriNo;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
namespace Pelretec.Catalogue.CatalogueDomain
{
    public class ContextHandleStrategyForBoltSpco : ContextHandleStrategyForSpco
    {
        private double m_dBoltLength;

        private string m_strBoltType = "";
        public ContextHandleStrategyForBoltSpco(Spco spco
                , double dBoltLength, string strBoltType)
        {
            m_ContextObject = spco;
            m_dBoltLength = dBoltLength;
            m_strBoltType = strBoltType;
        }

        /// <summary>
        /// Starts with length 0.0 and an empty type, so BOLTLENGTH and BOLTTYPE read as 0.0 and ""
        /// until the properties are set.
        /// </summary>
        public ContextHandleStrategyForBoltSpco(Spco spco) : this(spco, 0.0, "")
        {

        }
        public double BoltLength
        {
            get { return m_dBoltLength; }
            set { m_dBoltLength = value; }
        }
        public string BoltType
        {
            get { return m_strBoltType; }
            set { m_strBoltType = value; }
        }

        /// <summary>
        /// Matching is case-insensitive through ToUpper, so a null strId throws. Unlike the
        /// inherited version, this one parses the data entry's Pproperty expression rather than its
        /// Dproperty. It passes itself as the context, so nested identifiers come back through
        /// here. An unknown identifier gives 0.0.
        /// </summary>
        public override Variant RunRproId(string strRpro, string strId)
        {
            if (strId.ToUpper() == "BOLTLENGTH")
            {
                return this.BoltLength;
            }
            if(strId.ToUpper() == "BOLTTYPE")
            {
                return this.BoltType;
            }
            Pelretec.Catalogue.CatalogueDomain.Data data = Component.DataSet[strId];
            if (data == null)
                return (Variant)0.0;

            return ExpParser.ParseExp(data.Pproperty, this); ;
        }

        public override Variant RunId(string strId)
        {
            if (strId.ToUpper() == "BOLTLENGTH")
            {
                return this.BoltLength;
            }
            if (strId.ToUpper() == "BOLTTYPE")
            {
                return this.BoltType;
            }
            return base.RunId(strId, this.ContextObject);
        }
    }
}
