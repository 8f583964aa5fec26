/*
 * Stores a list of bolt lengths and rounds a requested length to one of them. GetRoundLength walks
 * the list in its stored order and returns the first entry that is not shorter than the input
 * minus the configured BoltRoundLength tolerance.
 */
using System;

using Pelretec.FrameWork;
using Pelretec.Converters;
using System.ComponentModel;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Catalogue.CatalogueDomain
{
    [DisplayName("螺栓长度系列（Bolt Length Array）")]
    public class BoltDiameterTable : NodeObject
    {
        protected StdArrayList m_BoltLengthArray;

        public BoltDiameterTable()
        {
            
        }

        /// <summary>
        /// 长度
        /// </summary>
        [Category("属性"), DisplayName("长度表"),
            Description("长度表,根据这个长度值圆整到比长度大的最接近的长度值")]
        [TypeConverter(typeof(PDMSDoubelArrayListConverter))]
        public virtual StdArrayList BoltLengthArray
        {
            get { return m_BoltLengthArray; }
            set { m_BoltLengthArray = value; }
        }

        /// <summary>
        /// 圆整
        /// </summary>
        /// <param name="dLength"></param>
        /// <returns></returns>
        public virtual double GetRoundLength(double dLength)
        {
            try
            {
                if (BoltLengthArray == null || BoltLengthArray.Count == 0)
                {
                    // A null or empty table leaves the length unchanged.
                    return dLength;
                }
                foreach (double dbValue in BoltLengthArray)
                {
                    // The first hit in stored order wins, so this rounds up only if the list is
                    // ascending. With {40, 50, 60} and a tolerance of 0.5, an input of 49.7 gives
                    // 50, because 50 >= 49.2.
                    if (dbValue >= dLength - Application.Config.ModelPrecision.BoltRoundLength)
                    {
                        return dbValue;
                    }
                }
                // When no entry is long enough, the last entry is returned: an input of 75 against
                // {40, 50, 60} gives 60.
                return (double)BoltLengthArray[BoltLengthArray.Count-1];
            }
            catch(Exception exp)
            {
                ErrorManager.Error(exp);
                // Any failure, such as an element that cannot be unboxed to double, is reported
                // and the input is returned.
                return dLength;
            }
        }
        
    }
}
