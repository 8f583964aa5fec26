/*
 * Holds a single process-wide set of nodes for copy, cut and paste. Copy and CutClip both replace
 * the shared set, and CutClip also sets IsCutClip so that the next Plaster moves the original
 * nodes instead of pasting deep clones. ClearProjectClipboard empties the set when a message names
 * the project that owns its first node.
 */
using System;
using System.Collections.Generic;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.CommonTransaction;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Msg;
namespace Pelretec.CommandUI
{
    public class PelretecClipboard
    {

        /// <summary>
        /// Shared by every caller in the process, and the Value setter can swap this instance for
        /// another set.
        /// </summary>
        static SelectSet clipboard = new SelectSet();
        public static void Copy(NodeObject node)
        {
            clipboard.Clear();
            clipboard.Add(node);
            IsCutClip = false;
        }
        public static void Copy(IEnumerable<NodeObject> nodes)
        {
            clipboard.Clear();
            foreach(NodeObject node in nodes)
            {
                // Pseudo objects are left out, so the set can end up empty even when nodes were
                // passed in.
                if(!(node is IPseudoObject))
                    clipboard.Add(node);
            }
            IsCutClip = false;
        }
        public static bool IsCutClip = false;
        /// <summary>
        /// 标识剪切或复制
        /// </summary>
        public static void CutClip(IEnumerable<NodeObject> nodes)
        {
            Copy(nodes);
            IsCutClip = true;

        }
        public static void CutClip(NodeObject node)
        {
            Copy(node);
            IsCutClip = true;
        }
        public static void Plaster(NodeObject desNode)
        {
            if (IsCutClip)
            {
                foreach (NodeObject node in clipboard)
                {
                   
                    // A cut moves nodes out of one owner, so every node must share the first
                    // node's owner. An empty set skips this check.
                    if (node.Owner != clipboard[0].Owner)
                        throw new Exception("剪切的节点不全在一个节点下,不能粘贴");
                }
                CommonTransInterface.CutNodeToAnotherNode(Value, desNode);
                return;
            }
            {
                bool bFlag = true;
                {
                    SelectSet set = Value.DeepCloneToTree(desNode);

                    // The clones go in as the last children of desNode when its class may hold
                    // them. Otherwise they go in as siblings right after desNode under its owner,
                    // at index IndexOf(desNode) + 1.
                    if (ClassRelationManager.Instance.IsParent(set, desNode))

                        bFlag = CommonTransInterface.CopyNodeToParent(set, desNode, desNode.SubObjects.Count);

                    else if (ClassRelationManager.Instance.IsParent(set, desNode.Owner))

                        bFlag = CommonTransInterface.CopyNodeToParent(set, desNode.Owner, desNode.Owner.SubObjects.IndexOf(desNode) + 1);

                    else
                        throw new Exception("不能粘贴在此层次下！");

                    if (!bFlag)
                        throw new Exception("操作失败");
                }
            }
        }
        public static void ClearProjectClipboard(Message msg)
        {
            Project targetPrj = msg.Params[0] as Project;
            // Only the first node's module owner is compared with the project taken from the
            // message.
            if (Value.Count > 0 && Value[0].GetModule().Owner == targetPrj)
            {
                Value.Clear();
            }
        }
        public static SelectSet Value
        {

            get
            {
                return clipboard;
            }

            set
            {
                // The current set is emptied first, so assigning null leaves the clipboard empty
                // rather than unchanged.
                clipboard.Clear();
                if (value != null)
                    clipboard = value;
            }
        }
    }
}
