using System.Collections.Generic;

namespace Pelretec.P3e
{
    /// <summary>
    /// This class represents a base non-persistent in-memory P3E object.
    /// </summary>
    public abstract class P3eBaseObject
    {
        /// <summary>
        /// Each instance starts with its own empty list; the Subs setter can replace it, including
        /// with null.
        /// </summary>
        private IList<P3eBaseObject> m_subs = new List<P3eBaseObject>();
        private P3eBaseObject m_owner;

        ///<summary>
        /// 获取或设置对象的系统标识.
        ///</summary>
        public abstract int ObjId { get; }

        ///<summary>
        /// 获取或设置对象编码.
        ///</summary>
        public abstract string ShortName { get; set; }

        ///<summary>
        /// 获取或设置对象名称.
        ///</summary>
        public abstract string Name { get; set; }

        ///<summary>
        /// 获取或设置对象的拥有者.
        ///</summary>
        public virtual P3eBaseObject Owner
        {
            get { return m_owner; }
            // Setting Owner does not add this object to the owner's Subs, so callers keep the two
            // sides in step.
            set { m_owner = value; }
        }

        ///<summary>
        /// 获取或设置对象的子集.
        ///</summary>
        public virtual IList<P3eBaseObject> Subs
        {
            get { return m_subs; }
            set { m_subs = value; }
        }

        ///<summary>
        ///The overridden ToString() method value is the object's ShortName.
        ///</summary>
        public override string ToString()
        {
            // Returns null when ShortName is null.
            return ShortName;
        }
    }
}
