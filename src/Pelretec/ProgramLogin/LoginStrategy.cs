using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;

namespace Pelretec.ProgramLogin
{
    /// <summary>
    /// 登录策略: what the login form's buttons do for one kind of project.
    /// </summary>
    public abstract class LoginStrategy
    {
        protected LoginForm m_form;

        protected LoginStrategy(LoginForm form)
        {
            m_form = form;
        }

        public static LoginStrategy CreateStrategy(ProjectType type, LoginForm form)
        {
            if (type == ProjectType.ePdmsType)
            {
                return new LoginPdmsStrategy(form);
            }
            return new LoginPelretecStrategy(form);
        }

        /// <summary>
        /// The projects that can be opened, each as "NAME" or "NAME\description".
        /// </summary>
        public abstract IList<string> QueryProject();

        public abstract void QueryUser();

        public abstract void QueryMdbs();

        public abstract void CreateProject();

        /// <summary>
        /// Saves the form's settings (config\LoginInfo.xml), opens the project and logs in. Then
        /// either starts the CAD system, whose start-up opens the project, or, when the form was
        /// opened inside the CAD system, has the project loaded there.
        /// </summary>
        public virtual void Ok()
        {
            LoginInfo info = m_form.UpdateLoginInfo();
            Project project = Application.Instance().OpenProject(info);
            if (project == null)
            {
                MessageBox.Show(m_form, "无法打开项目" + info.ProjectName + "请检查该项目是否存在！");
                return;
            }
            string strFailReason;
            if (!project.Login(info, out strFailReason))
            {
                MessageBox.Show(m_form, "项目" + info.ProjectName + "登陆不成功,错误原因为：" + strFailReason);
                return;
            }

            if (m_form.isStartCAD)
            {
                CadManager cadManager = new CadManager();
                cadManager.SearchCadVersions();
                if (!cadManager.StartCad(info.CadVersion))
                {
                    MessageBox.Show(m_form, "您没有安装AutoCAD2006及以上版本，请安装！");
                    return;
                }
            }
            else
            {
                new Message(PelretecEnum.AdminLanguage, PelretecEnum.LoadProject).Invoke();
            }
            m_form.Close();
        }
    }
}
