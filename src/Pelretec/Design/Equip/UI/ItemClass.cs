/*
 * Stores a display description and a string-keyed bag of extra values for one item, and raises
 * DataChanged with the item itself only when a caller invokes it.
 */
using System.Collections.Generic;
using Pelretec.Design.StructureTransaction.StructCommon;


namespace Pelretec.Design.Equip.UI
{
    public class ItemClass
    {
        protected Dictionary<string, object> m_ExtDatas = new Dictionary<string, object>();
        protected string m_strDesctription;

        /// <summary>
        /// Reading a key that was never stored throws KeyNotFoundException, while setting one adds
        /// or overwrites it.
        /// </summary>
        public object this[string key]
        {
            get
            {
                return m_ExtDatas[key];
            }

            set
            {
                m_ExtDatas[key] = value;
            }
        }

        public ItemClass()
        {
        }

        public ItemClass(string strName)
        {
            m_strDesctription = strName;
        }

        public string Description
        {
            get
            {
                return m_strDesctription;
            }
            set
            {
                m_strDesctription = value;
            }
        }

        public override string ToString()
        {
            // Only null falls back to the fixed label, so an empty description returns empty text.
            if (m_strDesctription != null)
                return m_strDesctription;
            else
                return "Unknown EQUIP";
        }

        public void Clear()
        {
            m_ExtDatas.Clear();
        }

        public void Add(string key, object value)
        {
            // Unlike the indexer setter, this throws ArgumentException if the key already exists.
            m_ExtDatas.Add(key, value);
        }

        /// <summary>
        /// Editing values does not raise DataChanged, so callers must call this afterwards.
        /// </summary>
        public void Invoke()
        {
            if (DataChanged != null)
                DataChanged(this);
        }
        public event DataChangedHandler DataChanged;
    }
}
