/*
 * Edits a copy of an element together with its whole subtree, then writes the differences back to
 * the source. BuildFromSource deep-clones the source element into OperatingElement. SaveToSource
 * compares the copy against the source, matching children by Id at each level, and collects
 * deleted children, new children with their source parent, and modified pairs. It then submits
 * these as deletion, creation and modification batches, in that order. Change monitoring and
 * change status both cover the descendants as well as the element itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.CommonTransaction;

namespace Pelretec.Forms
{
    public class ElementAndDescendants : ElementItself
    {
        public ElementAndDescendants(NodeObject theSourceOperatingElement)
            : base(theSourceOperatingElement)
        {
        }

        public ElementAndDescendants(NodeObject theSourceOperatingElement
            , NodeObject theParentElement)
            : base(theSourceOperatingElement, theParentElement)
        {
        }

        public sealed override void BuildFromSource()
        {
            // The clone covers the full subtree, which is the same scope that SaveToSource later
            // compares.
            OperatingElement = SourceOperatingElement.DeepClone();
        }

        /// <summary>
        /// Returns true only when at least one batch was non-empty and every step ran without an
        /// exception. It returns false when nothing differed, or after an exception has been
        /// reported through ErrorManager.
        /// </summary>
        public sealed override bool SaveToSource()
        {
            try
            {
                MultiCreateOperate mcreate = new MultiCreateOperate();
                MultiModifyOperate mmodify = new MultiModifyOperate();
                ElementList edeleted = new ElementList();

                // The root is compared here because the recursive walk compares only children.
                if (!IsElementEqual(SourceOperatingElement, OperatingElement))
                {
                    mmodify.Add(SourceOperatingElement, OperatingElement, false);
                }

                SaveOperatingElementRecursively(SourceOperatingElement, OperatingElement
                    , ref mcreate, ref mmodify, ref edeleted);

                // If an earlier submit throws, the later batches are not sent.
                if(edeleted.Count > 0)
                    CommonTransInterface.DeleteMultiNode(edeleted);

                if (mcreate.Count > 0)
                    CommonTransInterface.CreateMultiNode(mcreate);

                if (mmodify.Count > 0)
                    CommonTransInterface.ModifyMultiNode(mmodify);

                if(edeleted.Count > 0 || mcreate.Count > 0 || mmodify.Count > 0)
                    return true;
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
            return false;
        }

        protected override ChangeMonitoredElements GetChangeMonitoredElementsOnEditMode()
        {
            ChangeMonitoredElements m = new ChangeMonitoredElements();
            // Registers both descendant changes and changes to the element itself, in line with
            // what SaveToSource writes.
            m.AddDescendantsChangeMonitoredElement(OperatingElement);
            m.AddModificationMonitoredElement(OperatingElement);
            return m;
        }

        public override ElementChangeStatus GetChangeStatus(ElementModelChangeDetails modelChangeDetails)
        {
            // The element's own status wins, so a status other than NoChange is returned even when
            // descendants also changed.
            ElementChangeStatus status = modelChangeDetails.GetChangeStatus(SourceOperatingElement);
            if (status != ElementChangeStatus.NoChange)
                return status;

            // A change anywhere below the element is reported as a modification of the element.
            if (modelChangeDetails.IsDescendantsChanged(SourceOperatingElement))
                return ElementChangeStatus.Modified;

            return ElementChangeStatus.NoChange;
        }

        static private void SaveOperatingElementRecursively(NodeObject theSourceOperatingElement
            , NodeObject theOperatingElement
            , ref MultiCreateOperate mcreate, ref MultiModifyOperate mmodify
            , ref ElementList deletedElements )
        {
            try
            {
                ElementList sourceSubObjects = new ElementList(theSourceOperatingElement.SubObjects);
                // Source children whose Id no longer appears among the edited children are marked
                // deleted. Their own descendants are not walked or listed separately.
                deletedElements.AddRange(sourceSubObjects.SubstractedById(theOperatingElement.SubObjects));

                NodeObject node = null;
                foreach (NodeObject n in theOperatingElement.SubObjects)
                {
                    node = sourceSubObjects.GetItem(n.Id);
                    if (node == null)
                    {
                        // The new child is created under the source parent, and continue skips any
                        // comparison below it.
                        mcreate.Add(n, theSourceOperatingElement);
                        continue;
                    }
                    else
                    {
                        if (!IsElementEqual(node, n))
                        {
                            mmodify.Add(node, n, false);
                        }
                        // Recursion runs even when the pair compares equal, so a changed
                        // grandchild under an unchanged child is still found.
                        SaveOperatingElementRecursively(node, n
                            , ref mcreate, ref mmodify, ref deletedElements);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception here stops this level's remaining siblings and is passed on, so
                // the caller submits none of the batches collected so far.
                ErrorManager.Error(e);
                throw;
            }
        }
    }
}
