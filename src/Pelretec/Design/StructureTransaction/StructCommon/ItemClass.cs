/*
 * Named item that carries a description string and a bag of extra values keyed by string. Equality
 * and hashing use only the description, so items with the same description are equal whatever
 * their extra data. Invoke raises DataChanged to notify listeners.
 */
using System.Collections.Generic;

namespace Pelretec.Design.StructureTransaction.StructCommon
{
    class ItemClass
    {
        protected Dictionary<string, object> m_ExtDatas = new Dictionary<string, object>();

        public object this[string key]
        {
            get
            {
                // Throws KeyNotFoundException for a missing key; the setter adds or replaces.
                return m_ExtDatas[key];
            }
            set
            {
                m_ExtDatas[key] = value;
            }
        }

        public void Clear()
        {
            m_ExtDatas.Clear();
        }

        public void Add(string key, object value)
        {
            // Throws ArgumentException on a duplicate key, unlike the indexer setter.
            m_ExtDatas.Add(key, value);
        }
        #region Member Vairables
        protected string m_strDesctription;

        #endregion

        #region Member Functions
        public ItemClass() { }
        public ItemClass(string strName)
        {
            m_strDesctription = strName;
        }
        #endregion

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
            // Returns null when the parameterless constructor was used and no description was set.
            return m_strDesctription;
        }

        public void Invoke()
        {
            // With no subscribers nothing happens; otherwise listeners receive this item.
            if (DataChanged != null)
            {
                DataChanged(this);
            }
        }

        public event DataChangedHandler DataChanged;

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is ItemClass))
            {
                return false;
            }
            return m_strDesctription == (obj as ItemClass).Description;
        }

        public override int GetHashCode()
        {
            // Throws NullReferenceException when Description is null.
            return this.Description.GetHashCode();
        }
    }
}
