/*
 * Gathers design-tree nodes into the shared clash engine singleton and works out which graphic
 * entity pairs the engine should ignore. AddItem and AddAutoClashItem first push a node and its
 * descendants onto the engine's clash list, then walk the same subtree again to register default
 * ignore pairs. AddExclude fills the engine's exclude list instead. Branches, equipment and pipe
 * components each have their own rules for pairing neighbouring geometry. Element names are
 * resolved to entities in the current document's graphic space, and any pair where either name has
 * no entity is dropped. All state lives in ClashExecuteEngine.Instance and is reset through
 * ClearPrimitive.
 */
using System;
using System.Collections.Generic;

using Pelretec;
using Pelretec.FrameWork;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Design.Pipe;
using Pelretec.Design.Equip;
using Pelretec.Design.Template;

namespace Pelretec.Design.DesignClashDetection
{
    public class ClashItemManager
    {
        #region  精确碰撞检测的数据处理
        /// <summary>
        /// 静态对象
        /// </summary>
        private static ClashItemManager m_Instance = new ClashItemManager();

        /// <summary>
        /// 实例获取
        /// </summary>
        public static ClashItemManager Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// 清除精确碰撞检测车中的信息
        /// </summary>
        public void ClearPrimitive()
        {
            // Resetting is delegated entirely to the engine, since this manager keeps no lists of
            // its own.
            ClashExecuteEngine.Instance.Clear();
        }

        /// <summary>
        /// 添加碰撞检测节点
        /// </summary>
        /// <param name="node">项目树节节点</param>
        public void AddItem(NodeObject node)
        {
            // The order is clash list first, then default ignores. AddExcludeDefault visits every
            // descendant, including Struct subtrees that AddPrimitive skips.
            AddPrimitive(node);
            AddExcludeDefault(node);
        }

        /// <summary>
        /// 添加自动碰撞校审树节点
        /// </summary>
        /// <param name="node">项目树节节点</param>
        public void AddAutoClashItem(NodeObject node)
        {
            if (node == null)
            {
                return;
            }
            // A primitive or component is replaced by its owner, so the whole parent element and
            // all of its siblings are checked rather than one piece. This climbs only one level.
            if (node is Pelretec.Design.Primitives.DesPrimitive || node is DesignComponent)
            {
                node = node.Owner;
            }

            AddPrimitive(node);
            AddExcludeDefault(node);
        }

        /// <summary>
        /// 添加排除树节点
        /// </summary>
        /// <param name="node">项目树节点</param>
        public void AddExclude(NodeObject node)
        {
            ExcludePrimitive(node);
        }

        /// <summary>
        /// 添加排除树节点树节点
        /// </summary>
        /// <param name="node">项目树节点</param>
        private void ExcludeItem(NodeObject node)
        {
            // The node itself is added even if it is a Struct. Only its children go through
            // AddPrimitive's Struct filter.
            ClashExecuteEngine.Instance.ClashList.Add(node);

            foreach (NodeObject subObject in node.SubObjects)
            {
                AddPrimitive(subObject);
            }
        }

        /// <summary>
        /// 添加排除树节点的图元
        /// </summary>
        /// <param name="node">项目树节点</param>
        private void ExcludePrimitive(NodeObject node)
        {
            // Unlike AddPrimitive, no node type is filtered out: the node and every descendant go
            // onto the exclude list.
            ClashExecuteEngine.Instance.ExcludeList.Add(node);

            foreach (NodeObject subObject in node.SubObjects)
            {
                ExcludePrimitive(subObject);
            }
        }

        /// <summary>
        /// 添加树节点的图元
        /// </summary>
        /// <param name="node">项目树节点</param>
        private void AddPrimitive(NodeObject node)
        {
            // The comparison is on the exact runtime type, so a subclass of Struct is not skipped.
            // When a Struct is found, its whole subtree is left off the clash list.
            if (node.GetType() == typeof(Pelretec.Design.StructDomain.Struct))
            {
                return;
            }

            ClashExecuteEngine.Instance.ClashList.Add(node);

            foreach (NodeObject subObject in node.SubObjects)
            {
                AddPrimitive(subObject);
            }
        }
        #endregion

