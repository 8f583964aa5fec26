/*
 * Opens the property editor on one selected view. The selection comes from the inherited
 * SelectEntities, the first View found is edited, and any exception is handed to ErrorManager.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Forms;
using Pelretec.Draft.Domain;

namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 视图修改：在属性编辑器中修改所选视图(VIEW)的属性
    /// </summary>
    internal class ViewModifyAction : DraftBaseAction
    {
        /// <summary>
        /// Passes the application's active object, read at construction, to the base action.
        /// </summary>
        public ViewModifyAction()
            : base(Pelretec.FrameWork.Application.Instance().ActiveObject)
        {
        }

        public void Run()
        {
            try
            {
                List<NodeObject> listSelected = new List<NodeObject>();
                // Nothing is done when SelectEntities reports false; non-View nodes in the
                // selection are skipped.
                if (!SelectEntities(listSelected))
                {
                    return;
                }
                foreach (NodeObject node in listSelected)
                {
                    if (node is View)
                    {
                        PropertyEditer editor = new PropertyEditer();
                        editor.SetEditObject(node);
                        editor.Show(Pelretec.FrameWork.Application.CadMainWnd);
                        // Only the first View gets an editor, shown on the main CAD window; any
                        // later views in the selection are ignored.
                        return;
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
