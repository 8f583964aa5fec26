/*
 * Catalogue record of a standard bolt: its diameter, extra-item names paired with extra lengths, a
 * length, a count and a reference to a bolt diameter table. The table is resolved lazily through
 * the node's Accessor from Nstdblength and then cached. GetBoltType derives a short type string
 * from the node name. GetItemCode snaps Length to a listed length in that table and appends the
 * number to the name to form an item code.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using System.ComponentModel;
using Pelretec.Converters;

namespace Pelretec.Catalogue.CatalogueDomain
{
    [DisplayName("螺栓（Standard Bolt）")]
    public class StandardBolt : NodeObject
    {
        protected string m_strBdiameter;
        /// <summary>
        /// Both lists start as empty StdArrayList objects rather than null, so readers can iterate
        /// them on a new bolt.
        /// </summary>
        protected StdArrayList m_strBitems = new StdArrayList();
        protected StdArrayList m_strBitlength = new StdArrayList();
        protected double m_dbLength;
        protected int m_dbNoff;
        protected double m_dbXtralength;
        protected ObjectId m_Nstdblength;

        /// <summary>
        /// Cache for the table resolved from Nstdblength. It is null until the getter first
        /// succeeds with an Accessor or a value is assigned.
        /// </summary>
        protected BoltDiameterTable m_BoltDiameterTable = null;

        [Browsable(false)]
        public virtual BoltDiameterTable BoltDiameterTable
        {
            get
            {
                // Loading happens only while the cache is empty and an Accessor exists, so a null
                // lookup result is retried on the next read. The cast throws if the reference
                // resolves to another type. Assigning Nstdblength afterwards leaves the cached
                // table in place.
                if (m_BoltDiameterTable == null
                    && Accessor != null)
                {
                    m_BoltDiameterTable = (BoltDiameterTable)Accessor.Get(this.Nstdblength);
                }
                return m_BoltDiameterTable;
            }
            set
            {
                m_BoltDiameterTable = value;
            }
        }

        public StandardBolt(){}

        [DisplayName("直径\nDiameter"), Category("属性")]
        public virtual string Bdiameter
        {
            get
            {
                return m_strBdiameter;
            }
            set
            {
                m_strBdiameter = value;
            }
        }

        [TypeConverter(typeof(PDMSStringArrayListConverter)),Category("属性"),DisplayName("螺栓附加项集"), Description("表明螺栓附件长度中需要计算的附加项,和附加长度是对应的")]
        public virtual StdArrayList Bitems
        {
            get
            {
                return m_strBitems;
            }
            set
            {
                m_strBitems = value;
            }
        }

        [TypeConverter(typeof(PDMSDoubelArrayListConverter)), Category("属性"), DisplayName("附加长度集"), Description("在计算螺栓的必要长度外,需要添加额外的附加长度")]
        public virtual StdArrayList Bitlength
        {
            get
            {
                return m_strBitlength;
            }
            set
            {
                m_strBitlength = value;
            }
        }

        [DisplayName("长度\nLength"), Category("属性"), Description("该长度对应第一种螺栓的计算方法,对第二种螺栓方法现在不用")]
        public virtual double Length
        {
            get
            {
                return m_dbLength;
            }
            set
            {
                m_dbLength = value;
            }
        }

        [DisplayName("数目"), Category("属性")]
        public virtual int Noff
        {
            get
            {
                return m_dbNoff;
            }
            set
            {
                m_dbNoff = value;
            }
        }

        [Category("属性"), DisplayName("标准螺栓长度引用\nNon-standard Bolt Length")]
        public virtual ObjectId Nstdblength
        {
            get
            {
                return m_Nstdblength;
            }
            set
            {
                m_Nstdblength = value;
            }
        }


        [DisplayName("额外长度\nExtra Length"), Category("属性")]
        public virtual double Xtralength
        {
            get
            {
                return m_dbXtralength;
            }
            set
            {
                m_dbXtralength = value;
            }
        }

        /// <summary>
        /// With a null or empty name, the result is "M" plus Bdiameter, e.g. Bdiameter "16" gives
        /// "M16". Otherwise it is the text after the last hyphen, e.g. "BOLT-A-M20" gives "M20". A
        /// name without a hyphen is returned whole.
        /// </summary>
        public virtual string GetBoltType()
        {
            string strBolt = this.Name;
            if (strBolt == null || strBolt == "")
            {
                strBolt = "M"+this.Bdiameter;
                return strBolt;
            }
            int indexS = strBolt.LastIndexOf("-");
            if (indexS != -1)
            {
                strBolt = strBolt.Substring(indexS+1);
            }
            return strBolt;
        }

        /// <summary>
        /// Walks BoltLengthArray in stored order and takes the first entry greater than Length or
        /// within 1 of it. E.g. Length 47 with [40, 50, 60] gives 50, so the code is the name plus
        /// "50". With no table, or no matching entry, Length is used unchanged. A table whose array
        /// is null gives an empty string.
        /// </summary>
        public virtual string GetItemCode()
        {
            double xtralength = this.Length;
            BoltDiameterTable tableBoltDiameter = this.BoltDiameterTable;
            if (tableBoltDiameter != null)
            {
                if (tableBoltDiameter.BoltLengthArray == null)
                    return "";
                foreach (double lenTol in tableBoltDiameter.BoltLengthArray)
                {
                    // The within-1 test also accepts an entry just below Length, e.g. Length 50.8
                    // with [50, 60] picks 50.
                    if ((xtralength < lenTol) || (Math.Abs(xtralength - lenTol) < 1))
                    {
                        xtralength = lenTol;
                        break;
                    }
                }
            }
            // double.ToString follows the current culture, so a fractional length such as 50.5 may
            // be written as "50.5" or "50,5".
            return this.Name + xtralength.ToString();
        } // GetItemCode
    }
}
