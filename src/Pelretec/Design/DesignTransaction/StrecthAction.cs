/*
 * Applies one offset to a group of structural sections and commits everything the stretch touched
 * in one multi-node modification. Sections are first registered in a shared dictionary, then each
 * is given the source move and propagates it. Finally every original and clone pair in the
 * dictionary is committed.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.Graphics;
using Pelretec.CommonTransaction;

namespace Pelretec.Design.DesignTransaction
{
    public class StrecthAction
    {
        public static void Stretch(IEnumerable<NodeObject> list,GeVector3d vOffset)
        {
            // Shared by every strategy created below; each entry pairs a node with its clone and
            // current strategy.
            Dictionary<NodeObject, NodeModifyInfo> hasBeenModifies = new Dictionary<NodeObject, NodeModifyInfo>();
            // Nodes that are not StructSection are ignored in both passes.
            foreach (NodeObject modifyNode in list)
            {
                if (modifyNode is StructSection)
                {
                    // Every selected section is registered before any of them moves, so each has
                    // its entry in the shared dictionary when propagation starts.
                    BaseStretchStructStrategy.GetStretchHandleStrategy(hasBeenModifies, modifyNode,
                      new FirstSourceStretchStructSectionStrategy(hasBeenModifies, vOffset,modifyNode));
                }
            }
            NodeModifyInfo info;
            foreach (NodeObject modifyNode in list)
            {
                if (modifyNode is StructSection)
                {
                    // The dictionary indexer throws if registration added no entry for this node.
                    info = hasBeenModifies[modifyNode];
                    // Modify is followed by ModifyNext on the strategy read back from info,
                    // because Modify may have replaced it.
                    info.DragHandleStrategy.Modify(ModifyState.eSourceMove);
                    info.DragHandleStrategy.ModifyNext();
                }
            }

            MultiModifyOperate multiModifyOperate = new MultiModifyOperate();

            // This includes neighbours and child nodes added to the dictionary during propagation,
            // not only the nodes in the list.
            foreach (KeyValuePair<NodeObject, NodeModifyInfo> pair in hasBeenModifies)
            {
                multiModifyOperate.Add(pair.Key, pair.Value.CloneNode, true);
            }
            try
            {
                // If nothing was collected, no transaction is started.
                if (multiModifyOperate.Count > 0)
                {
                    CommonTransInterface.ModifyMultiNode(multiModifyOperate);
                }
            }
            catch (Exception ex)
            {
                // A failed commit is passed to ErrorManager and not rethrown.
                ErrorManager.Error(ex);
            }
        }
    }
}
