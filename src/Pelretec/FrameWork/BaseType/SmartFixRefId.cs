/*
 * Gives freshly cloned nodes new Ids and rewrites their ObjectId references. Each FixIt fills
 * parallel old and new lists whose entries match by position, then builds Ids for the new roots in
 * the context of the target parent. It then maps each old Id to its new Id and rewrites every
 * ObjectId or ObjectId-list property of the copies that points at a mapped Id. The steps must run
 * in this order, because the map reads the new Ids.
 */
namespace Pelretec.FrameWork.BaseType
{
    using Pelretec.FrameWork;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;

    internal class SmartFixRefId
    {
        private PersistAccessor m_srcAcc;
        private PersistAccessor m_currentAcc;
        private IList<NodeObject> oldList = new List<NodeObject>();
        private IList<NodeObject> newList = new List<NodeObject>();
        private NodeObject m_parent;
        private IDictionary<ObjectId, ObjectId> m_idMapper = new Dictionary<ObjectId, ObjectId>();

        public static void FixIt(NodeObject oldNode, NodeObject newNode, NodeObject parent)
        {
            SmartFixRefId sCall = new SmartFixRefId();
            sCall.m_srcAcc = oldNode.Accessor;
            // Ids come from the accessor of the node the copy will be placed under, which may
            // differ from the source's accessor.
            sCall.m_currentAcc = parent.Accessor;
            sCall.oldList.Add(oldNode);
            sCall.newList.Add(newNode);
            sCall.m_parent = parent;
            sCall.BuildObjectsId();
            sCall.ModifyInternalRef();
            sCall.ModifyExternalRef();
        }

        public static void FixIt(SelectSet oldSet, SelectSet newSet, NodeObject parent)
        {
            // An empty old set does nothing; otherwise newSet must have at least as many members,
            // in the same order.
            if (oldSet.Count != 0)
            {
                SmartFixRefId sCall = new SmartFixRefId();
                sCall.m_srcAcc = oldSet[0].Accessor;
                sCall.m_currentAcc = parent.Accessor;
                sCall.m_parent = parent;
                for (int i = 0; i < oldSet.Count; i++)
                {
                    sCall.oldList.Add(oldSet[i]);
                    sCall.newList.Add(newSet[i]);
                }
                sCall.BuildObjectsId();
                sCall.ModifyInternalRef();
                sCall.ModifyExternalRef();
            }
        }

        private void BuildObjectsId()
        {
            foreach (NodeObject node in newList)
            {
                NodeObject owner = node.Owner;
                // The owner is switched to the target parent only while the accessor builds Ids
                // and is then restored, so the node's own Owner is unchanged afterwards.
                node.Owner = m_parent;
                this.m_currentAcc.BuildObjectsId(node);
                node.Owner = owner;
            }
        }
        /// <summary>
        /// OLDLIST: 被复制对象的根节点和所有的子节点
        /// NEWLIST: 复制得到的根节点和所有的子节点(与OLDLIST顺序一致)
        /// MAPER:  记录每个原对象ID与新对象ID的一一对应关系
        /// 
        /// 遍历新对象中ObjectId类型及ObjectId列表类型的属性，
        /// 若引用的对象在MAPER中，则修改为引用与之对应的新对象
        /// </summary>
        private void ModifyInternalRef()
        {
            int i;
            // The condition re-reads Count, so children appended inside the loop are visited too,
            // and both lists become breadth-first flattenings of their trees. Original and copy
            // must therefore list their children in the same order for the indexes to match.
            for (i = 0; i < oldList.Count; i++)
            {
                // If an Id appears twice, the first pairing is kept.
                if (!m_idMapper.ContainsKey(oldList[i].Id))
                {
                    m_idMapper.Add(oldList[i].Id, newList[i].Id);
                }
                foreach (NodeObject sub in oldList[i].SubObjects)
                {
                    oldList.Add(sub);
                }
                foreach (NodeObject sub in newList[i].SubObjects)
                {
                    newList.Add(sub);
                }
            }
            foreach (NodeObject node in newList)
            {
                foreach (PropertyInfo info in node.GetType().GetProperties())
                {
                    object value;
                    ObjectId refId;
                    StdArrayList list;
                    ObjectId newId;
                    int j;
                    ObjectId newItemId;
                    // Id and OwnerId are skipped so that each copy keeps its own identity and
                    // placement. Only readable, writable properties declared exactly as ObjectId
                    // or StdArrayList are examined.
                    if (info.CanRead && info.CanWrite && ((info.Name != "Id") && (info.Name != "OwnerId")))
                    {
                        if ((info.PropertyType != typeof(ObjectId)) && (info.PropertyType != typeof(StdArrayList)))
                        {
                            continue;
                        }
                        value = info.GetValue(node, null);
                        refId = value as ObjectId;
                        list = value as StdArrayList;
                        if (refId != null)
                        {
                            // An Id outside the copied trees is not in the map and stays
                            // unchanged. For example, a copied child that points at the original
                            // root is switched to the copied root's Id, while one that points
                            // elsewhere keeps its target.
                            if (m_idMapper.TryGetValue(refId, out newId))
                            {
                                info.SetValue(node, newId, null);
                            }
                            continue;
                        }
                        // A list is treated as a list of Ids only when it is non-empty and its
                        // first element is an ObjectId.
                        if (((list != null) && (list.Count > 0)) && (list[0] is ObjectId))
                        {
                            for (j = 0; j < list.Count; j++)
                            {
                                if (m_idMapper.TryGetValue(list[j] as ObjectId, out newItemId))
                                {
                                    list[j] = newItemId;
                                }
                            }
                            // Entries are replaced in place, and the same list object is then
                            // written back through the setter.
                            info.SetValue(node, value, null);
                        }
                    }
                }
            }
        }

        private void ModifyExternalRef()
        {
        }
    }
}
