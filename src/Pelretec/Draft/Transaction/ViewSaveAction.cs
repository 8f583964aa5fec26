/*
 * Duplicates the selected views: CommonTransInterface.CopyNodeToParent copies every View that has
 * an owner into that same owner. Any exception goes to ErrorManager.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
using Pelretec.Draft.Domain;

namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 视图另存：把所选视图(VIEW)复制为同一图纸下紧随其后的新视图
    /// </summary>
    internal class ViewSaveAction : DraftBaseAction
    {
        public ViewSaveAction()
            : base(Pelretec.FrameWork.Application.Instance().ActiveObject)
        {
        }

        public void Run()
        {
            try
            {
                List<NodeObject> listSelected = new List<NodeObject>();
                if (!SelectEntities(listSelected))
                {
                    return;
                }
                foreach (NodeObject node in listSelected)
                {
                    // Views without an owner are skipped, since the copy needs a parent and a
                    // position within it.
                    if (node is View && node.Owner != null)
                    {
                        // Index + 1 asks for the copy right after its source; e.g. a view at index
                        // 2 is copied to position 3 of the same owner.
                        CommonTransInterface.CopyNodeToParent(node, node.Owner, node.Owner.SubObjects.IndexOf(node) + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
    }
}
