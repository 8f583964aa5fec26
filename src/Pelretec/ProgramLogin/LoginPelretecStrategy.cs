using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Pelretec.Admin;
using Pelretec.Admin.Transaction;
using Pelretec.FrameWork;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.ProgramLogin
{
    /// <summary>
    /// 登录Pelretec工程: the projects are listed in ROOT\Project\ProjectManager.mdb, and each keeps
    /// its users, databases and database groups in its folder's Admin.mdb.
    /// </summary>
    public class LoginPelretecStrategy : LoginStrategy
    {
        public LoginPelretecStrategy(LoginForm form)
            : base(form)
        {
        }

        private static string ProjectManagerPath
        {
            get { return Application.Instance().PelretecPath + @"\Project\ProjectManager.mdb"; }
        }

        public override IList<string> QueryProject()
        {
            List<string> names = new List<string>();
            // Before the first project is made there is no project list to read.
            if (!File.Exists(ProjectManagerPath) && Application.Instance().PrjManager == null)
            {
                return names;
            }
            foreach (ProjectInfo info in Application.Instance().QueryProjectInfo(ProjectType.ePelretecType))
            {
                names.Add(info.Name);
            }
            return names;
        }

        public override void QueryUser()
        {
            AdminObjectManager admin = LoadAdmin();
            QueryInfoForm dlg = new QueryInfoForm();
            foreach (User user in admin.UserList)
            {
                dlg.QueryInfos.Add(new QueryInfo(user.Name, user.Description));
            }
            if (dlg.ShowDialog(m_form) == DialogResult.OK)
            {
                m_form.textBox_UserName.Text = dlg.SelectedInfo.Name;
            }
        }

        public override void QueryMdbs()
        {
            AdminObjectManager admin = LoadAdmin();
            QueryInfoForm dlg = new QueryInfoForm();
            foreach (MDB mdb in admin.MdbList)
            {
                dlg.QueryInfos.Add(new QueryInfo(mdb.Name, mdb.Description));
            }
            if (dlg.ShowDialog(m_form) == DialogResult.OK)
            {
                m_form.textBox_MdbsName.Text = dlg.SelectedInfo.Name;
            }
        }

        /// <summary>
        /// Makes the project named in the form: its folder ROOT\Project\NAME, its Admin.mdb with
        /// the form's user as administrator and the form's database group, and its entry in the
        /// project list. Its databases are made afterwards in the admin module.
        /// </summary>
        public override void CreateProject()
        {
            try
            {
                string strName = m_form.combo_ProjectName.Text.Trim().ToUpper();
                if (strName == "" || strName.IndexOfAny(new char[] { ' ', '\\', '/', '-' }) >= 0)
                {
                    MessageBox.Show(m_form, "工程名不能为空, 也不能包含空格或者\\ / -");
                    return;
                }
                if (m_form.textBox_UserName.Text == "")
                {
                    MessageBox.Show(m_form, "用户名不能为空");
                    return;
                }

                ProjectManager prjManager = Application.Instance().PrjManager;
                if (prjManager == null)
                {
                    prjManager = SerializeConfig.Load(ProjectManagerPath) as ProjectManager;
                }
                if (prjManager == null)
                {
                    prjManager = new ProjectManager();
                }
                foreach (ProjectInfo info in prjManager.PrjList)
                {
                    if (info.Name == strName)
                    {
                        MessageBox.Show(m_form, "工程" + strName + "已经存在");
                        return;
                    }
                }

                string strPath = Application.Instance().PelretecPath + @"\Project\" + strName;
                Directory.CreateDirectory(strPath);

                AdminObjectManager admin = new AdminObjectManager();
                User user = new User();
                user.Name = m_form.textBox_UserName.Text;
                user.SetPassword(m_form.textBox_Password.Text);
                user.IsAdmin = true;
                admin.UserList.Add(user);
                // The form's database group too, since an advanced login (and so the admin module,
                // which logs in with the form's settings) needs it to exist.
                if (m_form.textBox_MdbsName.Text != "")
                {
                    MDB mdb = new MDB();
                    mdb.Name = m_form.textBox_MdbsName.Text;
                    admin.MdbList.Add(mdb);
                }
                if (!admin.Save(strPath + @"\Admin.mdb"))
                {
                    MessageBox.Show(m_form, "创建工程失败");
                    return;
                }

                ProjectInfo prjInfo = new ProjectInfo();
                prjInfo.Name = strName;
                prjInfo.Path = strPath;
                prjManager.PrjList.Add(prjInfo);
                Directory.CreateDirectory(Path.GetDirectoryName(ProjectManagerPath));
                if (!prjManager.Save(ProjectManagerPath))
                {
                    MessageBox.Show(m_form, "创建工程失败");
                    return;
                }
                // The form then lists the projects again and shows the login's project: the new one.
                m_form.LoginInfo.ProjectName = strName;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(m_form, "创建工程失败: " + ex.Message);
            }
        }

        /// <summary>
        /// 启动管理模块 for the project and user now in the form (saved first, since the admin
        /// module logs in with the saved settings).
        /// </summary>
        public void StartAdminModule()
        {
            m_form.UpdateLoginInfo();
            AdminMainForm adminForm = new AdminMainForm();
            adminForm.ShowDialog();
        }

        private AdminObjectManager LoadAdmin()
        {
            PelretecProject project = Application.Instance().OpenProject(m_form.combo_ProjectName.Text, ProjectType.ePelretecType) as PelretecProject;
            if (project == null)
            {
                throw new Exception("无法打开项目" + m_form.combo_ProjectName.Text + "请检查该项目是否存在！");
            }
            return project.AdminAccessor;
        }
    }
}
