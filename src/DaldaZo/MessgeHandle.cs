/*
 * Maps named messages to menu and CAD-command actions. Each handler carries a RegisterMessage
 * attribute with its message name, and some also carry the admin-language key. Each handler
 * forwards the request to the PelretecMenuManager or ReplaceCadCommandManager singleton. Handlers
 * read their inputs by position from Message.Params.
 */
using System;
using System.Collections.Generic;
using Pelretec.Msg;
using Pelretec.CommandUI;
using Pelretec.FrameWork;

namespace DaldaZo
{
    /// <summary>
    /// 消息处理
    /// </summary>
    internal class MessgeHandle
    {
        #region RegistEvent UI
        [RegisterMessage("EnableForms")]
        public void EnableForms(Message param)
        {
            PelretecMenuManager.Instance().EnableMenu(true);
        }
        [RegisterMessage("UnEnableForms")]
        public void UnEnableForms(Message param)
        {
            PelretecMenuManager.Instance().EnableMenu(false);
        }
        #endregion

        #region RegistEvent 替换CAD命令
        [RegisterMessage("UndefineAllCommand")]
        public void UndefineAllCommand(Message param)
        {
            ReplaceCadCommandManager.Instance.UndefineAllCommand();
        }
        [RegisterMessage("RedefineAllCommand")]
        public void RedefineAllCommand(Message param)
        {
            ReplaceCadCommandManager.Instance.RedefineAllCommand();
        } 
        #endregion

        #region Register admin language

        [RegisterMessage(PelretecEnum.AdminLanguage, PelretecEnum.LoadProject)]
        public void LoadProject(Message msg)
        {
            ProjectStartuper starter = new ProjectStartuper();
            starter.Start();
        }

        [RegisterMessage(PelretecEnum.AdminLanguage, PelretecEnum.CloseProject)]
        public void CloseProject(Message msg)
        {
            // With no parameters there is no project to close, so the handler returns without
            // touching the menu.
            if (msg.Params.Count <= 0)
            {
                return;
            }
            // A first parameter that is not a Project becomes null through the as-cast and is
            // passed on as null.
            Project project = msg.Params[0] as Project;
            PelretecMenuManager.Instance().CloseProject(project);
        }

        [RegisterMessage(PelretecEnum.AdminLanguage, PelretecEnum.LoadMenu)]
        public void LoadMenu(Message msg)
        {
            // Parameters are read by position as menu path, load flag and project. The flag is
            // unboxed with a direct cast, so it must be a bool.
            string menuPath = msg.Params[0] as string;
            bool isLoad = (bool)msg.Params[1];
            Project project = msg.Params[2] as Project;

            // True loads the menu for the given project. False removes the menu by its path alone,
            // so the project parameter goes unused then.
            if (isLoad)
            {
                PelretecMenuManager.Instance().MenuLoad(menuPath, project);
            }
            else
            {
                PelretecMenuManager.Instance().Remove(menuPath);
            }
        } 
        #endregion
    }
}