        #region 精确碰撞检测的几何检测自利
              /// <summary>
      /// 添加属性排除的对象
      /// </summary>
      /// <param name="node">节点对象</param>
       public void AddExcludeDefault(NodeObject node)
        {
            // Each helper returns false unless the node has its exact type, so at most one of the
            // three acts on a given node. Their return values are not used here.
            BranchExcludeDefault(node);
            EquipExcludeDefault(node);
            ComponentExcludeDefault(node);
            foreach (NodeObject subObject in node.SubObjects)
            {
                AddExcludeDefault(subObject);
            }
        }

        /// <summary>
        /// 添加支管的默认排除
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>是否继续执行</returns>
        private bool BranchExcludeDefault(NodeObject node)
        {
            if (node.GetType() != typeof(Pelretec.Design.Pipe.Branch))
            {
                return false;
            }
            Branch branch = node as Pelretec.Design.Pipe.Branch;
            string strId = branch.GetBranchHead().GetFullName();
            // The entity ids of the branch head and tail are added to the engine's blank list when
            // they resolve. The tail is handled the same way just below.
            IGrEntity en = Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(strId);
            if (en != null)
            {
                ClashExecuteEngine.Instance.BlankEnts.Add(en.GetId());
            }
            strId = branch.GetBranchTail().GetFullName();
            en = Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(strId);
            if (en != null)
            {
                ClashExecuteEngine.Instance.BlankEnts.Add(en.GetId());
            }
            // The head's tube name is the default near-end anchor. It is also reused below when
            // pairing with the first component.
            string strIdOne = branch.GetBranchHead().Tube.GetFullName();
            if (branch.Href != null)
            {
                // If the head tube has no entity, the anchor moves to the next element along the
                // branch that has geometry. This can fall through to the Tref target when the next
                // element is the tail.
                if (Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(strIdOne) == null)
                {
                    ITubeComponent head = branch.GetBranchHead();
                    strIdOne= GetNextId(head);
                }
                if (strIdOne != "")
                {
                    NodeObject cnode = branch.Accessor.Get(branch.Href);
                    // The branch's Id is passed so the connected node can tell which of its own
                    // ends (Href or Tref) points back at this branch.
                    string strCnodeId = GetConnectPrimitive(cnode, (branch.Id).ToString());
                    if (strCnodeId != "")
                    {
                        InsertResultList(strIdOne, strCnodeId);
                    }
                }
            }
            ITubeComponent next = branch.GetBranchHead();
            // The first component after the head is paired with the near-end anchor. If that
            // anchor has no entity, InsertResultList silently does nothing.
            DesignComponent component = branch.Next(next) as DesignComponent;
            if (component != null)
            {
                InsertResultList(strIdOne, component.GetFullName());
            }


            ITubeComponent tail = branch.GetBranchTail();
            ITubeComponent prev = branch.Prev(tail);
            if (prev != null )
            {
               
                if (branch.Tref != null)
                {
                    // At the far end, the last element before the tail that has geometry is paired
                    // with whatever the Tref target exposes at its matching end.
                    string strIdTwo = GetPreId(prev);
                  NodeObject   cnode = branch.Accessor.Get(branch.Tref);
                    string strCnodeId = GetConnectPrimitive(cnode, (branch.Id).ToString());
                    if (strCnodeId != "" && strIdTwo != "")
                    {
                        InsertResultList(strCnodeId, strIdTwo);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 添加设备的默认排除
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>是否继续执行</returns>
        private bool EquipExcludeDefault(NodeObject node)
        {
            if (node.GetType() != typeof(Pelretec.Design.Equip.Equipment))
            {
                return false;
            }
            // Sub-equipment and template containers are flattened, so every primitive under the
            // equipment is paired with every other one. For example, 3 primitives give 6 ordered
            // calls. Each call adds both directions, so every unordered pair ends up inserted
            // twice.
            IList<NodeObject> lstNode= GetAllPrimitiveBelowEquip(node);

            foreach (NodeObject item in lstNode)
            {
                foreach (NodeObject item2 in lstNode)
                {
                    if (item != item2)
                    {
                        InsertResultList(item.GetFullName(), item2.GetFullName());
                    }
                }
                }
            return true;
        }
        private IList<NodeObject> GetAllPrimitiveBelowEquip( NodeObject node)
        {
          List<NodeObject>  listNode = new List<NodeObject>();

            IList<NodeObject> lstReturn;
            foreach (NodeObject item in node.SubObjects)
            {
                // These containers are not returned themselves; only their contents are. Any other
                // child is returned as-is, and the method does not descend into it.
                if (item.GetType() == typeof(SubEquipment) ||item.GetType() == typeof(DesTemplate ))
                {

                    lstReturn = GetAllPrimitiveBelowEquip(item);
                    foreach (NodeObject subitem in lstReturn)
                    {
                        listNode.Add(subitem );
                    }
                    continue;
                }
                listNode.Add(item);
            }
            return listNode;
        }

        /// <summary>
        /// 添加构建的默认排除
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>是否继续执行</returns>
        private bool ComponentExcludeDefault(NodeObject node)
        {
            if (node.GetType() != typeof(Pelretec.Design.Pipe.PipeComponent))
            {
                return false;
            }

            // A component is never flagged against its own tube. It is then also paired with the
            // next piece of geometry along its owning branch.
            InsertResultList((node as Pelretec.Design.Pipe.PipeComponent).GetFullName(), (node as Pelretec.Design.Pipe.PipeComponent).Tube.GetFullName());
            Branch parent = node.Owner as Branch;
            if (parent != null)
            {
                Pelretec.Design.Pipe.ITubeComponent com= node as Pelretec.Design.Pipe.ITubeComponent;
                string strId = GetNextId(com);
                if (strId == "")
                {
                    return true;
                }
                // When the tube is not valid, the component's own entity stands in for it in the
                // pairing.
                if (com.Tube.IsValide())
                    InsertResultList(com.Tube.GetFullName(), strId);
                else
                    InsertResultList((com as NodeObject).GetFullName(), strId);
            }
            return true;
        }

        /// <summary>
        /// 获取附加设备的前一个id
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private string GetPreId(Pelretec.Design.Pipe.ITubeComponent node)
        {
            // The tube name is tried first, then the element's own name. If neither resolves, the
            // search steps backwards through the branch and stops with an empty string at the
            // head.
            string strId = node.Tube.GetFullName();
            string strAttchId = (node as NodeObject).GetFullName();

            if (Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(strId) != null)
            {
                return strId;
            }
            else if (Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(strAttchId) != null)
            {
                return strAttchId;
            }
            else
            {
                Branch parent = node.Owner as Branch;
                if (parent != null && node != parent.GetBranchHead())
                {
                    return GetPreId(parent.Prev(node));
                }
                else
                {
                    return "";
                }

            }
        }

        /// <summary>
        /// 获取附加设备的下一个几何体的id
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private string GetNextId(Pelretec.Design.Pipe.ITubeComponent node)
        {
            // Precondition: node's Owner must be a Branch, because parent is dereferenced without
            // a null check.
            Branch parent = node.Owner as Branch;
            Pelretec.Design.Pipe.ITubeComponent next = parent.Next(node);
            if (next != parent.GetBranchTail())
            {
                // The element's own name is tried first, with its tube name as fallback. If
                // neither resolves, the walk continues forward from that element.
                string strAttchId = (next as NodeObject).GetFullName();

                if (Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(strAttchId) == null)
                    strAttchId = next.Tube.GetFullName();
                {
                    IGrEntity en = Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(strAttchId);
                    if ((en == null))
                        return GetNextId(next);
                }
                  return strAttchId;
            }
            else
            {
                // On reaching the tail, the Tref target's name is returned without checking it for
                // an entity. InsertResultList filters it out later if it has none.
                if (parent.Tref != null)
                { NodeObject cnode = parent.Accessor.Get(parent.Tref);
                    if (cnode != null)
                    {
                        return cnode.GetFullName();
                    }
                }
            }
            return "";

        }
        /// <summary>
        /// 获取连接头和支管连接的设备
        /// </summary>
        /// <param name="node"></param>
        /// <param name="strConId"></param>
        /// <returns></returns>
        private string GetConnectPrimitive(NodeObject node, string strConId)
        {
            if (node == null || strConId == null)
            {
                return "";
            }
            // Any node that has its own entity is returned directly. Only a branch without one is
            // resolved through its ends.
            if (Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(node.GetFullName()) != null)
            {
                return node.GetFullName();
            }
            else if (node as Pelretec.Design.Pipe.Branch != null)
            {
                Pelretec.Design.Pipe.Branch branch = node as Pelretec.Design.Pipe.Branch;
                // Example: branch A has Href pointing to branch B. If B's Tref equals A's Id, this
                // returns B's last geometric element before its tail. If instead B's Href equals
                // A's Id, it returns B's head tube, or the next resolvable element after it.
                if (branch.Href != null && (branch.Href).ToString() == strConId)
                {
                    if (Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(branch.GetBranchHead().Tube.GetFullName()) != null)
                        return branch.GetBranchHead().Tube.GetFullName();
                    else
                    {
                        Pelretec.Design.Pipe.ITubeComponent com = branch.GetBranchHead();
                        return GetNextId(com);
                    }
                        
                }
                else if (branch.Tref != null && (branch.Tref).ToString() == strConId)
                {
                    return GetPreId(branch.GetBranchTail());
                }
            }
            return "";
        }
        /// <summary>
        /// 把两个包含子节点关系的节点加入排除系
        /// </summary>
        /// <param name="strIdFir"></param>
        /// <param name="strIdSec"></param>
        private void InsertResultList(string strIdFir, string strIdSec)
        {
            try
            {
                IGrEntity en_1 = Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(strIdFir);

                IGrEntity en_2 = Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(strIdSec);

              
                // Ignore entries are registered in both directions, then between each entity and
                // every leaf inside the other, when the other is a collection.
                if ((en_1 != null) && (en_2 != null))
                {
                    DesignObstruction ing = new DesignObstruction(en_1, en_2, false,true , 0);
                    ClashExecuteEngine.Instance.GraphicIngores.Add(ing);
                    ing = new DesignObstruction(en_2, en_1, false,true, 0);
                    ClashExecuteEngine.Instance.GraphicIngores.Add(ing);
                    InsertSubEntitis(en_2, en_1);
                    InsertSubEntitis(en_1, en_2);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so one bad pair does not stop the tree walk
                // that triggered it.
                ErrorManager.Error(ex);
            }
        }
        private void InsertSubEntitis(IGrEntity clash, IGrEntity grEnt)
        {
            // A plain entity needs nothing extra here, because the caller has already paired it
            // directly.
            if (!(grEnt is  GrEntityCollection ))
            {
                return;
            }
            GrEntityCollection col = grEnt as GrEntityCollection;
            DesignObstruction ing;
            foreach (IGrEntity item in col.Items)
            {
                // Nested collections are flattened, so only leaf entities are paired with clash.
                // The nested collection object itself gets no entry.
                if (item is  GrEntityCollection)
                {
                    InsertSubEntitis(clash, item);
                    continue;
                }
                ing = new DesignObstruction(item, clash, false,true, 0);
                ClashExecuteEngine.Instance.GraphicIngores.Add(ing);
                ing = new DesignObstruction(clash, item, false, true, 0);
                ClashExecuteEngine.Instance.GraphicIngores.Add(ing);
            }
        }
        #endregion
    }
}
