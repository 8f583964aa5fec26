using System;
using System.Collections.Generic;
using Pelretec.FrameWork.BaseType;
using System.ComponentModel;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// 定义工作世界 project 的root station world
    /// </summary>
    public class World : NodeObject
    {
        [DisplayName("名称")]
        [Category("基本属性")]
        [ReadOnly(true)]
        [Description("当前节点的名称")]
        public override String Name
        {
            get
            {
                return "/*"; 
            }
            set { }
        }
        [DisplayName("ID")]
        [Category("基本属性")]
        [ReadOnly(true)]
        [Description("节点的ID")]
        public override ObjectId Id
        {
            get { return new ObjectId(0, 0); }
            set { }
        }
        [DisplayName("类型")]
        [Category("基本属性")]
        [ReadOnly(true)]
        [Description("节点的类型")]
        public override String Type
        {
            get { return "WORL"; }
            set { }
        }

        public override string GetNavigationName()
        {
            return "WORL /*";
        }
        public override string GetPdmsName()
        {
            return "/*";
        }
        #region 抽象方法重载
        [Browsable(false)]
        public override StdArrayList RuleArray
        {
            get { return m_ruleArray; }
            set { m_ruleArray = value; }
        }
        [Browsable(false)]
        public override NodeObject Owner
        {
            get { return null; }
            set { }
        }
        [Browsable(false)]
        public override ObjectId OwnerId
        {
            get { return null; }
            set { }
        }
        internal override void AddSubWithListKey(NodeObject item)
        {
            // The new child takes this root as its owner and shares the root's accessor.
            item.Owner = this;
            item.Accessor = this.Accessor;
            int i;
            // Finds the first child whose key, DbId*10000 + ListKey, is not smaller than the new
            // item's key, and inserts there. Children stay in ascending order, and a new item goes
            // before existing items with an equal key. For example, DbId 2 with ListKey 5 gives
            // 20005, which lands after 20003 and before 30001. DbId remains the main sort key only
            // while ListKey stays below 10000.
            for (i = 0;
                 i < base.SubObjects.m_list.Count && item.Id.DbId * 10000d + item.ListKey
                     > SubObjects[i].Id.DbId * 10000d + SubObjects[i].ListKey;
                 i++)
            {}
            this.SubObjects.m_list.Insert(i, item);
        }
        public override void CopyPropertiesFrom(NodeObject srcObj)
        {
        }
        public override void CopyFrom(NodeObject srcObj)
        {
        }
        public override void DeepCopyFrom(NodeObject srcObj)
        {
        }
        public override Object Clone()
        {
            // Builds a fresh instance of the same runtime type through a constructor that takes
            // the accessor. No children or properties are copied.
            return Activator.CreateInstance(this.GetType(), new object[]{this.Accessor}) as NodeObject;
        }
        public override NodeObject DeepClone()
        {
            return null;
        }
        #endregion
    }

    /// <summary>
    /// 数据字典根节点
    /// </summary>
    public class LexiconWorld : World
    {
        #region 抽象方法重载
        public LexiconWorld(PersistAccessor access)
        {
            this.Accessor = access;
            // Marks the children as not yet loaded. DESIWorld.SubObjects checks IsProxy to load
            // them on first access.
            SetProxy(true);
            this.m_bLock = true;
        }
        public override String Type
        {
            get { return "DICTWorld"; }
            set { }
        }
        #endregion
    }

    /// <summary>
    /// 工厂目录根节点
    /// </summary>
    public class CATAWorld : World
    {
        public CATAWorld(PersistAccessor access)
        {
            this.Accessor = access;
            SetProxy(true);
            this.m_bLock = true;
        }
        public override String Type
        {
            get
            {
                return "CATAWorld";
            }
            set { }
        }
    }

    /// <summary>
    /// 管线图根节点
    /// </summary>
    public class DraftWorld : World
    {
        public DraftWorld(PersistAccessor access)
        {
            this.Accessor = access;
            SetProxy(true);
            this.m_bLock = true;
        }
        /// <summary>
        /// 类型
        /// </summary>
        public override String Type
        {
            get { return "DRAFTWorld"; }
            set { }
        }
    }

    /// <summary>
    /// 工厂设计根节点
    /// </summary>
    public class DESIWorld : World
    {
        readonly TPWLWorld m_tpwl;
        public DESIWorld(PersistAccessor access)
        {
            this.Accessor = access;
            SetProxy(true);
            this.m_bLock = true;
            // The TPWL holder is created once per root and shares this root's accessor.
            m_tpwl = new TPWLWorld(this.Accessor);
        }
        /// <summary>
        /// 重写SubObjects属性，将m_tpwl字区放到列尾，保证网格处于一个TMPL之下。
        /// </summary>
        public override StdSubList SubObjects
        {
            get
            {
                // The proxy flag is cleared before loading. base.AddSubWithListKey reads
                // SubObjects again, and with the flag cleared that call returns the list instead
                // of starting a second load.
                if (this.IsProxy())
                {
                    this.SetProxy(false);
                    System.Collections.IList lstObj = this.Accessor.GetSubObjects(this);
                    foreach (NodeObject sub in lstObj)
                    {
                        // Children of type "TPWL" are sorted into m_tpwl; all others are sorted
                        // into this root through the base method, which leaves m_tpwl out until it
                        // is appended once below.
                        if (sub.Type == "TPWL")
                        {
                            m_tpwl.AddSubWithListKey(sub);
                        }
                        else
                        {
                            base.AddSubWithListKey(sub);
                        }
                    }
                    this.SubObjects.m_list.Add(m_tpwl);
                }
                return base.SubObjects;
            }
            internal set
            {
                base.SubObjects = value;
            }
        }
        public override String Type
        {
            get { return "DESIWorld"; }
            set { }
        }
        public override void AddSub(NodeObject obj)
        {
            // Removing m_tpwl and adding it again keeps it last, whatever position base.AddSub
            // chooses.
            this.SubObjects.m_list.Remove(m_tpwl);
            base.AddSub(obj);
            this.SubObjects.m_list.Add(m_tpwl);
        }
        public override void Insert(NodeObject obj, int index)
        {
            this.SubObjects.m_list.Remove(m_tpwl);
            // The caller counts index with m_tpwl still present. For example, with 3 children plus
            // m_tpwl, index 4 means "append". After the removal Count is 3, so 4 becomes 3.
            if (index > this.SubObjects.Count)
            {
                --index;
            }
            base.Insert(obj, index);
            this.SubObjects.m_list.Add(m_tpwl);
        }
        public override Boolean Remove(NodeObject obj)
        {
            // World children, including m_tpwl, cannot be removed through this method.
            if (obj is World)
            {
                return false;
            }
            return base.Remove(obj);
        }
        public override void RemoveAt(Int32 index)
        {
            // The last position holds m_tpwl, so an index of Count-1 or more is ignored without
            // any error.
            if (index < this.SubObjects.Count - 1)
            {
                base.RemoveAt(index);
            }
        }
        public override void Clear()
        {
            // Clear removes every child except m_tpwl, which is put back afterwards.
            this.SubObjects.m_list.Remove(m_tpwl);
            base.Clear();
            this.SubObjects.m_list.Add(m_tpwl);
        }
        internal override void AddSubWithListKey(NodeObject item)
        {
            // While loading, the SubObjects getter calls base.AddSubWithListKey directly, not this
            // override, so m_tpwl is appended only once there.
            this.SubObjects.m_list.Remove(m_tpwl);
            base.AddSubWithListKey(item);
            this.SubObjects.m_list.Add(m_tpwl);
        }
    }

    public class TPWLWorld : World
    {
        public TPWLWorld(PersistAccessor access)
        {
            this.Accessor = access;
            SetProxy(false);
            this.m_bLock = true;
        }
        public override String Type
        {
            get { return "TPWLWorld"; }
        }
        public override String GetNavigationName()
        {
            return "TMPL WORL";
        }
        public override NodeObject Owner
        {
            get
            {
                // The owner is looked up each time through the module, not stored; the inherited
                // setter ignores any value.
                return GetModule().Root;
            }
        }
    }
}
