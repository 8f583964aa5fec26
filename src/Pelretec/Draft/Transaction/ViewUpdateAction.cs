/*
 * Regenerates and redraws the selected views. Each View in the selection runs UpdateView and then
 * Update on the current document's graphic space; other nodes are skipped and exceptions go to
 * ErrorManager.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Draft.Domain;

namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 视图加载：重新生成所选视图(VIEW)的图形
    /// </summary>
    internal class ViewUpdateAction : DraftBaseAction
    {
        public ViewUpdateAction()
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
                // The graphic space is fetched once, only after a selection was made, so every
                // view draws into the document that was current when the loop started.
                IGraphicSpace space = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace;
                foreach (NodeObject node in listSelected)
                {
                    View view = node as View;
                    if (view != null)
                    {
                        // Each view runs UpdateView and then Update(space), finishing both before
                        // the next view starts.
                        view.UpdateView();
                        view.Update(space);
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
