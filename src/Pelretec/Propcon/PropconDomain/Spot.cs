/*
 * A node holding three numeric values, Data, Pressure and Temperature, each a plain double stored
 * and returned without checks. Unset values read 0.
 */
namespace Pelretec.Propcon.PropconDomain
{
    using Pelretec.FrameWork;
    /// <summary>
    /// 荷载数据
    /// </summary>
    public class Spot : NodeObject
    {
        public Spot()
        {
        
        }

    #region attribute

        protected double m_dbData;

        public virtual double Data
        {
            get{return m_dbData;}
            set{m_dbData = value;}
        }

        protected double m_dbPressure;

        public virtual double Pressure
        {
            get{return m_dbPressure;}
            set{m_dbPressure = value;}
        }

        protected double m_dbTemperature;

        public virtual double Temperature
        {
            get{return m_dbTemperature;}
            set{m_dbTemperature = value;}
        }

    #endregion attribute
    }
}
