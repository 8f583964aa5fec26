/*
 * A catalogue node describing a unit as plain stored values: Abbreviation, Adend, Decplaces,
 * Multiplier and Sigfigures. The properties only get and set their fields; no conversion or
 * validation happens here.
 */
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain
{
    public class UnitsDefinition : NodeObject
    {
        protected string m_strAbbreviation;
        protected string m_strAdend;
        /// <summary>
        /// Decplaces and Sigfigures are kept as text rather than numbers, so any numeric use needs
        /// parsing.
        /// </summary>
        protected string m_strDecplaces;
        /// <summary>
        /// Multiplier is the only numeric value and reads 0 until it is set.
        /// </summary>
        protected double m_strMultiplier;
        protected string m_strSigfigures;
       
        public UnitsDefinition()
        {
            
        }
        #region 属性
        public virtual string Abbreviation
        {
            get
            {
                return m_strAbbreviation;
            }
            set
            {
                m_strAbbreviation = value;
            }
        }

        public virtual string Adend
        {
            get
            {
                return m_strAdend;
            }
            set
            {
                m_strAdend = value;
            }
        }

        public virtual string Decplaces
        {
            get
            {
                return m_strDecplaces;
            }
            set
            {
                m_strDecplaces = value;
            }
        }

        public virtual double Multiplier
        {
            get { return m_strMultiplier;}
            set { m_strMultiplier = value;}
        }

        public virtual string Sigfigures
        {
            get { return m_strSigfigures;}
            set { m_strSigfigures = value;}
        }
        #endregion

    }
}
