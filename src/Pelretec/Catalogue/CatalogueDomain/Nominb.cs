/*
 * Catalogue node holding a nominal bore in two numeric forms, Incbore and MMbore. They are kept as
 * independent fields, so setting one never changes the other. Both read 0.0 until assigned.
 */
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain
{
    public class Nominb : NodeObject
   {
        public Nominb(){}
        protected double m_dbIncbore;
        protected double m_dbMMbore;
       
        public virtual double Incbore
        {
            get
            {
                return m_dbIncbore;
            }
            set
            {
                m_dbIncbore = value;
            }
        }
        public virtual double MMbore
        {
            get
            {
                return m_dbMMbore;
            }
            set
            {
                m_dbMMbore = value;
            }
        }

   }
}
