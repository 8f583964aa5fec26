/*
 * Stores ToolboxItem objects in a typed list built on CollectionBase's untyped inner list. Add,
 * Insert, Remove, Contains, IndexOf, CopyTo and the indexer each forward to that list, taking or
 * returning ToolboxItem, and the indexer and enumerator cast items back on the way out. Two
 * constructors copy items in from an array or from another collection by calling Add once per
 * item. GetEnumerator returns a nested enumerator that wraps the base list's enumerator and casts
 * each item to ToolboxItem.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Design;
namespace ToolboxLibrary
{
    [Serializable()]
    public class ToolboxItemCollection :CollectionBase
    {
        public ToolboxItemCollection()
            : base()
        { }

        /// <summary>
        /// 用另一ToolboxItemCollection对象初始化实例
        /// </summary>
        /// <param name="value"></param>
        public ToolboxItemCollection(ToolboxItemCollection value)
        {
            // Copies the items one by one in order; a null argument throws NullReferenceException
            // when value.Count is read.
            this.AddRange(value);
        }

        /// <summary>
        /// 从ToolboxItem 数组实例初始化实例.
        /// </summary>
        /// <param name="value"></param>
        public ToolboxItemCollection(ToolboxItem[] value)
        {
            this.AddRange(value);
        }

        /// <summary>
        /// 获取或设置索引器.
        /// </summary>
        /// 
        public ToolboxItem this[int index]
        {
            get
            {
                // The cast throws InvalidCastException if some other type was put in through the
                // IList interface that CollectionBase implements.
                return ((ToolboxItem)(this.List[index]));
            }
            set
            {
                this.List[index] = value;
            }
        }

        /// <summary>
        /// 添加 with value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Add(ToolboxItem value)
        {
            // Returns the index of the new item, so the first Add returns 0 and the next one 1.
            return this.List.Add(value);
        }

        /// <summary>
        /// 添加ToolboxItem数组
        /// </summary>
        /// <param name="value"></param>
        public void AddRange(ToolboxItem[] value)
        {
            // Items are appended in array order after any that are already in the list; a null
            // array throws when value.Length is read.
            for (int i = 0; (i < value.Length); i = (i + 1))
            {
                this.Add(value[i]);
            }
        }

        /// <summary>
        /// 添加一个ToolboxItemCollection 类
        /// </summary>
        /// <param name="value"></param>
        public void AddRange(ToolboxItemCollection value)
        {
            for (int i = 0; (i < value.Count); i = (i + 1))
            {
                this.Add(value[i]);
            }
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Contains(ToolboxItem value)
        {
            // Matching uses Equals on the items.
            return this.List.Contains(value);
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        public void CopyTo(ToolboxItem[] array, int index)
        {
            // Throws if the array is too small to hold Count items starting at index.
            this.List.CopyTo(array, index);
        }

        /// <summary>
        /// 获取索引
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int IndexOf(ToolboxItem value)
        {
            // Returns -1 when the item is not in the list.
            return this.List.IndexOf(value);
        }

        /// <summary>
        /// 插入一个数据
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void Insert(int index, ToolboxItem value)
        {
            // index may run from 0 to Count; inserting at Count appends.
            this.List.Insert(index, value);
        }

        /// <summary>
        /// 在集合中为每一个toolboxitem实例提供一个枚举符
        /// </summary>
        /// <returns></returns>
        public new ToolboxItemEnumerator GetEnumerator()
        {
            return new ToolboxItemEnumerator(this);
        }

        /// <summary>
        /// 删除值
        /// </summary>
        /// <param name="value"></param>
        public void Remove(ToolboxItem value)
        {
            // CollectionBase throws ArgumentException when the item is not in the list.
            this.List.Remove(value);
        }

        /// <summary>
        /// 枚举符
        /// </summary>
        public class ToolboxItemEnumerator : System.Collections.IEnumerator
        {
            private System.Collections.IEnumerator baseEnumerator;
            /// <summary>
            /// The collection is held as IEnumerable, so the GetEnumerator call below reaches
            /// CollectionBase's version and not the hiding typed one, which would create another
            /// wrapper instead.
            /// </summary>
            private System.Collections.IEnumerable temp;

            public ToolboxItemEnumerator(ToolboxItemCollection mappings)
            {
                this.temp = mappings;
                // The base enumerator starts before the first item, so MoveNext must be called
                // before Current is read.
                this.baseEnumerator = temp.GetEnumerator();
            }

            public ToolboxItem Current
            {
                get
                {
                    return ((ToolboxItem)(this.baseEnumerator.Current));
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return (this.baseEnumerator.Current);
                }
            }

            public bool MoveNext()
            {
                // Changing the collection while it is being enumerated makes the underlying
                // enumerator throw InvalidOperationException here.
                return this.baseEnumerator.MoveNext();
            }

            bool System.Collections.IEnumerator.MoveNext()
            {
                // The interface method forwards to the same base enumerator as the public
                // MoveNext.
                return this.baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                this.baseEnumerator.Reset();
            }

            void System.Collections.IEnumerator.Reset()
            {
                this.baseEnumerator.Reset();
            }
        }
    }
}
