/*
 * A catalogue node that holds a single ObjectId reference, Uref, with no behaviour of its own.
 */
namespace Pelretec.Catalogue.CatalogueDomain
{
    using Pelretec.FrameWork;

    //数值类型
    public class MeasurementType : NodeObject
    {
        public MeasurementType()
        {
            
        }
        protected ObjectId m_strUref;

        public virtual ObjectId Uref
        {
            get { return m_strUref;}
            set { m_strUref = value;}
        }	


        
    }
}
