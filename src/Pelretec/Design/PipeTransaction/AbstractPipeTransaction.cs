/*
 * Gathers the nodes a pipe command works on into a shared list and lets subclasses highlight or
 * unhighlight that list. Subclasses implement Start and call GetSelection first. GetSelection
 * refills m_List on each call, from the module's preselection if there is one and otherwise from
 * an editor prompt.
 */
using System.Collections.Generic;

using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Msg;
using Pelretec.Design;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.Design.PipeTransaction
{
    internal abstract class AbstractPipeTransaction
    {
        /// <summary>
        /// Filled only by GetSelection. Highlight and UnHighlight pass it as it stands, so they
        /// must come after a successful GetSelection.
        /// </summary>
        protected IList<NodeObject> m_List;
        public abstract void Start();

        protected IEditor GetEditor()
        {
            return Application.DocumentManager.CurrentDocument.Editor;
        }

        protected PromptStatus GetSelection()
        {
            Module module = Application.Instance().ActiveProject.ActiveModule;
            // Without an active module there is nothing to select from, so the user is told and
            // eCancel is returned.
            if (module==null)
            {
                MessageBox.Show("目前没有活动的工程和模块,请打开相应的Pdmax工程和模块!");
                return PromptStatus.eCancel;
            }
            m_List = new List<NodeObject>();
            (m_List as List<NodeObject>).AddRange(module.SelectNodes);
            // A non-empty preselection wins: the editor prompt is skipped, and ePreSelection tells
            // the caller that nothing was picked interactively.
            if (m_List.Count > 0)
            {
                return PromptStatus.ePreSelection;
            }
            PromptSelectionResult result = GetEditor().GetSelection();
            if (result.Status == PromptStatus.eCancel)
            {
                return PromptStatus.eCancel;
            }

            m_List = new List<NodeObject>();
            IList<object> list = (List<object>)result.Value.GetObjects();
            foreach (NodeObject node in list)
            {
                m_List.Add(node);
            }

            return result.Status;
        }

        protected void Highlight()
        {
            new Pelretec.Msg.Message(PelretecEnum.ActionProcessor, PelretecEnum.Hilight).AddParam(m_List).Invoke();
        }

        protected void UnHighlight()
        {
            new Pelretec.Msg.Message(PelretecEnum.ActionProcessor, PelretecEnum.NoHighlight).AddParam(m_List).Invoke();
        }
    }
}
